using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Renvoza 助手，与 WxlHelper 同一套
/// </summary>
public static class RenvozaHelper
{
    /// <summary> 记录出生位置，配合 GuiWei 归位 </summary>
    public static GameObject BasePosition(GameObject obj)
    {
        return WxlHelper.BasePosition(obj);
    }

    /// <summary> 复制物体位置 </summary>
    public static GameObject CopyObjPosition(GameObject obj)
    {
        return WxlHelper.CopyObjPosition(obj);
    }

    /// <summary> 物体与目标同位置同旋转 </summary>
    public static void SameTransform(GameObject obj, GameObject target)
    {
        WxlHelper.SameTransform(obj, target);
    }

    /// <summary> 归位 </summary>
    public static void GuiWei(GameObject obj, GameObject basePosition)
    {
        WxlHelper.GuiWei(obj, basePosition);
    }

    /// <summary> 添加鼠标拖动 </summary>
    public static void AddMouseMove(GameObject obj)
    {
        WxlHelper.AddMouseMove(obj);
    }

    /// <summary> 给背景加上摄像头画面 </summary>
    public static void AddCameraBg2(GameObject bg)
    {
        WxlHelper.AddCameraBg2(bg);
    }

    /// <summary> 手指控制初始化 </summary>
    public static void FingerInit(GameObject obj)
    {
        WxlHelper.FingerInit(obj);
    }

    /// <summary> 手指监听：左、右、上、下、放大、缩小、结束 </summary>
    public static void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End = null)
    {
        WxlHelper.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    /// <summary> 物体用 time 秒移动到 position </summary>
    public static void MoveTo(GameObject obj, float time, Vector3 position, Action toDo = null)
    {
        WxlHelper.MoveTo(obj, time, position, toDo);
    }

    /// <summary> 物体移动（iTween） </summary>
    public static void MoveTo(GameObject obj, float time, Vector3 position, Action toDo, string loopType, string namedColorValue, bool isLocal, float lookTime)
    {
        WxlHelper.MoveTo(obj, time, position, toDo, loopType, namedColorValue, isLocal, lookTime);
    }

    /// <summary> 数值每帧变化 sudu，从 a 到 b </summary>
    public static IEnumerator ValueChangeInit(float a, float b, Action<float> toDo, float sudu)
    {
        return WxlHelper.ValueChangeInit(a, b, toDo, sudu);
    }

    /// <summary> 等待 time 秒后做事 </summary>
    public static IEnumerator WaitTimeDo(float time, Action toDo)
    {
        return WxlHelper.WaitTimeDo(time, toDo);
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

    /// <summary> 横屏向左 </summary>
    public static void AutoLeft()
    {
        WxlHelper.AutoLeft();
    }

    /// <summary>
    /// 日志文字：前面加上时间
    /// </summary>
    public static string Log(string data)
    {
        return DateTime.Now.ToString("HH:mm:ss") + " " + data;
    }

    /// <summary>
    /// 事件监听，与全局 EventTriggerListener 同一个组件
    /// </summary>
    public class EventTriggerListener : global::EventTriggerListener
    {
    }
}
