/*
 * Closes the loading background in two steps: SetCanClose arms it, and Close plays "BgAni" on
 * Canvas/BGJiaZai once, then disarms even if the object is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class QingShaoDeng : MonoBehaviour {

    private static bool m_IsClose = false;


    public static void SetCanClose()
    {
        m_IsClose = true;
    }
    public static void Close()
    {
        if (m_IsClose)
        {
            GameObject m_Obj = GameObject.Find("Canvas/BGJiaZai");
            if (m_Obj!=null)
            {
                m_Obj.gameObject.GetComponent<Animator>().Play("BgAni");
            }                
            m_IsClose = false;
            Debug.Log("关闭正在加载界面：-"+ m_Obj);
        }
    }
}
