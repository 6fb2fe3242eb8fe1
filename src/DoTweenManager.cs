/*
 * Holds named DOTween tweens on a singleton created on demand. AddTweener wraps each tween in a
 * DoTweenItem that keeps it paused and alive, and GetDoTween hands that item back so callers can
 * play it forward, backward or from the start as often as needed. Destroying the manager clears
 * the static reference, so the next Instance access builds a new one with an empty registry.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DoTweenManager : MonoBehaviour 
{

    private static DoTweenManager mInstance;

    public static DoTweenManager Instance
    {
        get
        {
            // Finds or creates the holder objects by name; GameObject.Find only returns active
            // objects.
            if (mInstance == null)
            {
                GameObject gameInstance = GameObject.Find("_GameInstance");
                if (gameInstance == null)
                {
                    gameInstance = new GameObject("_GameInstance");
                }
                GameObject tempInstance = GameObject.Find("_DoTweenManager");

                if (tempInstance == null)
                {
                    tempInstance = new GameObject("_DoTweenManager");
                    tempInstance.transform.SetParent(gameInstance.transform);
                }
                mInstance = tempInstance.GetComponent<DoTweenManager>();
                if (mInstance == null)
                {
                    mInstance = (DoTweenManager)tempInstance.AddComponent<DoTweenManager>();
                }
            }
            return DoTweenManager.mInstance;
        }
    }
    /// <summary>
    /// The registry is created in the constructor, so it exists as soon as the component is
    /// constructed, before any Awake.
    /// </summary>
    public DoTweenManager()
    {
        WxlDebug.Debu.Log("DoTweenManager初始化成功");
        if (mAllDoTweenItem == null)
        {
            mAllDoTweenItem = new Dictionary<string, DoTweenItem>();
        }
        mAllDoTweenItem.Clear();
    }
    #region 播放Dotween动画
    Dictionary<string, DoTweenItem> mAllDoTweenItem;
    /// <summary>
    /// 添加Dootween
    /// </summary>
    /// <param name="_Name">DoTween名字</param>
    /// <param name="doTween">播放Dontween方式</param>
    public void AddTweener(string _Name, Tweener doTween)
    {
        // Names are unique: a second registration under the same name is logged and dropped, and
        // the first tween stays.
        if (mAllDoTweenItem.ContainsKey(_Name))
        {
            WxlDebug.Debu.LogError("Tweener名字：", _Name, "已经存在,不能重复添加");
            return;
        }
        else
        {
            DoTweenItem doTweenItem = new DoTweenItem();
            doTweenItem.InitDoTween(doTween);
            mAllDoTweenItem.Add(_Name, doTweenItem);
        }

    }
    /// <summary>
    /// 获取DoTweenItem
    /// </summary>
    /// <param name="_Name">DoTweenItem的名字</param> 
    /// <returns></returns>
    public DoTweenItem GetDoTween(string _Name)
    {
        if (mAllDoTweenItem.ContainsKey(_Name))
        {
            return mAllDoTweenItem[_Name];
        }
        // An unknown name logs an error and returns null, so callers must check the result.
        WxlDebug.Debu.LogError("名字：", _Name, "DoTweenItem不能找到");
        return null;
    }
    #endregion


    private void OnDestroy()
    {
        WxlDebug.Debu.Log("DoTweenManager清空");
        // Lets the next Instance access rebuild the singleton.
        mInstance = null;
    }
}

/// <summary>
/// Reusable handle around one tween; every method does nothing while no tween has been given.
/// </summary>
public class DoTweenItem
{
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="doTween"></param>
    public void InitDoTween(Tweener doTween)
    {
        // Turning off auto-kill keeps the tween after it completes so it can be replayed, and
        // Pause stops it from running as soon as it is created.
        mDoTween = doTween;
        mDoTween.SetAutoKill(false);
        mDoTween.Pause();
    }
    #region 播放过暂停的方式
    private Tweener mDoTween;
    /// <summary>
    /// 第一次播放
    /// </summary>
    public void Play()
    {
        if (mDoTween != null)
        {
            // PlayForward continues from the tween's current position rather than rewinding it.
            mDoTween.PlayForward();
        }
    }
    public void Back()
    {
        if (mDoTween != null)
        {
            mDoTween.PlayBackwards();
        }
    }
    public void Pause()
    {
        if (mDoTween != null)
        {
            mDoTween.Pause();
        }
    }
    public void ResStart()
    {
        if (mDoTween != null)
        {
            // Rewinds and plays from the start, including any delay.
            mDoTween.Restart(true);
        }
    }
    #endregion
}
