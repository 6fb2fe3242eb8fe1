/*
 * Runs an action at most once, until SetDoOnce re-arms it.
 */
using UnityEngine;
using System;

//只有做一次的函数专用
public class DoOnceFunction : MonoBehaviour, IFunction
{
    private bool m_DoOnce = false;//是否做一次

    public void TheInit()
    {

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
    /// 只干一次的事情
    /// </summary>
    /// <param name="_Do"></param>
    public void DoOnce(Action _Do)
    {
        if (m_DoOnce == false)
        {
            // The flag is set before the action runs, so a DoOnce call made from inside _Do does
            // nothing.
            m_DoOnce = true;
            _Do();
        }
    }
    /// <summary>
    /// 重置，让只做一次的事情可以再做
    /// </summary>
    public void SetDoOnce()
    {
        m_DoOnce = false;
    }
}
