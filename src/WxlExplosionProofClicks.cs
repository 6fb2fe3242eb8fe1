/*
 * Debounces repeated clicks. Callers route an action through Click under a name, and each name
 * gets its own WxlExplosionProofClicksItem, which runs the action only when its cooldown is zero
 * and then starts a new cooldown. Update ticks every item each frame, so cooldowns run down in
 * frame time. The Instance getter finds or creates a GameObject named _ExplosionProofClicks and
 * attaches the component when first needed, so no scene setup is required.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 防爆点击
/// </summary>
public class WxlExplosionProofClicks : MonoBehaviour
{
    private static WxlExplosionProofClicks mInstance;

    //防爆点击管理项
    private Dictionary<string, WxlExplosionProofClicksItem> mAllExplosionProofClicksItem;

    //构造函数
    public WxlExplosionProofClicks()
    {
        // The dictionary is created here, so it exists as soon as AddComponent returns and before
        // any Click call.
        WxlDebug.Debu.Log("防爆点击管理器初始化成功");
        if (mAllExplosionProofClicksItem == null)
        {
            mAllExplosionProofClicksItem = new Dictionary<string, WxlExplosionProofClicksItem>();
        }
        mAllExplosionProofClicksItem.Clear();

    }

    //单例模式，双重校检，保证脚本的单词进行
    public static WxlExplosionProofClicks Instance
    {
        get
        {
            //检查这个脚本存不存在，不存在申请空间
            if (mInstance == null)
            {
                //检查节点存不存在，不存在申请空间
                GameObject _instance = GameObject.Find("_ExplosionProofClicks");
                if (_instance == null)
                {
                    _instance = new GameObject("_ExplosionProofClicks");
                }
                mInstance = _instance.GetComponent<WxlExplosionProofClicks>();
                if (mInstance == null)
                {
                    mInstance = _instance.AddComponent<WxlExplosionProofClicks>();
                }
            }
            return mInstance;
        }
    }

    //防爆点击
    public void Click(Action _ToDo, float _Time = 1f)
    {
        // All unnamed clicks share one cooldown under this fixed key, so two different buttons
        // that use this overload block each other.
        Click("ExplosionProofClicksBase", _ToDo, _Time);
    }

    //防爆点击
    public void Click(string _Name, Action _ToDo, float _Time = 1f)
    {
        // A name is added on first use and never removed. Later calls reuse its item, so the _Time
        // of a call made during a cooldown is ignored.
        if (!mAllExplosionProofClicksItem.ContainsKey(_Name))
        {
            WxlExplosionProofClicksItem item = new WxlExplosionProofClicksItem();     
            mAllExplosionProofClicksItem.Add(_Name, item);
            WxlDebug.Debu.Log("防爆点击名字：", _Name, "添加");
        }
        mAllExplosionProofClicksItem[_Name].Click(_ToDo, _Time);

    }

    //循环更新
    private void Update()
    {
        if (mAllExplosionProofClicksItem != null)
        {
            foreach (WxlExplosionProofClicksItem item in mAllExplosionProofClicksItem.Values)
            {
                item.ExplosionProofClicksItemUpdate();
            }
        }
    }

    //当节点销毁时执行
    private void OnDestroy()
    {
        WxlDebug.Debu.Log("防爆点击结束");
        // Clearing the static lets the next Instance access create a fresh object instead of
        // returning a destroyed component.
        mInstance = null;
    }
}
