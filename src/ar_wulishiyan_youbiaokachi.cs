/*
 * Runs a coin-measuring exercise on a caliper model driven by menu buttons. Awake adds coinClass
 * and mouse dragging to the coin, OnEnable subscribes TriggerNextThings to the coin's ToHit, and
 * Start registers the "CeLiang" state, attaches press handlers and lets the coin be dragged. When
 * the coin's trigger meets the collider named hitpos, the coin snaps there and stops being
 * draggable, and the slider is enabled. Moving the slider to its 0.5 stop locks it, plays the lock
 * animation and, if the coin was placed, moves the camera. CheckResult grades the typed reading,
 * and ResetActive returns the coin, slider and camera to their start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static WxlHelper;
using static WxlManagerCtrl;
using UnityEngine.UI;

public class ar_wulishiyan_youbiaokachi : MonoBehaviour {

    private static ar_wulishiyan_youbiaokachi m_Instance;
    /// <summary>
    /// Finds this component on the GameObject named GameLoop the first time it is read and caches
    /// it. The nested CeLiang state calls through it.
    /// </summary>
    public static ar_wulishiyan_youbiaokachi Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_youbiaokachi>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    private GameObject mainBtnParent;
    private CeLiang celiang;

    /// <summary>
    /// Slider units per drag callback; starting from 0, about ten left steps reach the 0.5 stop.
    /// </summary>
    public float MoveSpeed = 0.05f;

    public GameObject huadongkuai;
    public GameObject suoding;
    public GameObject coin;

    BoxCollider baseBox1;
    BoxCollider baseBox2;
    /// <summary>
    /// Collider on the coin. Awake makes its object mouse-draggable, and CoinCanMoveIni toggles
    /// that.
    /// </summary>
    BoxCollider baseBox3;

    bool ishuakuaidingMove;
    DraSingleFingerLRUD weightCtrl;//控制滑块的左右
    /// <summary>
    /// Slider x offset, kept between -5 and 0.5 by the drag callbacks.
    /// </summary>
    float baseValue = 0;
    public GameObject gongNengBtn;//公共功能按钮
    public Text input;
    public Button jiancha;
    bool isInit; // 判断点击事件是否进行过实例化
    public float finalresult;//最终计算出来的值
    public GameObject Result; // result按钮组的enent
    public Text resultText;//结果显示
    public Animator suoDingAni;//锁定的动画
    public GameObject topos;
    /// <summary>
    /// Set when the coin reaches hitpos and cleared by ResetActive. The slider stop moves the
    /// camera only while this is set.
    /// </summary>
    bool canani;
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");

        this.mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(this.mainBtnParent, BtnDo);

        WxlManagerCtrl.CameraManager.SetCanDo(true);
        Init();
        allIni();
        WxlManagerCtrl.CameraManager.SetParama(80, -10, 80, 8, 2);
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// Dispatches a main-menu button by its GameObject name after resetting to the base state. Each
    /// button plays its B clip and then its Main clip. Only btn_3 switches to "CeLiang" and shows
    /// the tip to drag the coin.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();

        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("B(1)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (2)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (3)");
                });
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("拖动硬币到游标卡尺外量爪附近");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (4)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    void Init()
    {

    }

    public void Ondetroy()
    {

    }

    /// <summary>
    /// Called from CeLiang.OnEnter. iniHuaDong attaches the slider callbacks on the first entry
    /// only.
    /// </summary>
    public void OnEnter()
    {
        iniHuaDong();
        gongNengBtn.SetActive(true);
    }

    public void OnExit()
    {
        gongNengBtn.SetActive(false);
        // ResetActive clears input.text, so the prompt has to be written after it or the field
        // would be left empty.
        ResetActive();

        input.text = "请输入答案/g";
    }


    private void Awake()
    {
        // Awake runs before OnEnable, so coinClass is already on the coin when OnEnable looks it
        // up.
        baseBox3 = coin.GetComponent<BoxCollider>();
        coin.AddComponent<coinClass>();
        if (baseBox3 != null)
        {
            WxlHelper.AddMouseMove(baseBox3.gameObject);
        }
        ishuakuaidingMove = false;
    }

    public void MoveWeight(float value)
    {
        huadongkuai.transform.localPosition = new Vector3(value, huadongkuai.transform.localPosition.y, huadongkuai.transform.localPosition.z);
    }

    //事件绑定
    private void OnEnable()
    {
        // The subscription is paired with OnDisable, so a disabled object stops reacting to the
        // coin hit.
        coin.GetComponent<coinClass>().ToHit += TriggerNextThings;
    }
    private void OnDisable()
    {
        coin.GetComponent<coinClass>().ToHit -= TriggerNextThings;
    }
    //----事件绑定 end

    void CoinCanMoveIni(bool isMove)
    {
        // true lets the user drag the coin, false freezes it.
        baseBox3.transform.GetComponent<MouseMoveObj>().SetIsCanDo(isMove);

    }

    void allIni()
    {
       
        // Runs from Start: it attaches the press handlers once and makes the coin draggable.
        IniMoveThings();
        CoinCanMoveIni(true);
    }

    /// <summary>
    /// While the coin or slider is held, camera control is off so the drag does not also move the
    /// camera. The slider handlers use weightCtrl, which iniHuaDong assigns on the first OnEnter.
    /// </summary>
    void IniMoveThings()
    {
        EventTriggerListener.Get(coin.gameObject).onDown += (m) =>
        {
            Debug.Log("按下了coin块");
            WxlManagerCtrl.CameraManager.SetCanDo(false);

        };
        EventTriggerListener.Get(coin.gameObject).onUp += (m) =>
        {
            Debug.Log("松开了了coin块");
            WxlManagerCtrl.CameraManager.SetCanDo(true);
        };

        EventTriggerListener.Get(huadongkuai.gameObject).onDown += (m) =>
        {
            weightCtrl.CanDo(true);
            WxlManagerCtrl.CameraManager.SetCanDo(false);
        };
        EventTriggerListener.Get(huadongkuai.gameObject).onUp += (m) =>
        {
            weightCtrl.CanDo(false);
            WxlManagerCtrl.CameraManager.SetCanDo(true);
        };
    }


    /// <summary>
    /// ToHit handler: it marks canani, freezes the coin and enables the slider immediately, without
    /// waiting for a press.
    /// </summary>
    void TriggerNextThings()
    {
        canani = true;
        CoinCanMoveIni(false);
        WxlManagerCtrl.TipManager.ShowTip("左右滑动游标，测量硬币");
        weightCtrl.CanDo(true);
    }


    void songkaiOver()
    {
        weightCtrl.CanDo(true);
    }


    void songdingOver()
    {
        weightCtrl.CanDo(false);
    }
    void Update()
    {
		
    }

    /// <summary>
    /// Parses the input and accepts only 25.02 or 25.04. Text such as "25.02" or "25.020" parses to
    /// the same float as the literal and matches, while 25.03 or anything else is wrong. Unparsable
    /// text becomes NaN, which equals nothing.
    /// </summary>
    public void CheckResult()
    {
        float myResult;
        if (!float.TryParse(input.text, out myResult))
        {
            myResult = float.NaN;
        }
        if (myResult== 25.02f || myResult == 25.04f)
        {
            resultText.text = "读数正确";
        }
        else
        {
            resultText.text = "读数错误";
        }
        //开启，动画
        StartCoroutine(toResult());
    }

    void ToPosAni()
    {
        WxlManagerCtrl.ModelManager .ModelMoveResh();
        // Refreshes model movement and then moves the camera to topos.
        WxlManagerCtrl.CameraManager.CameraMove(topos, 10f, 2f);
    }

    /// <summary>
    /// Returns everything to the start: canani false, coin at its recorded local position, slider
    /// at x = -3, lock animation on "none", coin draggable, camera distance 42 and the preset view.
    /// baseValue becomes 0, so the next drag callback places the slider at 0.05 or -0.05.
    /// </summary>
    public void ResetActive()
    {
        canani = false;
        coin.GetComponent<coinClass>().ini();
        huadongkuai.transform.localPosition = new Vector3(-3, 0, 0);
        input.text = string.Empty;
        suoDingAni.Play("none");
        CoinCanMoveIni(true);
        WxlManagerCtrl.CameraManager.CameraMove(42);
        WxlManagerCtrl.CameraManager.ReshGuiWei();
        baseValue = 0;
    }

    /// <summary>
    /// Shows Result for half a second, then hides it.
    /// </summary>
    IEnumerator toResult()
    {
        Result.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Result.SetActive(false);

    }

    /// <summary>
    /// Attaches the drag callbacks once, guarded by isInit. Dragging starts disabled and is enabled
    /// by TriggerNextThings or by pressing the slider.
    /// </summary>
    void iniHuaDong()
    {
        if (isInit == false)
        {
            isInit = true;
            weightCtrl = this.GetComponent<DraSingleFingerLRUD>();
            weightCtrl.CanDo(false);

            weightCtrl.left = () =>
            {
                baseValue += MoveSpeed;
                // Reaching 0.5 locks the caliper: dragging stops, the "suoding" animation plays
                // and the reading tip shows. The camera moves only if the coin was placed.
                if (baseValue >= 0.5f)
                {
                    baseValue = 0.5f;
                    weightCtrl.CanDo(false);
                    suoDingAni.Play("suoding");
                    WxlManagerCtrl.TipManager.ShowTip("读取游标卡尺的读数，将数据填入输入框并检查。");
                    if (canani)
                    {
                        ToPosAni(); ;
                    }
                }

                MoveWeight(baseValue);

                Debug.Log("左滑");
            };
            weightCtrl.right = () =>
            {

                baseValue -= MoveSpeed;

                // Lower stop is -5; nothing locks at this end.
                if (baseValue <= -5)
                {
                    baseValue = -5f;
                }

                MoveWeight(baseValue);
                Debug.Log("右滑");
            };

        }

    }



    /// <summary>
    /// Click toggle for the lock. With CanMove true a click locks (plays "suoding", raises
    /// SuoDingOver); otherwise it unlocks (plays "songkai", raises SongKaiOver). Each event fires
    /// right after Play is called, not when the animation ends. Start takes the Animator from the
    /// parent and reads overpos only when that object exists.
    /// </summary>
    class suoDingClass : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
    {
        public delegate void handle();

        public event handle SuoDingOver; // --锁定完成的事件

        public event handle SongKaiOver; // 松开完成的事件

        Vector3 startPos;
        Vector3 OverPos;
        Animator MyAni;
        public bool CanMove;
        // Use this for initialization
        void Start()
        {
            MyAni = transform.parent.GetComponent<Animator>();
            startPos = transform.position;
            if (GameObject.Find("overpos"))
            {
                OverPos = (GameObject.Find("overpos")).transform.position;
            }
        }

        public void SuoDing() // 锁定
        {
            CanMove = false;

            MyAni.Play("suoding");
            suodingover();
        }

        public void suodingover() // 锁定完成，检查事件
        {
            if (SuoDingOver != null)
            {
                SuoDingOver();//调用事件
            }

        }

        public void SongKai()
        {
            CanMove = true;
            MyAni.Play("songkai");
            songkaiover();
        }

        public void songkaiover()
        {
            if (SongKaiOver != null)
            {
                SongKaiOver();//调用事件，
            }

        }

        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            Debug.Log("点击到了锁定");
            if (CanMove)
            {
                SuoDing();
            }
            else
            {
                SongKai();
            }
        }

    }


    /// <summary>
    /// Added to the coin in Awake. Start records the coin's local start position and the object
    /// named hitpos. Entering a trigger whose collider is named hitpos raises ToHit, so listeners
    /// run before the coin snaps onto hitpos. ini puts the coin back at its start.
    /// </summary>
    class coinClass : MonoBehaviour
    {
        Vector3 basePos;
        GameObject hitPos;

        public delegate void handle();

        public event handle ToHit;

        // Use this for initialization
        void Start()
        {
            basePos = gameObject.transform.localPosition;
            hitPos = GameObject.Find("hitpos");
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name == "hitpos")
            {
                Debug.Log("撞到了游标尺");
                if (ToHit != null)
                {
                    ToHit();
                }
                PosTo();
            }
        }
        public void PosTo()
        {
            transform.position = hitPos.transform.position;
        }
        public void ini()
        {
            transform.localPosition = basePos;
        }
    }

    /// <summary>
    /// State object registered as "CeLiang". Entering switches to model 1 and runs the outer
    /// OnEnter; leaving switches to model 0 and runs the outer OnExit, which resets the exercise.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wulishiyan_youbiaokachi.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wulishiyan_youbiaokachi.Instance.OnExit();
        }

    }
}
