/*
 * Wraps a BaseFingerHelper on an object with an on/off switch that starts open. Init must run
 * first, because it finds or adds the helper and initializes it. After that, FingerDo is called
 * every frame and passes the seven callbacks on only while the switch is open.
 */
using System;
using UnityEngine;

/// <summary>
/// 临时手指控制：可整体打开、关闭的手指监听
/// </summary>
public class TempFingerDoHelper
{
    BaseFingerHelper m_Finger;
    bool m_IsOpen = true;

    /// <summary> 在物体上挂手指助手 </summary>
    public void Init(GameObject obj)
    {
        m_Finger = obj.GetComponent<BaseFingerHelper>();
        if (m_Finger == null)
        {
            m_Finger = obj.AddComponent<BaseFingerHelper>();
        }
        m_Finger.Init();
    }

    /// <summary> 打开手指控制 </summary>
    public void OpenAll()
    {
        m_IsOpen = true;
    }

    /// <summary> 关闭手指控制 </summary>
    public void CloseAll()
    {
        m_IsOpen = false;
    }

    /// <summary> 手指监听（每帧调用）：左、右、上、下、放大、缩小、结束 </summary>
    public void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        if (m_IsOpen)
        {
            m_Finger.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
        }
    }
}
