/*
 * Shows a popup tip found at a fixed scene path, showing each distinct text at most once. The
 * first ShowTip call finds the child objects, wires the close button and hides the panel. Every
 * later call checks the text against allTip, which records each new string, and returns early on a
 * repeat. Before showing, it closes any tip running in WxlManagerCtrl.TipManager. CloseTip turns
 * off all further showing and closing for the life of the component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tip2显示
/// </summary>
public class WxlTip2 : MonoBehaviour
{
    /// <summary>
    /// Tip2实例
    /// </summary>
    private static WxlTip2 mInstance;

    public static WxlTip2 Instance
    {
        get
        {
            // Looks up the object once by its full hierarchy path and adds the component there if
            // it is missing. The object must exist at that path.
            if (mInstance == null)
            {
                GameObject gameobject = GameObject.Find("GameLoop/UIManager/UI/CanvasMenuCtr/Tip2");
                mInstance = gameobject.GetComponent<WxlTip2>();

                if (mInstance == null)
                {
                    mInstance = gameobject.AddComponent<WxlTip2>();
                }
            }
            return mInstance;
        }
    }


    /// <summary>
    /// 整个Tip2
    /// </summary>
    private GameObject Tip;

    /// <summary>
    /// 提示的文本物体
    /// </summary>
    private Text tipText;

    /// <summary>
    /// 请勿重复提示，要提示的内容
    /// </summary>
    private List<string> allTip;

    /// <summary>
    /// 当前是否已经初始化
    /// </summary>
    private bool m_IsInit;

    /// <summary>
    /// 是否显示此Tip
    /// </summary>
    private bool isTipShow = true;

    /// <summary>
    /// 关闭此Tip的按钮
    /// </summary>
    private Button m_Clsoe;

    private void OnDestroy()
    {
        allTip = null;
        tipText = null;
    }

    public void ShowTip(string data)
    {
        if (!m_IsInit)
        {
            m_IsInit = true;
            WxlDebug.Debu.Log("Tip2初始化成功");
            isTipShow = true;
            Tip = transform.Find("TipShow").gameObject;
            tipText = Tip.transform.Find("ShowPanel/Text").GetComponent<Text>();
            m_Clsoe = Tip.transform.Find("ShowPanel/Close").GetComponent<Button>();
            m_Clsoe.onClick.AddListener(delegate
            {
                CloseRuningTip();
            });
            Tip.SetActive(false);
            // The list survives across init and is emptied here, so repeat detection starts fresh.
            if (allTip == null)
            {
                allTip = new List<string>();
            }
            allTip.Clear();
        }
        if (isTipShow)
        {
            // CheckData also records a new string. The first ShowTip("A") shows the tip, and a
            // second ShowTip("A") returns here without changing the panel.
            if (CheckData(data))
            {
                return;
            }
            // Only one tip shows at a time: the other tip manager's current tip is closed first.
            if (WxlManagerCtrl.TipManager != null)
            {
                WxlManagerCtrl.TipManager.CloseRuningTip();
            }
            tipText.text = WxlHelper.PaiBanText(data, 21);
            Tip.SetActive(true);
        }
    }

    /// <summary>
    /// 检查是否已经包含此数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool CheckData(string data)
    {
        // Compares with ordinal string equality, so texts that differ only in spacing or case
        // count as new.
        for (int i = 0; i < allTip.Count; i++)
        {
            if (data == allTip[i])
            {
                WxlDebug.Debu.Log("数据[",data,"]已经存在");
                return true;
            }
        }
        allTip.Add(data);
        WxlDebug.Debu.Log("数据[", data, "]不存在，已经添加！");
        return false;
    }

    public void CloseRuningTip()
    {
        if (isTipShow)
        {
            Tip.SetActive(false);
        }
    }

    /// <summary>
    /// isTipShow goes back to true only inside the one-time init, which has already run, so once
    /// this is called no further tip opens or closes.
    /// </summary>
    public void CloseTip()
    {
        isTipShow = false;
    }
}
