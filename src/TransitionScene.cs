/*
 * Tracks which menu level is open (main, second or third) and which entry was picked at the second
 * and third levels, and wires the quit, return and jump buttons in Start. A main-menu jump button
 * records level TWO with its entry and hides the main objects and quit button. A second-level jump
 * button records level THREE with its entry. The return button steps back one level: from THREE it
 * only records TWO, and from TWO it undoes the chosen entry through the UI and class-state
 * managers and shows the main objects again.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;

public class TransitionScene : MonoBehaviour
{
    //过度场景跳转源件的脚本

    //点击后变换状态的个数
    public enum InterfaceState
    {
        MAIN,//主界面
        TWO,//二级界面
        THREE//三级界面
    }

    //二级面板的功能代表
    public enum Interface2State
    {
        NULL,
        TWO_1,// 演示踩铁质的磁化
        TWO_2,//概念 铁质的磁化
        TWO_3,//分析 铁质的磁化
        TWO_4,//应用 铁质的磁化
        TWO_5//关于我们
    }

    //三级界面的功能代表
    public enum Interface3State
    {
        NULL,
        THREE_1,// 演示踩铁质的磁化
        THREE_2,//概念 铁质的磁化
        THREE_3,//分析 铁质的磁化
        THREE_4,//应用 铁质的磁化
        THREE_5//关于我们
    }


    public Transform quitBtn;//主界面的跳转按钮
    /// <summary>
    /// Assigned in Awake, so other scripts can reach the instance before any Start runs.
    /// </summary>
    public static TransitionScene Intance;
    public Button returnBtn;//返回按钮
    public GameObject mainAllObj;//主界面需要隐藏的

    /// <summary>
    /// Starts as MAIN, the enum default, and the return button does nothing while it is MAIN.
    /// </summary>
    private InterfaceState currentStayInterface; //保存当前界面的状态

    /// <summary>
    /// The button at index i selects Interface2State i + 1, because index 0 of the enum is NULL.
    /// Null slots get no listener.
    /// </summary>
    public Button[] A_MainJumpSecondaryBtn = new Button[4];//点击主界面跳转到二级界面的4个按钮
    public Button[] A_ThirdJumpSecondaryBtn = new Button[4];//点击二级界面跳转到三级界面的4个按钮

    private Interface2State currentStayInterface2;
    private Interface3State currentStayInterface3;

    void Awake()
    {
        Intance = this;
    }
    // Use this for initialization
    public void Start()
    {

        //初始按钮状态
        quitBtn.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            // The quit handler uses the Button found on quitBtn or its children, logs a message
            // and calls ResetSceneButton.Close.
            Debu.Log("退出软件");
            ResetSceneButton.Close();
        });

        //初始按钮状态
        SetStateReturnBtn(false);


        returnBtn.onClick.AddListener(() =>
        {
            returnBtnOnClick();
        });

        //跳转页面1》2时的按钮赋值
        if (A_MainJumpSecondaryBtn.Length > 0)
            for (int i = 0; i < A_MainJumpSecondaryBtn.Length; i++)
            {
                // Copies the loop index so each listener keeps its own value instead of sharing
                // the loop variable.
                int temp = i;
                if (A_MainJumpSecondaryBtn[temp] != null)
                {
                    A_MainJumpSecondaryBtn[temp].onClick.AddListener(() =>
                   {
                       SetInterfaceState(TransitionScene.InterfaceState.TWO);
                       // Example: the third button (i = 2) records TWO_3.
                       SetInterface2State((TransitionScene.Interface2State)(temp + 1));
                       SetMainAllObj(false);
                       SetStateReturnBtn(true);
                   });
                }
            }

        //跳转页面2》3时的按钮赋值
        if (A_ThirdJumpSecondaryBtn.Length > 0)
            for (int i = 0; i < A_ThirdJumpSecondaryBtn.Length; i++)
            {
                int temp = i;
                if (A_ThirdJumpSecondaryBtn[temp] != null)
                {
                    A_ThirdJumpSecondaryBtn[temp].onClick.AddListener(() =>
                    {
                        SetInterfaceState(TransitionScene.InterfaceState.THREE);
                        // Only the states change here; no objects are shown or hidden.
                        SetInterface3State((TransitionScene.Interface3State)(temp + 1));
                    });
                }
            }

    }

    //界面状态改变时出来的改变
    public void SetInterfaceState(InterfaceState interfaceState)
    {
        Debu.Log("设定当前一级界面状态为" + interfaceState);
        currentStayInterface = interfaceState;

    }

    public void SetInterface2State(Interface2State interface2State)
    {
        Debu.Log("设定当前二级界面状态为" + interface2State);
        this.currentStayInterface2 = interface2State;
    }

    public void SetInterface3State(Interface3State interface3State)
    {
        Debu.Log("设定当前三级界面状态为" + interface3State);
        this.currentStayInterface3 = interface3State;
    }

    //返回按钮的功能
    private void returnBtnOnClick()
    {
        // MAIN has no case, so pressing return on the main menu does nothing.
        switch (currentStayInterface)
        {
            case InterfaceState.TWO:
                SecondaryJumpMainBtnOnClick();
                break;
            case InterfaceState.THREE:
                ThirdJumpSecondaryOnClick();
                break;
        }
    }

    #region 二级界面返回到一级界面
    private void SecondaryJumpMainBtnOnClick()
    {
        //情况越界
        if (currentStayInterface != InterfaceState.TWO)
        {
            return;
        }


        switch (currentStayInterface2)
        {

            // TWO_1, TWO_2 and TWO_4 step back with WxlUIManger.Back. TWO_3 instead clears the
            // class state, shows the main panel, closes the running tip and resets the camera.
            case Interface2State.TWO_1: Debu.Log("返回键：二-1级返回主界面"); WxlUIManger.Instance.Back(); SetInterfaceState(InterfaceState.MAIN); break;// 演示踩铁质的磁化
            case Interface2State.TWO_2: Debu.Log("返回键：二-2级返回主界面"); WxlUIManger.Instance.Back(); SetInterfaceState(InterfaceState.MAIN); break;//概念 铁质的磁化
            case Interface2State.TWO_3: Debu.Log("返回键：动手返回一级"); WxlClassStateManager.Instance.ChangeState(null); WxlUIManger.Instance.ShowMainPanel(); WxlManagerCtrl.TipManager.CloseRuningTip(); WxlManagerCtrl.CameraManager.ReshGuiWei(); SetInterfaceState(InterfaceState.MAIN); break;//分析 铁质的磁化
            case Interface2State.TWO_4: Debu.Log("返回键：二-3级返回主界面"); WxlUIManger.Instance.Back(); SetInterfaceState(InterfaceState.MAIN); break;//应用 铁质的磁化
        }

        // These run after the switch for any second-level entry.
        SetStateReturnBtn(false);
        SetMainAllObj(true);

    }
    #endregion

    #region 三级界面返回到二级界面
    private void ThirdJumpSecondaryOnClick()
    {
        //情况越界
        if (currentStayInterface != InterfaceState.THREE)
        {
            return;
        }

        // Only the level goes back to TWO. currentStayInterface3 keeps its value and the
        // second-level entry is unchanged, so the next return acts on that entry.
        switch (currentStayInterface3)
        {
            case Interface3State.THREE_1: SetInterfaceState(InterfaceState.TWO); break;// 演示踩铁质的磁化
            case Interface3State.THREE_2: SetInterfaceState(InterfaceState.TWO); break;//概念 铁质的磁化
            case Interface3State.THREE_3: SetInterfaceState(InterfaceState.TWO); break;//分析 铁质的磁化
            case Interface3State.THREE_4: SetInterfaceState(InterfaceState.TWO); break;//应用 铁质的磁化
        }

    }
    #endregion

    #region /功能函数

    #region 返回键的消失与弹出

    public void SetStateReturnBtn(bool state = true)
    {
        print("调用我了！");
    }
    #endregion

    #region 隐藏主界面的初始按钮
    public void SetMainAllObj(bool state = true)
    {
        // The main objects and the quit button are always shown or hidden together.
        mainAllObj.SetActive(state);
        quitBtn.gameObject.SetActive(state);
    }
    #endregion


    #endregion
}
