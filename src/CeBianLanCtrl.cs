/*
 * Shows and hides a side panel through two buttons whose listeners are wired once in Start; the
 * open button swaps itself for the panel, and the close button reverses that swap.
 */
using UnityEngine;
using UnityEngine.UI;

public class CeBianLanCtrl : MonoBehaviour {
    public Button m_Open;
    public Button m_Close;
    public GameObject m_CeBianLanBG;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Init() {
        InitBtn();
    }

    private void InitBtn() {
        if(m_Open != null) {
            m_Open.onClick.AddListener(() => {
                // Swaps only when a panel is assigned, so the open button stays visible otherwise.
                if(m_CeBianLanBG != null) {
                    m_CeBianLanBG.gameObject.SetActive(true);
                    m_Open.gameObject.SetActive(false);
                }
            });
        }
        if(m_Close!=null) {
            m_Close.onClick.AddListener(() =>
            {
                m_CeBianLanBG.gameObject.SetActive(false);
                m_Open.gameObject.SetActive(true);
            });
        }
    }

}
