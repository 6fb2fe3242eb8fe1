/*
 * A scrollbar (m_HuaKuai) slides one object horizontally and another by local position. While
 * m_FlogCanDo is set, the change in slider value is sampled every 0.1 s into a decaying peak,
 * m_TempNumber, which sets both lights' intensity, the scale of both effects and the needle
 * rotations. GetSliderNumber returns a constant 1 while m_HuaKuaiCanDo is false, so a disabled
 * slider measures no change and the readings decay to zero. Buttons and a clicked 3D object named
 * "KaiGuan" switch between two object sets, toggle a switch animation and reset state. InitNumber
 * must run before LightShow or InitAllYanShi, because it caches the Light components both of them
 * use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class ar_dianciganying_v1_s1_c1_2017_8_31 : WL001Base
{

    public Button m_QieHuanModel;

    public Button m_QieHuanModelBig;

    public GameObject[] m_1All;

    public GameObject[] m_2All;

    /// <summary>
    /// Selects the visible set in QieHuanModel: false shows m_1All and true shows m_2All;
    /// InitAllYanShi resets it to false.
    /// </summary>
    private bool m_QieHuan = false;

    public Scrollbar m_HuaKuai;

    /// <summary>
    /// Magnet X captured once in HuaKuaiAddlistener; CiTiePosin offsets from this base rather than
    /// from the current position.
    /// </summary>
    private float m_CiTieX;

    public GameObject m_ZhiZhen001;
    public GameObject m_Deng001;
    private Light m_Deng001Light;
    public GameObject m_CiTie;
    public Animator m_KaiGuan;
    public Button m_KaiGuan2;
    private bool m_KaiGuan2Boo = false;

    public Scrollbar m_HuaKuai002;

    public GameObject m_ZhiZhen002;
    public GameObject m_Deng002;
    private Light m_Deng002Light;

    public GameObject m_BianZuQiHuaKuai;
    public Button m_TiaoGuo;


    public GameObject m_DengFX01;
    public GameObject m_DengFX02;



    private float m_Number = 0;

    /// <summary>
    /// Slider value at the previous sample; differences are measured against it, so it must be
    /// updated after NumberAbs and ZhiZhenDo.
    /// </summary>
    private float m_LastNumber = 0;

    /// <summary>
    /// Decaying peak of movement per sample; it never drops below 0.
    /// </summary>
    private float m_TempNumber = 0;
    private float m_PassTime = 0;

    /// <summary>
    /// Gates all sampling and light updates in SiliderListener.
    /// </summary>
    private bool m_FlogCanDo = false;

    private float m_NumTansform;
    /// <summary>
    /// Latches the last nonzero movement direction, so when the slider stops the needles stay on
    /// the same side while the peak decays.
    /// </summary>
    private bool m_CtrlZhiZhen = false;

    private bool m_HuaKuaiCanDo = false;


    public Button[] m_New4Btn;
    public Button m_NewBack;

    /// <summary>
    /// True while a click is being debounced; FanBaoDianJi clears it after the wait.
    /// </summary>
    private bool m_FangBao;

    private void SiliderListener()
    {
        if (m_FlogCanDo)
        {
            m_PassTime += Time.deltaTime;
            // The accumulator is reset to 0 instead of reduced by 0.1, so any time beyond 0.1 s is
            // dropped and samples never bunch up after a long frame.
            if (m_PassTime >= 0.1f)
            {
                m_PassTime = 0;
                NumberAbs();
                ZhiZhenDo();
                m_LastNumber = GetSliderNumber();
            }
            // Lights are written every frame, but the value only changes at samples.
            LightShow(m_Deng001Light);
            LightShow(m_Deng002Light);
        }

    }

    void NumberAbs()
    {
        // Example: the slider moves from 1 to 0.7 between samples, giving 0.3; a smaller peak is
        // raised to 0.3 and then decays 0.05 per sample, giving 0.25, then about 0.2, 0.15 and so
        // on down to 0 within about 0.6 s of no movement.
        m_Number = Mathf.Abs(GetSliderNumber() - m_LastNumber);
        if (m_Number > m_TempNumber)
        {
            m_TempNumber = m_Number;
        }
        m_TempNumber -= 0.05f;
        if (m_TempNumber <= 0)
            m_TempNumber = 0;
    }

    void SetHuaKuaiCanDo(bool _CanDo)
    {
        m_HuaKuaiCanDo = _CanDo;
    }


    void SetCanDoNumber(bool _CanDo)
    {
        m_FlogCanDo = _CanDo;
    }

    float GetSliderNumber()
    {
        if (m_HuaKuaiCanDo)
        {
            return m_HuaKuai.value;
        }
        return 1;
    }

    void InitNumber()
    {
        m_Number = 0;
        m_TempNumber = 0;
        // Matches the slider being reset to 1 by callers, so the first sample after a reset
        // measures no change.
        m_LastNumber = 1;
        m_Deng001Light = m_Deng001.gameObject.GetComponent<Light>();
        m_Deng002Light = m_Deng002.gameObject.GetComponent<Light>();
    }

    void LightShow(Light _Light)
    {
        // Example: a peak of 0.25 gives intensity 2.5, a scale of 0.25 for the first effect and
        // 2.5 for the second. Both effects are rescaled identically for each light passed in.
        _Light.intensity = m_TempNumber * 10;
        m_DengFX01.gameObject.transform.localScale = new Vector3(m_TempNumber, m_TempNumber, m_TempNumber);
        m_DengFX02.gameObject.transform.localScale = new Vector3(m_TempNumber * 10, m_TempNumber * 10, m_TempNumber * 10);
    }


    void HuaKuaiAddlistener()
    {
        // The base is captured before CiTiePosin(1), so slider value 1 leaves the magnet at its
        // original X and value 0 puts it 0.3 to the left.
        m_CiTieX = m_CiTie.transform.position.x;
        CiTiePosin(1);
        m_HuaKuai.onValueChanged.AddListener((float m) =>
        {
            CiTiePosin(m);
            BianZuQiHuaKuai(m_BianZuQiHuaKuai, m);
        });
    }

    void CiTiePosin(float m)
    {
        // Example: m = 0.5 puts the magnet 0.15 left of its base X.
        m_CiTie.transform.position = new Vector3(m_CiTieX - 0.3f + m * 0.3f, m_CiTie.transform.position.y, m_CiTie.transform.position.z);
    }

    void ZhiZhenDo()
    {
        // Signed change, unlike NumberAbs; a zero change leaves the latched direction as it was.
        m_Number = GetSliderNumber() - m_LastNumber;
        if (m_Number < 0)
        {
            m_CtrlZhiZhen = true;
        }
        else if (m_Number > 0)
        {
            m_CtrlZhiZhen = false;
        }
        if (m_CtrlZhiZhen)
        {
            m_NumTansform = -m_TempNumber;
            ZhiZhenRoation(m_NumTansform, m_ZhiZhen001);
            ZhiZhenRoation(m_NumTansform, m_ZhiZhen002);
        }
        else
        {
            m_NumTansform = m_TempNumber;
            ZhiZhenRoation(m_NumTansform, m_ZhiZhen001);
            ZhiZhenRoation(m_NumTansform, m_ZhiZhen002);
        }
    }

    void ZhiZhenRoation(float _Number, GameObject _ZhiZhen)
    {
        // Writes the raw quaternion components: x and y are copied from m_ZhiZhen001's current
        // rotation for both needles, z is the signed peak and w is 1.
        _ZhiZhen.transform.rotation = new Quaternion(m_ZhiZhen001.transform.rotation.x, m_ZhiZhen001.transform.rotation.y, _Number, 1);
    }

    void BianZuQiHuaKuai(GameObject n_Obj, float n_M)
    {
        // Slider 1 gives local X -2.969 and slider 0 gives -1.969, so this object moves opposite
        // to the magnet.
        n_Obj.transform.localPosition = new Vector3(-2.969f + (1 - n_M), n_Obj.transform.localPosition.y, n_Obj.transform.localPosition.z);
    }

    void QieHuanModel()
    {
        LookObjHelper.CameraHoming();
        m_QieHuan = !m_QieHuan;
        for (int i = 0; i < m_1All.Length; i++)
        {
            m_1All[i].SetActive(!m_QieHuan);
        }
        for (int j = 0; j < m_2All.Length; j++)
        {
            m_2All[j].SetActive(m_QieHuan);
        }
    }

    void ButtonText(string _Text)
    {
        m_QieHuanModel.transform.Find("Text").GetComponent<Text>().text = _Text;
    }

    void KaiGuan2()
    {
        m_KaiGuan2.onClick.AddListener(() =>
        {
            KaiGuan2Do();
        });
    }

    /// <summary>
    /// The numbers are reset and the slider returned to 1 before the toggle, so every switch change
    /// starts from a neutral reading. Assigning the value also fires the slider listener, which
    /// moves the magnet back.
    /// </summary>
    void KaiGuan2Do()
    {
        InitNumber();
        m_HuaKuai.value = 1;
        LookObjHelper.CameraHoming();
        m_KaiGuan2Boo = !m_KaiGuan2Boo;
        InitkaiguanAnima();
        if (m_KaiGuan2Boo)
        {
            m_KaiGuan.Play("Deng_Open");
            SetHuaKuaiCanDo(true);
        }
        else
        {
            m_KaiGuan.Play("Deng_Close");
            SetHuaKuaiCanDo(false);
        }
    }
    void InitkaiguanAnima()
    {
        // Forces the base state and evaluates it with a zero-time Update, so the Play that follows
        // starts from a known pose.
        m_KaiGuan.Play("DengKaiGuan");
        m_KaiGuan.Update(0);
    }
    void InitYanShi1()
    {
        InitNumber();
        m_HuaKuai.value = 1;
    }

    /// <summary>
    /// Leaves the switch closed and clears its flag, so the next toggle opens it.
    /// </summary>
    void InitYanShi2()
    {
        InitkaiguanAnima();
        m_KaiGuan.Play("Deng_Close");
        m_KaiGuan2Boo = false;
        InitNumber();
        m_HuaKuai.value = 1;
    }



    void InitAllYanShi()
    {
        m_QieHuan = false;
        m_KaiGuan2Boo = false;
        InitNumber();
        m_HuaKuai.value = 1;
        // Sampling has already been stopped by the caller, so the lights and effects are zeroed
        // directly here rather than through LightShow.
        m_HuaKuai.gameObject.SetActive(false);
        for (int i = 0; i < m_1All.Length; i++)
        {
            m_1All[i].SetActive(true);
        }
        for (int j = 0; j < m_2All.Length; j++)
        {
            m_2All[j].SetActive(false);
        }
        m_DengFX01.gameObject.transform.localScale = new Vector3(0, 0, 0);
        m_DengFX02.gameObject.transform.localScale = new Vector3(0, 0, 0);
        m_Deng001Light.intensity = 0;
        m_Deng002Light.intensity = 0;
    }

    public void NewBtn3DDo()
    {

        // Only the first of the four buttons has behaviour: it resets the readings, then starts
        // sampling with the live slider.
        m_New4Btn[0].onClick.AddListener(() =>
        {
            LookObjHelper.CameraHoming();
            InitYanShi1();
            SetCanDoNumber(true);
            SetHuaKuaiCanDo(true);
        });
        m_New4Btn[1].onClick.AddListener(() =>
        {
        });
        m_New4Btn[2].onClick.AddListener(() =>
        {
        });
        m_New4Btn[3].onClick.AddListener(() =>
        {
        });


    }

    void NewBackDo()
    {
        m_NewBack.onClick.AddListener(() =>
        {
            // Only the YanShi state resets anything; the other states do nothing.
            switch (WL001Base.GetState())
            {
                case State.YanShi:
                    SetCanDoNumber(false);
                    InitAllYanShi();
                    break;
                case State.GaiNian:
                    break;
                case State.FenXi:
                    break;
                case State.YingYong:
                    break;
            }
        });


    }

    void InitNewBtn()
    {
        NewBtn3DDo();
        NewBackDo();
    }


    void InitBtn()
    {
        // Shows m_1All with the live slider, but leaves m_QieHuan unchanged, so a later
        // QieHuanModel call toggles from its old value.
        m_QieHuanModel.onClick.AddListener(() =>
        {
            LookObjHelper.CameraHoming();
            for (int i = 0; i < m_1All.Length; i++)
            {
                m_1All[i].SetActive(true);
            }
            for (int j = 0; j < m_2All.Length; j++)
            {
                m_2All[j].SetActive(false);
            }
            InitYanShi1();
            SetHuaKuaiCanDo(true);
        });

        // Shows m_2All with the slider reporting a constant 1, so there are no readings until
        // KaiGuan2Do sets m_HuaKuaiCanDo to true again.
        m_QieHuanModelBig.onClick.AddListener(() =>
        {
            LookObjHelper.CameraHoming();
            for (int i = 0; i < m_1All.Length; i++)
            {
                m_1All[i].SetActive(false);
            }
            for (int j = 0; j < m_2All.Length; j++)
            {
                m_2All[j].SetActive(true);
            }
            InitYanShi2();
            SetHuaKuaiCanDo(false);
        });

        m_TiaoGuo.onClick.AddListener(() =>
        {
            LookObjHelper.SetCanDo(true);
        });

        KaiGuan2();
    }

    void Ctrl3DObj()
    {
        BoxBtnHelper.BoxBtnDo((_Obj) =>
        {
            // Only the object named "KaiGuan" is handled, through a 2-second debounce.
            if (_Obj.name == "KaiGuan")
            {
                FangBao(() =>
                {
                    Debug.Log("点击开关成功");
                    KaiGuan2Do();
                }, 2);
            }
        });
    }
    private IEnumerator FanBaoDianJi(float n_WaiteTime)
    {
        yield return new WaitForSeconds(n_WaiteTime);
        m_FangBao = false;
    }

    void FangBao(System.Action m_Do, float n_PassTime)
    {
        // Example: a click at 0 s runs the action, and clicks before 2 s are dropped until the
        // coroutine clears the flag.
        if (!m_FangBao)
        {
            m_FangBao = true;
            StartCoroutine(FanBaoDianJi(n_PassTime));
            m_Do();
        }

    }




    void Awake()
    {
        Debug.Log("电磁感应");
        AutoRotationHelper.Left();
    }

    // Use this for initialization
    void Start()
    {
        // HuaKuaiAddlistener runs before InitNumber and InitBtn, so the magnet base and the light
        // cache both exist before any button can trigger a reading.
        LookObjHelper.SetGuiWei(20, 25, 50);
        InitNewBtn();
        HuaKuaiAddlistener();
        InitNumber();
        InitBtn();
    }

    // Update is called once per frame
    void Update()
    {
        Ctrl3DObj();
        // The M key starts sampling without touching the slider state.
        if (Input.GetKeyDown(KeyCode.M))
        {
            Debug.Log("M");
            SetCanDoNumber(true);
        }
        SiliderListener();

    }
}
