using System;
using UnityEngine;

/// <summary>
/// 快键键管理器，用来测试提供一个快捷测试方法
/// </summary>
public class WxlTestManager : MonoBehaviour
{
    private static WxlTestManager mInstance;

    //当按键按下是否持续持续
    //true 持续，按键持续按住的时候就会持续执行方法
    //false 不持续，按键按下的时候会执行方法
    private bool mIsAllDow;


    public static WxlTestManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject _testManager = GameObject.Find("_WxlTestManager");
                if (_testManager == null)
                {
                    _testManager = new GameObject("_WxlTestManager");
                }
                mInstance = _testManager.GetComponent<WxlTestManager>();
                if (mInstance == null)
                {
                    mInstance = _testManager.AddComponent<WxlTestManager>();
                }
            }
            return mInstance;
        }
    }
    private event Action mKeyJ;
    private event Action mKeyK;
    private event Action mKeyL;
    private event Action mKeyI;

    /// <summary>
    /// Each call adds to the existing handlers, so passing the same delegate twice makes it run
    /// twice per key. Adding null leaves an event unchanged. The mode applies to all four keys and
    /// overwrites the one set by earlier calls.
    /// </summary>
    public void Do(Action _J, Action _K = null, Action _L = null, Action _I = null, bool _IsAllDown = false)
    {
        mKeyJ += _J;
        mKeyK += _K;
        mKeyL += _L;
        mKeyI += _I;
        mIsAllDow = _IsAllDown;
    }

    public void Init()
    {
        mKeyJ = null;
        mKeyK = null;
        mKeyL = null;
        mKeyI = null;
    }

    private void Update()
    {
        if (!mIsAllDow)
        {//按下按键的时候
            // The else-if chain handles only one key per frame, checked in the order J, K, L, I.
            // For example, pressing J and K in the same frame fires only J, and the K press is
            // lost.
            if (Input.GetKeyDown(KeyCode.J))
            {
                if (mKeyJ != null)
                {
                    mKeyJ();
                }
            }
            else if (Input.GetKeyDown(KeyCode.K))
            {
                if (mKeyK != null)
                {
                    mKeyK();
                }
            }
            else if (Input.GetKeyDown(KeyCode.L))
            {
                if (mKeyL != null)
                {
                    mKeyL();
                }
            }
            else if (Input.GetKeyDown(KeyCode.I))
            {
                if (mKeyI != null)
                {
                    mKeyI();
                }
            }
        }
        else
        {//按键持续按住的时候
            if (Input.GetKey(KeyCode.J))
            {
                if (mKeyJ != null)
                {
                    mKeyJ();
                }
            }
            else if (Input.GetKey(KeyCode.K))
            {
                if (mKeyK != null)
                {
                    mKeyK();
                }
            }
            else if (Input.GetKey(KeyCode.L))
            {
                if (mKeyL != null)
                {
                    mKeyL();
                }
            }
            else if (Input.GetKey(KeyCode.I))
            {
                if (mKeyI != null)
                {
                    mKeyI();
                }
            }
        }


    }
}
