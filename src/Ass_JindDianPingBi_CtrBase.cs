/*
 * Base class for the scene's mode menu. Start wires the four mode buttons, a back button and a
 * light toggle, and a static State records which mode is open. Each mode button sets the state,
 * closes the windows and hides the 3D menu, then calls a virtual hook. Subclasses add behavior by
 * overriding the hooks, CloseAllWindow, InitScene and AddReset. The back button restores the menu,
 * and it resets the scene only when a mode was entered.
 */
using UnityEngine;
using UnityEngine.UI;
using static WXLHelper;

/// <summary>
/// 大学物理五年级版的接口基类
/// </summary>
public class Ass_JindDianPingBi_CtrBase : BaseFingerHelper
{
    /// <summary>
    /// 聚焦相机
    /// </summary>
    public GameObject m_CameraFinger;

    public Camera m_MainCamera;

    /// <summary>
    /// 关灯的逻辑
    /// </summary>
    public Button m_CloseLightBtn;
    public UnityEngine.Sprite m_Open;
    public UnityEngine.Sprite m_Close;
    /// <summary>
    /// 灯光背景父辈
    /// </summary>
    public GameObject[] m_Bg;

    /// <summary>
    /// 3DUI界面的父辈
    /// </summary>
    public GameObject m_3DUIParent;
    /// <summary>
    ///演示，概念，分析，应用
    /// </summary>
    public Button[] m_4Btn;
    /// <summary>
    ///演示，概念，分析，应用
    /// </summary>
    public GameObject[] m_Window;
    /// <summary>
    ///返回按钮
    /// </summary>
    public Button m_Back;

    /// <summary>
    /// 灯光逻辑部分
    /// </summary>
    private bool m_IsCloseLight = true;

    /// <summary>
    /// 当前游戏状态
    /// </summary>
    private static State m_State = State.TheEmpty;
    /// <summary>
    /// m_State is static, so every instance and every caller of these two methods share one value.
    /// </summary>
    public static State GetState()
    {
        return m_State;
    }
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }



    //关灯的逻辑部分
    private void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener(() =>
        {
            // m_IsCloseLight starts true, so the first click sets it false, shows m_Close, hides
            // m_Bg[0] and shows m_Bg[1].
            m_IsCloseLight = !m_IsCloseLight;
            if (m_IsCloseLight)
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
            }
            else
            {
                m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            }
            m_Bg[0].SetActive(m_IsCloseLight);
            m_Bg[1].SetActive(!m_IsCloseLight);
        });
    }


    //关闭UI界面
    private void Btn3DDo()
    {
        // Button 0 opens no window; buttons 1 to 3 open windows 0 to 2. The hook runs last, so
        // CloseAllWindow, which a subclass may override, cannot undo what the hook sets.
        m_4Btn[0].onClick.AddListener(() =>
        {
            SetState(State.YanShi);
            CloseAllWindow();
            Set3DUIShow(false);
            YanShiDo();

        });
        m_4Btn[1].onClick.AddListener(() =>
        {
            SetState(State.GaiNian);
            CloseAllWindow();
            m_Window[0].SetActive(true);
            Set3DUIShow(false);
            GaiNianDo();
        });
        m_4Btn[2].onClick.AddListener(() =>
        {
            SetState(State.FenXi);
            CloseAllWindow();
            m_Window[1].SetActive(true);
            Set3DUIShow(false);
            FenXiDo();

        });
        m_4Btn[3].onClick.AddListener(() =>
        {
            SetState(State.YingYong);
            CloseAllWindow();
            m_Window[2].SetActive(true);
            Set3DUIShow(false);
            YingYongDo();
        });


    }
    //写入演示，概念，分析，应用的具体代码
    //演示样例代码
    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
    }
    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
    }
    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
    }
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
    }
    /// <summary>
    /// 关闭所有的弹窗
    /// </summary>
    protected virtual void CloseAllWindow()
    {
        // Only the first three windows are closed, so m_Window must hold at least three entries.
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }
    }
    //回退按钮逻辑
    private void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            Set3DUIShow(true);
            //因为内容是一样的，点击一次不会调用，可不要让他乱跑
            if (m_State != State.TheEmpty)
            {
                InitScene();
                AddReset();
            }else
            {
                ResetSceneButton.Close();
            }

        });
    }

    public virtual void AddReset()
    {

    }

    //其他处理操作
    /// <summary>
    /// 3DUI界面的开启关闭
    /// </summary>
    /// <param name="n_Do"></param>
    private void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }
    /// <summary>
    /// 初始化界面调用
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        //将m_State = 0设置进初始状态  游戏初期都是这个状态
        SetState(State.TheEmpty);

    }
    //在别处初始化，将照相机的位置恢复到初始状态
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
       // The z argument becomes the field of view, and LookObjHelper receives the arguments in the
       // order y, x, z.
       m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
       m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
       //也可以调用函数设置固有位置
       LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }


      protected virtual void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");

        //设置自动拖拽过程,调用函数
        AutoRotationHelper.Left();

       
    }


    protected virtual void Start()
    {
        // Listeners are added here, so a subclass overriding Start must call base.Start or the
        // buttons do nothing. Start runs once, so each listener is added once.
        CloseLight();
        Btn3DDo();
        BackDo();

        SetState(State.TheEmpty);
    }


    protected virtual void Update()
    {

    }

    //玩家在游戏界面的所有状态
    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong
    }
}
