/*
 * Shows a message in the Tip object and restarts its Animator, but each distinct message is shown
 * at most once for the component's lifetime, because CheckData records every string it sees.
 * CloseTip disables further tips, while CloseRuningTip hides the current one only while tips are
 * still enabled. Start must run before ShowTip, since it looks up the Text and Animator and
 * creates the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// 提示管理器
/// </summary>
public class WxlTipManager : MonoBehaviour 
{
    public GameObject Tip;

    private Text tipText;
    private Animator tipAni;
    List<string> allTip;
    //是否执行一次
    private bool tipOnce = true;
    //开关变量
    private bool isTipShow = true;

    private void Start()
    {
        tipOnce = true;
        isTipShow = true;

        tipText = Tip.transform.Find("Text").GetComponent<Text>();
        Tip.SetActive(false);
        isTipShow = true;
        tipAni = Tip.GetComponent<Animator>();

        if (allTip == null)
        {
            allTip = new List<string>();
        }
        allTip.Clear();
    }

    private void OnDestroy()
    {
        allTip = null;
        tipText = null;
        tipAni = null;
    }

    public void ShowTip(string data)
    {
        if (isTipShow)
        {
            if (!CheckData(data))
            {//当数组中不存在这个数据的时候在执行
                tipText.text = WxlHelper.PaiBanText(data, 7);
                Tip.SetActive(true);
                // Rebind resets the Animator, so the tip animation replays from the start even
                // when Tip was already active.
                tipAni.Rebind();
            }
        }
    }

    public void ShowTip(string data,int count)
    {
        if (isTipShow)
        {
            if (!CheckData(data))
            {//当数组中不存在这个数据的时候在执行
                tipText.text = WxlHelper.PaiBanText(data, count);
                Tip.SetActive(true);
                tipAni.Rebind();
            }
        }  
    }

    /// <summary>
    /// 检查是否存在数据，存在返回true，不存在返回false
    /// </summary>
    /// <param name="data">数据</param>
    /// <returns></returns>
    public bool CheckData(string data)
    {
        // Besides checking, this records the string. The first call with a new value returns false
        // and adds it, so a second call with the same value returns true.
        for (int i = 0; i < allTip.Count; i++)
        {
            if (data == allTip[i])
            {
                WxlDebug.Debu.Log("数据[", data, "]已经存在");
                return true;
            }
        }
        allTip.Add(data);
        WxlDebug.Debu.Log("数据[", data, "]不存在，已经添加！");
        return false;
    }

    /// <summary>
    /// 当数据具有覆盖性的时候可以偶关闭正在运行的信息框
    /// </summary>
    public void CloseRuningTip()
    {
        if (isTipShow)
        {
            Tip.SetActive(false);        
        }
    }

    public void CloseTip() 
    {
        // Only Start sets this back to true, so tips stay off for the rest of this component's
        // life.
        isTipShow = false;
    }
}
