/*
 * Runs a multimeter voltage-reading exercise driven by the menu buttons. Entering the "CeLiang"
 * state calls OnEnter, which resets the slide rheostat and, on the first entry only, attaches the
 * drag callbacks, the slider pointer handlers and the six ball subscriptions. Pressing the slider
 * clears any wiring, and releasing it opens the first balls through Click4Boll. A hongSeThen click
 * opens the second balls through Click3Ball, and a heiseThen click locks every ball and calls
 * Caculation. Caculation derives resultV from the slider resistance and from which Xian7 wires are
 * active, then turns the needle, and CheckMark grades the typed reading against resultV. The steps
 * share state through clickState, baseValue, HuaDongDianYa and resultV.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static WxlHelper;
using static WxlManagerCtrl;
using DG.Tweening;
using WxlDebug;

public class ar_wanyongbiao : MonoBehaviour
{
    private static ar_wanyongbiao m_Instance;
    /// <summary>
    /// Finds the ar_wanyongbiao on the GameObject named GameLoop the first time it is read and
    /// caches it. The nested CeLiang state reaches this class only through this property.
    /// </summary>
    public static ar_wanyongbiao Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wanyongbiao>();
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
    bool isInit;
    /// <summary>
    /// Slider units moved per drag callback. Since resistance = 30 + 100 × baseValue, a step of
    /// 0.025 changes the resistance by 2.5 Ω.
    /// </summary>
    public float MoveSpeed = 0.025f;
    public GameObject DongSHouShiShiList;

    public GameObject huaKuaiObj;
    public TextMesh huaKuaiText;
    DraSingleFingerLRUD weightCtrl;//控制滑块的左右
    /// <summary>
    /// Current slider resistance in ohms, from 0 to 50. Caculation scales the expected voltage by
    /// it.
    /// </summary>
    float HuaDongDianYa;
    /// <summary>
    /// Slider x position, kept between -0.3 and 0.2 by the drag callbacks.
    /// </summary>
    float baseValue = 0;

    public GameObject[] Xian7;//七条线
    public GameObject[] AllHint6;//6个蓝色的箭头
    public ar_xianlandianji[] allXianDianji;//6个点击连接线的小球
    /// <summary>
    /// Starts at 0, becomes 1 after hongSeThen and 2 after heiseThen. di4gethen reads it to decide
    /// which step ball 4 performs.
    /// </summary>
    int clickState = 0;// 当前的红蓝点击状态

    public UnityEngine.UI.Text field;//输入的测量计算值
    public UnityEngine.UI.Text resultText;
    /// <summary>
    /// Expected voltage set by Caculation. CheckMark grades against it, and ToRotate turns the
    /// needle from it.
    /// </summary>
    private float resultV;//最终的
    public Transform zhizhen;//指针
    /// <summary>
    /// Needle z angle in degrees; -45 is the 0 V position.
    /// </summary>
    public float rotate;
    public Transform topos;
    public int RandgeEoumu = 50;//电阻范围
    public string[] allNames;

    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        this.mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;

        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        // Registered under "CeLiang", the same name btn_3 later passes to ChangeState.
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        DraButtonManager.AddButtonParent(this.mainBtnParent, BtnDo);

        WxlManagerCtrl.CameraManager.SetCanDo(true);
        Init();

        WxlManagerCtrl.CameraManager.SetParama(80, -10, 80, 10, 2);
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");

        Ondetroy();
    }

    /// <summary>
    /// Dispatches a main-menu button by its GameObject name after resetting to the base state. Each
    /// button plays its B clip and then its Main clip from the completion callback. Only btn_3
    /// switches to the "CeLiang" state; the others pass null to ChangeState.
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
                WxlManagerCtrl.TipManager.ShowTip("首先调节滑动变阻器(0～50Ω)的阻值");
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
        // Removes the ball subscriptions that AddEvents made.
        DesAddevents();
    }

    /// <summary>
    /// Called from CeLiang.OnEnter. The slider is reset on every entry, but handlers are attached
    /// only once, guarded by isInit. Attaching them again would make each drag or ball click run
    /// its handler more than once.
    /// </summary>
    public void OnEnter()
    {
        HuaKuaiIni();

        if (isInit == false)
        {
            isInit = true;

            weightCtrl = this.GetComponent<DraSingleFingerLRUD>();
            // Dragging stays off until the slider is pressed; the onDown handler in StartHuaDong
            // turns it on.
            weightCtrl.CanDo(false);

            weightCtrl.left = () =>
            {
                // Upper stop is 0.2, giving 30 + 100 × 0.2 = 50 Ω. From the reset value 0.2, a
                // left callback clamps immediately and the text stays 50Ω.
                baseValue += MoveSpeed;
                if (baseValue >= 0.2f)
                {
                    baseValue = 0.2f;
                }
                MoveWeight(baseValue);
                huaKuaiText.text = (30 + 100 * baseValue).ToString("f0") + "Ω";
                HuaDongDianYa = (30 + 100 * baseValue);
            };
            weightCtrl.right = () =>
            {

                baseValue -= MoveSpeed;
                // Lower stop is -0.3, giving 30 + 100 × -0.3 = 0 Ω, so the displayed range is 0–50
                // Ω. For example, two steps down from 0.2 reach 0.15, which shows 45Ω.
                if (baseValue <= -0.3)
                {
                    baseValue = -0.3f;
                }
                MoveWeight(baseValue);
                huaKuaiText.text = (30 + 100 * baseValue).ToString("f0") + "Ω";
                HuaDongDianYa = (30 + 100 * baseValue);
            }; StartHuaDong();
            huaKuaiText.gameObject.SetActive(true);
            AddEvents();
            // Starts with no wires, no hints and no clickable balls; only releasing the slider
            // opens the first balls.
            ClickStopIni();
        }
        OpenListDongShou();
        field.text = "请输入";
    }

    /// <summary>
    /// Called from CeLiang.OnExit. It hides the list, clears all wiring and places the slider at x
    /// = 0. baseValue and the 50 Ω text are restored only by HuaKuaiIni on the next OnEnter.
    /// </summary>
    public void OnExit()
    {
        CloseListDongShou();
        ClickStopIni();
        MoveWeight(0);
    }



    /// <summary>
    /// Returns true when at least one of Xian7[1], [4], [6] and at least one of Xian7[0], [2], [3],
    /// [5] are active. CommonThen uses it to decide the camera move.
    /// </summary>
    public bool isTwoXian()
    {
        if (Xian7[1].activeInHierarchy || Xian7[4].activeInHierarchy || Xian7[6].activeInHierarchy)
        {
            if (Xian7[0].activeInHierarchy || Xian7[2].activeInHierarchy || Xian7[3].activeInHierarchy || Xian7[5].activeInHierarchy)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs on both probe clicks and moves the camera to topos once wires from both isTwoXian
    /// groups are active.
    /// </summary>
    void CommonThen()
    {
        if (isTwoXian())
        {
            MoveLerpToMiddle();
        }
    }

    public void MoveLerpToMiddle()
    {
        WxlManagerCtrl.CameraManager.CameraMove(topos.gameObject, 5f, 0.5f);
    }
    public void ResetCam()
    {
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);
    }

    public void ResetAdd()
    {
        field.text = string.Empty;
    }

    public void ResetAll()
    {
        ResetAdd();
        ResetCam();
        HuaKuaiIni();
        ClickStopIni();
    }

    /// <summary>
    /// Polled every frame: holding X moves the camera toward topos, and holding C reapplies the
    /// camera setting from Start.
    /// </summary>
    void Update()
    {
        if (Input.GetKey(KeyCode.X))
        {
            MoveLerpToMiddle();
        }
        if (Input.GetKey(KeyCode.C))
        {
            ResetCam();
        }
    }

    void HuaKuaiIni()
    {
        // Puts the slider at x = 0.2 and the needle at -45°, which is the angle ToRotate gives for
        // 0 V.
        huaKuaiObj.transform.localPosition = new Vector3(0.2f, 0, 0);
        // The drag value and the resistance are reset with the slider, so they match "50Ω".
        baseValue = 0.2f;
        HuaDongDianYa = 50;
        huaKuaiText.text = "50Ω";
        rotate = -45;
        zhizhen.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotate));
    }

    /// <summary>
    /// Text that is not a number becomes NaN, and NaN makes wuCha NaN, which fails the &lt; 0.05
    /// test and is graded wrong. Example: with resultV = 15, input 14.5 gives |14.5 − 15| / 15 ≈
    /// 0.033 (correct), while 14 gives ≈ 0.067 (wrong).
    /// </summary>
    public void CheckMark()
    {
        float value;
        if (!float.TryParse(field.text.ToString(), out value))
        {
            value = float.NaN;
        }
        // Relative error against the expected voltage; where that is 0, the error of the reading
        // itself.
        float wuCha = resultV == 0 ? Mathf.Abs(value) : Mathf.Abs(value - resultV) / resultV;
        if (wuCha < 0.05f)
        {
            StartCoroutine(ResultOpen());
            resultText.text = "读数正确";
        }
        else
        {
            StartCoroutine(ResultOpen());
            resultText.text = "读数错误";
        }
    }
    /// <summary>
    /// Shows the parent panel of resultText for one second, then hides it. Each CheckMark starts a
    /// new coroutine.
    /// </summary>
    IEnumerator ResultOpen()
    {
        resultText.transform.parent.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        resultText.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Balls 0, 2 and 3 always run hongSeThen, balls 1 and 5 run heiseThen, and ball 4 runs either
    /// one through di4gethen. DesAddevents must remove the same pairs.
    /// </summary>
    void AddEvents()
    {
        allXianDianji[0].ToClick += hongSeThen;
        allXianDianji[1].ToClick += heiseThen;
        allXianDianji[2].ToClick += hongSeThen;
        allXianDianji[3].ToClick += hongSeThen;
        allXianDianji[4].ToClick += di4gethen;
        allXianDianji[5].ToClick += heiseThen;
    }

    void DesAddevents()
    {
        allXianDianji[0].ToClick -= hongSeThen;
        allXianDianji[1].ToClick -= heiseThen;
        allXianDianji[2].ToClick -= hongSeThen;
        allXianDianji[3].ToClick -= hongSeThen;
        allXianDianji[4].ToClick -= di4gethen;
        allXianDianji[5].ToClick -= heiseThen;
    }

    /// <summary>
    /// First probe click: Click3Ball chooses which balls may take the second click, and clickState
    /// 1 makes ball 4 run heiseThen from then on.
    /// </summary>
    void hongSeThen()
    {
        Click3Ball(Xian7[3].activeInHierarchy);
        WxlManagerCtrl.TipManager.ShowTip("然后点击图中感叹号图标，选择万用表的负级连接电路");
        clickState = 1;
        CommonThen();
    }
    /// <summary>
    /// Second probe click: all hints and balls are switched off so no more clicks register.
    /// Caculation then computes the voltage from the wires now active.
    /// </summary>
    void heiseThen()
    {
        CommonThen();
        foreach (GameObject item in AllHint6)
        {
            item.SetActive(false);
        }
        foreach (ar_xianlandianji item in allXianDianji)
        {
            item.canClick = false;
        }
        WxlManagerCtrl.TipManager.ShowTip("根据万用表的数据读取电压，并填写到输入框，检查数据是否有误");
        clickState = 2;
        Caculation();
    }
    /// <summary>
    /// Ball 4 serves both steps: with clickState 0 it is the first click, otherwise the second.
    /// </summary>
    void di4gethen()
    {
        if (clickState == 0)
        {
            hongSeThen();
        }
        else
        {
            heiseThen();
        }
    }
    /// <summary>
    /// Slider-release state: balls 0, 2, 3 and 4 and their hints are on, and balls 1 and 5 are off.
    /// Ball 4 goes through di4gethen with clickState 0, so every possible first click reaches
    /// hongSeThen.
    /// </summary>
    void Click4Boll()
    {
        allXianDianji[0].canClick = true;
        allXianDianji[2].canClick = true;
        allXianDianji[3].canClick = true;
        allXianDianji[4].canClick = true;
        allXianDianji[1].canClick = false;
        allXianDianji[5].canClick = false;
        AllHint6[0].SetActive(true);
        AllHint6[2].SetActive(true);
        AllHint6[3].SetActive(true);
        AllHint6[4].SetActive(true);
        AllHint6[1].SetActive(false);
        AllHint6[5].SetActive(false);
    }

    /// <summary>
    /// Opens balls 1 and 5 for the second click. When is3yongle is true (Xian7[3] active), ball 4
    /// opens too and then acts as heiseThen, because hongSeThen sets clickState to 1.
    /// </summary>
    void Click3Ball(bool is3yongle)
    {
        if (!is3yongle)
        {
            print("共用的线用了");
            allXianDianji[0].canClick = false;
            allXianDianji[1].canClick = true;
            allXianDianji[2].canClick = false;
            allXianDianji[3].canClick = false;
            allXianDianji[4].canClick = false;
            allXianDianji[5].canClick = true;
            AllHint6[0].SetActive(false);
            AllHint6[1].SetActive(true);
            AllHint6[2].SetActive(false);
            AllHint6[3].SetActive(false);
            AllHint6[4].SetActive(false);
            AllHint6[5].SetActive(true);
        }
        else
        {
            allXianDianji[0].canClick = false;
            allXianDianji[1].canClick = true;
            allXianDianji[2].canClick = false;
            allXianDianji[3].canClick = false;
            allXianDianji[4].canClick = true;
            allXianDianji[5].canClick = true;
            AllHint6[0].SetActive(false);
            AllHint6[1].SetActive(true);
            AllHint6[2].SetActive(false);
            AllHint6[3].SetActive(false);
            AllHint6[4].SetActive(true);
            AllHint6[5].SetActive(true);

        }

    }
    /// <summary>
    /// Clears the connection step: clickState goes to 0, and all seven wires, all six hints and
    /// every ball's canClick are turned off. It runs on the first OnEnter, on OnExit, on ResetAll
    /// and on each slider press, so changing the resistance discards any wiring.
    /// </summary>
    void ClickStopIni()
    {
        clickState = 0;
        foreach (GameObject item in Xian7)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in AllHint6)
        {
            item.SetActive(false);
        }
        foreach (ar_xianlandianji item in allXianDianji)
        {
            item.canClick = false;
        }
    }

    void OpenListDongShou()
    {
        DongSHouShiShiList.SetActive(true);
    }

    void CloseListDongShou()
    {
        DongSHouShiShiList.SetActive(false);
    }

    public void MoveWeight(float value)
    {
        // Moves the slider only along local x and keeps its y and z.
        huaKuaiObj.transform.localPosition = new Vector3(value, huaKuaiObj.transform.localPosition.y, huaKuaiObj.transform.localPosition.z);
        Debug.Log(huaKuaiObj.transform.localPosition);
    }
    /// <summary>
    /// Press disables camera control, enables dragging and clears the wiring. Release restores
    /// camera control, disables dragging and opens the first balls. Both lambdas use weightCtrl,
    /// which OnEnter assigns before calling this.
    /// </summary>
    void StartHuaDong()
    {
        EventTriggerListener.Get(huaKuaiObj.gameObject).onDown += (m) =>
        {
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            WxlDebug.Debu.Log("移动的值是--" + m);
            weightCtrl.CanDo(true);
            ClickStopIni();
        };

        EventTriggerListener.Get(huaKuaiObj.gameObject).onUp += (m) =>
        {
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            weightCtrl.CanDo(false);
            WxlManagerCtrl.TipManager.ShowTip("点击图中感叹号图标，选择万用表的正级连接电路");
            Click4Boll();
        };
    }
    /// <summary>
    /// Expected voltage is danweidianya × k, where k depends on which pair of Xian7 wires is
    /// active. Branches are tested in order, so the first matching pair wins when more wires are
    /// on. Example at 50 Ω: danweidianya = 3 × 50 / 1270 ≈ 0.118, giving 0.354 V for k = 3, 2.83 V
    /// for k = 24, 11.8 V for k = 100 and 15 V for k = 127.
    /// </summary>
    void Caculation()
    {
        float danweidianya = 3 * HuaDongDianYa / 1270;
        // Pairs 0+6 or 3+4 give 0 V.
        if ((Xian7[0].gameObject.activeInHierarchy && Xian7[6].gameObject.activeInHierarchy) || (Xian7[3].gameObject.activeInHierarchy && Xian7[4].gameObject.activeInHierarchy))
        {
            resultV = 0;
        }
        else if ((Xian7[2].gameObject.activeInHierarchy && Xian7[3].gameObject.activeInHierarchy) || (Xian7[3].gameObject.activeInHierarchy && Xian7[1].gameObject.activeInHierarchy))
        {
            resultV = danweidianya * 3;
        }
        else if ((Xian7[5].gameObject.activeInHierarchy && Xian7[6].gameObject.activeInHierarchy))
        {
            resultV = danweidianya * 24;
        }
        else if ((Xian7[4].gameObject.activeInHierarchy && Xian7[5].gameObject.activeInHierarchy))
        {
            resultV = danweidianya * 100;
        }
        else if (Xian7[2].gameObject.activeInHierarchy && Xian7[5].gameObject.activeInHierarchy || (Xian7[1].gameObject.activeInHierarchy && Xian7[5].gameObject.activeInHierarchy))
        {
            resultV = danweidianya * 103;
        }
        else if ((Xian7[0].gameObject.activeInHierarchy && Xian7[4].gameObject.activeInHierarchy) || Xian7[3].gameObject.activeInHierarchy && Xian7[6].gameObject.activeInHierarchy)
        {
            resultV = danweidianya * 124;
        }
        else if ((Xian7[0].gameObject.activeInHierarchy && Xian7[1].gameObject.activeInHierarchy) || (Xian7[1].gameObject.activeInHierarchy && Xian7[2].gameObject.activeInHierarchy) || ((Xian7[6].gameObject.activeInHierarchy && Xian7[2].gameObject.activeInHierarchy)))
        {
            resultV = danweidianya * 127;
        }
        Debug.Log("最终电压是+" + resultV);
        // The needle is updated as soon as the value is set.
        ToRotate();
    }

    void ToRotate()
    {
        // Six degrees per volt starting from -45°: 0 V gives -45° and 15 V gives 45°.
        rotate = resultV * 6 - 45;
        zhizhen.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotate));
    }

    public void playSounds(int index)
    {
        // index must lie within allNames.
        WxlManagerCtrl.SoundManager.Play(allNames[index]);
}

    /// <summary>
    /// State object registered as "CeLiang". Entering switches to model 1 and runs the outer
    /// OnEnter; leaving switches to model 0 and runs the outer OnExit. It reaches the outer object
    /// through Instance.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wanyongbiao.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wanyongbiao.Instance.OnExit();
        }

    }
}
