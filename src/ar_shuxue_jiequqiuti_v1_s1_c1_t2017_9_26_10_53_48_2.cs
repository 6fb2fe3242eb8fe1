/*
 * Runs a geometry demo with three play buttons. Each one resets the scene with CloseAllModel,
 * hides the button bar, reveals its starting outline with a ShengZhangHelper growth coroutine and
 * plays a clip on m_ObjAnimator. For the sphere and combined cases, the sphere is revealed after a
 * fixed delay. Closing the formula panel plays its fold clip and, 1.2 s later, hides the panel and
 * shows the buttons again.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
using DG.Tweening;
using HighlightingSystem;

public class ar_shuxue_jiequqiuti_v1_s1_c1_t2017_9_26_10_53_48_2 : MonoBehaviour
{
    public RenderTexture m_Show;
    public Button m_CloseGongShi;
    public GameObject m_GongShi;
    public Material m_BaseMaterial;
    public Material m_MateriaHuang;
    public Material m_MateriaHong;
    public GameObject m_AllBtn;

    public GameObject m_PlayYuanZhu;
    public GameObject m_PlayYuanQiu;
    public GameObject m_PlayJieQu;
    public GameObject m_ObjAnimator;

    public GameObject m_YuanQuan;
    public GameObject m_YuanZhu;
    public GameObject m_QiuYuanHuan;
    public GameObject m_Qiu;
    public GameObject m_Qiu_002;
    public GameObject m_Qiu_003;
    public GameObject m_YuanZhuMian;
    public GameObject m_YuanZhuXian;
    // Use this for initialization

    void Awake()
    {
        Debuger.Log("进入场景" + "ar_shuxue_jiequqiuti_v1_s1_c1_t2017_9_26_10_53_48_2");
        AutoRotationHelper.Left();
    }

    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Init()
    {
        InitAnimatorPlayBtn();
    }

    void InitAnimatorPlayBtn()
    {

        m_CloseGongShi.onClick.AddListener(() =>
        {
            m_GongShi.gameObject.GetComponent<Animator>().Play("Zhe_01");
            // The panel is deactivated 1.2 s after Zhe_01 starts, which leaves the clip time to
            // play before the object disappears.
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.2f, () =>
            {
                CloseGongShi();
                BtnShow();
            }));
        });
        m_PlayYuanZhu.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (m_ObjAnimator.gameObject != null)
            {
                CloseAllModel();
                SetBtnShow(false);
                ShowYuanHuan();
                m_ObjAnimator.gameObject.GetComponent<Animator>().Play("YuanZhu");
            }
        });
        m_PlayYuanQiu.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (m_ObjAnimator.gameObject != null)
            {
                CloseAllModel();
                SetBtnShow(false);
                ShowQiuYuanHuan();
                // The sphere appears 3 s into the YuanQiu clip.
                StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(3f, () =>
                {
                    QiuShow();
                }));
                m_ObjAnimator.gameObject.GetComponent<Animator>().Play("YuanQiu");
            }
        });
        m_PlayJieQu.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (m_ObjAnimator.gameObject != null)
            {
                CloseAllModel();
                SetBtnShow(false);
                YuanZhuShow();
                // The combined case waits 5 s before adding the sphere to the cylinder.
                StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(5f, () =>
                {
                    QiuShow();
                }));
                m_ObjAnimator.gameObject.GetComponent<Animator>().Play("RongHe");
            }
        });
    }

    /// <summary>
    /// 关闭或者显示按钮
    /// </summary>
    /// <param name="n_Is"></param>
    public void SetBtnShow(bool n_Is)
    {
        // false hides the whole bar during an animation, and BtnShow brings it back.
        m_AllBtn.gameObject.SetActive(n_Is);
    }

    public void BtnShow()
    {
        m_AllBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// 关闭所有的模型和动画
    /// </summary>
    void CloseAllModel()
    {
        // Rebind returns the Animator to its default pose, so each clip starts from a clean state.
        m_ObjAnimator.GetComponent<Animator>().Rebind();
        m_YuanQuan.gameObject.SetActive(false);
        m_YuanZhu.gameObject.SetActive(false);
        m_Qiu.gameObject.SetActive(false);
        // The sphere's parent is hidden too, and QiuShow re-enables that parent.
        m_Qiu.gameObject.transform.parent.gameObject.SetActive(false);
        m_QiuYuanHuan.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示圆环
    /// </summary>
    public void ShowYuanHuan()
    {
        m_YuanQuan.gameObject.SetActive(true);
        // The growth effect runs as a coroutine on this component, so it stops if this GameObject
        // is deactivated.
        StartCoroutine(ShengZhangHelper.Show(m_YuanQuan, 0.05f, false));
    }

    /// <summary>
    /// 圆柱的展示方法
    /// </summary>
    public void YuanZhuShow()
    {
        m_YuanZhu.gameObject.SetActive(true);
        // The cylinder uses the two-part overload, which takes its surface and its outline with a
        // 0.05 step.
        StartCoroutine(ShengZhangHelper.GuaBianShow(m_YuanZhuMian, m_YuanZhuXian, 0.05f, false));
    }

    /// <summary>
    /// 球缺圆环显示
    /// </summary>
    public void ShowQiuYuanHuan()
    {
        m_QiuYuanHuan.gameObject.SetActive(true);
        StartCoroutine(ShengZhangHelper.Show(m_QiuYuanHuan, 0.05f, false));
    }

    public void QiuShow()
    {
        m_Qiu.gameObject.transform.parent.gameObject.SetActive(true);
        // The three sphere parts are passed together with a 0.1 step.
        StartCoroutine(ShengZhangHelper.GuaBianShow(m_Qiu, m_Qiu_002, m_Qiu_003, 0.1f, false));
    }

    /// <summary>
    /// 关闭场景三内的物体
    /// </summary>
    public void CloseObjIn3()
    {
        // Hides the same shapes as CloseAllModel, but without Rebind and without touching the
        // sphere's parent.
        m_YuanQuan.gameObject.SetActive(false);
        m_YuanZhu.gameObject.SetActive(false);
        m_Qiu.gameObject.SetActive(false);
        m_QiuYuanHuan.gameObject.SetActive(false);
    }



    /// <summary>
    /// 关闭小公示做法
    /// </summary>
    public void CloseGongShi()
    {
        m_GongShi.gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开公示的方法
    /// </summary>
    public void OpenGongShi()
    {
        m_GongShi.gameObject.SetActive(true);
    }

    void OnDestroy()
    {

    }
}
