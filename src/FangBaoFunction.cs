/*
 * Lets an action run once, then blocks it until the inner TimeDoFunction timer, advanced by
 * FangBaoUpDate each frame, fires and unlocks it.
 */
using UnityEngine;
using System;

/// <summary>
/// 防抱函数
/// </summary>
public class FangBaoFunction : MonoBehaviour, IFunction
{

    private TimeDoFunction m_TimeDoFunction = new TimeDoFunction();
    private bool m_CanDo = true;

    public void TheInit()
    {
        m_CanDo = true;
        m_TimeDoFunction.TheInit();
        // The timer runs continuously from here, whether or not FangBao has been called, so the
        // lock lifts at the next timer tick rather than a full interval after the action.
        m_TimeDoFunction.SetCanDo(true);
    }

    public void TheStart()
    {

    }

    public void TheUpdate()
    {

    }

    public void TheEnd()
    {

    }

    /// <summary>
    /// 设置防抱时间
    /// </summary>
    /// <param name="_Time"></param>
    public void SetFangBaoTime(float _Time)
    {
        m_TimeDoFunction.SetAllTime(_Time);
        this.TheInit();
    }

    /// <summary>
    /// 判断能否做一次这个方法
    /// </summary>
    /// <param name="_Do"></param>
    public void FangBao(Action _Do)
    {
        if (m_CanDo == true)
        {
            m_CanDo = false;
            _Do();
        }
    }

    /// <summary>
    /// 时间更新
    /// </summary>
    public void FangBaoUpDate()
    {
        m_TimeDoFunction.TimeUpdate(() =>
        {
            m_CanDo = true;
        });
    }
}
