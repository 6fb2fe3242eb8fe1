/*
 * Runs an AR lab exercise in which the user drags a small steel ball onto a cylinder, the ball
 * falls along a tweened path, and two sensor objects on that path report start and end times to
 * this controller. XingHaoJieShouQi fires when a moving ball whose collider is named gangqiu
 * enters it: the emitter reports a random start time and the receiver a random end time, and
 * JiLuShiJian turns each pair into one fall time. Three fall times are averaged, multiplied by a
 * fixed coefficient to give the measured value, and compared with a reference value in a result
 * window, and Check grades the user's typed answer against that value. XiaoGangQiu reads
 * indexJiShu to choose where the ball lands, so the drop path and the timing counter share that
 * state. The measurement UI is shown only while the CeLiang state, entered from the third menu
 * button, is current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using static WxlManagerCtrl;
using UnityEngine.UI;

/// <summary>
/// AR_物理实验_液体粘滞系数
/// </summary>
public class ar_wulishiyan_yetilianzhixishu : MonoBehaviour {
    public GameObject xiaogangqiu;
    //---------------------------------------------------
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    /// <summary>
    /// Cached by the Instance getter so the GameLoop lookup runs only until it first succeeds.
    /// </summary>
    private static ar_wulishiyan_yetilianzhixishu m_Instance;
    //---------------------------------------------------
    private GameObject mainBtnParent;
    private CeLiang celiang;
    //计时部分的对象
    public GameObject[] shanObj;
    public GameObject[] xiaoGangQiu;
    /// <summary>
    /// Start and end stamps reported by the two sensors; their difference is one fall time.
    /// </summary>
    private float StartTime;
    private float OverTime;
    public TextMesh TimeText;
    public GameObject JiSuanChuangKou;
    public Text[] allText;
    public GameObject[] gongShiAni;
    //计数部分
    public int indexJiShu;
    private float t1;
    private float t2;
    private float t3;
    private float tavarage;
    private float cenian;
    private float wucha;
    /// <summary>
    /// Multiplies the average fall time to give the measured value cenian; for an average of about
    /// 40 s this gives about 0.666.
    /// </summary>
    private float zongXiShu = 0.01665f;
    /// <summary>
    /// Reference value that cenian is compared with; wucha holds the absolute gap between them.
    /// </summary>
    private float biaoZhuNianDu = 0.6f;
    public GameObject gongnengList;
    /// <summary>
    /// Lazily finds the component on the GameObject named GameLoop and logs a message if that
    /// object has no such component.
    /// </summary>
    public static ar_wulishiyan_yetilianzhixishu Instance {
        get {
            if (m_Instance == null) {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_yetilianzhixishu>();
                if (m_Instance == null) {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    //-----------------------------------------------
    public ParticleSystem qipao;
    public Text input;
    public GameObject CheckObj;
    public Text CheckData;
    public Text jisuantext;
    /// <summary>
    /// Grades the user's typed answer: it counts as correct only when it lies strictly within 5% of
    /// cenian, and the verdict is shown for half a second.
    /// </summary>
    public void Check() {

        // Nothing happens on an empty entry; a non-numeric entry makes float.Parse throw.
        if (input.text != string.Empty && input.text != null && input.text != string.Empty) {
            float mInput = float.Parse(input.text);
            // Example: cenian 0.666 accepts values between about 0.633 and 0.699. Before a third
            // fall cenian is 0, the range is empty, and every entry is graded wrong.
            if (mInput < cenian * 1.05f && mInput > cenian * 0.95f) {
                CheckData.text = "输入正确";
            } else {
                CheckData.text = "输入错误";
            }
            StartCoroutine(Toresult());
        }
    }
    private IEnumerator Toresult() {
        CheckObj.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        CheckObj.SetActive(false);
    }
    //-----------------------------------------------

    private bool OnlyOne = true;

    /// <summary>
    /// Resets for a new cycle after its first fall: allText[0] keeps the new t1, while the other
    /// texts, the typed answer and the later results are cleared.
    /// </summary>
    private void DiErCiJiIni() {
        //动画部分初始化
        for (int i = 0; i < gongShiAni.Length; i++) {
            gongShiAni[i].SetActive(false);
        }
        //数据初始化
        for (int i = 1; i < allText.Length; i++) {
            allText[i].text = string.Empty;
        }
        input.text = string.Empty;
        t2 = 0;
        t3 = 0;
        tavarage = 0;
        cenian = 0;
        wucha = 0;
    }
    /// <summary>
    /// Full reset: closes the result window, clears every text and result, returns each ball to its
    /// start and restarts the fall counter.
    /// </summary>
    private void ChuangKouIni() {
        input.text = string.Empty;
        JiSuanChuangKou.SetActive(false);
        jisuantext.text = "打开数据";
        for (int i = 0; i < gongShiAni.Length; i++) {
            gongShiAni[i].SetActive(false);
        }
        for (int i = 0; i < allText.Length; i++) {
            allText[i].text = string.Empty;
        }
        t1 = 0;
        t2 = 0;
        t3 = 0;
        tavarage = 0;
        cenian = 0;
        wucha = 0;
        // GetComponent only finds XiaoGangQiu after wodeIni has added it, which is why Start runs
        // wodeIni before this method.
        for (int i = 0; i < xiaoGangQiu.Length; i++) {
            xiaoGangQiu[i].gameObject.GetComponent<XiaoGangQiu>().iniBall();
        }
        indexJiShu = 0;
    }
    /// <summary>
    /// Called by the sensors: a start report only records and shows the time, and an end report
    /// completes one fall and advances the counter.
    /// </summary>
    public void JiLuShiJian(bool isStart, float Totime) {
        if (isStart) {
            StartTime = Totime;
            TimeText.text = "时间是" + StartTime.ToString("0.00") + "s";
        } else {
            OverTime = Totime;
            TimeText.text = "时间是" + OverTime.ToString("0.00") + "s";
            // Cancels any coroutine this component still has running, such as an earlier
            // occurWindows or JiuSuan, before new ones start.
            StopAllCoroutines();
            // Sequence 0→1→2→3→0: the fourth end report wraps to 0, stores no time and only shows
            // the window again, and the next report starts a new cycle at t1.
            indexJiShu++;
            indexJiShu %= 4;
            if (indexJiShu == 1) {
                t1 = OverTime - StartTime;
                allText[0].text = t1.ToString("f2");
                DiErCiJiIni();
            } else if (indexJiShu == 2) {
                t2 = OverTime - StartTime;
                allText[1].text = t2.ToString("f2");
            } else if (indexJiShu == 3) {
                t3 = OverTime - StartTime;
                allText[2].text = t3.ToString("f2");
                caculate();
            }
            StartCoroutine(occurWindows());
        }
    }
    /// <summary>
    /// Example: t1 = t2 = t3 = 40 gives tavarage = 120 × 0.3333 = 39.996, cenian ≈ 0.666 and wucha
    /// ≈ 0.066, shown as 0.67 and 0.07.
    /// </summary>
    private void caculate() {
        tavarage = (t1 + t2 + t3) * 0.3333f;
        cenian = tavarage * zongXiShu;
        wucha = cenian - biaoZhuNianDu;
        if (wucha < 0) {
            wucha = -wucha;
        }
        allText[3].text = tavarage.ToString("f2");
        StartCoroutine(JiuSuan());

    }
    /// <summary>
    /// Shows the formula animation first and fills in the measured value and the error 0.2 s later.
    /// </summary>
    private IEnumerator JiuSuan() {
        gongShiAni[0].SetActive(true);
        yield return new WaitForSeconds(0.2f);
        allText[4].text = cenian.ToString("0.00");
        allText[5].text = wucha.ToString("0.00");
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Shows a tip and opens the result window half a second after each end report.
    /// </summary>
    private IEnumerator occurWindows() {
        WxlManagerCtrl.TipManager.ShowTip("重复3次，计算出小球的平均时间，得到实验结果");
        yield return new WaitForSeconds(0.5f);
        JiSuanChuangKou.SetActive(true);
        jisuantext.text = "关闭数据";
    }
    /// <summary>
    /// Toggles the result window; the button label always names the action a click will perform
    /// next.
    /// </summary>
    public void CloseJiSuanChuangKou() {
        if (JiSuanChuangKou.activeInHierarchy) {
            jisuantext.text = "打开数据";
            JiSuanChuangKou.SetActive(false);
        }else
        {
            jisuantext.text = "关闭数据";
            JiSuanChuangKou.SetActive(true);
        }
    }
    /// <summary>
    /// Returns to the idle state with the window closed, the label reset and the balls back at
    /// their start.
    /// </summary>
    public void Reset() {
        ChuangKouIni();
        JiSuanChuangKou.SetActive(false);
        jisuantext.text="打开数据";
        for (int i = 0; i < xiaoGangQiu.Length; i++) {
            xiaoGangQiu[i].gameObject.GetComponent<XiaoGangQiu>().iniBall();
        }
        indexJiShu = 0;
    }
    public void OpenJiSuanChuangKou() {
        JiSuanChuangKou.SetActive(true);
        jisuantext.text = "关闭数据";
    }
    /// <summary>
    /// Registers the CeLiang state under the name used by BtnDo, routes button clicks from the main
    /// panel to BtnDo and enables the camera.
    /// </summary>
    private void Base() {
        WxlDebug.Debu.Log("动画开始");
        mainBtnParent = base.transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        CameraManager.SetGuiWei(34, 45, 42);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        CameraManager.SetCanDo(true);
        Init();
    }

    private void Start() {
        Base();
        wodeIni();
        ChuangKouIni();
    }
    //----------------------------------------------
    class XingHaoJieShouQi : MonoBehaviour {
        /// <summary>
        /// Role set by wodeIni: the emitter reports a start time and the receiver reports an end
        /// time.
        /// </summary>
        public enum JieChuQi {
            fasheqi = 1,
            jieshouqi = 2
        }
        /// <summary>
        /// Flash mesh; its parent is what actually gets shown and hidden.
        /// </summary>
        private GameObject shanshan;
        private bool indexTrigger;
        private float time;
        private ar_wulishiyan_yetilianzhixishu myWuli;
        //----------------
        private JieChuQi myJieChuQi = JieChuQi.fasheqi;
        private void Awake() {
            // Takes the first child three levels down, so the sensor object needs that hierarchy
            // or Awake throws.
            shanshan = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
            myWuli = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_yetilianzhixishu>();
        }
        public void ChangeJieChuQi(JieChuQi jie) {
            myJieChuQi = jie;
        }
        /// <summary>
        /// Random.Range on ints excludes the upper bound, so start times fall in 10.00–10.99 s and
        /// end times in 50.00–50.99 s, giving fall times of about 39.01–40.99 s.
        /// </summary>
        private void ChanShengSuiJiTime() {
            if (myJieChuQi == JieChuQi.fasheqi) {
                time = Random.Range(1000, 1100) * 0.01f;
                myWuli.JiLuShiJian(true, time);
            } else if (myJieChuQi == JieChuQi.jieshouqi) {
                time = Random.Range(5000, 5100) * 0.01f;
                myWuli.JiLuShiJian(false, time);
            } else {
            }
        }

        void Start() {
            shanshan.transform.parent.gameObject.SetActive(false);
        }
        /// <summary>
        /// Reports the time, then shows the flash. The tween moves the mesh to its own position, so
        /// it serves only as a 0.5 s timer before hiding.
        /// </summary>
        private void ShanAni() {
            ChanShengSuiJiTime();
            shanshan.transform.parent.gameObject.SetActive(true);
            // Without a MeshRenderer no tween starts and the flash stays visible until the object
            // is disabled.
            if (shanshan.GetComponent<MeshRenderer>()) {
                shanshan.transform.DOMove(shanshan.transform.position, 0.5f)
                    .OnComplete(fadeBack);
            }
        }

        private void fadeBack() {
            shanshan.transform.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// Only a ball that is falling counts, so dragging a ball through the sensor does not
        /// record a time.
        /// </summary>
        private void OnTriggerEnter(Collider other) {
            if (other.name == "gangqiu") {
                if (other.GetComponent<XiaoGangQiu>().isMoving) {
                    ShanAni();
                }
            }
        }
        void OnDisable() {
            fadeBack();
        }
    }
    /// <summary>
    /// Drag-and-drop steel ball: releasing it over the dropobj trigger starts a drop; releasing it
    /// anywhere else returns it to its base position.
    /// </summary>
    class XiaoGangQiu : MonoBehaviour {
        private string name;
        private bool isMove = false;
        private float moveSpeed;
        private GameObject nieZi;
        private GameObject basePosition;
        private BoxCollider baseBox;
        private Transform dropDownStartPos;
        public Transform dropDownOverPos;
        public Transform dropDownOverPos2;
        public Transform dropDownOverPos3;
        private bool isCanMove = false;
        /// <summary>
        /// Set true only between the start of the fall and its end; the sensors read it.
        /// </summary>
        public bool isMoving = false;
        //----------------
        public ParticleSystem qipao;
        public ar_wulishiyan_yetilianzhixishu myCtr;
        //-----------------
        public GameObject haha;
        public GameObject wawa;
        /// <summary>
        /// One slot for the move to the drop start and one for each of the three fall targets, so
        /// iniBall can pause whichever tween is playing.
        /// </summary>
        public Tweener[] tweeners = new Tweener[4];

        /// <summary>
        /// Looks up its drop points and the controller by scene object name, so those objects must
        /// exist when the component is added.
        /// </summary>
        private void Awake() {
            basePosition = WxlHelper.BasePosition(this.gameObject);
            name = this.gameObject.name;
            baseBox = this.GetComponent<BoxCollider>();
            nieZi = this.transform.GetChild(0).gameObject;
            if (nieZi) { nieZi.SetActive(false); }
            dropDownStartPos = GameObject.Find("dropDownStartPos").GetComponent<Transform>();
            dropDownOverPos = GameObject.Find("dropDownOverPos").GetComponent<Transform>();
            dropDownOverPos2 = GameObject.Find("dropDownOverPos2").GetComponent<Transform>();
            dropDownOverPos3 = GameObject.Find("dropDownOverPos3").GetComponent<Transform>();
            myCtr = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_yetilianzhixishu>();
            haha = GameObject.Find("haha");
            wawa = GameObject.Find("haha");

        }
        /// <summary>
        /// Puts the ball back at its base, makes it draggable again, clears both movement flags and
        /// pauses any tween still playing.
        /// </summary>
        public void iniBall() {
            if (basePosition) {
                this.gameObject.transform.position = basePosition.transform.position;
            }
            if (this.GetComponent<WxlHelper.MouseMoveObj>()) {
                this.GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(true);
            }
            isCanMove = false;
            isMoving = false;
            for (int i = 0; i < tweeners.Length; i++) {
                if ((tweeners[i] != null) && (tweeners[i].IsPlaying()))
                    tweeners[i].Pause();
            }
        }
        void OnEnable() {
            if (this.baseBox != null) {
                WxlHelper.AddMouseMove(this.baseBox.gameObject);
            }
        }
        /// <summary>
        /// While the ball is pressed, camera control is off and the tongs child is shown; release
        /// decides between dropping and returning.
        /// </summary>
        private void Start() {
            WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = (GameObject m) => {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                Debug.Log(name);
                if (nieZi) { nieZi.SetActive(true); }
            };
            WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = (GameObject m) => {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                Debug.Log(name);
                if (nieZi) { nieZi.SetActive(false); }
                // isCanMove is set only by entering the dropobj trigger, and moveOver and iniBall
                // clear it.
                if (isCanMove) {
                    objMove();
                } else {
                    iniBall();
                }
            };
        }
        /// <summary>
        /// Locks dragging, then moves the ball to the drop start in 1 s before the 2 s fall.
        /// </summary>
        private void objMove() {
            if (nieZi) { nieZi.SetActive(false); }
            this.GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(false);
            tweeners[0] = this.gameObject.transform.DOMove(dropDownStartPos.position, 1)
                .OnComplete(moveToBottom); ;
        }
        private void moveToBottom() {
            #region 动画
            // The drop target depends on which drop this is: 0, 1 or 2 picks one of the three end
            // points. When indexJiShu is 3, the ball falls to the first end point.
            if (myCtr.indexJiShu == 0 || myCtr.indexJiShu == 3) {
                tweeners[1] = this.gameObject.transform.DOMove(dropDownOverPos.transform.position, 2)
                    .OnComplete(moveOver);
            } else if (myCtr.indexJiShu == 1) {
                tweeners[2] = this.gameObject.transform.DOMove(dropDownOverPos2.transform.position, 2)
                    .OnComplete(moveOver);
            } else if (myCtr.indexJiShu == 2) {
                tweeners[3] = this.gameObject.transform.DOMove(dropDownOverPos3.transform.position, 2)
                    .OnComplete(moveOver);
            }
            // Set after the fall tween starts so the sensors along the path react to this ball.
            isMoving = true;
            #endregion

        }
        public void ToBack() {
            this.gameObject.transform.position = basePosition.transform.position;
        }
        /// <summary>
        /// Ends a fall: the ball stays where it landed but can be dragged again, and it needs a new
        /// drop onto dropobj before it will fall again.
        /// </summary>
        private void moveOver() {
            this.GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
            isMoving = false;
        }
        /// <summary>
        /// Arms the drop when the dragged ball reaches the trigger named dropobj.
        /// </summary>
        private void OnTriggerEnter(Collider other) {
            if (other.name == "dropobj") {
                isCanMove = true;
            }
        }
        private void Back() {
        }
        void OnDisable() {
            moveOver();
        }
    }

    //----------------------------------------------
    //--------------------------------
    private class CeLiang : MonoBehaviour, IWxlStateBase {
        public void Init() {
        }
        /// <summary>
        /// Entering the measuring state switches to model 1 and opens the controller's measurement
        /// UI; exiting switches back to model 0.
        /// </summary>
        public void OnEnter() {
            ModelManager.ChangeModel(1);
            ar_wulishiyan_yetilianzhixishu.Instance.OnEnter();
        }
        public void OnExit() {
            ModelManager.ChangeModel(0);
            ar_wulishiyan_yetilianzhixishu.Instance.OnExit();
        }
    }

    //--------------------------------
    //通过view下控件的名字来控制动画
    public void BtnDo(GameObject obj) {
        // Resets the shared base state before every button action.
        ManagerCtrl.BaseState();
        // Each button plays its own sound followed by a matching main track; only btn_3 enters the
        // measuring state, and the others leave any state.
        switch (obj.name) {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("B(1)", () => {
                    WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                });

                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () => {
                    WxlManagerCtrl.SoundManager.Play("Main (2)", null);
                });

                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () => {
                    WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                });

                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("拖动托盘里的小钢球到测量圆筒上，使其掉入圆筒中");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () => {
                    WxlManagerCtrl.SoundManager.Play("Main (4)", null);
                });

                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }
    //-----------------------------------------------
    private void Init() {
    }
    //----------------------------------------------
    public void Ondetroy() {

    }
    /// <summary>
    /// Each entry into the measuring state starts from a full reset and shows the function list.
    /// </summary>
    public void OnEnter() {
        ChuangKouIni();
        gongnengList.SetActive(true);
        if (OnlyOne) {
            OnlyOne = false;
            //计时初始化
            indexJiShu = 0;
        }
    }
    /// <summary>
    /// Leaving hides the function list and clears all recorded times, so a partly finished cycle is
    /// lost.
    /// </summary>
    public void OnExit() {
        gongnengList.SetActive(false);
        ChuangKouIni();
    }
    //------------------------
    private void OnDestroy() {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }
    //--------------------------------
    private void wodeIni() {
        // shanObj[0] becomes the start sensor and shanObj[1] the end sensor; on an active object
        // AddComponent runs Awake at once.
        shanObj[0].gameObject.AddComponent<XingHaoJieShouQi>();
        shanObj[0].GetComponent<XingHaoJieShouQi>().ChangeJieChuQi(XingHaoJieShouQi.JieChuQi.fasheqi);
        shanObj[1].gameObject.AddComponent<XingHaoJieShouQi>();
        shanObj[1].GetComponent<XingHaoJieShouQi>().ChangeJieChuQi(XingHaoJieShouQi.JieChuQi.jieshouqi);
        TimeText.text = string.Empty;
        for (int i = 0; i < xiaoGangQiu.Length; i++) {
            // Adds the ball behaviour at runtime; ChuangKouIni relies on it being present.
            xiaoGangQiu[i].gameObject.AddComponent<XiaoGangQiu>();
        }
        gongnengList.SetActive(false);
    }
    //-----------------------
}
