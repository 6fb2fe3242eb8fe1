/*
 * Relays three animation events to C# events: an animation clip calls the public methods, and each
 * method raises its matching event only when something has subscribed, so a clip that fires before
 * any subscriber does nothing.
 */
using UnityEngine;

/// <summary>
/// 电路动画的动画事件：进入电流表、进入电压表、停止声音
/// </summary>
public class AssWuLiNew_AnimationEvent : MonoBehaviour
{
    //电流表
    public event System.Action enterDianLiuBiao;
    //电压表
    public event System.Action enterDianYaBiao;
    //停止声音
    public event System.Action stopSound;

    /// <summary>
    /// 动画事件调用：到达电流表
    /// </summary>
    public void EnterDianLiuBiao()
    {
        if (enterDianLiuBiao != null)
        {
            enterDianLiuBiao();
        }
    }

    /// <summary>
    /// 动画事件调用：到达电压表
    /// </summary>
    public void EnterDianYaBiao()
    {
        if (enterDianYaBiao != null)
        {
            enterDianYaBiao();
        }
    }

    /// <summary>
    /// 动画事件调用：停止声音
    /// </summary>
    public void StopSound()
    {
        if (stopSound != null)
        {
            stopSound();
        }
    }
}
