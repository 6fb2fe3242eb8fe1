/*
 * Keeps a named set of FangBaoTimer components on a singleton object created on demand. Each timer
 * is registered once with an interval and a callback through AddFangBaoEvent and later started by
 * name through Play.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class FangBaoManager : MonoBehaviour
{
    private static FangBaoManager  mInstance;
    public static FangBaoManager  Instance
    {
        get
        {
            // Same find-or-create by name as the other managers; GameObject.Find only returns
            // active objects.
            if (mInstance == null)
            {
                GameObject gameInstance = GameObject.Find("_GameInstance");
                if (gameInstance == null)
                {
                    gameInstance = new GameObject("_GameInstance");
                }
                GameObject tempInstance = GameObject.Find("_FangBaoManager");

                if (tempInstance == null)
                {
                    tempInstance = new GameObject("_FangBaoManager");
                    tempInstance.transform.SetParent(gameInstance.transform);
                }
                mInstance = tempInstance.GetComponent<FangBaoManager>();
                if (mInstance == null)
                {
                    mInstance = (FangBaoManager)tempInstance.AddComponent<FangBaoManager>();
                }
            }
            return FangBaoManager.mInstance;
        }
    }
    public FangBaoManager()
    {

        WxlDebug.Debu.Log("FangBaoManager初始化成功");
        if (mAllFangBaoTimer == null)
        {
            mAllFangBaoTimer = new Dictionary<string, FangBaoTimer>();
        }
        mAllFangBaoTimer.Clear();
    }


    Dictionary<string, FangBaoTimer> mAllFangBaoTimer;

    /// <summary>
    /// 添加放保事件
    /// </summary>
    /// <param name="_Name">防爆事件的名字</param>
    /// <param name="time">事件触发循环时间</param>
    /// <param name="toDo">事件</param>
    public void AddFangBaoEvent(string _Name, float time, Action toDo)
    {
        // A duplicate name is logged and ignored, and the first timer stays registered.
        if (mAllFangBaoTimer.ContainsKey(_Name))
        {
            WxlDebug.Debu.LogError("FangBaoTimer名字：", _Name, "已经存在,不能重复添加");
            return;
        }
        else
        {
            // Each timer is its own component on the singleton's GameObject, so destroying that
            // object removes every timer with it.
            FangBaoTimer fangBao = Instance.gameObject.AddComponent<FangBaoTimer>();
            fangBao.Init(time, toDo);
            mAllFangBaoTimer.Add(_Name, fangBao);
        }
    }
    /// <summary>
    /// 调用放保事件开始循环
    /// </summary>
    /// <param name="_Name">事件名字</param>
    public void Play(string _Name)
    {
        // The dictionary indexer throws KeyNotFoundException for a name that was never added.
        mAllFangBaoTimer[_Name].CanDo();
    }

    private void OnDestroy()
    {
        WxlDebug.Debu.Log("FangBaoManager清空");
        // Lets the next Instance access rebuild the singleton, with an empty registry.
        mInstance = null;
    }
}
