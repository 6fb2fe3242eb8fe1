using UnityEngine;
using System;

/// <summary>
/// 对物体操控助手
/// </summary>
public class ObjHelper : MonoBehaviour
{
    /// <summary>
    /// 得到一个物体所有的子物体
    /// </summary>
    /// <param name="m_Obj"></param>
    /// <param name="m_Do"></param>
    public static void GetObjAllChild(GameObject m_Obj, Action<GameObject> m_Do)
    {
        // Visits direct children only, not deeper descendants. m_Do must not be null.
        foreach (Transform item in m_Obj.transform)
        {
            m_Do(item.gameObject);
        }
    }
}
