/*
 * Base controller for a lab scene with four modes (demonstration, concept, analysis, application)
 * chosen by four buttons, plus a light toggle and a back button. Start registers two listeners on
 * each mode button. The listener from Btn3DDo runs first: it records the mode in the static
 * m_State, closes every window, resets the light, camera, table and helper objects, and then calls
 * a virtual hook. The listener from BtnMainAdd then applies that mode's own layout. Back closes
 * the windows, shows the 3D UI again and returns to the initial state according to the stored
 * mode, and subclasses override the hooks and InitScene.
 */
using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;
using UnityEngine.Events;

public class Ass_JiaoDongLiang_CtrBase : BaseFingerHelper
{

    public GameObject m_CameraFinger;//摄像机控制
    public Camera m_MainCamera;//主摄像机

    public Button m_CloseLightBtn;//关灯按钮
    public Sprite m_Open;//开灯图片
    public Sprite m_Close;//关灯图片
    public GameObject[] m_Bg;//灯管背景颜色
    public GameObject m_3DUIParent;//3DUI父物体
    public Button[] m_4Btn;//4个按钮
    public GameObject[] m_Window;//3个弹窗 顺序为 概念，分析，应用


    public AssWuLiNew_earthCtr assWuLiNew_EarthCtr;
    public Button m_Back;//返回
    public enum BtnState            //按钮的状态
    {
        TheEmpty,                   //空状态
        YOpenJClose,                //小灯开，大灯关                   
        YOpenJOpen,                 //小灯开，大灯开
        YCloseJOpen,                //小灯关,大灯开
        YCloseJClose,               //小灯关，大灯关
    }
    public enum State        //实验状态
    {
        TheEmpty,            //默认状态
        YanShi,              //演示
        GaiNian,             //概念
        FenXi,               //分析
        YingYong,             //应用
    }

    /// <summary>
    /// Static, so one mode is shared by every instance and keeps its value after this object is
    /// destroyed, until something sets it again.
    /// </summary>
    static State m_State = State.TheEmpty;                       //现状态
    public static Ass_JiaoDongLiang_CtrBase.State GetState() { return m_State; }
    public static void SetState(Ass_JiaoDongLiang_CtrBase.State n_State) { m_State = n_State; }

    private static BtnState m_BtnState = BtnState.TheEmpty;                                 //现状态

    public static BtnState GetBtnState() { return m_BtnState; }
    public static void SetBtnState(BtnState n_BtnState) { m_BtnState = n_BtnState; }


    public Ass_JiaoDongLiang_AniNewCtr ass_JiaoDongLiang_AniNewCtr;
    bool m_IsCloseLight = true;                                     //关灯按钮

    //演示所用仪器

    public GameObject YanShiUI;
    public Button mbtn_yanshi1;
    public GameObject mbtn1Open;
    public GameObject mbtn1Close;
    int indexBtn1=0;
    int indexBtn2 = 1;
    public GameObject mbtn2Open;
    public GameObject mbtn2Close;

    public Button mbtn_yanshi2;
    public GameObject[] OBJ;
    public GameObject table;
    public AssWuliNew_GameMain_GameControl myCtr;
    /// <summary>
    ///  关闭开启灯光二合一
    /// </summary>
    private void CloseLight()   //关灯按钮
    {
        // Swaps which of the two backgrounds is shown and changes the button sprite to match; if
        // neither background is active, the click does nothing.
        m_CloseLightBtn.onClick.AddListener(
            delegate ()
            {
                if (m_Bg[1].activeInHierarchy)
                {
                    m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
                    m_Bg[0].SetActive(true);
                    m_Bg[1].SetActive(false);
                }
                else if (m_Bg[0].activeInHierarchy)
                {
                    m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
                    m_Bg[1].SetActive(true);
                    m_Bg[0].SetActive(false);


                }
            }
            );
    }

    /// <summary>
    /// Unity runs a button's listeners in the order they were added, and Start calls this before
    /// BtnMainAdd, so these resets come first and the BtnMainAdd listener can override them. For
    /// button 2, CloseAllWindow shows the table and selects OBJ 0, and then BtnMainAdd hides the
    /// table and selects OBJ 1.
    /// </summary>
    private void Btn3DDo()  //概念 分析 应用
    {
        m_4Btn[0].onClick.AddListener(
            delegate ()
            {
                SetState(State.YanShi);
                CloseAllWindow();
                Set3DUIShow(false);

            
                YanShiDo();                 //演示
            }
            );
        m_4Btn[1].onClick.AddListener(
            delegate ()
            {
                SetState(State.GaiNian);
                CloseAllWindow();
                m_Window[0].SetActive(true);
                Set3DUIShow(false);
                GaiNianDo();                //概念
            }
            );
        m_4Btn[2].onClick.AddListener(
            delegate ()
            {
                SetState(State.FenXi);
                CloseAllWindow();
                m_Window[1].SetActive(true);
                Set3DUIShow(false);
                FenXiDo();                  //分析
            }
            );
        m_4Btn[3].onClick.AddListener(
            delegate ()
            {
                SetState(State.YingYong);
                CloseAllWindow();
                m_Window[2].SetActive(true);
                Set3DUIShow(false);
              
                YingYongDo();               //应用
                // Application mode also restarts the earth controller after the hook has run.
                assWuLiNew_EarthCtr.Restart();
            }
            );

    }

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
    /// 关闭所有弹窗
    /// </summary>
    private void CloseAllWindow()
    {
        for (int a = 0; a < 3; a++)
        {
            m_Window[a].SetActive(false);
        }
       
        m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Open;
        m_Bg[0].SetActive(true);
        m_Bg[1].SetActive(false);

        LookObjHelper.SetCanDo(true);
        LookObjHelper.SetGuiWei(0, 30, 50);
        SetActive(0);
        CommonThing();
        table.SetActive(true);
        AssWuliNew_GameMain_GameControl.CanActive = false;
        ass_JiaoDongLiang_AniNewCtr.CloseHtn();
        myCtr.HandBack();
    }

    private void BackDo()   //返回
    {
        m_Back.onClick.AddListener(
            delegate ()
            {
                CloseAllWindow();       //关闭所有弹窗
                Set3DUIShow(true);      //开启3DUI


                // TheEmpty means no mode was entered, so only the reset button is hidden.
                // Application mode also shows the light button again, because its BtnMainAdd
                // listener hid it.
                switch (m_State)
                {
                    case State.TheEmpty:
                        ResetSceneButton.Close();                   //初始状态 隐藏复位按钮
                        break;
                
                    case State.YingYong:
                        OpenLight();
                        InitScene();    //返回初态
                        break;

                    default:
                        InitScene();    //返回初态
                        break;
                }
            }
            );
    }

    private void Set3DUIShow(bool n_Do) //是否显示3DUI
    {
        m_3DUIParent.SetActive(n_Do);
    }

    public virtual void InitScene()     //初始化场景
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);  //设置初态
    }

    /// <summary>
    /// The field of view takes n_Z and the camera rig's Euler angles take n_X and n_Y;
    /// LookObjHelper.SetGuiWei receives them in the order Y, X, Z.
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)    //设置相机初始位置 左右 上下 远近
    {
        m_MainCamera.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }
    private void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }
    // Use this for initialization
    void Start ()
    {
        CloseLight();       //关灯
        Btn3DDo();          //3DUI按钮
        BackDo();           //返回
        SetState(State.TheEmpty);   //初始为初态
    
        // Registered after Btn3DDo and BackDo, so these listeners run second on the same buttons
        // and on m_Back.
        BtnMainAdd();
        SetActive(0);
        CommonThing();
    }
    public void OpenLight()
    {
  
       m_CloseLightBtn.gameObject.SetActive(true);
    }
    void Update()
    {
      
    }
    /// <summary>
    /// Sets each mode's layout. Button 0 shows the demonstration UI, hides the table and passes 20
    /// instead of 0 as the first SetGuiWei value. Button 1 selects OBJ 3 and keeps the table.
    /// Button 2 selects OBJ 1 and hides the table. Button 3 switches to the light-off state, hides
    /// the light button and passes 40 instead of 50 as the last SetGuiWei value.
    /// </summary>
    private void BtnMainAdd()
    {
        m_4Btn[0].onClick.AddListener(delegate() {
         
            YanShiUI.SetActive(true);
            SetActive(0);
            table.SetActive(false);
            LookObjHelper.SetGuiWei(20, 30, 50);
        });

        m_4Btn[1].onClick.AddListener(delegate () {
            SetActive(3);
        });
        m_4Btn[2].onClick.AddListener(delegate () {
            SetActive(1);
            table.SetActive(false);

        });
        m_4Btn[3].onClick.AddListener(delegate () {
            m_CloseLightBtn.gameObject.GetComponent<Image>().sprite = m_Close;
            m_Bg[1].SetActive(true);
            m_Bg[0].SetActive(false);
            SetActive(2);
            LookObjHelper.SetCanDo(true);
            LookObjHelper.SetGuiWei(0, 30, 40);
            table.SetActive(false);
            m_CloseLightBtn.gameObject.SetActive(false);
        });
        // The back button's second listener runs after BackDo's and hides the demonstration UI.
        m_Back.onClick.AddListener(delegate () {
            YanShiUI.SetActive(false);
        });
    }
    private void CommonThing()
    {
        // Puts time back to normal speed whenever a mode is chosen or Start runs, so a timeScale
        // of 0 set elsewhere does not carry over.
        Time.timeScale = 1;

    }

    /// <summary>
    /// Shows exactly one OBJ entry. When OBJ is set, index must be below its length; BtnMainAdd
    /// passes values up to 3, so four entries are needed.
    /// </summary>
    void SetActive(int index)
    {
        if (OBJ != null)
        {
            for (int i = 0; i < OBJ.Length; i++)
            {
                OBJ[i].SetActive(false);
            }
            OBJ[index].SetActive(true);
        }
    }
}
