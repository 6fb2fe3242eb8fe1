/*
 * Base controller for a simultaneity-of-relativity scene. It wires a light toggle, four menu
 * buttons and a back button, and keeps the mode in a static State. It also runs a train animation
 * with audio for two demo tracks, Play1 and Play2, which the bottom bar triggers along with Pause.
 * Long presses on two direction controls pan a separate camera, m_Camera, sideways within
 * configured bounds. Every menu click first runs CloseAllWindow, which restores the move UI, hides
 * the bottom bar, recentres the camera, resets the train and pauses sound before the mode hook
 * runs. ini must fetch the Animator and AudioSource before playStartAni and any click.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ass_TongShiDeXiangDuiXing_CtrBase : BaseFingerHelper_Tongshi
{
    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong,
    }

    static State m_State = State.TheEmpty;
    public static State GetState()
    {
        return m_State;
    }
    public static void SetState(State n_State)
    {
        m_State = n_State;
    }

    public enum BtnState
    {
        TheEmpty,
        YOpenJClose,
        YOpenJOpen,
        YCloseJOpen,
        YCloseJClose
    }
    /// <summary>
    /// Static button-state mode shared by every instance; only these accessors touch it.
    /// </summary>
    static BtnState m_BtnState = BtnState.TheEmpty;
    public static BtnState GetBtnState()
    {
        return m_BtnState;
    }
    public static void SetBtnState(BtnState n_BtnState)
    {
        m_BtnState = n_BtnState;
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
    bool m_IsCloseLight = true;



    //**************** 移动相机 ****************
    public float m_MaxUpTwo;
    public float m_MaxDownTwo;
    public float m_MaxLeftTwo;
    public float m_MaxRightTwo;

    float m_LeftRightTemp = 0f;
    float m_UpDownTemp = 0f;
    /// <summary>
    /// The current local x and y of m_Camera; every move writes both into localPosition with z set
    /// to 0.
    /// </summary>
    float m_LeftRightTempTwo = 0f;
    /// <summary>
    /// Resting x offset: ini and MoveBack place the camera here, while MoveZero centres it for the
    /// demo tracks.
    /// </summary>
    public float xDis = -4.5f;
    float m_UpDownTempTwo = 0;

    /// <summary>
    /// Step applied per long-press callback; the default of 0 leaves the camera still until a value
    /// is set in the inspector.
    /// </summary>
    public float moveSpeed = 0f;
    public float pitchSpeed = 1.2f;

    public AssWuLiNew_MoveDirectionCtr[] All_Ctr;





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
            SetState(State.YanShi);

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
    public GameObject m_Camera;
    public GameObject Title;


    /// <summary>
    /// Hides the title and move UI, resets the train, slides the bottom bar in through
    /// YanShiUI.Open and pauses the sound.
    /// </summary>
    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");

        Title.SetActive(false);
        MoveUI.SetActive(false);
        CarBack();
        YanShiUI.Open();
        MainSoundPause();

    }

    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        MoveUI.SetActive(false);
        MainSoundPause();
        Title.SetActive(false);
        LookObjHelperandMove.SetCanDo(false);
    }

    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        MoveUI.SetActive(false);
        MainSoundPause();
        Title.SetActive(false);
        LookObjHelperandMove.SetCanDo(false);
    }
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        MoveUI.SetActive(false);
        MainSoundPause();
        Title.SetActive(false);
        LookObjHelperandMove.SetCanDo(false);
    }

    void CloseAllWindow()
    {
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }

        MoveUI.SetActive(true);
        YanShiUI.Close();
        LookObjHelperandMove.SetCanDo(true);
        // Resets LookObjHelperandMove with (250, 6, 45); the demo tracks and Pause use (220, 15,
        // 45) instead.
        LookObjHelperandMove.SetGuiWei(250, 6, 45);

        MoveBack();
        CarBack();
        MainSoundPause();
        LookObjHelperandMove.CameraHoming();
        Title.SetActive(true);

    }

    void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            // Stops the animator at speed 0 and stops audio; the later playStartAni sets speed
            // back to 1 and plays "AniStart", so the intro animation ends up running.
            YanShiAni_ReStart();//停机
            Set3DUIShow(true);

            CarBack();
            playStartAni();
            if (m_State != State.TheEmpty)
            {
                InitScene();
            }
            else
            {
                ResetSceneButton.Close();
            }
            // Restores normal pitch, which Play1 and Play2 raise to pitchSpeed.
            mySource.pitch = 1;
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

    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);

        LookObjHelperandMove.SetGuiWei(n_Y, n_X, n_Z);


    }

    void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }

    void Start()
    {
        CloseLight();
        Btn3DDo();
        BackDo();

        SetState(State.TheEmpty);


        ini();
        iniAnd();
        playStartAni();

    }



    Animator mainAni;
    AudioSource mySource;

    public GameObject TrainShort;
    public GameObject TrainLong;
    public AudioClip[] clips;

    void ini()
    {
        mainAni = this.GetComponent<Animator>();
        m_LeftRightTempTwo = xDis;
        mySource = this.GetComponent<AudioSource>();
    }
    void OnDisable()
    {

    }

    public void CloseAni()
    {
        mainAni.enabled = false;
    }



    void iniAnd()
    {
        // All_Ctr needs at least two entries: index 0 moves left and index 1 moves right.
        All_Ctr[0].LongPress += MoveLeft;
        All_Ctr[1].LongPress += MoveRight;
    }
    void ClampPos()
    {
        // Clamp takes m_MaxRightTwo as the minimum and m_MaxLeftTwo as the maximum, so the right
        // bound must be the smaller x. Clamping runs before each step, so the written position can
        // lie up to one moveSpeed beyond a bound.
        m_LeftRightTempTwo = Mathf.Clamp(m_LeftRightTempTwo, m_MaxRightTwo, m_MaxLeftTwo);
        m_UpDownTempTwo = Mathf.Clamp(m_UpDownTempTwo, m_MaxDownTwo, m_MaxUpTwo);

    }

    void MoveLeft()
    {
        ClampPos();
        // For yaw strictly between 90 and 270 degrees the step sign is reversed, keeping the
        // on-screen direction consistent as the rig turns.
        if (m_CameraFinger.transform.localEulerAngles.y < 270f && m_CameraFinger.transform.localEulerAngles.y > 90f)
        {
            m_LeftRightTempTwo += moveSpeed;

        }
        else
        {
            m_LeftRightTempTwo -= moveSpeed;
        }
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0);
    }

    void MoveRight()
    {
        ClampPos();

        if (m_CameraFinger.transform.localEulerAngles.y < 270f && m_CameraFinger.transform.localEulerAngles.y > 90f)
        {
            m_LeftRightTempTwo -= moveSpeed;
        }
        else
        {
            m_LeftRightTempTwo += moveSpeed;

        }
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0);
    }

    void MoveUp()
    {
        ClampPos();
        m_UpDownTempTwo += moveSpeed;
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0);
    }

    void MoveDown()
    {
        ClampPos();
        m_UpDownTempTwo -= moveSpeed;
        m_Camera.transform.localPosition = new Vector3(m_LeftRightTempTwo, m_UpDownTempTwo, 0);
    }

    void MoveBack()
    {
        m_Camera.transform.localPosition = new Vector3(xDis, 0, 0);
        m_LeftRightTempTwo = xDis;

    }
    void MoveZero()
    {
        m_Camera.transform.localPosition = new Vector3(0, 0, 0);
        m_LeftRightTempTwo = 0;

    }


    public void CarBack()
    {
        TrainLong.SetActive(true);
        TrainShort.SetActive(false);
        // "AniNone" with the long train shown and the short one hidden is the idle setup; the demo
        // tracks and Pause swap the two trains.
        mainAni.Play("AniNone");
        Debug.Log("CallBack");
    }

    void playStartAni()
    {
        mainAni.enabled = true;
        // Rebind resets the animator to its default pose, so a restart does not continue from a
        // frame frozen at speed 0 by Pause or YanShiAni_ReStart.
        mainAni.Rebind();
        mainAni.speed = 1;
        mainAni.Play("AniStart");
    }
    public void Play1()
    {
        LookObjHelperandMove.SetGuiWei(220, 15, 45);
        MoveZero();
        TrainLong.SetActive(false);
        TrainShort.SetActive(true);
        mainAni.enabled = true;
        mainAni.Rebind();
        mainAni.speed = 1;
        mainAni.Play("AniOneFirst");
        mySource.clip = clips[0];
        mySource.Play();
        // Pitch is raised after playback starts; MainSoundPause and the back button set it back to
        // 1.
        mySource.pitch = pitchSpeed;
    }

    void MainSoundPause()
    {
        mySource.pitch = 1;

        mySource.Pause();
    }
    public GameObject MoveUI;
    public AssWuLiNew_DiBianLanCtrTwo YanShiUI;
    /// <summary>
    /// Freezes the animation with speed 0 instead of disabling the Animator, so Play1 or Play2 can
    /// rebind and restart it; audio is paused, not stopped.
    /// </summary>
    public void Pause()
    {
        LookObjHelperandMove.SetGuiWei(220, 15, 45);
        TrainLong.SetActive(false);
        TrainShort.SetActive(true);
        mainAni.speed = 0;
        mySource.Pause();
    }
    public void Play2()
    {
        LookObjHelperandMove.SetGuiWei(220, 15, 45);
        MoveZero();
        TrainLong.SetActive(false);
        TrainShort.SetActive(true);
        mainAni.enabled = true;
        mainAni.Rebind();
        mainAni.speed = 1;
        mainAni.Play("AniTwoFirst");
        mySource.clip = clips[1];
        mySource.Play();
        mySource.pitch = pitchSpeed;

    }
    public void YanShiAni_ReStart()
    {
        mainAni.Rebind();//停机
        mainAni.speed = 0;
        mySource.Stop();
        // Resets both bottom-bar toggles to their play icons so the bar matches the stopped demo.
        YanShiUI.ClearDate();
    }

}
