using System;
using UnityEngine;

/// <summary>
/// 测试按键助手（每帧调用）
/// </summary>
public static class TestHelper
{
    /// <summary>
    /// 按下 A 做 m_A，按下 D 做 m_D
    /// </summary>
    public static void InputASDo(Action m_A, Action m_D)
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            m_A();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            m_D();
        }
    }
}
