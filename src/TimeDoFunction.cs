/*
 * Repeating timer polled from an update loop: while enabled, TimeUpdate adds up frame time and
 * runs the action each time the total passes m_AllTime.
 */
using UnityEngine;
using System;
/// <summary>
/// 时间做一次的函数（配合update方法，真正使用的时候，写入update方法即可）
/// 使用方法：今天我要在什么时间做一次什么事情，那我们可以调用SetAllTime,SetCanDo,TimeUpdate方法
/// </summary>
public class TimeDoFunction:MonoBehaviour, IFunction
{
    private float m_PassTime=0;//经过的时间
    private float m_AllTime=0;//总时间
    private bool m_CanDo=false;//是否能做

    public void TheInit()
    {
        m_PassTime = 0;
        m_AllTime = 0;
        m_CanDo = false;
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
    /// 设置时间
    /// </summary>
    /// <param name="_Time"></param>
    public void SetAllTime(float _Time)
    {
        this.m_AllTime = _Time;
    }


    public void TimeUpdate(Action _Do)
    {
        if (m_CanDo==true)
        {
            m_PassTime += Time.deltaTime;
            // Uses strictly greater than: with m_AllTime at 0.5 and 60 frames per second, the
            // action runs on roughly the 31st frame; the count then restarts at zero, dropping any
            // overshoot.
            if (m_PassTime > m_AllTime)
            {
                m_PassTime = 0;

                _Do();
            }
        }      
    }

    /// <summary>
    /// 设置是否能执行
    /// </summary>
    /// <param name="_CanDo"></param>
    public void SetCanDo(bool _CanDo)
    {
        this.m_CanDo = _CanDo;
        if (_CanDo==false)
        {
            // Disabling also zeroes m_AllTime, so SetAllTime must be called again before
            // re-enabling.
            TheInit();
        }
    }
}
