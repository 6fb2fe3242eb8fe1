/*
 * Runs a light-polarization demo on this object's Animator and a set of scene objects. Four entry
 * buttons each open one section: they show an entry from FourModel, hide the 3D menu (ui3dshow)
 * and the close-button group, and switch the two Animators. Three light buttons replay the
 * "NiuDunHuan_YanShi" clip with a different caption, slider light type, GuangBan tint, threeLine
 * entry and sound. Close buttons undo a section and return to the menu. Awake caches the Animator
 * and camera controllers that Start's ini and every listener use. StartAni, StartFenXI,
 * SetFenXianimator, animationPauseOne/Two and PlaySounds are never called inside this class.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssWuLiNew_GuangDePianZhenMainCtr : MonoBehaviour
{
    /// <summary>
    /// Indices 0 to 3 are read, one per section; fewer entries throw when ini runs.
    /// </summary>
    public Button[] m_4KuaiBtn;
    public GameObject ThreeBtnParent;

    public AssWuLiNew_XuanZhuanKongZhi mySlider;

    /// <summary>
    /// Index i is paired with threeLine[i] and sounds[i]; at least three entries are needed.
    /// </summary>
    public Button[] m_3Btn;
    public GameObject[] threeLine;
    public Image GuangBan;
    /// <summary>
    /// Indices 0 to 4 are used. Entry 0 belongs to the polarization section, 1, 3 and 4 to the
    /// other sections, and 2 to the analysis view.
    /// </summary>
    public GameObject[] FourModel;
    /// <summary>
    /// Indices 0 to 4 are used: 0 returns from the polarization section and 1 to 4 close the other
    /// views.
    /// </summary>
    public Button[] m_CloseBtns;
    /// <summary>
    /// Only this button's parent is toggled: shown while the menu is up, hidden inside a section.
    /// </summary>
    public GameObject m_CloseBtn;

    private Animator m_MainAniCtr;

    public Animator m_StartAniCtr;

    public GameObject ui3dshow;

    public GameObject moveCam;


    public GameObject CtrParent;

    AssWuLiNew_CameraCtrGai[] AllCtrs;

    public GameObject camXianshi1;
    public GameObject camXianshi2;

    public GameObject SingleMask2;
    public GameObject XuanZhuangLongZhi;
    public GameObject maskbg;

    /// <summary>
    /// Written by SetCanCtrl, never read in this class.
    /// </summary>
    private static bool m_OpenCtrl = false;
    public GameObject[] modelone;
    public GameObject[] modeltwo;
    public GameObject FenXi;

    public GameObject Title3;
    public Text titleyanshi;

    public GameObject OPEN;

    /// <summary>
    /// 声音
    /// </summary>
    public GameObject[] sounds;

    /// <summary>
    /// Seconds that animationPauseOne and animationPauseTwo hold the main Animator at speed 0.
    /// </summary>
    public float time1;
    public float time2;


    // Use this for initialization
    void Awake()
    {
        m_MainAniCtr = GetComponent<Animator>();
        // Without an argument, GetComponentsInChildren skips inactive objects, so a controller
        // whose object is inactive during Awake is never cached or hidden later.
        AllCtrs = CtrParent.GetComponentsInChildren<AssWuLiNew_CameraCtrGai>();
    }


    void Start()
    {
        ini();
    }

    public void PlayAni()
    {
        m_MainAniCtr.Play("NiuDunHuan_YanShi");
    }

    /// <summary>
    /// 所有的初始化接口
    /// </summary>
    void ini()
    {

        // The camera reset runs before any listener is added, so both Animators start disabled.
        InitCameraAniamtor();
        Init4KuaiBtn();
        Initm_3Btn();
        InitCloseBtns();

        AssWuLiNew_LookObjHelper.SetCanDo(true);
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1f,()=>{
            AssWuLiNew_LookObjHelper.SetGuiWei(140,20,20);
      }));

        // Hides every cached camera controller at startup, the same loop Common3DBtn uses.
        if (AllCtrs != null)
        {
            for (int i = 0; i < AllCtrs.Length; i++)
            {
                AllCtrs[i].gameObject.SetActive(false);
            }

        }
    }

    //法线图的动画事件
    public void SetFenXianimator()
    {
        FenXi.SetActive(true);
    }

    public void StartAni()
    {
        GuangBan.gameObject.SetActive(true);
        camXianshi1.SetActive(true);
        camXianshi2.SetActive(true);
        SingleMask2.SetActive(true);
        XuanZhuangLongZhi.SetActive(true);
        maskbg.SetActive(true);
        // A disabled Animator stops writing, so the properties it animated keep their current
        // values while the start Animator takes over.
        m_MainAniCtr.enabled = false;
        m_StartAniCtr.gameObject.SetActive(true);
		moveCam.SetActive(false);
		FourModel [0].SetActive (false);
    }

    public void StartFenXI()
    {

        FourModel[2].gameObject.SetActive(true);
        mySlider.myChar = LineCharacter.ZiRanGuang;
        FenXi.SetActive(true);

    }
    /// <summary>
    ///  初始化3个button  
    /// </summary>
    void Initm_3Btn()
    {

        if (m_3Btn != null)
        {
            // The three light buttons share one sequence. Rebind before Play makes the clip
            // restart from the beginning even when "NiuDunHuan_YanShi" is already playing. Tints:
            // red for linear, yellow for partial, white for natural light.
            m_3Btn[0].onClick.AddListener(() =>
            {
                titleyanshi.text = "线偏振光的透射光光强变化且有消光现象";
                m_MainAniCtr.enabled = true;
                mySlider.myChar = LineCharacter.XianPianZhenGuang;

                // This runs before the tint below is set, so it logs the colour left by the
                // previous choice.
                print("点击了线偏振光颜色是" + GuangBan.color);
                m_MainAniCtr.Rebind();
                AssWuLiNew_LookObjHelper.SetCanDo(false);
                m_MainAniCtr.Play("NiuDunHuan_YanShi");
                // Everything is hidden first, so exactly one threeLine entry stays visible.
                CloseOrOpenNo(threeLine, false);
                threeLine[0].SetActive(true);
                GuangBan.color = new Color(1, 0, 0, 1);
                PlaySound(0);
                GuangBan.gameObject.SetActive(true);
            });

            m_3Btn[1].onClick.AddListener(() =>
            {
                titleyanshi.text = "部分偏振光的透射光光强变化但无消光现象";
                m_MainAniCtr.enabled = true;
                mySlider.myChar = LineCharacter.PianZhenGuang;

                print("点击了偏振光颜色是" + GuangBan.color);
                m_MainAniCtr.Rebind();
                AssWuLiNew_LookObjHelper.SetCanDo(false);

                m_MainAniCtr.Play("NiuDunHuan_YanShi");
                print("NiuDunHuan_YanShi");
                CloseOrOpenNo(threeLine, false);
                threeLine[1].SetActive(true);
                GuangBan.color = new Color(1, 1, 0, 1);
                GuangBan.gameObject.SetActive(true);
                PlaySound(1);
            });

            m_3Btn[2].onClick.AddListener(() =>
            {
                titleyanshi.text = "自然光的透射光光强无变化";
                m_MainAniCtr.enabled = true;
                mySlider.myChar = LineCharacter.ZiRanGuang;
                print("点击了自然光颜色是" + GuangBan.color);
                m_MainAniCtr.Rebind();
                AssWuLiNew_LookObjHelper.SetCanDo(false);
                m_MainAniCtr.Play("NiuDunHuan_YanShi");
                print("NiuDunHuan_YanShi");
                CloseOrOpenNo(threeLine, false);
                threeLine[2].SetActive(true);
                GuangBan.color = new Color(1, 1, 1, 1);
                GuangBan.gameObject.SetActive(true);		
                PlaySound(2);
            });
        }
    }

    public void OPENCLOSE()
    {
        OPEN.SetActive(false);
    }

    /// <summary>
    /// 初始化摄像机的位置
    /// </summary>
    void InitCameraAniamtor()
    {
        // Both Animators end up disabled. The start Animator is rebound to its defaults, and a
        // 0-delay callback disables both again and requests CameraHoming. Each close button calls
        // this after playing a main-Animator state, so that state does not keep running.
        m_StartAniCtr.gameObject.SetActive(true);
		moveCam.SetActive(false);

        m_StartAniCtr.enabled = false;
        m_MainAniCtr.enabled = false;
        m_StartAniCtr.Rebind();
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(0f,() =>
        {
            Debug.Log("关闭摄像机动画控件");
            m_StartAniCtr.enabled = false;
            m_MainAniCtr.enabled = false;
            AssWuLiNew_LookObjHelper.CameraHoming();
        }));

    }

    /// <summary>
    ///  初始化退出按钮1
    /// </summary>
    public void IniCloseBtn_01()
    {
        OPENCLOSE();
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].SetActive(false);
        }
        m_MainAniCtr.enabled = false;
        print("点击了返回按钮");
        CloseOrOpenNo(threeLine, false);

        moveCam.SetActive(false);	
        m_StartAniCtr.gameObject.SetActive(true);
        AssWuLiNew_LookObjHelper.SetCanDo(true);
        AssWuLiNew_LookObjHelper.CameraHoming();
        m_CloseBtn.transform.parent.gameObject.SetActive(true);
        FourModel[0].SetActive(false);
        OpenUI3Dshow();
        for (int i = 0; i < threeLine.Length; i++)
        {
            threeLine[i].SetActive(false);
        }
    }

    /// <summary>
    /// Runs the whole reset and then overrides three of its steps: close group hidden, FourModel[0]
    /// shown, ui3dshow hidden. It therefore ends inside the polarization section. The overrides
    /// must come after IniCloseBtn_01, because that call sets the opposite states.
    /// </summary>
    public void iniCloseStartWindows()
    {
        CloseSomeThing();
        IniCloseBtn_01();
        m_CloseBtn.transform.parent.gameObject.SetActive(false);
        FourModel[0].SetActive(true);
        ui3dshow.SetActive(false);
    }
    public void OpenUI3Dshow()
    {
        ui3dshow.SetActive(true);
    }

    IEnumerator stop(float t)
    {
        // Freezes the main Animator and restores speed 1 after t seconds of scaled time. If pauses
        // overlap, the first to finish restores speed 1 for both.
        m_MainAniCtr.speed = 0;
        yield return new WaitForSeconds(t);
        m_MainAniCtr.speed = 1;
    }

    public void animationPauseOne()
    {
        StartCoroutine(stop(time1));
    }
    public void animationPauseTwo()
    {
        StartCoroutine(stop(time2));
    }


    /// <summary>
    /// 物理光的偏振界面点击音效按钮
    /// </summary>
    public void PlaySounds()
    {
        // Unlike PlaySound, this does not stop the other sounds first.
        sounds[3].SetActive(true);
    }
    /// <summary>
    /// 界面按钮点击音效播放
    /// </summary>
    void PlaySound(int i)
    {
        // Stopping everything first leaves only sounds[i] on.
        CloseMusic();
        sounds[i].SetActive(true);
    }

    /// <summary>
    /// Inis the4 kuai btn.
    /// </summary>
    void Init4KuaiBtn()
    {

        #region 按钮
        // Section 0 plays no state and disables the start Animator. It shows FourModel[0] and the
        // three light buttons instead. Sections 1 to 3 play "GaiNian", "fenxitwo" and "YingYong"
        // with the start Animator enabled.
        if (m_4KuaiBtn != null)
        {

            //光的偏振
            m_4KuaiBtn[0].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                GuangBan.gameObject.SetActive(false);
                FourModel[0].gameObject.SetActive(true);
                ThreeBtnParent.gameObject.SetActive(true);
                Common3DBtn();
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                m_StartAniCtr.enabled = false;
                ui3dshow.SetActive(false);

                Debug.Log("saw");
            });

            m_4KuaiBtn[1].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);
                m_MainAniCtr.Play("NiuDunHuan_GaiNian");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[1].SetActive(true);
                m_StartAniCtr.enabled = true;
            });

            m_4KuaiBtn[2].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                m_MainAniCtr.enabled = true;
                threeLine[0].gameObject.SetActive(true);
                // Common3DBtn hides Title3, and this listener turns Title3 back on further down,
                // so that line must stay after this call.
                Common3DBtn();
                ui3dshow.SetActive(false);
                m_MainAniCtr.Rebind();
                FourModel[0].gameObject.SetActive(false);
				m_MainAniCtr.Play("NiuDunHuan_fenxitwo");

				m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[4].SetActive(true);
                m_StartAniCtr.enabled = true;
                Title3.gameObject.SetActive(true);
                // Swaps to the second model set; close buttons 2 and 4 swap back.
                CloseOrOpen(modelone, false, 0);
                CloseOrOpen(modeltwo, true, 0);
            });

            m_4KuaiBtn[3].gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(false);
                FourModel[0].gameObject.SetActive(false);
                m_MainAniCtr.Play("NiuDunHuan_YingYong");
                m_CloseBtn.transform.parent.gameObject.SetActive(false);
                FourModel[3].SetActive(true);
                m_StartAniCtr.enabled = true;

            });

        }
        #endregion
    }





    /// <summary>
    /// Inis the close btns.
    /// </summary>
    void InitCloseBtns()
    {
        #region 按钮
        // Close buttons 1 to 4 share one pattern: teardown, hide all FourModel, show the menu and
        // close group, play "NiuDunHuan_3DBtnShow", reset the camera Animators and clear captions.
        // Buttons 2 and 4 perform the same steps and also restore modelone/modeltwo.
        if (m_CloseBtns != null)
        {
            //返回
            m_CloseBtns[0].onClick.AddListener(() =>
            {
                CloseMusic();
                IniCloseBtn_01();
            });

            //关闭演示界面
            m_CloseBtns[1].onClick.AddListener(() =>
            {
                Common3DBtn();
                ui3dshow.SetActive(true);
                // Common3DBtn has just turned helper input off; this line must follow it so input
                // ends up on.
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                CloseOrOpen(FourModel, false, 0);
                CloseMusic();
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                InitCameraAniamtor();
                CloseSomeThing();
                CloseMusic();
            });

            //关闭法线界面
            m_CloseBtns[2].onClick.AddListener(() =>
            {
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                ui3dshow.SetActive(true);
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                FourModel[2].gameObject.SetActive(false);
                CloseOrOpen(FourModel, false, 0);
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                InitCameraAniamtor();
                CloseMusic();
                CloseOrOpen(modelone, true, 0);
                CloseOrOpen(modeltwo, false, 0);
                CloseSomeThing();


            });

            //关闭应用界面
            m_CloseBtns[3].onClick.AddListener(() =>
            {
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                ui3dshow.SetActive(true);
                FourModel[3].gameObject.SetActive(false);
                CloseOrOpen(FourModel, false, 0);
                CloseMusic();
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                InitCameraAniamtor();
                CloseSomeThing();
            });

            //关闭法线界面2
            m_CloseBtns[4].onClick.AddListener(() =>
            {
                m_MainAniCtr.Play("NiuDunHuan_3DBtnShow");
                Common3DBtn();
                ui3dshow.SetActive(true);
                AssWuLiNew_LookObjHelper.SetCanDo(true);
                FourModel[2].gameObject.SetActive(false);
                CloseOrOpen(FourModel, false, 0);
                m_CloseBtn.transform.parent.gameObject.SetActive(true);
                InitCameraAniamtor();
                CloseMusic();
                CloseOrOpen(modelone, true, 0);
                CloseOrOpen(modeltwo, false, 0);
                CloseSomeThing();

            });

        }
        #endregion
    }

    private void CloseMusic()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].SetActive(false);
        }
    }

    /// <summary>
    /// Open the close or.
    /// </summary>
    /// <param name="objs">Objs.</param>
    /// <param name="bl">If set to <c>true</c> bl.</param>
    void CloseOrOpen(GameObject[] objs, bool bl, float time)
    {
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(bl);
            }
        }
    }


    /// <summary>
    /// Sets the can ctrl.
    /// </summary>
    /// <param name="n_Is">If set to <c>true</c> n_ is.</param>
    public static void SetCanCtrl(bool n_Is)
    {

        // The two flags are inverted: enabling control here passes false to the helper's SetCanDo.
        m_OpenCtrl = n_Is;
        AssWuLiNew_LookObjHelper.SetCanDo(!n_Is);
    }

    public void SetGuiWei()
    {
        // Sets no home values; it only passes true to SetCanDo.
        AssWuLiNew_LookObjHelper.SetCanDo(true);
    }
    void CloseOrOpenNo(GameObject[] objs, bool bl)
    {
        if (objs.Length > 0)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].gameObject.SetActive(bl);
            }
        }
    }

    /// <summary>
    /// 三种三维渲染界面UI，透射光光强变化，法线图演示，技术应用
    /// </summary>
    void Common3DBtn()
    {
        Title3.gameObject.SetActive(false);
        AssWuLiNew_LookObjHelper.SetCanDo(false);
        FenXi.SetActive(false);
        if (AllCtrs != null)
        {
            for (int i = 0; i < AllCtrs.Length; i++)
            {
                AllCtrs[i].gameObject.SetActive(false);
            }

        }
    }

    public void CloseSomeThing()
    {
        // Clears the caption and overlays only; FourModel, sounds and Animators are left alone.
        titleyanshi.text = string.Empty;
        Title3.gameObject.SetActive(false);
        FenXi.SetActive(false);
        GuangBan.gameObject.SetActive(false);
        for (int i = 0; i < threeLine.Length; i++)
        {
            threeLine[i].SetActive(false);
        }
    }


}
