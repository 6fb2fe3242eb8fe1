/*
 * Resets a list of objects when its Button is clicked or its Toggle changes, chosen by
 * m_IsUseButton. With m_InitAnimator set, each active object is switched off and on again, and
 * otherwise every object is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class QieXingJieQu_Rush : MonoBehaviour
{
    public bool m_InitAnimator;
    public bool m_InitLoad;
    public GameObject[] CloseObjs;
    private Toggle toggle;
    private Button m_Button;
    public bool m_IsUseButton;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    private void Init()
    {
        if (m_IsUseButton)
        {
            m_Button = this.GetComponent<Button>();
            m_Button.onClick.AddListener(() =>
            {
                // A click is handled as if a toggle had turned on.
                ShowMoldule(true);
            });
        }
        else
        {
            toggle = this.GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(ShowMoldule);
        }
    }

    private void ShowMoldule(bool isShow)
    {

        if (m_InitAnimator)
        {
            foreach (GameObject m_Obj in CloseObjs)
            {
                // Inactive objects stay inactive. Active ones get OnDisable and then OnEnable on
                // their components, which restarts them.
                if (m_Obj.gameObject.activeSelf)
                {
                    m_Obj.gameObject.SetActive(false);
                    m_Obj.gameObject.SetActive(true);
                }
            }
        }
        else if (m_IsUseButton)
        {
            foreach (GameObject m_Obj in CloseObjs)
            {
                m_Obj.SetActive(false);
            }
        }
        else
        {
            // The toggle path ignores isShow, so the objects are hidden on both on and off
            // changes.
            foreach (GameObject m_Obj in CloseObjs)
            {
                m_Obj.SetActive(false);
            }
        }
    }
}
