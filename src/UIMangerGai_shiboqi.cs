/*
 * Keeps one lazily created manager that tracks the running panel and switches between panels.
 * OpenPanel and Back show the incoming panel, call OnExit on the outgoing one and OnEnter on the
 * incoming one, then hide the outgoing panel two seconds later unless it is running again by then.
 * Each panel records its predecessor through SetLastPanel, so Back walks that chain. SetMainPanel
 * and SetCtrlPanel must be called before ShowMainPanel and QiangZhiClose can act.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using System;

public class UIMangerGai_shiboqi
{
    /// <summary>
    /// Created on first access to Instance; the finalizer resets it to null.
    /// </summary>
    private static UIMangerGai_shiboqi _instance;

    private mainpanel mainPanel;
    private MenuCtrlGai_shiboqi ctrlPanel;
    /// <summary>
    /// The panel most recently opened or returned to; the delayed hide callbacks compare against
    /// it.
    /// </summary>
    private WxlBaseUIPanel runingPanel;

    /// <summary>
    /// 路径储存列表
    /// </summary>
    private List<WxlBaseUIPanel> panelPathDict;

    private UIMangerGai_shiboqi()
    {
        WxlDebug.Debu.Log("WxlUIManger初始化");
        //panel存储
        panelPathDict = new List<WxlBaseUIPanel>();
        panelPathDict.Clear();
    }

    #region 对外方法
    //唯一的对外的地方
    public static UIMangerGai_shiboqi Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIMangerGai_shiboqi();
            }
            return _instance;
        }
    }

    ~UIMangerGai_shiboqi() { _instance = null; }
    #region 对外方法
    //设置UI面板管理器中当前的面板
    public void SetRuningPanel(WxlBaseUIPanel panel)
    {
        runingPanel = panel;
    }

    //添加UI面板
    public void AddPanel(WxlBaseUIPanel panelType)
    {
        if (panelType != null)
        {
            panelPathDict.Add(panelType);
            // Registered panels start hidden.
            panelType.gameObject.SetActive(false);
        }
    }

    //打开UI面板
    public void OpenPanel(WxlBaseUIPanel a, WxlBaseUIPanel b)
    {
        a.gameObject.SetActive(true);
        b.OnExit();
        a.OnEnter();
        a.SetLastPanel(b);
        runingPanel = a;

        // The check runs when the timer fires, so if navigation returns to b within two seconds, b
        // stays visible.
        a.StartCoroutine(WaiteTodo(2f,()=>{
                    if(runingPanel != b)
                    {
                        b.gameObject.SetActive(false);
                    }
        }));

        ManagerCtrlGai_shiboqi.UIManager.SetBackBtnShow(false);
    }

    private IEnumerator WaiteTodo(float time, Action toDo)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }

    //回退
    public void Back()
    {
        if (runingPanel != null)
        {
            // Relies on the predecessor that OpenPanel recorded with SetLastPanel.
            runingPanel.GetLastPanel().gameObject.SetActive(true);
            runingPanel.OnExit();
            runingPanel.GetLastPanel().OnEnter();
            // Holds the outgoing panel so the delayed callback can still hide it after runingPanel
            // changes.
            WxlBaseUIPanel temp = runingPanel;
            runingPanel = runingPanel.GetLastPanel();
            runingPanel.StartCoroutine(WaiteTodo(2f, () =>
            {
                if (runingPanel != temp)
                {
                    temp.gameObject.SetActive(false);
                }
            }));
        }
        // Runs even when no panel is running.
        ManagerCtrlGai_shiboqi.ManagerCtrl.BaseState();//退回默认界面
    }
    //关闭UI面板
    public void Close()
    {
        if (runingPanel != null)
        {
            runingPanel.OnExit();
        }
    }

    public void ShowTempAni()
    {
        if (runingPanel != null)
        {
            runingPanel.OnEnter();
        }
    }
    #endregion
    public void SetCtrlPanel(MenuCtrlGai_shiboqi panel)
    {
        ctrlPanel = panel;
    }

    public void SetMainPanel(mainpanel panel)
    {
        mainPanel = panel;
    }

    public void QiangZhiClose()
    {
        if(ctrlPanel != null)
        ctrlPanel.ButtonCtr();
    }

    public void ShowMainPanel()
    {
        // The current running panel becomes mainPanel's predecessor, so Back returns to it.
        OpenPanel(mainPanel, runingPanel);
    }
    #endregion

}
