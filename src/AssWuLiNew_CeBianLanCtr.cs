/*
 * Drives a collapsible side panel. The open button plays the panel's opening animation and swaps
 * itself for the close button, and the close button does the reverse. Four selector buttons share
 * one highlight rule: a click resets every button's Image to NoClick, sets the clicked one to
 * OnClick, then slides the panel closed. Awake caches the Animator on m_CeBianLanBG, so that
 * object must carry one before Start wires the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssWuLiNew_CeBianLanCtr : MonoBehaviour
{
    /// <summary>
    /// Animator on m_CeBianLanBG; plays the open and close states by name.
    /// </summary>
    Animator m_Ani;
    bool m_IsPlay;

    public Button m_Open;
    public Button m_Close;

    public GameObject m_CeBianLanBG;

    public Button[] btns;
    public Sprite NoClick;
    public Sprite OnClick;


    void Awake()
    {
        // Fetched in Awake so it already exists when a listener added in Start first fires.
        m_Ani = m_CeBianLanBG.gameObject.GetComponent<Animator>();

    }

    // Start is called before the first frame update
    void Start()
    {
        Init();
        Init4Btn();
        // Run once at startup so every selector shows the NoClick sprite and none looks chosen
        // before the first click.
        ChangeSprite();


    }

    void Init()
    {
        InitBtn();
    }

    void InitBtn()
    {
        if (m_Open != null)
        {
            // Open and Close are exclusive: each handler hides its own button and shows the other,
            // so only one is visible after a click.
            m_Open.onClick.AddListener(() =>
            {
                if (m_CeBianLanBG != null)
                {
                    m_Ani.Play("TheCeBianLanOpen");
                    m_Open.gameObject.SetActive(false);
                    m_Close.gameObject.SetActive(true);
                }
            });
            m_Close.onClick.AddListener(() =>
            {
                if (m_CeBianLanBG != null)
                {
                    m_Ani.Play("TheCeBianLanClose");
                    m_Open.gameObject.SetActive(true);
                    m_Close.gameObject.SetActive(false);
                }
            });
        }
    }
    void Init4Btn()
    {
        // Indexes 0 to 3 are wired directly, so btns needs at least four entries. Clearing all
        // sprites before highlighting one leaves exactly one button highlighted.
        btns[0].onClick.AddListener(() =>
        {

            ChangeSprite();
            SpriteChange(0);
            CloseCeBianLan();

        });
        btns[1].onClick.AddListener(() =>
        {

            ChangeSprite();
            SpriteChange(1);
            CloseCeBianLan();
        });
        btns[2].onClick.AddListener(() =>
        {

            ChangeSprite();
            SpriteChange(2);
            CloseCeBianLan();
        });
        btns[3].onClick.AddListener(() =>
        {

            ChangeSprite();
            SpriteChange(3);
            CloseCeBianLan();
        });

    }
    void ChangeSprite()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            // Each button in btns must carry an Image component.
            btns[i].transform.GetComponent<Image>().sprite = NoClick;
        }

    }
    void SpriteChange(int i)
    {
        btns[i].transform.GetComponent<Image>().sprite = OnClick;
    }
    /// <summary>
    /// Public so other scripts can collapse the panel; it has the same effect as clicking m_Close.
    /// </summary>
    public void CloseCeBianLan()
    {
        if (m_CeBianLanBG != null)
        {
            m_Ani.Play("TheCeBianLanClose");
            m_Open.gameObject.SetActive(true);
            m_Close.gameObject.SetActive(false);
        }
    }
}
