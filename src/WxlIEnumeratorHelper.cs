/*
 * Runs named coroutines on one shared GameObject, found or created on first access to Instance.
 * Each name maps to the IEnumerator it was first started with. Later starts reuse that same
 * object, and stops look it up by name. Destroying the holder clears the static reference, so the
 * next Instance call builds a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WxlDebug;

/// <summary>
/// 协程管理器
/// </summary>
public class WxlIEnumeratorHelper : MonoBehaviour
{
    #region Singleton

    private static WxlIEnumeratorHelper mInstance;
    #endregion

    #region 变量管理

    /// <summary>
    /// 所有启动的IE计时器
    /// </summary>
    private Dictionary<string, IEnumerator> mAllIEnumeratorItem;

    #endregion

    public WxlIEnumeratorHelper()
    {
        Debu.Log("协程管理器初始化成功");
        if (mAllIEnumeratorItem == null) mAllIEnumeratorItem = new Dictionary<string, IEnumerator>();

        mAllIEnumeratorItem.Clear();
    }


    public static WxlIEnumeratorHelper Instance
    {
        get
        {
            // An existing "_WxlIEnumeratorHelper" object is reused before a new one is created,
            // and the component is added only if missing.
            if (mInstance == null)
            {
                var mAudioObj = GameObject.Find("_WxlIEnumeratorHelper");
                if (mAudioObj == null)
                {
                    mAudioObj = new GameObject("_WxlIEnumeratorHelper");
                }
                mInstance = mAudioObj.GetComponent<WxlIEnumeratorHelper>();
                if (mInstance == null) mInstance = mAudioObj.AddComponent<WxlIEnumeratorHelper>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 启动IE，主要用于计时器
    /// </summary>
    public void StartIEnumerator(string ieName, IEnumerator ie)
    {
        // The first start with a name stores and starts ie. A later start with the same name
        // ignores the new ie and restarts the stored enumerator, which continues from wherever it
        // last stopped.
        if (mAllIEnumeratorItem.ContainsKey(ieName) == false)
        {
            mAllIEnumeratorItem.Add(ieName, ie);
            Debu.Log("协程：", ieName, "添加");
            StartCoroutine(ie);
        }
        else
        {
            if (mAllIEnumeratorItem[ieName] != null)
            {
                StartCoroutine(mAllIEnumeratorItem[ieName]);
            }
        }
    }

    /// <summary>
    /// 停止IEnumerator,质量不好的时候建议停止主场景的协程，防止出现内存溢出的情况
    /// </summary>
    public void StopIEnumerator(string ieName = null)
    {
        // A name stops only that stored coroutine, and an unknown name does nothing. Passing no
        // name stops every coroutine on this object. The dictionary entry is kept in both cases.
        if (ieName != null)
        {
            if (mAllIEnumeratorItem.ContainsKey(ieName))
            {
                StopCoroutine(mAllIEnumeratorItem[ieName]);
            }
        }
        else
        {
            StopAllCoroutines();
        }
    }

    #region OtherFun

    void OnDestroy()
    {
        mInstance = null;
    }


    #endregion
}
