using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 物理互动助手，与 WxlHelper 同一套
/// </summary>
public static class PhysicalHelper
{
    /// <summary> 横屏向左 </summary>
    public static void AutoLeft()
    {
        WxlHelper.AutoLeft();
    }

    /// <summary> 日志文字 </summary>
    public static string Log(string data)
    {
        return RenvozaHelper.Log(data);
    }

    /// <summary> 给背景加上摄像头画面 </summary>
    public static void AddCameraBg2(GameObject bg)
    {
        WxlHelper.AddCameraBg2(bg);
    }

    /// <summary> 复制物体位置 </summary>
    public static GameObject CopyObjPosition(GameObject obj)
    {
        return WxlHelper.CopyObjPosition(obj);
    }

    /// <summary> 物体与目标同位置同旋转；目标还没记下（为 null）时不动 </summary>
    public static void SameTransform(GameObject obj, GameObject target)
    {
        WxlHelper.SameTransform(obj, target);
    }

    /// <summary> 添加鼠标拖动 </summary>
    public static void AddMouseMove(GameObject obj)
    {
        WxlHelper.AddMouseMove(obj);
    }

    /// <summary> 手指控制初始化 </summary>
    public static void FingerInit(GameObject obj)
    {
        WxlHelper.FingerInit(obj);
    }

    /// <summary> 手指监听：左、右、上、下、放大、缩小、结束 </summary>
    public static void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        WxlHelper.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    /// <summary>
    /// 测试按键：按下 M 做 m_M，按下 N 做 m_N
    /// </summary>
    public static void DoOnceTestMN(Action m_M, Action m_N)
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            m_M();
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            m_N();
        }
    }

    /// <summary> 物体移动（iTween） </summary>
    public static void MoveTo(GameObject obj, float time, Vector3 position, string loopType, string namedColorValue, bool isLocal, float lookTime)
    {
        WxlHelper.MoveTo(obj, time, position, null, loopType, namedColorValue, isLocal, lookTime);
    }

    /// <summary> 物体闪烁 </summary>
    public static IEnumerator ObjectShan(GameObject obj, Action toDo, float time = 0.5f, int count = 2)
    {
        return WxlHelper.ObjectShan(obj, toDo, time, count);
    }

    /// <summary> 排版文字 </summary>
    public static string PaiBanText(string data, int hang)
    {
        return WxlHelper.PaiBanText(data, hang);
    }

    /// <summary>
    /// 事件监听，与全局 EventTriggerListener 同一个组件
    /// </summary>
    public class EventTriggerListener : global::EventTriggerListener
    {
    }
}
