/*
 * Controls a scene with a 3D menu of four buttons that lead to a demo view and three 2D panels.
 * Back buttons undo each one by restoring the menu, the camera and the animators. Start captures
 * the main image's size and pivot, wires every button and slider, and plays a short camera
 * animation before handing the camera back to LookObjHelper. A static flag set by SetCanCtrl
 * decides each frame whether finger swipes pan the image by moving its pivot: pressing a slider
 * handle clears it and releasing sets it. Two scrollbars crossfade two overlay images and scale
 * the main image.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 牛顿环
/// </summary>
public class ar_niudunhuan_v1_s1_c1_2017_8_31 : BaseFingerHelper
{
    #region 文件变量
    // 4个快的物体
    public GameObject[] m_4KuaiBtn;
    //立体按钮的父控件
    public GameObject m_3DBtnPatent;

    public GameObject m_CloseBtn;
    //动画控件
    private Animator m_MainAnimaotr;

    //回退按钮
    public Button[] m_Back;

    public GameObject[] m_2DShow;

    public GameObject m_CtrCamera;
    public Animator m_MainCtrlAnimator;

    public Button m_CloseLight;
    public Sprite m_Open;
    public Sprite m_Close;
    /// <summary>
    /// Starts true, and each CloseLight click flips it. True shows the m_Open sprite and m_Bg[0];
    /// false shows the m_Close sprite and m_Bg[1].
    /// </summary>
    private Boolean m_IsCloseLight = true;

    public GameObject[] m_LightCtrlObj;

    public GameObject[] m_Bg;

    public Scrollbar m_Right;
    public Scrollbar m_Left;

    public Image m_Zhe;
    public Image m_ZheShow;

    public Button m_YanShiBack;

    public GameObject m_JingPianShow;
    public GameObject[] m_JingPianEff;

    public GameObject m_MoveCamera;

    public GameObject m_PicNiuResult;
    #endregion
    #region 滑动控制牛顿环缩小
    //需要控制的牛顿环图片
    public Image m_MainNiuDunHuan;
    //牛顿环缩放幅度
    public float m_NiuDunHuanFuDu;

    //默认缩放比例
    private float m_SuoFangFuDu = 10f;

    /// <summary>
    /// Current pivot of m_MainNiuDunHuan, seeded from the image in Start and stepped by
    /// m_NiuDunHuanFuDu on each swipe.
    /// </summary>
    private float m_X;

    private float m_Y;
    #endregion

    public Image m_TiaoJie;
    public Image m_TiaoJieJuLi;

    /// <summary>
    /// Width of m_MainNiuDunHuan, read once in Start; TiaoJieJuLi adds to it for both sides.
    /// </summary>
    private float m_Data;

    public Button[] m_YingYong5Btn;
    public Image[] m_YingYong5BianSe;
    public Animator m_YingYongMainAnimator;

    public GameObject m_BiaoTi;


    #region 控制摄像机旋转
    /// <summary>
    /// Disabling the Animator after 1.1 seconds stops it driving its object, and CameraGuiWei then
    /// homes the camera through LookObjHelper.
    /// </summary>
    void InitCameraAniamtor()
    {
        m_MainCtrlAnimator.enabled = true;
        m_MainCtrlAnimator.StopPlayback();
        m_MainCtrlAnimator.Play("CameraAnimator001");
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.1f, () => {
            Debug.Log("关闭摄像机动画控件");
            m_MainCtrlAnimator.enabled = false;
            CameraGuiWei();
        }));
    }   
    #endregion

    #region 应用按钮触发
    /// <summary>
    /// Each of the five buttons highlights its own image, snaps the animator back to "YingYong002"
    /// and then plays a clip; buttons 0 and 1 share "YingYong_Do002". Both arrays need five
    /// entries.
    /// </summary>
    void InitYingYongBtn()
    {
        m_YingYong5Btn[0].onClick.AddListener(() =>
        {

            YingYongChganeImage(m_YingYong5BianSe[0]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("YingYong_Do002");
        });
        m_YingYong5Btn[1].onClick.AddListener(() =>
        {

            YingYongChganeImage(m_YingYong5BianSe[1]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("YingYong_Do002");
        });
        m_YingYong5Btn[2].onClick.AddListener(() =>
        {
            YingYongChganeImage(m_YingYong5BianSe[2]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("YingYong_Do003");

        });
        m_YingYong5Btn[3].onClick.AddListener(() =>
        {
            YingYongChganeImage(m_YingYong5BianSe[3]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("YingYong_Do004");

        });
        m_YingYong5Btn[4].onClick.AddListener(() =>
        {
            YingYongChganeImage(m_YingYong5BianSe[4]);
            IntYingYongAnimator();
            m_YingYongMainAnimator.Play("YingYong_Do005");

        });
    }

    /// <summary>
    /// Update(0) applies the Play in the same frame, so a clip played right after starts from this
    /// state.
    /// </summary>
    void IntYingYongAnimator()
    {
        m_YingYongMainAnimator.Play("YingYong002");
        m_YingYongMainAnimator.Update(0);
    }
    /// <summary>
    /// Dims every image to alpha 0.2 and its "JingPian" child to 0.4, then sets the chosen image
    /// and its child back to full. Each entry needs a child named "JingPian" that has an Image.
    /// </summary>
    void YingYongChganeImage(Image m_Image)
    {
        foreach (Image o in m_YingYong5BianSe)
        {
            o.color = new Color(1, 1, 1, 0.2f);
            o.transform.Find("JingPian").GetComponent<Image>().color = new Color(1, 1, 1, 0.4f);
        }
        m_Image.color = new Color(1, 1, 1, 1);
        m_Image.transform.Find("JingPian").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        
    }
    #endregion

    void SetBiaoTiActive(Boolean _Is)
    {
        m_BiaoTi.gameObject.SetActive(_Is);
    }

    #region 音乐
    public GameObject m_AllMusic;
    /// <summary>
    /// Hides every child of the given object; a null object is skipped.
    /// </summary>
    void InitMusic(GameObject _Music)
    {
        if (_Music != null)
        {
            for (int i = 0; i < _Music.transform.childCount; i++)
            {
                _Music.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    #endregion
    #region 其他场景控制方法
    /// <summary>
    /// Releasing a slider handle turns panning back on; pressing it hands control back to
    /// LookObjHelper while the slider is dragged.
    /// </summary>
    void WhenTiaoJieUp(GameObject go)
    {
        SetCanCtrl(true);
    }
    void WhenTiaoJieDown(GameObject go)
    {
        SetCanCtrl(false);
    }
    /// <summary>
    /// Keeps swipe panning and LookObjHelper control opposite: true turns panning on in Update and
    /// LookObjHelper off.
    /// </summary>
    public static void SetCanCtrl(Boolean n_Is)
    {
        m_OpenCtrl = n_Is;
        LookObjHelper.SetCanDo(!n_Is);
    }
    public void NiuDunHuanImageStart()
    {
        SetCanCtrl(true);
    }
    #endregion
    #region 界面初始化
    void Init()
    {
        InitBtn();
    }
    void InitBtn()
    {
        Init4KuaiBtn();
        YanShiBack();
        TiaoJieJingPian();
        TiaoJieJuLi();
        CloseLight();
        // Every back button does the same full reset of animators, 2D panels, menu, camera
        // animation, sounds and title.
        foreach (Button o in m_Back)
        {
            o.onClick.AddListener(() =>
            {
                IntYingYongAnimator();
                foreach (GameObject o2 in m_2DShow)
                {
                    o2.SetActive(false);
                }
                LookObjHelper.SetCanDo(true);
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                m_3DBtnPatent.gameObject.SetActive(true);
                m_MainAnimaotr.Play("NiuDunHuan_3DBtnShow");
                CameraGuiWei();
                InitCameraAniamtor();
                InitMusic(m_AllMusic);
                SetBiaoTiActive(true);
            });
        }
    }

    //演示关闭
    void YanShiBack()
    {
        // Unlike the other back buttons, this one also turns panning off and swaps from the moving
        // camera back to the control camera.
        m_YanShiBack.onClick.AddListener(() =>
        {
            SetCanCtrl(false);
            m_CloseBtn.transform.parent.gameObject.SetActive(true);
            m_3DBtnPatent.gameObject.SetActive(true);

            CameraEnterAnimator(false);
            m_MainAnimaotr.Play("NiuDunHuan_3DBtnShow");
            InitCameraAniamtor();
            SetBiaoTiActive(true);
        });
    }

    void CameraGuiWei()
    {
        LookObjHelper.CameraHoming();
    }

    void CloseLight()
    {
        m_CloseLight.onClick.AddListener(() =>
        {
            m_IsCloseLight = !m_IsCloseLight;

            if (m_IsCloseLight)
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
    /// 初始化四块按钮
    /// </summary>
    void Init4KuaiBtn()
    {
        // Only the array itself is checked for null, and it needs four entries. Buttons 1 to 3
        // open m_2DShow[0] to [2] in turn, while button 0 switches to the moving camera and shows
        // the lens effects.
        if (m_4KuaiBtn != null)
        {
            //实验
            m_4KuaiBtn[0].
                gameObject.GetComponent<Button>()
                .onClick.AddListener(() =>
                {
                    Common3DBtn();
                    OpenJingPianEfx(true);
                    CameraEnterAnimator (true);
                    m_MainAnimaotr.Play("NiuDunHuan_YanShi");

                    m_CloseBtn.transform.parent.gameObject.SetActive(false);
                    SetBiaoTiActive(false);
                });

            //概念
            m_4KuaiBtn[1]
           .gameObject.GetComponent<Button>()
           .onClick.AddListener(() =>
           {
               Common3DBtn();
               OpenJingPianEfx(false);
               m_MainAnimaotr.Play("NiuDunHuan_GaiNian");
               m_CloseBtn.transform.parent.gameObject.SetActive(false);

               m_2DShow[0].SetActive(true);
               SetBiaoTiActive(false);
           });

            //分析
            m_4KuaiBtn[2]
           .gameObject.GetComponent<Button>()
           .onClick.AddListener(() =>
           {
               Common3DBtn();
               OpenJingPianEfx(false);
               m_MainAnimaotr.Play("NiuDunHuan_FenXi");
               m_CloseBtn.transform.parent.gameObject.SetActive(false);
               m_2DShow[1].SetActive(true);
               SetBiaoTiActive(false);
           });

            //应用
            m_4KuaiBtn[3]
           .gameObject.GetComponent<Button>()
           .onClick.AddListener(() =>
           {
               Common3DBtn();
               OpenJingPianEfx(false);
               m_MainAnimaotr.Play("NiuDunHuan_YingYong");
               m_CloseBtn.transform.parent.gameObject.SetActive(false);
               m_2DShow[2].SetActive(true);
               SetBiaoTiActive(false);
           });
        }

    }

    /// <summary>
    /// Shared first step of all four buttons: stops LookObjHelper control and hides the 3D menu.
    /// </summary>
    void Common3DBtn()
    {
        LookObjHelper.SetCanDo(false);
        m_3DBtnPatent.gameObject.SetActive(false);
    }

    #endregion
    #region

    //手指滑动方法
    void MyFingerDo()
    {
        // The first four actions pan: left raises X, right lowers it, up lowers Y and down raises
        // it. With pivot X at 0.5 and a step of 0.01, one left step gives 0.51. The last three
        // actions are empty.
        FingerDo(() => {
            m_X += m_NiuDunHuanFuDu;
            m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
        }, () => {
            m_X -= m_NiuDunHuanFuDu;
            m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
        }, () => {
            m_Y -= m_NiuDunHuanFuDu;
            m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
        }, () => {
            m_Y += m_NiuDunHuanFuDu;
            m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
        },
        () => {
        }, () => {
        }, () => {
        });
    }
    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }
    #endregion

    void OpenJingPianEfx(Boolean m_IsOpen)
    {
        foreach (GameObject o in m_JingPianEff)
        {
            o.gameObject.SetActive(m_IsOpen);
        }
    }
    void TiaoJieJingPian()
    {
        // The value runs from 0 to 1 and sets two alphas that add up to 1; for example, 0.3 gives
        // m_Zhe 0.3 and m_ZheShow 0.7.
        m_Right.onValueChanged.AddListener(m => {
            m_Zhe.color = new Color(1, 1, 1, m);
            m_ZheShow.color = new Color(1, 1, 1, 1 - m_Right.value);
        });
    }

    void TiaoJieJuLi()
    {
        m_Left.onValueChanged.AddListener(m =>
        {

            // Both sides use the captured width, so with m_Data at 400 and a value of 0.2 the
            // image becomes 700 by 700.
            m_MainNiuDunHuan.rectTransform.sizeDelta = new Vector2(m_Data + m*1500, m_Data + m*1500);
        });
    }

    /// <summary>
    /// True shows m_MoveCamera and hides m_CtrCamera; false does the reverse. Either way the main
    /// animator is snapped to its empty state.
    /// </summary>
    void CameraEnterAnimator(Boolean n_Is)
    {
        m_CtrCamera.gameObject.SetActive(!n_Is);
        CameraGuiWei();
        m_MoveCamera.gameObject.SetActive(n_Is);
        InitAnimator();
    }

    void InitAnimator()
    {
        m_MainAnimaotr.Play("NiuDunHuanEmpty");
        m_MainAnimaotr.Update(0);
    }
    #region 系统方法
    private void Awake()
    {
        WXLLibs.Debuger.Log("牛顿环");
        
        AutoRotationHelper.Left();
    }

    void Start()
    {
        // m_Data and the pivot are read before any listener is added, so later slider and swipe
        // changes start from the scene's values. The Animator must be on this same GameObject.
        // SetGuiWei runs after 1 second, while the 1.1 second camera animation is still enabled.
        m_Data = m_MainNiuDunHuan.rectTransform.sizeDelta.x;
        EventTriggerListener.Get(m_TiaoJie.gameObject).onUp = WhenTiaoJieUp;
        EventTriggerListener.Get(m_TiaoJie.gameObject).onDown = WhenTiaoJieDown;

        EventTriggerListener.Get(m_TiaoJieJuLi.gameObject).onUp = WhenTiaoJieUp;
        EventTriggerListener.Get(m_TiaoJieJuLi.gameObject).onDown = WhenTiaoJieDown;

        m_MainAnimaotr = gameObject.GetComponent<Animator>();

        //默认播放立体动画
        m_MainAnimaotr.Play("NiuDunHuan_3DBtnShow");

        m_X = m_MainNiuDunHuan.rectTransform.pivot.x;
        m_Y = m_MainNiuDunHuan.rectTransform.pivot.y;

        Init();

        InitYingYongBtn();

        InitCameraAniamtor();
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
        {
            LookObjHelper.SetGuiWei(200, 20, 50);
        }));
    }

    /// <summary>
    /// Static so that the static SetCanCtrl can reach it; it is shared by every instance of this
    /// class.
    /// </summary>
    static Boolean m_OpenCtrl = false;

    void Update()
    {
        if (m_OpenCtrl)
        {
            MyFingerDo();
        }

    }

    void OnDestroy()
    {
        
        m_IsCloseLight = true;
       
        m_4KuaiBtn = null;

        m_Right = null;
        m_Zhe = null;
        m_ZheShow = null;

        m_JingPianShow = null;
        m_JingPianEff = null;

        m_CloseLight = null;
        m_Open = null;
        m_Close = null;
        m_CloseBtn = null;
    }


    #endregion

}
