/*
 * Shows an RC circuit response. The box button named KaiGuan, passed through m_FangBao.Do each
 * frame, flips m_CtrlBox. Turning on replays the switch clip, puts the wires and the Ya and Liu
 * animators in their idle state, and after 0.9 seconds shows the closed wiring and plays clips
 * chosen by m_UsUoFlag; turning off resets all of them. The two toggles set m_UsUoFlag, show a
 * sound object and change the parent image alpha. Start disables the m_Camera animator after 3
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;
using UnityEngine.Events;

/// <summary>
/// rc电路的全响应
/// </summary>
public class ar_rcdianluquanxiangying_2018_1_29 : MonoBehaviour
{
    public Button m_OpenKaiguan;
    public Animator m_KaiGuanAni;
    public Toggle m_USU0_1;
    public Toggle m_USU0_2;
    public Text m_UsUoText;
    public GameObject[] m_AllLine;
    public Animator[] m_YaAni;
    public Animator[] m_LiuAni;
    public Animator m_Camera;
    public GameObject[] m_Sound;
    private bool m_CtrlBox = false;
    /// <summary>
    /// False after the first toggle and true after the second. It is read only when the delayed
    /// switch-on step runs, so a change takes effect on the next switch-on.
    /// </summary>
    private bool m_UsUoFlag = false;

    private FangbaoHelper m_FangBao = new FangbaoHelper();
    #region 框动作

    private void OpenTheOne()//打开开关
    {
    }




    private void LineOpen()
    {
        m_AllLine[0].gameObject.SetActive(false);
        m_AllLine[1].gameObject.SetActive(true);
        m_AllLine[2].gameObject.SetActive(false);
    }
    private void LineClose()
    {
        m_AllLine[0].gameObject.SetActive(true);
        m_AllLine[1].gameObject.SetActive(false);

        m_AllLine[2].gameObject.SetActive(true);
    }



    private void YaOpen()
    {

        // The flag picks opposite sizes here and in LiuOpen: true gives Ya_Xiao with Liu_Da, and
        // false gives Ya_Da with Liu_Xiao.
        if (m_UsUoFlag)
        {
            PlayYaAni("Ya_Xiao");

        }
        else
        {
            PlayYaAni("Ya_Da");
        }
    }
    private void YaClsoe()
    {
        foreach (Animator _Ani in m_YaAni)
        {
            InitAni(_Ani, "Ya");
        }

    }
    private void PlayYaAni(string _Name)
    {
        // Each animator is reset to Ya first, so the clip restarts from its beginning even if it
        // was already playing.
        foreach (Animator _Ani in m_YaAni)
        {
            InitAni(_Ani, "Ya");
            _Ani.Play(_Name);
        }
    }





    private void LiuOpen()
    {
        print(m_UsUoFlag);
        if (m_UsUoFlag)
        {
            PlayLiuAni("Liu_Da");

        }
        else
        {
            PlayLiuAni("Liu_Xiao");
        }
    }
    private void LiuClsoe()
    {
        foreach (Animator _Ani in m_LiuAni)
        {
            InitAni(_Ani, "Liu");
        }

    }
    private void PlayLiuAni(string _Name)
    {
        foreach (Animator _Ani in m_LiuAni)
        {
            InitAni(_Ani, "Liu");
            _Ani.Play(_Name);
        }
    }








    private void BoxDo()
    {

        BoxBtnHelper.BoxBtnDo((m) =>
        {
            m_FangBao.Do(() =>
            {
                switch (m.name)
                {
                    case "KaiGuan":

                        m_CtrlBox = !m_CtrlBox;
                        if (m_CtrlBox)
                        {
                            // Resetting to New State before KaiGuan_Open restarts the switch clip.
                            // The idle layout is set at once, so the 0.9 second wait shows the
                            // open circuit before it changes.
                            InitAni(m_KaiGuanAni, "New State");
                            m_KaiGuanAni.Play("KaiGuan_Open");
                            LiuClsoe();
                            YaClsoe();
                            LineClose();


                            // Runs the closed-circuit change after 0.9 seconds, and m_UsUoFlag is
                            // read at that moment.
                            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0.9f, () =>
                            {
                                print("打开开关，线路变化");
                                LineOpen();
                                YaOpen();
                                LiuOpen();
                            }));

                        }
                        else
                        {
                            InitAni(m_KaiGuanAni, "New State");
                            LiuClsoe();
                            YaClsoe();
                            LineClose();
                        }
                        break;
                }
            });
        });
    }

    /// <summary>
    /// Play then Update(0) applies the state in this frame, so a Play that follows starts from that
    /// pose.
    /// </summary>
    private void InitAni(Animator _Ani, string _Name)
    {
        _Ani.Play(_Name);
        _Ani.Update(0);
    }
    #endregion

    #region 功能区
    private void InitData()
    {
        m_FangBao.m_FangBaoTime = 1;
    }
    private void InitBtn()
    {
        // This button only replays the switch clip; it does not change m_CtrlBox, the lines or the
        // Ya and Liu animators.
        m_OpenKaiguan.onClick.AddListener(() =>
        {
            print("打开开关");
            InitAni(m_KaiGuanAni, "New State");
            m_KaiGuanAni.Play("KaiGuan_Open");
        });

        m_USU0_1.onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                m_UsUoFlag = false;
                print(1);
                m_Sound[0].gameObject.SetActive(true);
                m_USU0_1.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                m_Sound[0].gameObject.SetActive(false);
                m_USU0_1.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);

            }

        });

        m_USU0_2.onValueChanged.AddListener((m) =>
        {
            if (m)
            {
                m_UsUoFlag = true;
                print(2);
                m_Sound[1].gameObject.SetActive(true);
                m_USU0_2.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                m_Sound[1].gameObject.SetActive(false);
                m_USU0_2.gameObject.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
            }
        });




    }
    #endregion



    // Use this for initialization
    void Start()
    {


        print("rc电路的全响应 ");
        AutoRotationHelper.Left();
        InitBtn();
        InitData();


        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(3, () =>
        {

            // Disabling the Animator after 3 seconds stops it driving the camera, which keeps its
            // last animated pose.
            m_Camera.enabled = false;
        }));
    }

    // Update is called once per frame
    void Update()
    {
        BoxDo();
        m_FangBao.TheUpdate();
    }
}
