/*
 * When its Toggle turns on, m_Obj snaps to a pose chosen by this GameObject's name. "X" copies
 * m_Obj1's rotation, "Y" copies m_Obj2's and "Z" copies m_Obj3's, and all three take m_Obj1's
 * position.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WXLLibs;

public class MaAnMian_GuiWei : MonoBehaviour
{
    public GameObject m_Obj;
    public GameObject m_Obj1;
    public GameObject m_Obj2;
    public GameObject m_Obj3;
    private Toggle toggle;

    // Use this for initialization
    void Start()
    {
        Init();
    }
    private void Init()
    {
        toggle = this.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    private void ShowMoldule(bool isShow)
    {
        if (isShow)
        {
            // The name must match exactly, and any other name leaves m_Obj unchanged.
            if (this.gameObject.name == "X")
            {
                m_Obj.transform.rotation = m_Obj1.transform.rotation;
                m_Obj.transform.position = m_Obj1.transform.position;
            }
            else if (this.gameObject.name == "Y")
            {
                m_Obj.transform.rotation = m_Obj2.transform.rotation;
                m_Obj.transform.position = m_Obj1.transform.position;
            }
            else if (this.gameObject.name == "Z")
            {
                m_Obj.transform.rotation = m_Obj3.transform.rotation;
                m_Obj.transform.position = m_Obj1.transform.position;
            }

        }
    }
}
