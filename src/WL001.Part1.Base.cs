/*
 * Base for a four-mode scene (YanShi, GaiNian, FenXi, YingYong). Start wires, in order, the light
 * toggle, the four mode buttons, the back button, the initial TheEmpty state and the press
 * handlers on m_ObjCtrlNoAuto. A mode button records its state in the static m_State, closes the
 * windows, hides the 3D UI and shows only that mode's object group and the m_Back group. The back
 * button reverses this and calls the overridable InitScene, or calls ResetSceneButton.Close when
 * no mode is active. LookObjHelper is turned off in the windowed modes and while a control object
 * is pressed, and turned on again on return.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;

/// <summary>
/// 大学物理 专用
/// 在此之前的都有一个唯一的专用代码，此代码是解决专用问题的
/// </summary>


public class WL001Base : BaseFingerHelper
{
    public GameObject m_CameraFinger;    //标准 摄像机摇动 控制对象
    public Camera m_MainCamera;     //标准 界面主摄像机
    public Button m_CloseLightBtn;  //标准 关闭灯光按钮
    public Sprite m_Open;           //下标准 显示的内容
    public Sprite m_Close;          //下标准 显示的内容
    public GameObject[] m_Bg;       //标准 灯光开关所需物体
    public GameObject m_3DUIParent;  //标准 3D按钮所在界面父级
    public Button[] m_4Btn;         //下标准 按钮界面对象组
    public GameObject[] m_Window;   //专用 与 4Btn一一对应的 4窗口界面对象组 注：对象 绑针对属于 子级
    public GameObject[] m_YanShi;   //专用 演示下 显示的内容
    public GameObject[] m_GaiNian;  //专用 概念下 显示的内容
    public GameObject[] m_FenXi;    //专用 分析下 显示的内容
    public GameObject[] m_YingYong; //专用 应用下 显示的内容
    public GameObject[] m_NullShow; //下标准 4按钮下的 默认显示物体
    public Button m_Back;           //标准 返回主界面返回按钮
    public GameObject m_BackMain;   //标准 返回主界面WL001A_Main脚本 作为判断，不用也没关系
    /// <summary>
    /// Static, so the mode is shared by every instance and kept across scene loads until Start sets
    /// TheEmpty again.
    /// </summary>
    static State m_State;           //枚举变量 记录 当前项目状态
    public enum State
    {
        TheEmpty,      //项目初始状态
        YanShi,        //项目演示状态
        GaiNian,       //项目概念状态
        FenXi,         //项目分析状态
        YingYong       //项目应用状态
    }
    public static State GetState()
    {
        return m_State;
    }
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }

    #region 灯光
    void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener
            (() =>
            {
                // m_IsCloseLight starts true, so the first click makes it false, shows m_Close and
                // activates m_Bg[1] instead of m_Bg[0]. m_Bg needs at least two entries.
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
            }
            );
    }

    #endregion



    bool m_IsCloseLight = true;

    public void Btn3DDo()
    {
        // Each button's index matches its ObjShow group: 0 YanShi, 1 GaiNian, 2 FenXi, 3 YingYong.
        // Buttons 1 to 3 also open m_Window[0] to m_Window[2], and button 0 opens no window.
        m_4Btn[0].onClick.AddListener
            (() =>
            {
                Debug.Log("演示操作成功");
                SetState(State.YanShi);
                CloseAllWindow();
                Set3DUIShow(false);
                // YanShi leaves LookObjHelper as it was, while the other three modes turn it off.
                ObjShow(0);
                SetStateEmptyObjShow(false);
                BackBtnChange(false);
            }
            );
        m_4Btn[1].onClick.AddListener
            (() =>
            {
                Debug.Log("概念操作成功");
                SetState(State.GaiNian);
                CloseAllWindow();
                m_Window[0].SetActive(true);
                Set3DUIShow(false);
                ObjShow(1);
                //由于 在这个界面 投照着抓拍不能操作,重置物体是可以看到没有抓拍，此数设定一定放在设定物体显示后面，否则设定不了
                LookObjHelper.SetCanDo(false);
                SetStateEmptyObjShow(false);
                BackBtnChange(false);
            }
            );
        m_4Btn[2].onClick.AddListener
            (() =>
            {
                Debug.Log("分析操作成功");
                SetState(State.FenXi);
                CloseAllWindow();
                m_Window[1].SetActive(true);
                Set3DUIShow(false);
                ObjShow(2);
                //由于 在这个界面 投照着抓拍不能操作,重置物体是可以看到没有抓拍，此数设定一定放在设定物体显示后面，否则设定不了
                LookObjHelper.SetCanDo(false);
                SetStateEmptyObjShow(false);
                BackBtnChange(false);
            }
            );
        m_4Btn[3].onClick.AddListener
            (() =>
            {
                Debug.Log("应用操作成功");
                SetState(State.YingYong);
                CloseAllWindow();
                m_Window[2].SetActive(true);
                Set3DUIShow(false);
                ObjShow(3);
                //由于 在这个界面 投照着抓拍不能操作,重置物体是可以看到没有抓拍，此数设定一定放在设定物体显示后面，否则设定不了
                LookObjHelper.SetCanDo(false);
                SetStateEmptyObjShow(false);
                BackBtnChange(false);
            }
            );
    }


    /// <summary>
    /// Hides all four groups first, then shows the one at m_Idx. Any other value, such as the 4
    /// passed by BackDo, leaves them all hidden and logs a message.
    /// </summary>
    void ObjShow(int m_Idx)
    {
        for (int i = 0; i < m_YanShi.Length; i++)
        {
            m_YanShi[i].SetActive(false);
        }
        for (int i = 0; i < m_GaiNian.Length; i++)
        {
            m_GaiNian[i].SetActive(false);
        }
        for (int i = 0; i < m_FenXi.Length; i++)
        {
            m_FenXi[i].SetActive(false);
        }
        for (int i = 0; i < m_YingYong.Length; i++)
        {
            m_YingYong[i].SetActive(false);
        }
        if (m_Idx.Equals(0))
        {
            for (int i = 0; i < m_YanShi.Length; i++)
            {
                m_YanShi[i].SetActive(true);
            }
        }
        else if (m_Idx.Equals(1))
        {
            for (int i = 0; i < m_GaiNian.Length; i++)
            {
                m_GaiNian[i].SetActive(true);
            }
        }
        else if (m_Idx.Equals(2))
        {
            for (int i = 0; i < m_FenXi.Length; i++)
            {
                m_FenXi[i].SetActive(true);
            }
        }
        else if (m_Idx.Equals(3))
        {
            for (int i = 0; i < m_YingYong.Length; i++)
            {
                m_YingYong[i].SetActive(true);
            }
        }
        else
        {
            Debug.Log(string.Format("对不起，没有这个数{0},只关闭，不显示", m_Idx));
        }
    }

    void CloseAllWindow()
    {
        // Fixed count of three, so m_Window must have at least three entries, one per windowed
        // mode.
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }
    }

    void BackDo()
    {
        m_Back.onClick.AddListener
            (() =>
            {
                CloseAllWindow();
                Set3DUIShow(true);
                // From a mode, this restores the default objects and view control, hides every
                // group and calls InitScene, which in this base sets TheEmpty. From TheEmpty it
                // calls ResetSceneButton.Close instead.
                if (m_State != State.TheEmpty)
                {
                    SetStateEmptyObjShow(true);
                    LookObjHelper.SetCanDo(true);
                    ObjShow(4);
                    InitScene();
                }
                else
                {
                    ResetSceneButton.Close();
                }
            }
            );
    }

    //初始化专有的自动转动按钮
    void InitCtrlAotuo()
    {
        // While a pointer is held down on one of these objects LookObjHelper is off, and releasing
        // it turns it back on.
        for (int i = 0; i < m_ObjCtrlNoAuto.Length; i++)
        {
            EventTriggerListener.Get(m_ObjCtrlNoAuto[i]).onUp = WhenTiaoJieUp;
            EventTriggerListener.Get(m_ObjCtrlNoAuto[i]).onDown = WhenTiaoJieDown;
        }
    }

    void WhenTiaoJieUp(GameObject go)
    {
        LookObjHelper.SetCanDo(true);
    }

    void WhenTiaoJieDown(GameObject go)
    {
        LookObjHelper.SetCanDo(false);
    }

    public GameObject[] m_ObjCtrlNoAuto;
    #region Btn放爆处理


    /// <summary>
    /// Sets the lock directly. Setting true with no pending Invoke keeps FangBao blocked until
    /// false is set again.
    /// </summary>
    public void SetFangBao(bool _Result)
    {
        m_FangBao = _Result;
    }

    /// <summary>
    /// Btn放爆处理
    /// </summary>
    /// <param name="m_Do"></param>
    /// <param name="n_PassTime"></param>
    public void FangBao(System.Action m_Do, float n_PassTime)
    {
        // The first call takes the lock, runs m_Do at once and unlocks after n_PassTime seconds,
        // and calls made while locked are dropped. Invoke finds the unlock method by its name
        // string, so renaming FanBaoDianJi stops the unlock.
        if (m_FangBao == false)
        {
            m_FangBao = true;
            Invoke("FanBaoDianJi", n_PassTime);
            m_Do();
        }
    }

    void FanBaoDianJi()
    {
        m_FangBao = false;
    }


    #endregion

    #region 返回键按键改变
    void BackBtnChange(bool _IsMain)
    {
        // _IsMain true shows m_BackMain and hides m_Back's parent, and false does the reverse.
        // Either field may be left unset.
        if (m_BackMain != null)
        {
            m_BackMain.gameObject.SetActive(_IsMain);
        }
        if (m_Back != null)
        {
            m_Back.transform.parent.gameObject.SetActive(!_IsMain);
        }
    }
    #endregion

    #region 设定重置按键 影藏与显示
    void SetStateEmptyObjShow(bool _IsShow)
    {
        // A null array is skipped, but every element in it must be assigned.
        if (m_NullShow != null)
        {
            for (int i = 0; i < m_NullShow.Length; i++)
            {
                m_NullShow[i].gameObject.SetActive(_IsShow);
            }
        }
    }
    #endregion

    #region 控制3DUI界面
    /// <summary>
    /// 控制3D界面UI的显示与否
    /// </summary>
    /// <param name="n_Do"></param>
    void Set3DUIShow(bool n_Do)
    {

        m_3DUIParent.SetActive(n_Do);
    }

    /// <summary>
    /// 初始化场景
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// 设置镜头的初始化位置
    /// </summary>
    /// <param name="n_X"></param>
    /// <param name="n_Y"></param>
    /// <param name="n_Z"></param>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        // n_Z is the field of view, and n_X, n_Y are the pitch and yaw of m_CameraFinger.
        // LookObjHelper.SetGuiWei receives them in the order y, x, z.
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }
    #endregion

    void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }
    // Use this for initialization
    void Start()
    {
        CloseLight();
        Btn3DDo();
        BackDo();
        // The state is reset after the listeners are in place, which also clears any value left in
        // the static field by an earlier load.
        SetState(State.TheEmpty);
        InitCtrlAotuo();
    }

    void OnDestroy()
    {
        Debug.Log("项目退出");
    }

    static bool m_CtrlAuto = false;
    bool m_FangBao;
}
