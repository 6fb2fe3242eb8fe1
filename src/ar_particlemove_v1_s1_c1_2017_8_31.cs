/*
 * Runs a demo of a plane moving over an animated earth, with lines drawn between points. Start
 * sets the camera framing, wires four menu buttons and a back button, calls the base Init, and
 * hooks two scrollbars to the plane parent's height and distance. Menu button 0 starts the demo:
 * it resets the sliders and plane position, rebuilds the point and line arrays, and enables
 * drawing. Two delayed callbacks then stop the plane's Animator after 2 s and show a sound object
 * after 6 s, but only while m_YanShiFlog is still set. Update redraws the lines each frame while
 * drawing is allowed, and the back button ends the demo by restoring camera, earth and plane
 * state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ar_particlemove_v1_s1_c1_2017_8_31 : WL001Base
{
    /// <summary>
    /// 新添加Btn
    /// </summary>
    public Button[] m_New4Btn;

    /// <summary>
    /// 添加新物体
    /// </summary>
    public void NewBtn3DDo()
    {
        // Starts the demo; this listener is added once, from Start through InitNewBtn.
        m_New4Btn[0].onClick.AddListener(delegate ()
        {
            StartYanshi();
        });

        m_New4Btn[1].onClick.AddListener(delegate ()
        {
        });

        m_New4Btn[2].onClick.AddListener(delegate ()
        {
        });

        m_New4Btn[3].onClick.AddListener(delegate ()
        {
        });
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    public Button m_NewBack;

    /// <summary>
    /// 返回按钮执行代码
    /// </summary>
    void NewBackDo()
    {
        m_NewBack.onClick.AddListener(delegate ()
        {
            // GetState comes from WL001Base; only the YanShi state ends the demo here.
            switch (GetState())
            {
                case State.YanShi:
                    EndYanShi();
                    break;
                case State.GaiNian:
                    break;
                case State.FenXi:
                    break;
                case State.YingYong:
                    break;
                default:
                    break;
            }
        });
    }

    void InitNewBtn()
    {
        NewBtn3DDo();
        NewBackDo();
    }

    /// <summary>
    /// 点与线
    /// </summary>
    public GameObject m_VertexParent, m_LineParent;
    GameObject[] m_Vertex;
    GameObject[] m_Line;
    LineRenderer[] m_LineReader;
    /// <summary>
    /// 初始化各种点线 
    /// </summary>
    void InitLineAndVertex()
    {
         LineHelper.InitVertex(m_VertexParent, 1);
         // m_Vertex needs at least seven entries, since LineUpDate uses indexes 0 and 6. Both
         // arrays are rebuilt on every demo start.
         m_Vertex = LineHelper.AssignmentArrayUseOneObj(m_VertexParent);
         m_Line = LineHelper.AssignmentArrayUseOneObj(m_LineParent);
         // One LineRenderer per line object, index-matched to m_Line. Each line object is
         // activated and must carry a LineRenderer.
         m_LineReader = new LineRenderer[m_Line.Length];
        for (int i = 0; i < m_Line.Length; i++)
        {
            m_Line[i].gameObject.SetActive(true);
            m_LineReader[i] = m_Line[i].gameObject.GetComponent<LineRenderer>();
        }
    }
    /// <summary>
    /// 飞机下的一个小物体，用来取值
    /// </summary>
    public GameObject m_PlaneDrop;
    bool m_IsCanDrawLine = false;
    /// <summary>
    /// 是否允许绘制
    /// </summary>
    /// <param name="_Can"></param>
    void SetCanDrawLine(bool _Can)
    {
        m_IsCanDrawLine = _Can;
    }
    /// <summary>
    /// 线的更新
    /// </summary>
    void LineUpDate()
    {
        // Nothing happens until SetCanDrawLine(true). Once enabled, the plane's parent turns to
        // face vertex 0 every frame and the main line joins vertex 0 to vertex 6, which follows
        // m_PlaneDrop.
        if (m_IsCanDrawLine == false)
            return;
        // 改变端点的位置
        m_Vertex[6].transform.position = m_PlaneDrop.transform.position;
        // 将飞机父类都变换方向
        m_PlaneDrop.transform.parent.LookAt(m_Vertex[0].transform);
        // 画线
        LineHelper.DrawLineUseVertex(m_Vertex, m_LineReader);
        LineHelper.DrawLine(m_MainLine, m_Vertex[0], m_Vertex[6], 0.02f);
    }


    /// <summary>
    /// 飞机移动的父节点
    /// </summary>
    public GameObject m_PlaneParent;
    /// <summary>
    /// 滚动条更改飞机高度
    /// </summary>
    public Scrollbar m_PlaneHigh;
    /// <summary>
    /// 滚动条更改飞机远近
    /// </summary>
    public Scrollbar m_PlaneFar;

    /// <summary>
    /// 地球状态
    /// </summary>
    public GameObject m_Earth;
    /// <summary>
    /// 独特线
    /// </summary>
    public LineRenderer m_MainLine;
    /// <summary>
    /// True from StartYanshi until EndYanShi. The delayed callbacks check it, so ending the demo
    /// early cancels their effects.
    /// </summary>
    bool m_YanShiFlog = false;

    void EndYanShi()
    {
         // Cleared first so that callbacks still pending from StartYanshi do nothing.
         m_YanShiFlog = false;
        // 摄像机设置为初始状态
        LookObjHelper.SetGuiWei(320, 2, 50);
        LookObjHelper.CameraHoming();
        // 不允许绘制线
        SetCanDrawLine(false);
        // 地球状态设置为初始状态
        this.InitEarthAni();
        // 不允许绘制
         m_LineDrawCanDo = false;
        // 开启飞机移动
        m_PlaneMove.enabled = true;
        // 飞机声音关闭
        m_Sound_2.gameObject.SetActive(false);
    }


    void StartYanshi()
    {
        m_YanShiFlog = true;
        // 环节1 ，不要立即会轨迹
        StartCoroutine(LineDrawCanDo());
        // 地球动画状态
        EarthAnimator();
        // 摄像机的位置
        LookObjHelper.SetGuiWei(132, 20, 50);
        LookObjHelper.CameraHoming();
        // 将飞机的位置初始化
        m_PlaneParent.transform.position  = new Vector3(-0.2f, 0.25f, -0.15f);
        // 将值初始化为1
        m_PlaneHigh.value = 1;
        // Setting a value that differs from the current one fires its listener. If both change,
        // the plane parent moves from (−0.2, 0.25, −0.15) to (−0.3, 0.35, −0.3).
        m_PlaneFar.value = 1;
        // 是否允许画线
        SetCanDrawLine(true);
        // 初始化点线
        InitLineAndVertex();
        // 等待2秒飞机不动
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2f, delegate()
        {
            // Ending the demo within 2 s must not stop the plane Animator that EndYanShi
            // re-enabled.
            if (m_YanShiFlog)
            {
                m_PlaneMove.enabled = false;
            }
        }));
        // 延时开启
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(6f, delegate()
        {
            if (m_YanShiFlog)
            {
                m_Sound_2.gameObject.SetActive(true);
            }
        }));
    }

   public Animator m_PlaneMove;

    /// <summary>
    /// 动画结束一秒让其开始绘制
    /// </summary>
    /// <returns></returns>
    IEnumerator LineDrawCanDo()
    {
        yield return new WaitForSeconds(1f);
        m_LineDrawCanDo = true;
    }


   

    void EarthAnimator()
    {
        // After 0.5 s the earth is snapped to the Earth clip and then switched to YanShi, so the
        // demo clip starts from the base pose.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.5f, delegate()
        {
            this.InitEarthAni();
            m_Earth.GetComponent<Animator>().Play("YanShi");
        }));
        
    }

    void InitEarthAni()
    {
        m_Earth.GetComponent<Animator>().Play("Earth");
        // Update(0) applies the Earth pose immediately, so EndYanShi resets it in the same frame.
        m_Earth.GetComponent<Animator>().Update(0);
    }
    void InitPlane()
    {
        m_PlaneHigh.onValueChanged.AddListener(delegate (float m)
        {
            // Values 0 to 1 map to heights 0.1 to 0.35 (m/4 + 0.1), with x and z kept.
            m_PlaneParent.transform.position = new Vector3(m_PlaneParent.transform.position.x,m / 4f + 0.1f, m_PlaneParent.transform.position.z);
        });

        m_PlaneFar.onValueChanged.AddListener(delegate (float m)
        {
            // x and z move together from 0 to −0.3 while height is kept; m = 0.5 gives (−0.15, y,
            // −0.15).
            m_PlaneParent.transform.position = new Vector3(m * -0.3f, m_PlaneParent.transform.position.y, m * -0.3f);
        });
    }

        // Use this for initialization
        void Start()
    {
        // Default camera framing, the same one EndYanShi restores.
        LookObjHelper.SetGuiWei(320, 2, 50);
        InitNewBtn();
        Init();
        InitPlane();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame but returns at once unless drawing was enabled.
        LineUpDate();
    }

    /// <summary>
    /// 允许画线
    /// </summary>
    bool m_LineDrawCanDo = false;
    // 音效二
    public GameObject m_Sound_2;
}
