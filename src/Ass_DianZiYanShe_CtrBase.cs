/*
 * Drives a demonstration scene with four modes held in a static State. Start wires the light
 * toggle, the four mode buttons, the back button and two extra demo buttons. Each mode button
 * resets shared scene pieces through CloseAllWindow, hides the 3D button parent and runs that
 * mode's virtual hook; the back button returns to the menu. The demo mode starts particles and,
 * after six seconds, lets Update swap model sprites at an interval read from the slider
 * controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 完成初始化界面，完成演示界面所有功能
/// 概念、分析、应用预留出GameObject关联
/// </summary>
public class Ass_DianZiYanShe_CtrBase : BaseFingerHelper_DianZiYanShe
{
    public enum State
    {
        TheEmpty,
        YanShi,
        GaiNian,
        FenXi,
        YingYong
    }
    /// <summary>
    /// Static, so every instance and any caller of GetState or SetState share one mode.
    /// </summary>
    private static State m_State = State.TheEmpty;
    public GameObject m_CameraFinger;

    public Camera m_MainCamera;

    public Button m_CloseLightBtn;

    public Sprite m_Open, m_Close;

    public GameObject[] m_Bg;

    public GameObject m_3DUIParent;

    public Button[] m_4Btn;

    public GameObject[] m_Window;

    public Button m_Back;

    public GameObject YanShiUI;

    public Button mbtn_yanshi1, mbtn_yanshi2;

    public ParticleSystem btn1, btn2, btn3;
    public GameObject ParParent;

    public Ass_DianZiYanShe_ParticleCollider myCollider;

    public Ass_DianZiYanShe_NewCtrModel myModel;

    private bool m_IsCloseLight = true;

    public GameObject[] Obj1Add;

    public bool CanSprite;

    public float Rate;

    public Ass_DianZiYanShe_SliderCtr mySlider;

    private float timer;

    public GameObject title;

    private static UnityEngine.Events.UnityAction abm;

    private static UnityEngine.Events.UnityAction abn;

    public static State GetState()
    {
        return m_State;
    }

    public static void SetState(State n_State)
    {
        m_State = n_State;
    }

    void CloseLight()
    {
        m_CloseLightBtn.onClick.AddListener(() =>
        {
            // Starts true. When true, m_Bg[0] is shown with the m_Open sprite; otherwise m_Bg[1]
            // is shown with m_Close.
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
        // Buttons 0 to 3 map to YanShi, GaiNian, FenXi and YingYong. Windows 0 to 2 belong to the
        // last three; the demo mode has no window.
        m_4Btn[0].onClick.AddListener(() =>
        {
            SetState(State.YanShi);
            // CloseAllWindow runs before the hook so the hook starts from a reset scene. It also
            // re-shows title, which each hook then hides again.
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
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }
        ParPlay();
        if (myModel)
        {
            // Only with a model attached: after six seconds, Settrue sets CanSprite, which starts
            // the sprite loop in Update.
            StartCoroutine(Settrue());
        }
        title.SetActive(false);
    }

    public virtual void GaiNianDo()
    {
        Debug.Log("概念操作成功");
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }
        if (myModel)
        {
            myModel.GuangBanGuiWei();
        }
        // Unlike the demo hook, this hook also resets the model and turns off LookObjHelper
        // control, which CloseAllWindow had just turned on.
        LookObjHelper_DianZiYanShe.SetCanDo(false);
        title.SetActive(false);
    }

    public virtual void FenXiDo()
    {
        Debug.Log("分析操作成功");
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }
        if (myModel)
        {
            myModel.GuangBanGuiWei();
        }
        LookObjHelper_DianZiYanShe.SetCanDo(false);
        title.SetActive(false);
    }
    public virtual void YingYongDo()
    {
        Debug.Log("应用操作成功");
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }
        if (myModel)
        {
            myModel.GuangBanGuiWei();
        }
        LookObjHelper_DianZiYanShe.SetCanDo(false);
        title.SetActive(false);
    }

    //关闭所有属于其他按钮的窗口
    void CloseAllWindow()
    {
        // Hides the three mode windows, so m_Window needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            m_Window[i].SetActive(false);
        }
        if (myCollider)
        {
            myCollider.GuangBanGuiWei();
        }
        if (myModel)
        {
            // Stopping coroutines cancels a pending Settrue, so leaving the demo within six
            // seconds does not re-enable sprite swapping later.
            CanSprite = false;
            StopAllCoroutines();
        }
        if (mySlider)
        {
            mySlider.ZhiZhenClear();
        }
        LookObjHelper_DianZiYanShe.SetBottomDo(true);
        // Restores the default view: pitch 20, yaw 200, field of view 50.
        SetCameraIniPos(20, 200, 50);
        LookObjHelper_DianZiYanShe.SetCanDo(true);
        title.SetActive(true);
    }

    void BackDo()
    {
        m_Back.onClick.AddListener(() =>
        {
            CloseAllWindow();
            Set3DUIShow(true);
            // After a mode was chosen, the base InitScene sets the state back to TheEmpty; from
            // the empty state, ResetSceneButton.Close is called instead.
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

    /// <summary>
    /// 初始化操作
    /// </summary>
    public virtual void InitScene()
    {
        Debug.Log("进入初始化界面");
        SetState(State.TheEmpty);
    }

    /// <summary>
    /// 加入视角属性重置
    /// </summary>
    /// <param name="n_X"></param>
    /// <param name="n_Y"></param>
    ///  <param name="n_Z"></param>
    public virtual void SetCameraIniPos(float n_X, float n_Y, float n_Z)
    {
        // n_Z becomes the field of view and n_X, n_Y the pitch and yaw of m_CameraFinger. The
        // helper receives them in the order yaw, pitch, field of view.
        m_MainCamera.gameObject.GetComponent<Camera>().fieldOfView = n_Z;
        m_CameraFinger.transform.eulerAngles = new Vector3(n_X, n_Y, 0);
        LookObjHelper_DianZiYanShe.SetGuiWei(n_Y, n_X, n_Z);
    }

    // Use this for initialization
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

        BtnMainAdd();

        SetState(State.TheEmpty);
        ini();
    }

    private void ini()
    {
        // The scene opens with the particles and the Obj1Add objects hidden until the demo button
        // is pressed.
        ParParent.SetActive(false);
        SetActive(false);
    }

    private void Update()
    {
        if (CanSprite)
        {
            timer = timer + Time.deltaTime;
            // Rate is re-read every frame, so moving the slider changes the swap interval at once.
            // timer resets to zero after each swap instead of carrying the excess over.
            Rate = mySlider.TeXiao(Rate);
            if (timer > Rate)
            {
                ChangeSpite();
                timer = 0;
            }
        }
    }

    private IEnumerator Settrue()
    {
        yield return new WaitForSeconds(6f);

        CanSprite = true;
    }

    private void ChangeSpite()
    {
        myModel.ChangeSpite();
    }

    private void BtnMainAdd()
    {
        // This listener is registered after the one from Btn3DDo, so on the demo button this
        // SetBottomDo(false) overrides the true set by CloseAllWindow.
        m_4Btn[0].onClick.AddListener(() =>
        {
            YanShiUI.SetActive(true);
            SetActive(true);
            LookObjHelper_DianZiYanShe.SetBottomDo(false);
        });
        m_Back.onClick.AddListener(() =>
        {
            YanShiUI.SetActive(false);
            SetActive(false);
        });
        mbtn_yanshi1.onClick.AddListener(() =>
        {
            print("点击了btn1按钮");
        });

        mbtn_yanshi2.onClick.AddListener(() =>
        {
            print("点击了btn2按钮");
        });
        btn1.Play();
        btn2.Play();
        btn3.Play();
    }

    private void ParPlay()
    {
        ParParent.SetActive(true);
        btn1.Play();
        btn2.Play();
        btn3.Play();
    }

    private void SetActive(bool bl)
    {
        if (Obj1Add.Length > 0)
        {
            for (int i = 0; i < Obj1Add.Length; i++)
            {
                Obj1Add[i].SetActive(bl);
            }
        }
    }
}
