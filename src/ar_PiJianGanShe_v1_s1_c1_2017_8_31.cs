/*
 * Runs an interactive lens scene. Start caches the main image's starting size and pivot, wires
 * every button, scrollbar and handle press/release listener, and plays the opening camera clip.
 * Four menu buttons hide the 3D button layer. The first switches to a moving demo camera; the
 * other three each open a 2D panel. The back buttons undo this and replay the menu and camera
 * clips. Pressing a scrollbar handle clears the static m_OpenCtrl flag through SetCanCtrl and
 * releasing sets it. Update polls that flag to run finger handling each frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects an Animator on the same GameObject, fetched in Start. Arrays are indexed directly, so
/// the inspector must supply at least four m_4KuaiBtn, three m_2DShow, two m_Bg, and three each of
/// m_YingYong5Btn and m_YingYong5BianSe.
/// </summary>
public class ar_PiJianGanShe_v1_s1_c1_2017_8_31 : BaseFingerHelper
{
    /// <summary>
    /// 开启动作控制器
    /// </summary>
    static bool m_OpenCtrl = false;

    /// <summary>
    /// 短距离按钮
    /// </summary>
    public GameObject[] m_4KuaiBtn;
    /// <summary>
    /// 父节点
    /// </summary>
    public GameObject m_3DBtnPatent;

    /// <summary>
    /// 3d界面关闭按钮
    /// </summary>
    public GameObject m_CloseBtn;
    /// <summary>
    /// 主动画控制器
    /// </summary>
    Animator m_MainAnimaotr;
    /// <summary>
    /// 返回
    /// </summary>
    public Button[] m_Back;

    /// <summary>
    /// 隐藏的3D展示界面
    /// </summary>
    public GameObject[] m_2DShow;


    /// <summary>
    /// 找到控制摄像机的父物体
    /// </summary>
    public GameObject m_CtrCamera;

    /// <summary>
    /// 摄像机进入
    /// </summary>
    public Animator m_MainCtrlAnimator;

    /// <summary>
    /// 关闭控制器
    /// </summary>
    public Button m_CloseLight;
    /// <summary>
    /// 开启图片
    /// </summary>
    public Sprite m_Open;
    /// <summary>
    /// 关闭效果图片
    /// </summary>
    public Sprite m_Close;
    /// <summary>
    /// 灯光控制
    /// </summary>
    public GameObject[] m_LightCtrlObj;// 0普通灯光开启 1普通灯光关闭 2绿光控制 3蓝光控制 4属性

    /// <summary>
    /// 背景
    /// </summary>
    public GameObject[] m_Bg;// 0 闪光灯光背景 1普通背景

    /// <summary>
    /// Toggled by each m_CloseLight click. True selects the m_Open sprite and shows m_Bg[0]; false
    /// selects m_Close and shows m_Bg[1]. OnDestroy sets it back to true.
    /// </summary>
    bool m_IsCloseLight = true;//开始状态设置为开启

    /// <summary>
    /// 调节图片
    /// </summary>
    public Scrollbar m_Right,m_Left;//0调节第一条图片 1调节图片距离

    /// <summary>
    /// 遮罩
    /// </summary>
    public Image m_Zhe;
    /// <summary>
    /// 遮罩显示
    /// </summary>
    public Image m_ZheShow;
    float m_SuoFangFuDu = 10;//图片放大率
    /// <summary>
    /// Back button of the demo view opened by m_4KuaiBtn[0]; its listener is added in YanShiBack.
    /// </summary>
    public Button m_YanShiBack;

    /// <summary>
    /// 镜片展示
    /// </summary>
    public GameObject m_JingPianShow;

    /// <summary>
    /// Shown only in the demo view; CameraEnterAnimator always sets it opposite to m_CtrCamera.
    /// </summary>
    public GameObject m_MoveCamera;
    /// <summary>
    /// 结果图片
    /// </summary>
    public GameObject m_PicNiuResult;

    /// <summary>
    /// 主牛顿环
    /// </summary>
    public Image m_MainNiuDunHuan;
    /// <summary>
    /// 牛顿环的大小
    /// </summary>
    public float m_NiuDunHuanFuDu;
    /// <summary>
    /// 图片锚点的x轴
    /// </summary>
    float m_X;
    /// <summary>
    /// 图片锚点的y轴--斜着是没用的
    /// </summary>
    float m_Y;

    /// <summary>
    /// 调节Image
    /// </summary>
    public Image m_TiaoJie;
    /// <summary>
    /// 调节Image距离
    /// </summary>
    public Image m_TiaoJieJuLi;
    /// <summary>
    /// 初始化参数
    /// </summary>
    float[] m_Data;

    float m_TiaoJieZhi;// 调节值--越大这个缝隙越大

    /// <summary>
    /// 左镜片
    /// </summary>
    public Image m_ZuoJingPian;
    /// <summary>
    /// 右镜片
    /// </summary>
    public Image m_YouJingPian;

    /// <summary>
    /// 应用--5按钮
    /// </summary>
    public Button[] m_YingYong5Btn;
   /// <summary>
   /// 应用颜色
   /// </summary>
    public Image[] m_YingYong5BianSe;
    /// <summary>
    /// 应用动作
    /// </summary>
    public Animator m_YingYongMainAnimator;

    /// <summary>
    /// 标题
    /// </summary>
    public GameObject m_BiaoTi;

    void InitCameraAniamtor()
    {
        // The Animator is re-enabled because the previous call of this method left it disabled.
        m_MainCtrlAnimator.enabled = true;
        m_MainCtrlAnimator.StopPlayback();
        m_MainCtrlAnimator.Play("CameraAnimator001");
        // The 1.1 s delay is fixed and not read from the clip. Calling this method again within
        // that time leaves the earlier coroutine running, which then disables the Animator early
        // in the new clip.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.1f, delegate ()
        {
            Debug.Log("关闭摄像机动画控件");
            // A disabled Animator stops writing the animated camera transform each frame, so the
            // homing below is not overwritten.
            m_MainCtrlAnimator.enabled = false;
            CameraGuiWei();
        }));
    }

    #region 界面展示
    /// <summary>
    /// 设置标题显示
    /// </summary>
    /// <param name="_Is"></param>
    void SetBiaoTiActive(bool _Is)
    {
        m_BiaoTi.gameObject.SetActive(_Is);
    }
    #endregion

    #region 镜头内调节--能不能按
    /// <summary>
    /// 调节按键抬起
    /// </summary>
    /// <param name="go"></param>
    void WhenTiaoJieUp(GameObject go)
    {
        // Both adjustment handles share these two handlers. Releasing a handle turns finger
        // control on and LookObjHelper off.
        SetCanCtrl(true);
    }
    /// <summary>
    /// 调节按键按下
    /// </summary>
    /// <param name="go"></param>
    void WhenTiaoJieDown(GameObject go)
    {
        // Pressing a handle does the reverse, so finger gestures are not processed while a
        // scrollbar is dragged.
        SetCanCtrl(false);
    }

    /// <summary>
    /// 设置是否能控制
    /// </summary>
    /// <param name="n_Is"></param>
    public static void SetCanCtrl(bool n_Is)
    {
        // m_OpenCtrl is static. Its value is shared by every instance and survives this object's
        // destruction. It can be set without a reference to the component, and Update polls it
        // every frame.
        m_OpenCtrl = n_Is;
        // LookObjHelper always receives the opposite of the flag.
        LookObjHelper.SetCanDo(!n_Is);
    }

    public void NiuDunHuanImageStart()
    {
        // Public entry with the same effect as releasing a handle.
        SetCanCtrl(true);
    }
    #endregion

    #region 初始化数据
    void Init()
    {
        InitBtn();
    }
    /// <summary>
    /// 初始化树枝按键
    /// </summary>
    void InitBtn()
    {
        // 4按键
        Init4KuaiBtn();

        // 游览界面的返回+

        YanShiBack();

        // 调节镜片 
        TiaoJieJingPian();
        // 调节距离
        TiaoJieJuLi();

        CloseLight();

        // Every back button gets the same listener, which returns from any 2D panel to the 3D
        // button menu.
        foreach (Button  item in m_Back)
        {
            item.onClick.AddListener(delegate ()
            {
                // The application Animator is reset first, so a clip started by an m_YingYong5Btn
                // press does not keep its pose.
                IntYingYongAnimator();
                //关闭透明屏幕
                foreach (GameObject  item2 in m_2DShow)
                {
                    item2.SetActive(false);
                }
                // Re-enables the LookObjHelper control that Common3DBtn turned off.
                LookObjHelper.SetCanDo(true);
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                m_3DBtnPatent.gameObject.SetActive(true);

                // The camera is homed now, and the replayed intro clip homes it again after 1.1 s.
                CameraGuiWei();
                InitCameraAniamtor();
                //主节点
                InitAnimator();
                // InitAnimator has just snapped the main Animator to its base state, so BtnShow
                // starts from a known pose whatever clip was playing.
                m_MainAnimaotr.Play("PiJianGanShe_BtnShow");
                // 恢复标题
                SetBiaoTiActive(true);

            });
        }

    }

    /// <summary>
    /// 游览区域返回
    /// </summary>
    void YanShiBack()
    {
        
        m_YanShiBack.onClick.AddListener(delegate ()
        {
            // Turns finger control off and LookObjHelper on before leaving the demo view.
            SetCanCtrl(false);
            m_CloseBtn.transform.parent.gameObject.SetActive(true);
            m_3DBtnPatent.gameObject.SetActive(true);
            // Swaps back to the control camera parent and hides the move camera. This also resets
            // the main Animator, which the Play below then overrides with BtnShow.
            CameraEnterAnimator(false);
            
            m_MainAnimaotr.Play("PiJianGanShe_BtnShow");

            InitCameraAniamtor();
            // 恢复标题
            SetBiaoTiActive(true);
        });
    }

    /// <summary>
    /// 摄像机归正
    /// </summary>
    void CameraGuiWei()
    {
        LookObjHelper.CameraHoming();
    }

    /// <summary>
    /// 关闭灯光
    /// </summary>
    void CloseLight()
    {
        m_CloseLight.onClick.AddListener(delegate ()
        {
            // The flag starts true, so the first click selects m_Close, hides m_Bg[0] and shows
            // m_Bg[1]. The second click restores both.
            m_IsCloseLight = !m_IsCloseLight;
            if (m_IsCloseLight == true )
            {
                m_CloseLight.gameObject.GetComponent<Image>().sprite = m_Open;
            }
            else
            {
                m_CloseLight.gameObject.GetComponent<Image>().sprite = m_Close;
            }
            m_Bg[0].SetActive(m_IsCloseLight);
            m_Bg[1].SetActive(!m_IsCloseLight);
        });
    }

    /// <summary>
    /// 4块按键初始化
    /// </summary>
    void Init4KuaiBtn()
    { 
        // Only the array reference is checked. Each of indexes 0 to 3 must exist and carry a
        // Button.
        if (m_4KuaiBtn != null)
        {
            m_4KuaiBtn[0].gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Common3DBtn();
                    // 镜片亮
                    OpenJingPianEfx(true);
                    // 人码动起来，I警告失效
                    CameraEnterAnimator(true);

                    //动画播放烟雾
                    m_MainAnimaotr.Play("PiJianGanShe_YanShi");
                
                //关闭返回层
                m_CloseBtn.transform.parent.gameObject.SetActive(false);// 游览界面的关闭层      
                // 关闭标题
                SetBiaoTiActive(false);
            });

            // Buttons 1 to 3 differ only in which m_2DShow panel they open (index 0, 1 or 2). The
            // panels stay open until a back button hides them all.
            m_4KuaiBtn[1].gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                Common3DBtn();
                OpenJingPianEfx(false);
                m_CloseBtn.transform.parent.gameObject.SetActive(false);// 游览界面的关闭层
                m_2DShow[0].SetActive(true);
                // 关闭标题
                SetBiaoTiActive(false);
            });

            m_4KuaiBtn[2].gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                Common3DBtn();
                OpenJingPianEfx(false);
                m_CloseBtn.transform.parent.gameObject.SetActive(false);// 游览界面的关闭层
                m_2DShow[1].SetActive(true);
                // 关闭标题
                SetBiaoTiActive(false);
            });

            m_4KuaiBtn[3].gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                Common3DBtn();
                OpenJingPianEfx(false);
                m_CloseBtn.transform.parent.gameObject.SetActive(false);// 游览界面的关闭层
                m_2DShow[2].SetActive(true);
                // 关闭标题
                SetBiaoTiActive(false);
            });
        }
    }

    /// <summary>
    /// 4按键通用代码
    /// </summary>
    void Common3DBtn()
    {
        // Turns LookObjHelper control off. In this code it comes back on through the m_Back
        // listener or SetCanCtrl(false).
        LookObjHelper.SetCanDo(false);
        //现在父节点位置的隐藏
        m_3DBtnPatent.gameObject.SetActive(false);
    }

    /// <summary>
    /// 应用指头做的事
    /// </summary>
    void MyFingerDo()
    {
        // Called every frame from Update while m_OpenCtrl is true. The seven callbacks map in
        // order to FingerDo's left, right, up, down, max, mix and end parameters.
        FingerDo(delegate ()
        {

        }, delegate ()
        {

        }, delegate ()
        {

        }, delegate ()
        {

        }, delegate ()
        {

        }, delegate ()
        {

        },delegate ()
        {

        });
    }

    public override void FingerDo(System.Action m_Left, System.Action m_Right, System.Action m_Up, System.Action m_Down, System.Action m_Max, System.Action m_Mix,System.Action m_End)
    {
        // Passes the callbacks to BaseFingerHelper unchanged.
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix,m_End);
    }
    #endregion

    #region 游标卡尺镜片的操作
    /// <summary>
    ///游览界面的烟雾
    /// </summary>
    void OpenJingPianEfx(bool m_IsOpen)
    {
    }

    /// <summary>
    /// 调节第一条图片
    /// </summary>
    void TiaoJieJingPian()
    {
        m_Right.onValueChanged.AddListener(delegate (float m)
        {
            // Scrollbar values run from 0 to 1, so pivot x spans 0 to 0.5 while y stays at the m_Y
            // cached in Start. For example, m = 0.6 gives (0.3, m_Y).
            m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m * 0.5f, m_Y);
            // The right lens keeps its pivot x and gets y = pivot.x − 1.2·m. With pivot.x 0.5 and
            // m 0.5, that is −0.1.
            m_YouJingPian.rectTransform.pivot = new Vector2(m_YouJingPian.rectTransform.pivot.x, m_YouJingPian.rectTransform.pivot.x - m * 1.2f);
        });
    }

    /// <summary>
    /// 调节距离
    /// </summary>
    void TiaoJieJuLi()
    {
        m_Left.onValueChanged.AddListener(delegate (float m)
        {
            // Width grows linearly from the width cached in Start while height stays fixed. For
            // example, a start width of 200 and m = 0.3 give 200 + 300 = 500. Start fills m_Data
            // before Init adds this listener.
            m_MainNiuDunHuan.rectTransform.sizeDelta = new Vector2(m_Data[0] + m * 1000, m_Data[1]);
            // The z angle is the localRotation z component plus (1 − m)·10. So m = 0 adds 10, the
            // same offset Start applies, and m = 1 adds nothing.
            m_ZuoJingPian.rectTransform.localEulerAngles =  new Vector3( m_ZuoJingPian.rectTransform.localRotation.x, m_ZuoJingPian.rectTransform.localRotation.y, m_ZuoJingPian.rectTransform.localRotation.z + (1 - m) * 10);// x自己是警告
        });
    }
    #endregion

    #region 摄像机设置

    /// <summary>
    /// 进入观察
    /// </summary>
    void CameraEnterAnimator(bool n_Is)
    {
        // 摄像机调节
        m_CtrCamera.gameObject.SetActive(!n_Is);
        // true hides the control camera parent and shows m_MoveCamera; false does the opposite.
        // Either way the camera is homed and the main Animator reset.
        CameraGuiWei();

        //进入观察
        m_MoveCamera.gameObject.SetActive(n_Is);

        // 归位动画--做他妈的干啥--完了后面的归位也没屌用
        InitAnimator();
    }
    /// <summary>
    /// 初始化动画
    /// </summary>
    void InitAnimator()
    {
        // Update(0) evaluates the base state in this same frame, so the pose is applied before any
        // following Play call rather than on the next frame.
        m_MainAnimaotr.Play("PiJianGanSheAnimator");
        // 这个的数据必须被刷新
        m_MainAnimaotr.Update(0);
    }


    #endregion

    #region 应用代码
    /// <summary>
    /// 应用的初始化按键
    /// </summary>
    void InitYingYongBtn()
    {
        // Each button highlights its own colour image, resets the application Animator and plays
        // its own clip, PiJian_1 to PiJian_3. Every press therefore starts from the base pose.
        m_YingYong5Btn[0].onClick.AddListener(delegate ()
        {
            YingYongChganeImage(m_YingYong5BianSe[0]);
            // 清空应用数据
            IntYingYongAnimator();
            // 进行应用动作
            m_YingYongMainAnimator.Play("PiJian_1");
        });

        m_YingYong5Btn[1].onClick.AddListener(delegate ()
        {
            YingYongChganeImage(m_YingYong5BianSe[1]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("PiJian_2");
        });

        m_YingYong5Btn[2].onClick.AddListener(delegate ()
        {
            YingYongChganeImage(m_YingYong5BianSe[2]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("PiJian_3");
        });
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    void IntYingYongAnimator()
    {
        m_YingYongMainAnimator.Play("PiJianGanShe_YingYong");
        // Snaps to the base state at once, as InitAnimator does for the main Animator.
        m_YingYongMainAnimator.Update(0);
    }

    void YingYongChganeImage(Image m_Image)
    {
        // Every entry is dimmed to alpha 0.2 and its child JingPian image to 0.4, then the chosen
        // one gets full alpha. Each entry needs a child named JingPian carrying an Image.
        foreach (var item in m_YingYong5BianSe)
        {
            item.color = new Color(1, 1, 1, 0.2f);
            item.transform.Find("JingPian").GetComponent<Image>().color = new Color(1, 1, 1, 0.4f);
        }
        m_Image.color = new Color(1, 1, 1, 1f);
        m_Image.transform.Find("JingPian").GetComponent<Image>().color = new Color(1, 1, 1, 1f);
    }
    #endregion

    void Awake()
    {
        WXLLibs.Debuger.Log("牛顿环");
        AutoRotationHelper.Left();
    }


    // Use this for initialization
    void Start()
    {
        // 只有x轴--那几个放大最后一个为一个初始大小
        m_Data = new float[2];
        // TiaoJieJuLi adds to this starting width and always reuses this starting height.
        m_Data[0] = m_MainNiuDunHuan.rectTransform.sizeDelta.x;
        m_Data[1] = m_MainNiuDunHuan.rectTransform.sizeDelta.y;

        // 添加 调节按键 按下 抬起时间
        EventTriggerListener.Get(m_TiaoJie.gameObject).onUp = WhenTiaoJieUp;
        // Both handles get the same press and release handlers, so holding either one clears
        // m_OpenCtrl.
        EventTriggerListener.Get(m_TiaoJie.gameObject).onDown = WhenTiaoJieDown;

        EventTriggerListener.Get(m_TiaoJieJuLi.gameObject).onUp = WhenTiaoJieUp;
        EventTriggerListener.Get(m_TiaoJieJuLi.gameObject).onDown = WhenTiaoJieDown;
        //动画和坐标设置值
        m_MainAnimaotr = this.gameObject.GetComponent<Animator>();
        // m_MainAnimaotr must be assigned here, before Init registers the listeners that use it.
        m_MainAnimaotr.Play("PiJianGanShe_BtnShow");
        m_X = m_MainNiuDunHuan.rectTransform.pivot.x;
        // m_Y is the fixed pivot y that TiaoJieJingPian keeps.
        m_Y = m_MainNiuDunHuan.rectTransform.pivot.y;
        Init();
        InitCameraAniamtor();
        InitYingYongBtn();

        //开始进行归正,参数为：角度和距离
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.0f, delegate ()
            {
                // 设置镜围正好
                LookObjHelper.SetGuiWei(200, 20, 50);
            }));

        // The left lens starts at the +10 offset that TiaoJieJuLi produces at slider value 0.
        m_ZuoJingPian.rectTransform.localEulerAngles = new Vector3(m_ZuoJingPian.rectTransform.localRotation.x, m_ZuoJingPian.rectTransform.localRotation.y, m_ZuoJingPian.rectTransform.localRotation.z + 10);// x自己是警告
    }

    // Update is called once per frame
    void Update()
    {
        if (m_OpenCtrl == true)
        {
            MyFingerDo();
        }
    }

    private void OnDestroy()
    {
        // The static m_OpenCtrl is not touched here and keeps its last value for the next
        // instance.
        m_IsCloseLight = true;
        m_4KuaiBtn = null;
        m_Right = null;
        m_Zhe = null;
        m_ZheShow = null;

        m_JingPianShow = null;
        
        m_CloseLight = null;
        m_Open = null;
        m_Close = null;

        m_CloseBtn = null;

    }
}
