/*
 * Base controller for a thermodynamics experiment scene: it wires a light toggle, four menu
 * buttons (demo, concept, analysis, application) and a back button, and switches cameras, particle
 * effects and audio. The current mode lives in a static State. Each menu click sets the state,
 * resets everything through CloseAllWindow, opens the matching window and calls a virtual hook
 * that subclasses can override. The demo and back buttons each get a second listener from ch2,
 * added after Btn3DDo's and BackDo's because Start wires those first. ini fetches mainAni, pars
 * and MyAudio, so Start must run it before any click uses them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 热力学继电气实验: 【功能：3D界面管理和UI管理】
public class Ass_ReLiXue_CtrBase : BaseFingerHelper
{
  public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong,
        Ani,
    }

    /// <summary>
    /// Static, so one mode is shared by every instance of this class and its subclasses.
    /// </summary>
    static State m_State = State.TheEmpty;
    public static State GetState()
    {
        return m_State;
    }
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }


    /// <summary>
    /// ********************* 这里是分割线 *********************
    /// ********************* 这里是分割线 *********************
    /// ********************* 这里是分割线 *********************
    /// </summary>  
    public GameObject m_CameraFinger;
    public Camera m_MainCamera;
    public Button m_CloseLightBtn;
    public Sprite m_Open;
    public Sprite m_Close;
    public GameObject[] m_Bg;

    public GameObject m_3DUIParent;
    public Button[] m_4Btn;
    public GameObject[] m_Window;
    public Button m_Back;

    public GameObject YanShiUI;
    public Button mbtn_yanshi1;
    public GameObject mbtn1Open;
    public GameObject mbtn1Close;

    private int indexBtn1 = 0;
    public Button mbtn_yanshi2;

    public GameObject ParticalParent;
    public ParticleSystem San;
    public ParticleSystem Xi;
    public GameObject WORD;
    public GameObject ReLiXue;
    public iTween.EaseType type;

    ParticleSystem[] pars;
    AudioSource MyAudio;
    public AudioClip[] CLip1;
    Animator mainAni;
    public GameObject MoveCam;
    public AudioClip[] myclip;
    public float t;
    public float delayTime1 = 2f;
    public float delayTime2 = 5f;
    public float delayTime3 = 8f;
    public ParticleSystem[] pars2;
    /// <summary>
    /// True shows m_Bg[0] with the m_Open sprite; each click flips it and shows m_Bg[1] instead.
    /// </summary>
    bool m_IsCloseLight = true;


    //***************** 添加蒙版效果 *****************
    public int laymaskOne;
    public int laymaskTwo;

    void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener(() =>
        {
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
        });
    }


    void Btn3DDo()
    {
        m_4Btn[0].onClick.AddListener(() =>
        {
            // The demo sets State.Ani here; PlayANi later changes it to YanShi when an animation
            // actually runs.
            SetState(State.Ani);

            CloseAllWindow();
            Set3DUIShow(false);
            YanShiDo();
        });
        m_4Btn[1].onClick.AddListener(() =>
        {
            SetState(State.GaiNian);

            CloseAllWindow();
            m_Window[0].SetActive(true);
            Set3DUIShow(false);

            GaiNianDo();
        });
        m_4Btn[2].onClick.AddListener(() =>
        {
            SetState(State.FenXi);

            CloseAllWindow();
            m_Window[1].SetActive(true);
            Set3DUIShow(false);

            FenXiDo();
        });
        m_4Btn[3].onClick.AddListener(() =>
        {
            SetState(State.YingYong);

            CloseAllWindow();
            m_Window[2].SetActive(true);
            Set3DUIShow(false);

            YingYongDo();
        });

    }

    //***************** 操作面板 *****************
    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
    }

    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        LookObjHelper.SetCanDo(false);
    }

    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        LookObjHelper.SetCanDo(false);

    }
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        LookObjHelper.SetCanDo(false);

    }

    /// <summary>
    /// Hides only the first three windows, so m_Window needs at least three entries. It also hands
    /// the view back to the main camera, resets LookObjHelper with the same (182, 24, 52) Start
    /// uses, pauses audio, stops the effects and restores the normal culling mask.
    /// </summary>
    void CloseAllWindow()
    {
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }

        MoveCam.SetActive(false);
        m_MainCamera.enabled = true;
        LookObjHelper.SetCanDo(true);
        LookObjHelper.SetGuiWei(182, 24, 52);
        PauseAudio();
        stateNone();
        CamBack();

    }

    void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            Set3DUIShow(true);
            MyAudio.Stop();
            // Any mode other than TheEmpty goes through InitScene, which subclasses can extend and
            // which sets the state back to TheEmpty. Otherwise ResetSceneButton.Close runs.
            if (m_State != State.TheEmpty)
            {
                InitScene();
            }
            else
            {
                ResetSceneButton.Close();
            }
        });

    }

    void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }

    //***************** 场景初始化 这里可拓展具体实验 *****************
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// n_Z becomes the field of view, and n_X and n_Y become the pitch and yaw of m_CameraFinger.
    /// LookObjHelper.SetGuiWei receives them in the order (Y, X, Z).
    /// </summary>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);

        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }


    void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }

    void Start()
    {
        LookObjHelper.SetCanDo(true);

        LookObjHelper.SetGuiWei(182, 24, 52);

        CloseLight();
        Btn3DDo();
        BackDo();

        SetState(State.TheEmpty);

        // Runs after the listeners are wired; it still completes before any click can fire them.
        ini();

    }






    void ini()
    {


        BtnMainAdd();

        mainAni = this.GetComponent<Animator>();
        pars = ParticalParent.GetComponentsInChildren<ParticleSystem>();
        MyAudio = this.GetComponent<AudioSource>();
        stateNone();
        par2();

    }
    void BtnMainAdd()
    {
        ch2();



    }

    /// <summary>
    /// Toggles between two icons. While the open icon shows, it plays "Yaji2", starts effects with
    /// the first four particle objects hidden, plays clip 1 and applies the effect mask. Otherwise
    /// it plays "Yaji1", shows those objects, plays clip 2 and restores the normal mask. If neither
    /// icon is active, nothing happens.
    /// </summary>
    public void btnYaJi()
    {
        if (mbtn1Open.activeInHierarchy)
        {
            mbtn1Open.SetActive(false);
            mbtn1Close.SetActive(true);
            PlayANi(2);
            stateOne();
            PlayAudio(1);
            CamTeXiao();

        }
        else if (mbtn1Close.activeInHierarchy)
        {
            mbtn1Open.SetActive(true);
            mbtn1Close.SetActive(false);
            statetwo();
            PlayANi(1);
            PlayAudio(2);
            CamBack();

        }

    }
    void PlayAudio(int i)
    {
        // CLip1 must have more than i entries. A null entry or a missing AudioSource skips
        // playback.
        if (MyAudio && CLip1[i] != null)
        {
            MyAudio.clip = CLip1[i];
            MyAudio.Play();
        }
    }

    void stateYOpenJOpen()
    {
        PlayAudio(0);
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
    }

    void stateOne()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
        TeXiaoOpenClose(false);
    }

    void statetwo()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
        TeXiaoOpenClose(true);
    }

    void stateThree()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(true);
        San.Play();
        Xi.Play();
        TeXiaoOpenClose(true);

        // t is the wait in seconds before the first four effects freeze.
        StartCoroutine(TeXiaoPause(t));
    }

    IEnumerator TeXiaoPause(float ia)
    {
        // Start delays are cleared first, so all four effects begin at once and override the
        // delays TeXiaoOpenClose set.
        for (int i = 0; i < 4; i++)
        {
            pars[i].startDelay = 0;
        }
        yield return new WaitForSeconds(ia);
        for (int i = 0; i < 4; i++)
        {
            pars[i].Pause();
        }
    }

    void TeXiaoOpenClose(bool bl)
    {
        // Uses pars[0] to pars[3], so ParticalParent needs at least four particle systems among
        // its children.
        for (int i = 0; i < 4; i++)
        {
            pars[i].gameObject.SetActive(bl);
            pars[i].Play();
        }
        // With the defaults, pars[1], pars[2] and pars[3] get start delays of 2, 5 and 8 seconds;
        // pars[0] keeps whatever delay it already has.
        pars[1].startDelay = delayTime1;
        pars[2].startDelay = delayTime2;
        pars[3].startDelay = delayTime3;

    }



    void stateNone()
    {
        WORD.SetActive(false);
        ParticalParent.SetActive(false);
        San.Pause();
        Xi.Pause();
    }

    /// <summary>
    /// Hands the view to MoveCam and plays animator state "Yaji" plus i; for example, i=2 plays
    /// "Yaji2".
    /// </summary>
    public void PlayANi(int i)
    {
        MoveCam.SetActive(true);
        SetState(State.YanShi);
        m_MainCamera.enabled = false;
        mainAni.Play("Yaji" + i);

    }
    void PauseAudio()
    {
        MyAudio.Pause();
    }

    public void ChuXiankaiGuan()
    {

        YanShiUI.SetActive(true);


    }


    void ch2()
    {
        Xi.Play();
        // This runs after Btn3DDo's demo listener in the same click, so its stateOne and CamTeXiao
        // override the stateNone and CamBack that CloseAllWindow just applied.
        m_4Btn[0].onClick.AddListener(() =>
        {
            stateOne();
            CamTeXiao();
            ChuXiankaiGuan();
            PlayAudio(0);
        });
        // A second back listener, run after BackDo's, that hides the demo UI.
        m_Back.onClick.AddListener(() =>
        {
            YanShiUI.SetActive(false);
        });
    }


    public void CamBack()
    {
        m_MainCamera.cullingMask = laymaskOne;
        MoveCam.GetComponent<Camera>().cullingMask = laymaskOne;
    }

    public void CamTeXiao()
    {
        m_MainCamera.cullingMask = laymaskTwo;
        MoveCam.GetComponent<Camera>().cullingMask = laymaskTwo;
    }
    void par2()
    {
        // Each effect in pars2 plays for one second and then freezes through pause, leaving a
        // still frame.
        for (int i = 0; i < pars2.Length; i++)
        {
            pars2[i].Play();
            StartCoroutine(pause(pars2[i]));
        }
    }

    IEnumerator pause(ParticleSystem par22)
    {
        yield return new WaitForSeconds(1f);
        par22.Pause();
    }


    /// <summary>
    /// Returns from the animated camera to the main camera and homes the look helper.
    /// </summary>
    public void AniPause()
    {
        MoveCam.SetActive(false);
        m_MainCamera.enabled = true;
        LookObjHelper.CameraHoming();
    }

}
