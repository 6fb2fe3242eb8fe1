/*
 * Static shortcuts that add an action to a Button's click event; ObjDo needs a Button component on
 * the given object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BtnHelper : MonoBehaviour {


    public static void ObjDo(GameObject m_obj,Action m_Do)
    {
        m_obj.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            m_Do();
        });
    }
    public static void BtnDo(Button m_Btn, Action m_Do)
    {
        m_Btn.onClick.AddListener(() =>
        {
            m_Do();
        });
    }
}
