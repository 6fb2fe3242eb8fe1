/*
 * Keeps named states and the one now running, behind a lazily created singleton. ChangeState calls
 * OnExit on the running state, then OnEnter on the state looked up by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class WxlClassStateManager
{
    /// <summary>
    /// Names are unique: AddState keeps the first state registered under a name and only logs later
    /// attempts.
    /// </summary>
    private Dictionary<string, IWxlStateBase> allClassState;
    private IWxlStateBase runingState;//当前运行状态

    public WxlClassStateManager()
    {
        WxlDebug.Debu.Log("WxlClassStateManager生成容器");
        allClassState = new Dictionary<string, IWxlStateBase>();
    }

    private static WxlClassStateManager _msgInstance;
    public static WxlClassStateManager Instance
    {
        get
        {
            // Created on first access. After CleanInstance, the next access builds a fresh, empty
            // manager.
            if (_msgInstance == null)
            {
                _msgInstance = new WxlClassStateManager();
            }

            return _msgInstance;
        }
    }

    /// <summary>
    /// 添加状态
    /// </summary>
    /// <param name="stateName">状态名字</param>
    /// <param name="state">状态类</param>
    public void AddState(string stateName, IWxlStateBase state)
    {
        if (stateName == null || state == null)
        {
            WxlDebug.Debu.Log("WxlClassStateManager添加数据有误");
            return;
        }

        if (!allClassState.ContainsKey(stateName))
        {
            allClassState.Add(stateName, state);
        }
        else
        {
            WxlDebug.Debu.Log("状态名" + stateName + "已经被使用");
        }
    }

    /// <summary>
    /// 改变数值
    /// </summary>
    /// <param name="stateName">目标状态名字</param>
    public void ChangeState(string stateName = null)
    {
        // Exit runs before the name is checked, so an unknown name leaves runingState pointing at
        // the state that has just exited.
        if (runingState != null)
        {
            runingState.OnExit();
        }
        if (stateName != null)
        {
            if (allClassState.ContainsKey(stateName))
            {
                runingState = allClassState[stateName];
                allClassState[stateName].OnEnter();
            }
            else
            {
                WxlDebug.Debu.Log("状态名" + stateName + "不存在");
            }
        }
        else
        {
            // A null name just exits the current state and leaves no state running.
            runingState = null;
        }

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        WxlDebug.Debu.Log("WxlClassStateManager初始化");
        // Only the registry is cleared; runingState keeps its value.
        allClassState.Clear();
    }

    /// <summary>
    /// 清洁单例
    /// </summary>
    public static void CleanInstance()
    {
        WxlDebug.Debu.Log("WxlClassStateManager单例注销");
        _msgInstance = null;
    }
}
