/*
 * Tracks which panel level the UI is on in m_PanelState and makes one shared back button act on
 * that level. Start wires the four allBtn entries and every allTxtBtn entry to set the level and
 * to show or hide the back button and the scene-change and main buttons. BackBtnOnClick then reads
 * the stored level to decide whether to close, return to Main, or run a stored action. Other code
 * reaches the component through the static Intance, and can call SetBackAction to enter the THREE
 * level with its own return behaviour.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BackBtnCtrl : MonoBehaviour {

    public GameObject backBtn;
    /// <summary>
    /// Assigned in Awake, so callers should use it only after Awake has run; a later instance
    /// overwrites an earlier one.
    /// </summary>
    public static BackBtnCtrl Intance;
    /// <summary>
    /// Start indexes entries 0 to 3 directly, so the array needs at least four buttons.
    /// </summary>
    public Button[] allBtn;
    public Button[] allTxtBtn;
    public GameObject mainBtn;
    public GameObject changeScene;
    /// <summary>
    /// Stored by SetBackAction and run only when back is pressed in the THREE level; it stays
    /// stored after running.
    /// </summary>
    private System.Action threeAction;

    public PanelState m_PanelState = PanelState.Main;//PC端测试需要屏蔽，AR 正常打开，用于暂时储存当前页面
    public enum PanelState
    {
        Main,
        TWO,
        THREE,
        DongShou,
    }
    void Awake()
    {
        Intance = this;
    }
    void Start()
    {
        //返回按钮有对错文字动手操作中使用的方法
        backBtn.GetComponentInChildren<Button>().onClick.AddListener(BackBtnOnClick);
        //设置二级三级面板返回监听。
        allBtn[0].onClick.AddListener(delegate ()
        {
            SetPanelState(PanelState.TWO);
            ShowChangeSceneBtn(false);
            ShowBackBtn(true);
        });
        allBtn[1].onClick.AddListener(delegate ()
        {
            SetPanelState(PanelState.TWO);
            ShowChangeSceneBtn(false);
            ShowBackBtn(false);
        });
        allBtn[2].onClick.AddListener(delegate ()
        {
            SetPanelState(PanelState.DongShou);
            ShowChangeSceneBtn(false);
            ShowBackBtn(true);
        });
        allBtn[3].onClick.AddListener(delegate ()
        {
            SetPanelState(PanelState.TWO);
            ShowChangeSceneBtn(false);
            ShowBackBtn(false);
        });
        //设置文字动手操作面板里返回。
        for (int i = 0; i < allTxtBtn.Length; i++)
        {
            allTxtBtn[i].onClick.AddListener(delegate ()
            {
                // Acts only at the TWO level; from any other level these buttons leave the state
                // and the buttons unchanged.
                if (m_PanelState.Equals(PanelState.TWO))
                {
                    WxlDebug.Debu.Log("返回键：二级返回一级");
                    SetPanelState(PanelState.Main);
                    ShowChangeSceneBtn(true);
                }
            });
        }
        Init();
    }
    void Init()
    {
        changeScene.SetActive(true);
    }

    void BackBtnOnClick()
    {
        // Each press moves up one level: Main closes through ResetSceneButton.Close, TWO and
        // DongShou go back to Main, and THREE goes back to DongShou.
        switch (m_PanelState)
        {
            case PanelState.Main:
                WxlDebug.Debu.Log("返回键：一级界面退出");
                ResetSceneButton.Close();
                break;
            case PanelState.TWO:
                WxlDebug.Debu.Log("返回键：二级返回一级");
                SetPanelState(PanelState.Main);
                ShowChangeSceneBtn(true);
                WxlUIManger.Instance.Back();
                WxlManagerCtrl.TipManager.CloseRuningTip();
                break;
            case PanelState.DongShou:
                WxlDebug.Debu.Log("返回键：动手返回一级");
                SetPanelState(PanelState.Main);
                WxlClassStateManager.Instance.ChangeState(null);
                WxlUIManger.Instance.ShowMainPanel();
                WxlManagerCtrl.TipManager.CloseRuningTip();
                //清理掉文字动手实验相机
                WxlManagerCtrl.CameraManager.ReshGuiWei();
                ShowChangeSceneBtn(true);//恢复改变场景按钮
                ShowBackBtn(true);//恢复显示
                break;
            case PanelState.THREE:
                WxlDebug.Debu.Log("返回键：三级返回动手");
                SetPanelState(PanelState.DongShou);
                // The null check lets back still leave THREE when SetBackAction was given null.
                if (threeAction != null)
                {
                    threeAction.Invoke();
                }
                break;
        }
    }

    /// <summary>
    /// 设置现在面板所属状态
    /// </summary>
    /// <param name="panelState"></param>
    public void SetPanelState(PanelState panelState)
    {
        WxlDebug.Debu.Log("设定当前状态为" + panelState);
        m_PanelState = panelState;
    }
    /// <summary>
    /// 指定三级界面返回行为
    /// </summary>
    /// <param name="action"></param>
    public void SetBackAction(System.Action action)
    {
        // The level becomes THREE whatever it was before, so the next back press runs action and
        // lands in DongShou.
        SetPanelState(PanelState.THREE);
        threeAction = action;
    }
    public void ShowBackBtn(bool isShow)
    {
        backBtn.SetActive(isShow);
    }

    /// <summary>
    /// The scene-change and main buttons are always shown or hidden together.
    /// </summary>
    private void ShowChangeSceneBtn(bool isShow)
    {
        changeScene.SetActive(isShow);
        mainBtn.SetActive(isShow);
    }
}
