/*
 * A lazily created singleton that maps state names to open and close actions and switches between
 * them. AddState registers the actions, ChangeState closes the current state and opens the new
 * one, and End runs every init action and then every close action. The current state name is held
 * in oldState, and Init clears all registrations.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class WxlStateManager
{
    /// <summary>
    /// Each list holds the open action at index 0 and the close action at index 1.
    /// </summary>
    private Dictionary<string, List<Action>> msgHandlersDic;
    private List<Action> msgInit;
    private StringBuilder oldState;
    public WxlStateManager()
    {
        Debug.Log("WxlStateManager初始化");
        msgHandlersDic = new Dictionary<string, List<Action>>();
        msgInit = new List<Action>();
        oldState = new StringBuilder();
    }

    static WxlStateManager _msgInstance;
    public static WxlStateManager Instance
    {
        get
        {
            if (_msgInstance == null)
            {
                _msgInstance = new WxlStateManager();
            }
            return _msgInstance;
        }
    }

    public static void CleanInstance()
    {
        _msgInstance = null;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void Init()
    { 
        msgHandlersDic.Clear();
        msgInit.Clear();
        oldState.Length = 0;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void End()
    {
        // Nothing runs unless at least one state was added. Init actions run in registration
        // order, then each state's close action.
        if(msgInit.Count != 0) 
        { 
            Debug.Log("WxlStateManager状态切换运行完成");   
            foreach (Action action in msgInit)
            {
                action();
            }
            foreach (List<Action> list in msgHandlersDic.Values)
            {
                list[1]();
            }
        }
    }

    /// <summary>
    /// 添加状态
    /// </summary>
    /// <param name="stateName">状态名称</param>
    /// <param name="init">状态检测场景初始化</param>
    /// <param name="open">状态启用</param>
    /// <param name="close">状态禁用</param>
    public void AddState(string stateName, Action init, Action open, Action close)
    {
        if (stateName == null || init == null || open == null || close == null)
        {
            Debug.Log("StateManager添加数据有误");
        }
        else
        {
            // A duplicate name is rejected, and its init is not added either, so msgInit stays in
            // step with the dictionary.
            if (!msgHandlersDic.ContainsKey(stateName))
            {
                msgInit.Add(init);
                List<Action> list = new List<Action>();
                list.Add(open);
                list.Add(close);
                msgHandlersDic.Add(stateName, list);
            }
            else
            {
                Debug.Log("状态名" + stateName + "已经被使用");
            }
        }
    }

    /// <summary>
    /// 改变状态
    /// </summary>
    /// <param name="stateName">状态名称</param>
    public void ChangeState(string stateName)
    {
        // An unknown name returns before anything is closed, so the current state stays open.
        if (!msgHandlersDic.ContainsKey(stateName))
        {
            Debug.Log("没有状态名：" + stateName);
            return;
        }

        // The previous state's close runs only if one is recorded. Changing to the same name
        // closes and then reopens it.
        if (oldState.Length != 0 && msgHandlersDic.ContainsKey(oldState.ToString()) && msgHandlersDic[oldState.ToString()][1] != null)
        { 
            msgHandlersDic[oldState.ToString()][1]();  
        }
        else 
        {
            Debug.Log(oldState + "没有Close方法"); 
        }
        oldState.Length = 0;
        oldState.Append(stateName);

        if (oldState.Length != 0 && msgHandlersDic[oldState.ToString()][0] != null) 
        { 
            msgHandlersDic[oldState.ToString()][0](); 
        }
        else
        {
            Debug.Log(stateName + "没有Open");
        }
    }

    ~WxlStateManager()
    {
        Debug.Log("WxlStateManager析构函数");
        msgHandlersDic = null;
        msgInit = null;
        oldState = null;
    }
}
