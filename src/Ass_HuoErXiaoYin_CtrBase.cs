/*
 * Controls a scene with four mode buttons and an animated circuit. A mode button stores a static
 * State, closes the three windows and the demonstration UI, hides the 3D button group and calls a
 * virtual hook for that mode. The back button closes the windows and shows the 3D group again
 * after 0.2 s; outside TheEmpty it also resets playback and returns to TheEmpty. Animation events
 * from the AssWuLiNew_AnimationEvent on DianLuM start the meter and field animations, and
 * currentAnimator holds the animators that play/pause freezes or resumes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ass_HuoErXiaoYin_CtrBase : BaseFingerHelper
{
    public enum State
    {
        TheEmpty, YanShi, GaiNian, FenXi, YingYong
    }

    /// <summary>
    /// Static, so every instance reads one shared mode; Start resets it to TheEmpty.
    /// </summary>
    private static State m_State = State.TheEmpty;


    public enum BtnState
    {
        TheEmpty, YOpenJClose,YOpenJOpen,YCloseJOpen,YCloseJClose
    }
    private static BtnState m_BtnState;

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

    //声音相关
    private AudioSource MyAudio;
    public AudioClip[] CLip1;

    //电流算
    public Animator DianLuM;
    public string DianLuName;

    public AssWuLiNew_AnimationEvent myevent;

    //电流表UI
    public Animator myDlb;
    //电压表UI
    public Animator myDyb;
    //磁场
    public Animator myCiChang;
    //开关
    public Animator myKaiGuan;
    public Animator animator_DianLu;

    public GameObject mySource;
    public GameObject playbtn;
    public GameObject pausebtn;
    public AssWuliNew_KaiGuanCtr ClickCtr;
    public GameObject hintClick;

    /// <summary>
    /// Two slots for the animators the demo currently drives. playE sets their speed to pause or
    /// resume and skips null slots.
    /// </summary>
    private Animator[] currentAnimator = new Animator[2];

    public static State GetState()
    {
        return m_State;
    }

    public static void SetState(State n_State)
    {
        m_State = n_State;
    }



    public static BtnState GetBtnState()
    {
        return m_BtnState;
    }
    public static void SetBtnState(BtnState n_BtnState)
    {
        m_BtnState = n_BtnState;
    }



    /// <summary>
    /// Each click flips this and shows m_Bg[0] when true or m_Bg[1] when false. The first click
    /// therefore switches to m_Bg[1] and the m_Close sprite.
    /// </summary>
    private bool m_IsCloseLight = true;


    private void CloseLight()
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
    private void Btn3DDo()
    {
        // Buttons 0 to 3 map to YanShi, GaiNian, FenXi and YingYong, and windows 0 to 2 belong to
        // the last three. Each window is opened after CloseAllWindow, which would otherwise hide
        // it again.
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



    public virtual void YanShiDo()
    {
        Debug.Log("演示操作成功");
        
       
        // Unlike the other three hooks, this one leaves LookObjHelper input on as CloseAllWindow
        // set it, and lets ClickCtr accept clicks.
        YanShiUI.gameObject.SetActive(true);
        ClickCtr.Canclick = true;
        hintClick.SetActive(true);
    }

    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        LookObjHelper.SetCanDo(false);
        ClickCtr.Canclick = false;
        hintClick.SetActive(false);
    }

    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        LookObjHelper.SetCanDo(false);
        ClickCtr.Canclick = false;
        hintClick.SetActive(false);
    }

    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        LookObjHelper.SetCanDo(false);
        ClickCtr.Canclick = false;
        hintClick.SetActive(false);
    }



    /// <summary>
    /// Besides hiding the windows, YanShiUI and the hint, this turns LookObjHelper input back on
    /// and stores the pose 200, 20, 37 with SetGuiWei before calling CameraHoming.
    /// </summary>
    private void CloseAllWindow()
    {
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }
        YanShiUI.gameObject.SetActive(false);

        LookObjHelper.SetCanDo(true);
        LookObjHelper.SetGuiWei(200, 20, 37);
        LookObjHelper.CameraHoming();
        hintClick.SetActive(false);
    }
    private void BackDo()
    {
       m_Back.onClick.AddListener(() =>
            {
                // 如果该界面正在显示，则添加回到上一个环节的功能并解除相关功能


                if( m_State != State.TheEmpty)
                {
                    PlayBack();

                    StartCoroutine(YanShi5());
                }
                else
                {
                    ResetSceneButton.Close();
                }
                StartCoroutine(YanShi4());
            });
    }

    public IEnumerator YanShi4()
    {
        yield return new WaitForSeconds(0.2f);
       


        CloseAllWindow();
        Set3DUIShow(true);
    }

    public IEnumerator YanShi5()
    {
        yield return new WaitForSeconds(0.2f);

        InitScene();
    }

    private void Set3DUIShow(bool n_Do)
    {
        m_3DUIParent.SetActive(n_Do);
    }

    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);



    }
    /// <summary>
    /// Sets the field of view and the finger rig's angles, then passes the values to SetGuiWei in
    /// the order n_Y, n_X, n_Z.
    /// </summary>
    public virtual void SetCameraIniPos( float n_X, float n_Y,float n_Z)
    {
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X,n_Y, 0);
        LookObjHelper.SetGuiWei(n_Y, n_X, n_Z);
    }

    private void Awake()
    {
        Debug.Log("大学物理重做版，基础代码运行成功");
        AutoRotationHelper.Left();
    }

    private void Start()
    {
        CloseLight();
        Btn3DDo();
        BackDo();

        
        SetState(State.TheEmpty);
        


        ini();

    }

    /// <summary>
    /// Replaces any inspector value of myevent with the component on DianLuM and subscribes the
    /// three handlers, which OnDisable removes.
    /// </summary>
    void ini()
    {
        MyAudio = GetComponent<AudioSource>();

        myevent = DianLuM.GetComponent<AssWuLiNew_AnimationEvent>();
        myevent.enterDianLiuBiao += DianLiuBiaoMove;
        myevent.enterDianYaBiao += DianYaBiaoMove;
        myevent.stopSound += stopSound;

       
    }

    void OnDisable()
    {
        myevent.enterDianLiuBiao -= DianLiuBiaoMove;
        myevent.enterDianYaBiao -= DianYaBiaoMove;
        myevent.stopSound -= stopSound;

       
    }

    public void stopSound()
    {
        mySource.gameObject.SetActive(false);
    }

    public void playE()
    {
        // The visible button decides the action. From play, animators resume at speed 1, the pause
        // button shows and mySource's AudioSource plays. From pause, the audio pauses and speeds
        // drop to 0. With neither button visible, nothing happens.
        if (playbtn.activeInHierarchy)
        {
            for (int i = 0; i < currentAnimator.Length; i++)
            {
                if (currentAnimator[i])
                {
                    currentAnimator[i].speed = 1;
                }
                animator_DianLu.speed = 1;
            }
            playbtn.SetActive(false);
            pausebtn.SetActive(true);

           


            mySource.GetComponent<AudioSource>().Play();

        }
        else if (pausebtn.activeInHierarchy)
        {
            mySource.GetComponent<AudioSource>().Pause();
            playbtn.SetActive(true);
            pausebtn.SetActive(false);
            for (int i = 0; i < currentAnimator.Length; i++)
            {
                if (currentAnimator[i])
                {
                    currentAnimator[i].speed = 0;
                }
                animator_DianLu.speed = 0;
            }

        }

    }

    public void Replay()
    {
        print("时间轴正常了");
        // PlayBack first restores speed and clears the slots, then PlayDianNiu starts the switch
        // and circuit animations afresh.
        PlayBack();
        PlayDianNiu();
        playbtn.SetActive(false);
        pausebtn.SetActive(true);
    }

    public void PlayDianNiu()
    {
        
        // Rebind resets the Animator to its default state, so the switch clip starts from its
        // beginning. mySource stays hidden until the ammeter event activates it.
        myKaiGuan.Rebind();
        mySource.SetActive(false);

        myKaiGuan.Play("kaiguanani");
        currentAnimator[0] = myKaiGuan;
        
        DianLuM.Rebind();
      

        

        if (DianLuM && DianLuName !=null)
        {
           
            DianLuM.Play(DianLuName);
            // The slots now hold the switch and the circuit, so a pause freezes both.
            currentAnimator[1] = DianLuM;
        }



        if (myDlb)
        {


            myDlb.Play("New State");
        }
           

        if(myDyb)
        {
            
            myDyb.Play("New State");
        }
           

        if (myCiChang)
        {
            
            myCiChang.Play("New State");
        }
            


    }

    public void PlayBack()
    {
        // Speed is restored to 1 before the slots are cleared; otherwise an animator paused at
        // speed 0 would stay frozen once it leaves the slots.
        for (int i = 0; i < currentAnimator.Length; i++)
        {
            if (currentAnimator[i])
            {
                currentAnimator[i].speed = 1;
            }
            animator_DianLu.speed = 1;
        }

        currentAnimator[0] = null;
        currentAnimator[1] = null;
        print("时间轴正常了");
       
        myKaiGuan.Rebind();
        mySource.SetActive(false);

        myKaiGuan.Play("kaiguanstart");
        

        DianLuM.Play("dianliunull");



        if (myDlb)
        {


            myDlb.Play("New State");
        }
           

        if(myDyb)
        {
            
            myDyb.Play("New State");
        }
            

        if (myCiChang)
        {
            
            myCiChang.Play("New State");
        }
            



        playbtn.SetActive(false);
        pausebtn.SetActive(true);
    }

    public void DianLiuBiaoMove()
    {
        print("电流表动");

        if (myDlb)
        {
            myDlb.Play("dianliuzhizhenmove");
            // When myDlb is set, the slots become the ammeter alone, so a pause no longer reaches
            // the switch or the circuit slot. animator_DianLu is set separately in playE.
            currentAnimator[0] = myDlb;
            currentAnimator[1] = null;
        }
            

        if(mySource)
        {
            mySource.SetActive(false);
            // Deactivating and then activating gives mySource a fresh disable and enable cycle.
            mySource.SetActive(true);
        }
            
        
    }

    public void DianYaBiaoMove()
    {
        print("电压表动");
        myDyb.Play("dianyabiaomove");
        // The slots become the voltmeter and the field animator.
        currentAnimator[0] = myDyb;


        myCiChang.Play("cichang");


        
        currentAnimator[1] = myCiChang;
    }
}
