/*
 * Slides a side panel open and closed by playing animator states on m_CeBianLanBG, with m_IsPlay
 * recording whether the open state was the last one played. The open button flips that flag, and
 * any change on a toggle in m_Button plays the close state and clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewCeBianLanCtrl : MonoBehaviour
{
    private Animator m_Ani;
    private bool m_IsPlay;
    public Button m_Open;
    public GameObject m_CeBianLanBG;
    public Toggle[] m_Button;

    // Use this for initialization
    void Start() {
        Init();
    }

    private void Init() {
        InitBtn();
        InitToggle();
    }

    private void InitToggle() {
        if(m_Button != null) {
            foreach (var item in m_Button) {
                item.gameObject.GetComponent<Toggle>().onValueChanged.AddListener((bool m) => {
                    // Clearing the flag makes the next open-button press play the open state after
                    // a toggle has closed the panel.
                    m_IsPlay = false;
                    m_Ani.Play("TheCeBianLanClose");
                });
            }
        }
    }

    private void InitBtn() {
        m_Ani = m_CeBianLanBG.gameObject.GetComponent<Animator>();
        if(m_Open != null) {
            m_Open.onClick.AddListener(() => {
                TiShiManager.m_IsCloseTiShiKuang = true;
                m_IsPlay = !m_IsPlay;
                if(m_CeBianLanBG != null) { 
                    if(m_IsPlay) {
                        m_Ani.Play("TheCeBianLanOpen");
                    }else {
                        m_Ani.Play("TheCeBianLanClose");
                    }
                }
            });
        }
    }

}
