/*
 * Runs an oscilloscope Lissajous-figure lab scene on the same pattern. Start registers a "CeLiang"
 * state, binds the menu buttons and attaches click relays (anniu) to the power and frequency
 * buttons. In the state, a power click levels the first trace over three seconds and then starts
 * myCtr's animation. myCtr's click event runs the second trace the same way, and its completion
 * moves the camera, shows the cable a second later and reveals the ratio panel. Each frequency
 * click shows the next of six figures with its ratio text, and OnExit and ResetFor kill tweens and
 * restore the initial view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WxlDebug;
using DG.Tweening;
using static WxlHelper;
using static WxlManagerCtrl;

/// <summary>
/// Lives on GameLoop; Instance finds it there lazily, and CeLiang forwards its state changes to it.
/// </summary>
public class ar_wulishiyan_shiboqi : MonoBehaviour
{
    private static ar_wulishiyan_shiboqi m_Instance;
    public static ar_wulishiyan_shiboqi Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_shiboqi>();
                if (m_Instance == null)
                {
                    Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    //对应场景Canvas Menu面板下对应按键的父物体
    private GameObject mainBtnParent;
    private CeLiang celiang;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    public int flo1 = 20;
    /// <summary>
    /// flo2 is passed with ToCamPosMiddle to the camera move.
    /// </summary>
    public int flo2 = 20;

    public JieGouRenZhiManager_shiboqi myShiBoQi;

    public GameObject ToCamPos;
    public GameObject ToCamPosMiddle;
    public GameObject xianLan;
    public GameObject GongnengFrame;
    public GameObject CamerAdd;
    public GameObject hintpl;
    public AudioSource my;
    Animator wode;
    int index;
    //调频按钮所对应的六个图形
    public GameObject[] sixlines;

    public GameObject DianYuan;
    public GameObject Anniu;

    public Transform huadong;

    public GameObject linex;
    public GameObject liney;

    public GameObject bilv;
    public Text bilvText;

    /// <summary>
    /// Must hold at least two entries.
    /// </summary>
    public GameObject[] twohints;
    private int cany;

    public shuzictr myCtr;

    /// <summary>
    /// Index of the next figure btnCtr shows, 0 to 5; cleared by iniC.
    /// </summary>
    private int indexC;
    #region 场景初始化方法区
    //Mono start方法
    void Start()
    {
        Debu.Log("动画开始");
        //场景对应按键父物体的获取
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34,45,42);

        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        //绑定按键
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        Init();
        // Hides the cable, function frame, camera extras and ratio panel until the state is
        // entered.
        allIni();
        CameraManager.SetParama(80, -10, 80, 5, 2);
    }

    public void ModelResh()
    {
        myShiBoQi.ModelResh();
    }
    private void OnDestroy()
    {
        Debu.Log("动画退出");
        Ondetroy();
    }
    private void OnDisable()
    {
        // Removes the handlers added in initest.
        DianYuan.GetComponent<anniu>().PointerClickEts -= anniudianji;
        Anniu.GetComponent<anniu>().PointerClickEts -= anniuEvents;
        myCtr.PointerClickEts -= aniover;
    }
    #endregion

    #region 场景按键逻辑区
    //场景按键逻辑方法
    public void BtnDo(GameObject obj)
    {
        ManagerCtrl.BaseState();

        switch (obj.name)
        {
            //委托逻辑测试按键
            case "btn_1":
                {
                    WxlManagerCtrl.SoundManager.Play("B(1)", delegate ()
                      {
                          WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                      });
                    WxlClassStateManager.Instance.ChangeState(null);
                    TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                }
                break;
            //游标卡尺使用方法按键
            case "btn_2":
                {
                    WxlManagerCtrl.SoundManager.Play("B(2)", delegate ()
                      {
                          WxlManagerCtrl.SoundManager.Play("Main (2)", null);
                      });
                    WxlClassStateManager.Instance.ChangeState(null);
                }
                break;
            //游标卡尺切换到场景状态
            //测量一个小球的状态切换方法按键
            case "btn_3":
                {
                    WxlManagerCtrl.SoundManager.Play("B(3)", delegate ()
                    {
                        WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                    });
                    // Entering CeLiang switches to model 1 and calls OnEnter, which shows the
                    // first trace waiting for power.
                    WxlClassStateManager.Instance.ChangeState("CeLiang");
                    TipManager.ShowTip("点击电源按钮，设定CH1的频率为50Hz，并将信号发生器切换到CH2频道");
                }
                break;
            //游标卡尺测量
            case "btn_4":
                {
                    WxlManagerCtrl.SoundManager.Play("B(4)", delegate ()
                   {
                       WxlManagerCtrl.SoundManager.Play("Main (4)", null);
                   });
                    WxlClassStateManager.Instance.ChangeState(null);
                }
                break;
        }
    }
    #endregion

    #region 自建函数区
    //场景功能的初始化
    void Init()
    {
        initest();
    }
    //场景退出方法
    public void Ondetroy()
    {
    }
    //小球状态开始
    public void OnEnter()
    {
        // Opens the function frame, resets the figure index and shows the first trace with the
        // first hint.
        OnEnterStartJiaoHu();
        iniC();
        lineIni();
    }
    //小球状态结束
    public void OnExit()
    {
        // The trace chain (lineX, myCtr's animation, lineY, then yover and the cable) is cut off.
        linex.transform.DOKill(false);
        myCtr.ani.transform.DOKill(false);
        liney.transform.DOKill(false);
        // Also stops a pending occerXian, so the cable does not appear after leaving.
        StopAllCoroutines();
        // Unlocks the camera that MoveLerpToMiddle locked.
        CameraManager.SetCanDo(true);
        OnExitJiaoHu();
        iniC();
    }
    void Update()
    {
        // Keyboard shortcuts: holding X calls the camera move every frame, and C kills every tween
        // and resets the camera.
        if (Input.GetKey(KeyCode.X))
        {
            MoveToTest();
        }
        if (Input.GetKey(KeyCode.C))
        {
            DOTween.KillAll(false);
            CameraManager.ReshGuiWei();
        }
    }
    void TestT()
    {
        wode.Play("ss");
    }

    public void MoveToTest()
    {
        CameraManager.CameraMove(10);
    }
    void allIni()
    {
        OnExitJiaoHu();
        hintsIni();
    }
    IEnumerator camBack()
    {
        yield return new WaitForSeconds(0.5f);
        CameraManager.SetCanDo(true);
    }

    /// <summary>
    /// Moves the camera to ToCamPosMiddle over 0.5 seconds, locks manual camera control and
    /// schedules the cable to appear one second later.
    /// </summary>
    public void MoveLerpToMiddle()
    {
        if (WxlManagerCtrl.ModelManager != null)
        {
            WxlManagerCtrl.ModelManager.ModelMoveResh();
        }
        CameraManager.CameraMove(ToCamPosMiddle, flo2, 0.5f);
        StartCoroutine(occerXian());
        CameraManager.SetCanDo(false);
    }

    IEnumerator occerXian()
    {
        yield return new WaitForSeconds(1f);
        openXian();
    }
    void OnExitJiaoHu()
    {

        xianLan.SetActive(false);
        GongnengFrame.SetActive(false);
        CamerAdd.SetActive(false);
        bilv.SetActive(false);
    }

    void OnEnterStartJiaoHu()
    {
        opengongFrame();
        hintpl.SetActive(false);
        cany = 0;
        myCtr.aniClose();
    }

    void openXian()
    {
        xianLan.SetActive(true);
    }
    void opengongFrame()
    {
        GongnengFrame.SetActive(true);
    }
    void openCamerAdd()
    {
        CamerAdd.SetActive(true);
    }
    void hintsIni()
    {
        for (int i = 0; i < 2; i++)
        {
            twohints[i].SetActive(false);
        }
    }
    #endregion
    void lineIni()
    {
        linex.SetActive(true);

        // The first trace rests at -2 degrees; lineX snaps it to -5 before leveling it.
        linex.transform.localEulerAngles = new Vector3(0, 0, -2);
        liney.SetActive(false);
        twohints[0].SetActive(true);
        twohints[1].SetActive(false);
    }
    #region 委托方法区
    public void lineX()
    {
        linex.SetActive(true);
        linex.transform.localEulerAngles = new Vector3(0, 0, -5);
        // The three-second level-out ends in xover, which starts myCtr's animation.
        linex.transform.DOLocalRotate(new Vector3(0, 0, 0), 3f).OnComplete(xover);
        liney.SetActive(false);
    }
    void xover()
    {
        myCtr.aniDo();
    }
    void lineY()
    {
        liney.SetActive(true);
        liney.transform.localEulerAngles = new Vector3(0, 0, -5);
        // Completion goes to yover; the visible hint switches from the first to the second.
        liney.transform.DOLocalRotate(new Vector3(0, 0, 0), 3f).OnComplete(yover);
        linex.SetActive(false);
        twohints[0].SetActive(false);
        twohints[1].SetActive(true);
    }
    void yover()
    {
        MoveLerpToMiddle();
        openCamerAdd();
        hintpl.SetActive(true);
        TipManager.ShowTip("依次点击调节频率按钮，调节CH2的频率，观察对应的李萨如图形");
        bilv.SetActive(true);
    }

    public void HuaDongGuiWei()
    {
        huadong.localPosition = new Vector3(0,-60,0);
    }
    void aniover()
    {
        lineY();
    }
    void initest()
    {
        DianYuan.AddComponent<anniu>();
        Anniu.AddComponent<anniu>();
        // These subscriptions are removed in OnDisable.
        DianYuan.GetComponent<anniu>().PointerClickEts += anniudianji;
        Anniu.GetComponent<anniu>().PointerClickEts += anniuEvents;
        myCtr.PointerClickEts += aniover;
    }
    private void anniuEvents()
    {
        btnCtr();
    }
    void anniudianji()
    {
        lineX();
        // Passes 50, the same value btnCtr uses for the 1:1 ratio.
        myCtr.CharToIntArray(50);
    }
    public void ResetFor()
    {
        // Kills all tweens, including any trace or camera move in progress. Because hintsIni runs
        // after lineIni, both hints end hidden.
        DOTween.KillAll(false);
        CameraManager.ReshGuiWei();
        hintpl.SetActive(false);
        myCtr.aniClose();
        iniC();
        lineIni();
        bilvText.text = string.Empty;
        bilvText.transform.parent.gameObject.SetActive(false);
        hintsIni();
        CamerAdd.SetActive(false);
    }

    #endregion
    #region 供外部调用的接口

    void hintNext()
    {

    }
    #endregion
    #region  逻辑数值

    void iniC()
    {
        indexC = 0;
        for (int i = 0; i < 6; i++)
        {
            sixlines[i].SetActive(false);
        }
    }
    public void btnCtr()
    {
        // Shows the ratio panel, hides all six figures and shows the one at indexC. The value
        // passed to myCtr is 50 times the CH2 part of the CH1:CH2 ratio: 1:2 gives 100, 2:3 gives
        // 75 and 3:2 gives 33.33.
        bilvText.transform.parent.gameObject.SetActive(true);
        for (int i = 0; i < 6; i++)
        {
            sixlines[i].SetActive(false);
        }
        sixlines[indexC].SetActive(true);
        if (indexC == 0)
        {
            myCtr.CharToIntArray(50);
            bilvText.text = "CH1与CH2频率之比为1:1";
        }
        else if (indexC == 1)
        {
            myCtr.CharToIntArray(100);
            bilvText.text = "CH1与CH2频率之比为1:2";
        }
        else if (indexC == 2)
        {
            myCtr.CharToIntArray(150);
            bilvText.text = "CH1与CH2频率之比为1:3";
        }
        else if (indexC == 3)
        {
            myCtr.CharToIntArray(75);
            bilvText.text = "CH1与CH2频率之比为2:3";
        }
        else if (indexC == 4)
        {
            myCtr.CharToIntArray(33.33f);
            bilvText.text = "CH1与CH2频率之比为3:2";
        }
        else if (indexC == 5)
        {
            myCtr.CharToIntArray(25);
            bilvText.text = "CH1与CH2频率之比为2:1";
        }
        // Advances and wraps, so the seventh click shows figure 0 again.
        indexC++;
        indexC %= 6;
    }
    #endregion

    #region 状态内部类
    /// <summary>
    /// Measuring state: switches to model 1 on entry and back to 0 on exit, forwarding each change
    /// to the scene singleton.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wulishiyan_shiboqi.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wulishiyan_shiboqi.Instance.OnExit();
        }
    }
    #endregion
    #region 按键类
    /// <summary>
    /// Parameterless handler type for anniu's click event.
    /// </summary>
    public delegate void myClickHandle();
    /// <summary>
    /// Relays a pointer click from the EventSystem to PointerClickEts subscribers; the
    /// EventTriggerListener click handler only logs.
    /// </summary>
    class anniu : MonoBehaviour, IPointerClickHandler
    {
        public event myClickHandle PointerClickEts;
        BoxCollider mBoxCollider;
        string name;

        void Start()
        {

            mBoxCollider = GetComponent<BoxCollider>();
            EventTriggerListener.Get(this.gameObject).onClick = delegate (GameObject m)
            {
                Debug.Log("点击电阻箱");
            };
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            print("点击的是");
            OnPointerCLickEts();
        }

        public void OnPointerCLickEts()
        {
            // Skips raising the event when nothing is subscribed.
            if (PointerClickEts != null)
            {
                PointerClickEts();
            }
        }
    }
    #endregion
}
