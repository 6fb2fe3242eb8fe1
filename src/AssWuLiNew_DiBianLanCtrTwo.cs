/*
 * Controls a bottom bar with two play/pause toggles that drive the relativity controller in
 * mybase, and shows or hides the bar through the Animator found from this object upward. Each
 * toggle shows either its play icon or its pause icon. Starting one track resets the other toggle
 * to its play icon, so at most one shows pause. ClearDate puts both back to play icons; the
 * controller calls it when a demo is stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssWuLiNew_DiBianLanCtrTwo : MonoBehaviour
{
    public GameObject playOne;
    public GameObject pauseOne;
    public GameObject playTwo;
    public GameObject pauseTwo;
    Animator m_Ani;
    public Button m_PlayOne;
    public Button m_PlayTwo;
    bool isPlayOne;
    bool isPlayTwo;
    public Ass_TongShiDeXiangDuiXing_CtrBase mybase;
    void Awake()
    {
        // GetComponentInParent checks this object first, then its parents; Open, Close and click
        // all skip playback if no Animator is found.
        m_Ani = GetComponentInParent<Animator>();
    }

    // Start is called before the first frame update
    void Start()
    {
        isPlayOne = true;
        isPlayTwo = true;
        iniBtn();

    }

    void iniBtn()
    {
        m_PlayOne.onClick.AddListener(() =>
        {
            // A visible pause icon means track one is running, so this click pauses it. Otherwise
            // the click starts Play1 and resets toggle two, because the controller runs only one
            // track at a time.
            if (pauseOne.activeInHierarchy)
            {
                playOne.SetActive(true);
                pauseOne.SetActive(false);
                mybase.Pause();

            }
            else
            {
                playOne.SetActive(false);
                pauseOne.SetActive(true);
                mybase.Play1();
                playTwo.SetActive(true);
                pauseTwo.SetActive(false);
            }
        });

        m_PlayTwo.onClick.AddListener(() =>
        {
            if (pauseTwo.activeInHierarchy)
            {
                playTwo.SetActive(true);
                pauseTwo.SetActive(false);
                mybase.Pause();
            }
            else
            {
                playTwo.SetActive(false);
                pauseTwo.SetActive(true);
                mybase.Play2();
                playOne.SetActive(true);
                pauseOne.SetActive(false);
            }
        });
    }
    /// <summary>
    /// Click counter for click: odd counts show the bar, even counts hide it. The first click gives
    /// iss=1 and plays "DiBianStart"; the second gives iss=2 and plays "Disable".
    /// </summary>
    int iss;
    public void click()
    {
        iss++;
        if (iss % 2 == 1)
        {
            if (m_Ani)
            {
                m_Ani.Play("DiBianStart");
            }
        }
        else if (iss % 2 == 0)
        {
            if (m_Ani)
            {
                m_Ani.Play("Disable");

            }
        }
        print((iss % 2 == 1) + "--" + (iss % 2 == 0));
    }
    public void Open()
    {
        if (m_Ani)
        {
            m_Ani.Play("DiBianStart");
        }
    }

    public void Close()
    {
        if (m_Ani)
        {
            m_Ani.Play("Disable");
        }
    }

    public void ClearDate()
    {
        playTwo.SetActive(true);
        pauseTwo.SetActive(false);
        playOne.SetActive(true);
        pauseOne.SetActive(false);
    }
}
