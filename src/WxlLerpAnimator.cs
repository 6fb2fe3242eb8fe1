/*
 * Runs named smoothing animations. Init registers a WxlLerpAnimatorItem under a name, PLay sets
 * that item's target, and Update advances every item each frame, which reports its eased value to
 * its callback. Names are never removed, and a second Init with the same name is ignored, so the
 * first settings stay. The Instance getter finds or creates _WxlLerpAnimator under a _GameInstance
 * root and adds the component when first needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 差值动画管理器
/// </summary>
public class WxlLerpAnimator : MonoBehaviour 
{
    private static WxlLerpAnimator mInstance;

    private Dictionary<string, WxlLerpAnimatorItem> mAllLerpAnimatorItem;

    //构造函数，初始化
    public WxlLerpAnimator()
    {
        WxlDebug.Debu.Log("差值动画初始化成功");
        if (mAllLerpAnimatorItem == null)
        {
            mAllLerpAnimatorItem = new Dictionary<string, WxlLerpAnimatorItem>();
        }
        mAllLerpAnimatorItem.Clear();
    }

    //单例模式双重校检，保证这个脚本单次运行
    public static WxlLerpAnimator Instance
    {
        get
        {         
            //检查这个脚本存不存在，不存在申请空间
            if (mInstance == null)
            {
                //节点校验，GameInstance是否存在，如果不存在就申请空间
                //之后创建动画控制节点
                GameObject _1 = GameObject.Find("_GameInstance");
                if (_1 == null)
                {
                    _1 = new GameObject("_GameInstance");
                }

                GameObject _2 = GameObject.Find("_WxlLerpAnimator");
                if (_2 == null)
                {
                    _2 = new GameObject("_WxlLerpAnimator");
                    // Parenting happens only when the node is newly created; a _WxlLerpAnimator
                    // that already exists keeps its current parent.
                    _2.transform.parent = _1.transform;
                }

                mInstance = _2.GetComponent<WxlLerpAnimator>();
                if (mInstance == null)
                {
                    mInstance = _2.AddComponent<WxlLerpAnimator>();
                }

            }

            return mInstance;
        }
    }

    /// <summary>
    /// 初始化动画
    /// </summary>
    /// <param name="_Name">名字</param>
    /// <param name="_Position">原始值</param>
    /// <param name="_Speed">速度</param>
    /// <param name="_Range">差值的范围</param>
    /// <param name="_EndToDo">每帧执行的方法</param>
    /// <param name="_EndDo">最后一帧执行的方法</param>
    public void Init(string _Name, float _Position, float _Speed, float _Range, Action<float> _EndToDo, Action _EndDo = null)
    {
        if (!mAllLerpAnimatorItem.ContainsKey(_Name))
        {
            // The start value becomes both the current value and the target, so the item stays
            // idle until PLay changes the target.
            WxlLerpAnimatorItem item = new WxlLerpAnimatorItem(_Position, _Speed, _Range, _EndToDo, _EndDo);
            mAllLerpAnimatorItem.Add(_Name, item);
            WxlDebug.Debu.Log("差值动画名字：", _Name, "添加");
        }
        else
        {
            WxlDebug.Debu.Log("差值动画名字：", _Name, "已经存在");
        }
    }

    //设置指定名字动画的目标值
    public void PLay(string _Name, float _Value)
    {
        if (mAllLerpAnimatorItem.ContainsKey(_Name))
        {
            mAllLerpAnimatorItem[_Name].SetValue(_Value);
        }
        else
        {
            // Calling PLay before Init only logs; the value is not stored for later.
            WxlDebug.Debu.Log("名字：", _Name, "的差值动画没有添加");
        }
    }

    //循环更新差值动画项
    private void Update()
    {
        if(mAllLerpAnimatorItem != null)
        {
            foreach(WxlLerpAnimatorItem item in mAllLerpAnimatorItem.Values)
            {
                item.UpDate();
            }
        }
    }

    //当节点销毁的时候执行
    private void OnDestroy()
    {
        WxlDebug.Debu.Log("差值动画控制结束");
        // Resetting the static makes the next Instance access rebuild the node instead of
        // returning the destroyed component.
        mInstance = null;
    }

}
