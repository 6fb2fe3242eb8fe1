/*
 * When this object's Toggle turns on, m_Obj is moved and rotated to match m_ObjOther's world
 * transform. Turning it off leaves m_Obj where it is.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WXLLibs;

public class GuiWei : MonoBehaviour
{
    public GameObject m_Obj;
    public GameObject m_ObjOther;
    private Toggle toggle;
    // Use this for initialization
    void Start()
    {
        Init();
    }
    private void Init()
    {
        // Needs a Toggle on this same GameObject.
        toggle = this.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    private void ShowMoldule(bool isShow)
    {

        if (isShow)
        {
            m_Obj.transform.rotation = m_ObjOther.transform.rotation;
            m_Obj.transform.position = m_ObjOther.transform.position;
        }
    }
}
