/*
 * Three buttons each play one animated construction. Each press hides the title, moves the view
 * rig to a preset object, and hides the buttons and main models. It then rebinds the Animator,
 * plays a named state and schedules reveal coroutines after fixed delays counted from the click.
 * Delayed callbacks from an earlier click are not stopped by a later one.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2 : MonoBehaviour
{
    public GameObject[] m_MainObj;
    public GameObject m_BtnParent;
    public Button m_ShengChengYuanZhui;
    public Button m_ShengChengPaoWuXian;
    public Button m_RongHe;
    public GameObject[] m_YuanZhui;
    public GameObject m_PaoWuXian;
    public GameObject m_PaoWuXian_001;
    public GameObject m_BaseObj;
    public GameObject[] m_ObjTransform;
    public GameObject m_RongHeQuan;
    public GameObject m_ZuoBiao;
    public GameObject m_ZuoBiao_002;
    public GameObject m_Title;

    /// <summary>
    /// m_ShengZhang serves both the first cone reveal and the parabola reveal. The second cone
    /// reveal, which runs at the same 5.5 s, uses m_ShengZhang001, so the two parallel reveals each
    /// have their own instance.
    /// </summary>
    ShengZhangAnimator m_ShengZhang = new ShengZhangAnimator();
    ShengZhangAnimator m_ShengZhang001 = new ShengZhangAnimator();

    void Awake()
    {
        Debuger.Log("进入场景" + Application.loadedLevelName + "截取曲面");
        AutoRotationHelper.Left();
    }

    // Use this for initialization
    void Start() {
        Init();
    }

    void Init()
    {
        InitBtn();
    }

    void InitBtn()
    {
        m_ShengChengYuanZhui.onClick.AddListener(()=> {
            m_Title.gameObject.SetActive(false);
            ShengChengYuanZhui();
        });
        m_ShengChengPaoWuXian.onClick.AddListener(()=> {
            m_Title.gameObject.SetActive(false);
            m_PaoWuXian.SetActive(false);
            ShengChengPaoWuXian();
        });
        m_RongHe.onClick.AddListener(()=> {
            m_Title.gameObject.SetActive(false);
            RongHe();
        });
    }

    public void CloseAllBtn()
    {
        if (m_BtnParent!=null)
        {
            m_BtnParent.gameObject.SetActive(false);
        }
    }
    public void OpenAllBtn()
    {
        if (m_BtnParent != null)
        {
            m_BtnParent.gameObject.SetActive(true);
        }
    }

    void ShengChengYuanZhui()
    {
        Debuger.Log("生成椎体");
        CtrlZuoBiaoShow(false);
        GuiWeiCtrl(m_ObjTransform[0]);
        CloseAllBtn();
        CloseAllModel();
        this.gameObject.GetComponent<Animator>().Play("YuanZhui");
        // The cone parts are hidden at the click, and m_YuanZhui needs at least four entries. They
        // are revealed in pairs, 0 with 1 and 2 with 3, at 5.5 s, and the second pair is hidden
        // again at 13 s.
        foreach (GameObject item in m_YuanZhui)
        {
            item.gameObject.SetActive(false);
        }
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(5.5f, () =>
        {
            StartCoroutine(m_ShengZhang.GuaBianShow(m_YuanZhui[0], m_YuanZhui[1], 0.05f, true));
            StartCoroutine(m_ShengZhang001.GuaBianShow(m_YuanZhui[2], m_YuanZhui[3], 0.05f, false));
        }));
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(13.0f, () =>
        {
            m_YuanZhui[2].gameObject.SetActive(false);
            m_YuanZhui[3].gameObject.SetActive(false);
        }));
    }
    void ShengChengPaoWuXian()
    {
        Debuger.Log("生成抛物线");
        CtrlZuoBiaoShow(true);
        GuiWeiCtrl(m_ObjTransform[1]);
        CloseAllBtn();
        CloseAllModel();
        this.gameObject.GetComponent<Animator>().Play("PaoWuXian");
        // This hides the parent of m_PaoWuXian; the click handler has already hidden m_PaoWuXian
        // itself.
        m_PaoWuXian.gameObject.transform.parent.gameObject.SetActive(false);
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(12, () =>
        {
            StartCoroutine(m_ShengZhang.GuaBianShow(m_PaoWuXian, m_PaoWuXian_001, 0.05f, true));
        }));
        
    }
    void RongHe()
    {
        Debuger.Log("融合");
        CtrlZuoBiaoShow(true);
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(16.5f, () =>
        {
            StartCoroutine(ShengZhangHelper.Show(m_RongHeQuan, 0.05f, true));
        }));
        GuiWeiCtrl(m_ObjTransform[2]);
        CloseAllBtn();
        CloseAllModel();
        this.gameObject.GetComponent<Animator>().Play("RongHeQuMian");
    }

    #region 视角控制
    void CloseAllModel()
    {
        foreach (var item in m_MainObj)
        {
            item.gameObject.SetActive(false);
        }
        // Rebind rebuilds the Animator's bindings and state after the models are turned off, so
        // the Play that follows starts from the default values.
        this.gameObject.GetComponent<Animator>().GetComponent<Animator>().Rebind();
    }

    void GuiWeiCtrl(GameObject n_Obj)
    {
        // n_Obj and m_BaseObj must each have a "CameraCtr(UPDown)" child that holds a "Main
        // Camera" child, or Find returns null and the chain throws. The base rig is matched to the
        // preset at all three levels.
        LookObjHelper.SetIndex(n_Obj, n_Obj.gameObject.transform.Find("CameraCtr(UPDown)").gameObject);
        GuiWeiHelper.TransformXianDeng(m_BaseObj, n_Obj);
        GuiWeiHelper.TransformXianDeng(m_BaseObj.transform.Find("CameraCtr(UPDown)").gameObject,                      n_Obj.transform.Find("CameraCtr(UPDown)").gameObject);
        GuiWeiHelper.TransformXianDeng(m_BaseObj.transform.Find("CameraCtr(UPDown)")
            .transform.Find("Main Camera").gameObject, n_Obj.transform.Find("CameraCtr(UPDown)")
            .transform
            .Find("Main Camera").gameObject);
    }
    #endregion

    void CtrlZuoBiaoShow(bool m_Base)
    {
        // Exactly one coordinate display is shown: m_ZuoBiao for the parabola and the combination,
        // m_ZuoBiao_002 for the cone.
        m_ZuoBiao.gameObject.SetActive(m_Base);
        m_ZuoBiao_002.gameObject.SetActive(!m_Base);
    }
}
