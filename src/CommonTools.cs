using UnityEngine;

public static class CommonTools
{
    /// <summary>
    /// 开启或者关闭Obj
    /// </summary>
    /// <param name="m_Obj"></param>
    /// <param name="m_IsDo"></param>
    public static void ObjShowOrClose(GameObject m_Obj, bool m_IsDo)
    {
        // Null or destroyed objects are skipped, so callers need not check first.
        if (m_Obj != null)
        {
            m_Obj.gameObject.SetActive(m_IsDo);
        }
    }
}
