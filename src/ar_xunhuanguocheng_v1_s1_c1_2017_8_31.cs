/*
 * Switches an engine scene between the two objects in m_FaDongJi. Menu button 0 shows the second
 * object and calls FaDongJiOpen on m_YanShiAni. Button 1 calls FaDongJiClose and shows the first
 * object again, and the back button does the same in any of the four listed states. Start frames
 * the camera, shows the first object and wires the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_xunhuanguocheng_v1_s1_c1_2017_8_31 : WL001Base
{
    void Awake()
    {
        WXLLibs.Debuger.Log("循环过程动画");
    }

    /// <summary>
    /// 发动机
    /// </summary>
    public GameObject[] m_FaDongJi;// 正常与爆炸
    /// <summary>
    /// 演示动画
    /// </summary>
    public ar_fadongji_animator m_YanShiAni;

    /// <summary>
    /// 新添加Btn
    /// </summary>
    public Button[] m_New4Btn;

    /// <summary>
    /// 添加新物体
    /// </summary>
    public void NewBtn3DDo()
    {
        m_New4Btn[0].onClick.AddListener(delegate ()
        {
            SceneClose();
            m_YanShiAni.FaDongJiOpen();
        });

        m_New4Btn[1].onClick.AddListener(delegate ()
        {
            m_YanShiAni.FaDongJiClose();
            SceneOpen();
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
            // Every listed state restores the scene the same way; an unlisted value does nothing.
            switch (GetState())
            {
                case State.YanShi:
                    SceneOpen();
                    break;
                case State.GaiNian:
                    SceneOpen();
                    break;
                case State.FenXi:
                    SceneOpen();
                    break;
                case State.YingYong:
                    SceneOpen();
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
    /// 打开场景
    /// </summary>
    void SceneOpen()
    {
        LookObjHelper.CameraHoming();
        // m_FaDongJi needs two entries. SceneOpen and SceneClose each home the camera and leave
        // exactly one entry active.
        m_FaDongJi[0].gameObject.SetActive(true);
        m_FaDongJi[1].gameObject.SetActive(false);
    }
    void SceneClose()
    {
        LookObjHelper.CameraHoming();
        m_FaDongJi[0].gameObject.SetActive(false);
        m_FaDongJi[1].gameObject.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        // Fixed camera framing, set before the scene is first shown.
        LookObjHelper.SetGuiWei(224, 16, 50);
        SceneOpen();
        InitNewBtn();
    }

    // Update is called once per frame
    void Update()
    {
    }

}
