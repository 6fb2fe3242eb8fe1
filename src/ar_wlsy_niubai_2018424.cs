/*
 * Drives an AR scene that times swinging objects. The outer component wires up the menu and sound
 * buttons and switches named states, and the nested CeLiang state runs the measurement. After a
 * BeiCeObj is dragged onto the base, StartCeLiang sets it swinging and arms GuangDianMen.
 * GuangDianMen counts ten passes through its trigger, starts and stops the Computer timer, and
 * writes the next fixed time from Model into the WlsyNiuBaiDataItem panel. Computer stops its own
 * clock at ten times that fixed value. BeiCeObj, GuangDianMen and Computer reach shared objects
 * through the Instance singleton and its private celiang field, so Start must set celiang before
 * their handlers fire.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class ar_wlsy_niubai_2018424 : MonoBehaviour
{
    //脚本单例
    private static ar_wlsy_niubai_2018424 m_Instance;
    //摄像机要移动到的位置
    public GameObject cameraMoveObj;
    //操作牛摆测量物体的状态
    private CeLiang celiang;
    //功能按钮
    public GameObject zhuYiBtn;
    //测出的物体秒数
    public GameObject[] mTheLastData;
    //声音对应的声音按钮物体组
    public GameObject mDSoundParent;
    /// <summary>
    /// The panel that CeLiang.OnEnter resets, GuangDianMen writes times into and YanZhengJieGuo
    /// checks the input against.
    /// </summary>
    public WlsyNiuBaiDataItem mNiuBaiUI;
    //脚本单例方法
    public static ar_wlsy_niubai_2018424 Instance
    {
        get
        {
            // Looks up the component on the object named GameLoop on first access and caches it,
            // so later calls return the cached reference.
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_niubai_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        WxlDebug.Debu.Log("牛摆开始运行");
    }

    /// <summary>
    /// Registers the CeLiang instance under the key "CeLiang" so that BtnDo's
    /// ChangeState("CeLiang") can find it; the nested classes read the same instance back through
    /// Instance.celiang.
    /// </summary>
    void Start()
    {
        //摄像机归位
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 30, 38);
        //设置最上方的名字文本显示
        WxlManagerCtrl.UIManager.SetMainName("牛摆仪");
        //查找当前状态并且创建对应状态操作类
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        //将状态类添加到状态管理中
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        //按钮管理
        DraButtonManager.AddButtonParent(transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject, BtnDo);
        //初始化的时候，可以控制模型旋转
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        //添加声音按钮的点击事件
        DraButtonManager.AddButtonParent(mDSoundParent, (m) =>
        {
            // Sound buttons are matched by object name, and any other child name plays nothing.
            switch (m.name)
            {
                case "btn_1 (1)":
                    WxlManagerCtrl.SoundManager.Play("D (1)");
                    break;
                case "btn_1 (2)":
                    WxlManagerCtrl.SoundManager.Play("D (2)");
                    break;
            }
        });
    }

    /// <summary>
    /// Every menu press first resets the shown tips through BaseState and then dispatches on the
    /// pressed object's name. Only btn_3 enters the CeLiang state; the other buttons change to a
    /// null state.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        //情况全部正在显示的提示
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                //改变状态到概述
                WxlClassStateManager.Instance.ChangeState(null);
                //开启正在运行的提示
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    // This second clip is started from the callback handed to the first Play call,
                    // not straight away.
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                //改变状态到概述
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                //改变状态到测量
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                //开启正在运行的提示
                WxlManagerCtrl.TipManager.ShowTip("按住托盘，把托盘移动到扭摆底座上。");
                //更改 背景
                if (WxlManagerCtrl.BGManager != null)
                {
                    // The background changes only when a BGManager exists; otherwise the state
                    // change still happens.
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();
                }
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)");
                //改变状态到实验
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("牛摆关闭");
    }


    //实验操作类
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        //光电门
        public GuangDianMen guanDianMen;
        /// <summary>
        /// Public so that GuangDianMen can start and stop the timer through Instance.celiang.
        /// </summary>
        public Computer computer;
        //当前模型下的其他的2个被测试的物体
        public List<GameObject> allModelNiuBai;
        //所有被测试的物体数组
        private BeiCeObj[] allBeiCe;
        //当前被选中的物体
        public BeiCeObj runBeiCe;
        //牛摆下托盘，是避测物体停止时候的位置
        private GameObject baseInterface;
        //父物体按钮
        private GameObject gongNengBtn;
        //测量功能
        private Button startCeLiang;
        private Button reCeLiang;
        private Button showData;
        private Button yanZhengJieGuo;
        private Button closeTip;

        private TextMesh bigText;
        /// <summary>
        /// While true, Update copies the Computer timer into bigText every frame.
        /// </summary>
        private bool isShowBigText = true;

        //数据展示界面
        private GameObject showDataPanel;
        /// <summary>
        /// Holds the fixed times and the per-object row indexes; it is created in Start and reset
        /// in OnExit.
        /// </summary>
        public Model mModel;
        //是否已经进行了第一次测量
        private bool isCeLiangOnceOver = false;
        /// <summary>
        /// Together with isCeLiangOnceOver this gates StartCeLiang: after the first start, another
        /// start is accepted only once ReCeLiang has set isReStart again.
        /// </summary>
        private bool isReStart = false;
        /// <summary>
        /// Finds the buttons under the 2D UI path, attaches GuangDianMen and Computer to scene
        /// objects and adds BeiCeObj to the two models. This order matters because the Init call at
        /// the end runs ReCeLiang, which uses allBeiCe, guanDianMen, computer and showDataPanel.
        /// </summary>
        void Start()
        {
            mModel = new Model();
            gongNengBtn = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "GongNengBtn").gameObject;

            //主控界面
            startCeLiang = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "GongNengBtn/StartCeLiang").GetComponent<Button>();
            startCeLiang.onClick.AddListener(StartCeLiang);

            reCeLiang = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "GongNengBtn/ReCeLiang").GetComponent<Button>();
            reCeLiang.onClick.AddListener(ReCeLiang);

            showData = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "GongNengBtn/ShowData").GetComponent<Button>();
            showData.onClick.AddListener(ShowData);

            yanZhengJieGuo = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "GongNengBtn/YanZhengJieGuo").GetComponent<Button>();
            yanZhengJieGuo.onClick.AddListener(YanZhengJieGuo);

            closeTip = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "GongNengBtn/CloseTip").GetComponent<Button>();
            closeTip.onClick.AddListener(WxlManagerCtrl.TipManager.CloseRuningTip);

            guanDianMen = transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "GuangDianMen/Line").gameObject.AddComponent<GuangDianMen>();

            computer = transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "XianShiQi").gameObject.AddComponent<Computer>();
            computer.Init();
            bigText = computer.transform.Find("BigText").GetComponent<TextMesh>();

            showDataPanel = transform.Find("UIManager/" + WxlManagerCtrl.UIManager.Get2DPath() + "ShowData/Surface").gameObject;

            // Pressing the display model toggles the enlarged readout.
            WxlHelper.EventTriggerListener.Get(computer.gameObject).onDown = (m) =>
            {
                SetBigTextShow();
            };

            allModelNiuBai = new List<GameObject>();
            allModelNiuBai.Add(transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "Pan").gameObject);
            allModelNiuBai.Add(transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "Jin").gameObject);
            // allBeiCe follows the order of allModelNiuBai, so index 0 is Pan and index 1 is Jin.
            allBeiCe = new BeiCeObj[allModelNiuBai.Count];
            for (int i = 0; i < allModelNiuBai.Count; i++)
            {
                allModelNiuBai[i].AddComponent<BeiCeObj>();
                allBeiCe[i] = allModelNiuBai[i].GetComponent<BeiCeObj>();
            }

            baseInterface = transform.Find(WxlManagerCtrl.ModelManager.GetModelBasePath() + "DownInterface").gameObject;

            ShowData(false);

            Init();
        }

        void Update()
        {
            if (isShowBigText)
            {
                // Formats the timer to three decimals, so 7.23 is shown as "7.230S".
                bigText.text = computer.GetTime().ToString("0.000") + "S";
            }
        }

        public void SetBigTextShow()
        {
            // Flips the flag and the object together; the tip appears only when the readout is
            // turned on.
            isShowBigText = !isShowBigText;
            bigText.gameObject.SetActive(isShowBigText);

            if (isShowBigText)
            {
               WxlManagerCtrl.TipManager.ShowTip("点击“显示数据”按钮，可以显示测量结果数据。三次测量之后，根据数据计算结果，并输入，点击“验证结果”按钮验证结果是否正确。");
            }
        }

        public void Init()
        {
            // Resets the objects and displays, then hides the button group and clears
            // isCeLiangOnceOver, so the next StartCeLiang counts as a first run while isReStart is
            // left true.
            ReCeLiang();

            if (gongNengBtn != null)
            {
                gongNengBtn.SetActive(false);
            }

            //初始化的时候设置情况，让点击重新测量变成开始测量
            isCeLiangOnceOver = false;
        }

        /// <summary>
        /// Switches to model set 1, shows the button group and clears the result panel. The row
        /// indexes in mModel are not reset here, only in OnExit.
        /// </summary>
        public void OnEnter()
        {
            //模型初始话状态
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            if (gongNengBtn != null)
            {
                gongNengBtn.SetActive(true);
            }
            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.Init();
        }

        public void OnExit()
        {
            Init();
            //模型初始化为概述状态
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            //关闭提示
            WxlManagerCtrl.TipManager.CloseRuningTip();

            // Sets WuState and JinState back to 0, so the next entry fills the tables from the
            // first row again.
            mModel.Init();
        }

        /// <summary>
        /// 设置测量物体是不是显示状态的接口
        /// </summary>
        /// <param name="isShow">是不是显示</param>
        /// <param name="obj">不显示哪一个物体</param>
        public void SetObjShow(bool isShow, GameObject obj = null)
        {
            // The loop starts at 1, so the visibility of allModelNiuBai[0] (Pan) is never changed
            // here; with two models only Jin is toggled. obj is then made visible even when isShow
            // is false.
            for (int i = 1; i < allModelNiuBai.Count; i++)
            {
                allModelNiuBai[i].SetActive(isShow);
            }

            if (obj != null)
            {
                obj.SetActive(true);
            }
        }

        /// <summary>
        /// 获取到当前牛摆下的托盘的状态
        /// </summary>
        public GameObject GetBaseInterface()
        {
            return baseInterface;
        }

        /// <summary>
        /// 开始测量
        /// </summary>
        public void StartCeLiang()
        {
            // On first use isCeLiangOnceOver is false, so the check passes. After a run has
            // started, both flags block further starts until ReCeLiang sets isReStart.
            if (isCeLiangOnceOver && !isReStart) return;

            // runBeiCe must have been released on the base, which sets isCanCeLiang in BeiCeObj's
            // onUp. ReCeLiang makes Pan the default, and Pan still needs that drop.
            if (runBeiCe != null && runBeiCe.GetCanCeLiang())
            {
                runBeiCe.SetRoation(true);
                SetObjShow(false, runBeiCe.gameObject);

                if(!isCeLiangOnceOver)
                {
                    isCeLiangOnceOver = true;
                }

                if(isReStart)
                {
                    isReStart = false;
                }

                // Arms the gate; the counting and timing then happen in
                // GuangDianMen.OnTriggerEnter.
                guanDianMen.SetTriggerStart(true);
                WxlManagerCtrl.TipManager.ShowTip("点击“转动惯量周期测定仪”可放大显示读数。");
            }
        }

        /// <summary>
        /// 重新测量
        /// </summary>
        public void ReCeLiang()
        {
            //标记，点击过一次重新测量
            isReStart = true;

            // Resets every object, the gate and the timer, hides Jin and picks Pan as the default.
            // mModel is not reset, so repeated runs move on to the next stored time.
            for (int i = 0; i < allBeiCe.Length; i++)
            {
                allBeiCe[i].Init();
            }
            guanDianMen.Init();
            
            computer.Init();

            SetObjShow(false);

            // Setting the flag to false and then toggling makes the readout visible. The tip that
            // the toggle shows is closed on the next step, and ShowData(false) then shows the
            // restart hint.
            isShowBigText = false;
            SetBigTextShow();

            WxlManagerCtrl.TipManager.CloseRuningTip();

            runBeiCe = allModelNiuBai[0].GetComponent<BeiCeObj>();
            ShowData(false);
        }

        private void ShowData()
        {
            // Decides by the active state of the panel's parent, which SetSurface switches; if
            // there is no parent, nothing happens.
            if (showDataPanel.transform.parent!=null)
            {
                if(showDataPanel.transform.parent.gameObject.activeSelf)
                {
                    ShowData(false);
                }
                else
                {
                    ShowData(true);
                }
            }
        }

        /// <summary>
        /// 显示数据的接口
        /// </summary>
        public void ShowData(bool _IsShow)
        {
            // Every call closes the running tip first. Hiding the panel also shows the restart
            // hint and resets the button label.
            WxlManagerCtrl.TipManager.CloseRuningTip();
            SetSurface(_IsShow);
            if (_IsShow)
            {
                showData.GetComponentInChildren<Text>().text = "关闭数据";
            }
            else
            {
                showData.GetComponentInChildren<Text>().text = "显示数据";
                WxlManagerCtrl.TipManager.ShowTip("点击“重新测量”按钮可以重新测量。");
            }
        }

        public void YanZhengJieGuo()
        {
            WxlManagerCtrl.TipManager.CloseRuningTip();
            // Compares the typed text with the fixed mModel.mJinResult.
            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.CheckData(mModel.mJinResult);
        }

        public void SetSurface(bool _IsShow)
        {
            if (showDataPanel.transform.parent!=null)
            {
                // The parent of Surface is switched, not Surface itself.
                showDataPanel.transform.parent.gameObject.SetActive(_IsShow);
            }
        }
    }

    //测试的时候需要的数据
    public class BeiCeObj : MonoBehaviour
    {
        //牛摆下托盘，是避测物体停止时候的位置
        private GameObject basePosition;
        //速度
        private float speed;
        /// <summary>
        /// 是不是显示当前测量试验物体
        /// </summary>
        private bool isShowThisObj = false;
        //是不是处于可以旋转的状态
        private bool isRoation = false;
        //临时数据
        private float tempIndex = 0;
        //旋转给的角度
        private float jiaoDu = 90;
        //旋转状态来判断是应该向左还是向右
        private int roationState = 0;

        //金属圆柱的圆盘
        private GameObject pan;

        //是不是可以落盘测量
        private bool isCanCeLiang = false;

        //测量了几次
        private int count = 0;

        public float mEndDate;

        /// <summary>
        /// The base transform is copied before Init, because Init snaps the object back to
        /// basePosition. pan is an optional child found by path, so only objects that have that
        /// child get one.
        /// </summary>
        void Start()
        {
            count = 0;
            if (WxlUtil.Child(this.gameObject, "KongXinYuanZhuTi/Pan") != null)
            {
                pan = WxlUtil.Child(this.gameObject, "KongXinYuanZhuTi/Pan");
                pan.SetActive(false);
            }

            WxlHelper.AddMouseMove(this.gameObject);
            basePosition = WxlHelper.CopyObjPosition(this.gameObject);
            Init();

            // On the first press, this object becomes runBeiCe and the other object is hidden;
            // camera control is turned off while dragging.
            WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = (m) =>
            {
                //是不是处于可显示状态
                if (!isShowThisObj)
                {
                    //将状态设置为显示当前物体
                    isShowThisObj = true;
                    //显示当前物体
                    ar_wlsy_niubai_2018424.Instance.celiang.SetObjShow(false, this.gameObject);
                    //设置当前这一次试验的物体
                    ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe = this.gameObject.GetComponent<BeiCeObj>();
                }

                WxlManagerCtrl.CameraManager.SetCanDo(false);
                if(this.gameObject.name=="Pan")
                {
                    WxlManagerCtrl.TipManager.CloseRuningTip();
                }


            };

            WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = (m) =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                //如果位置移动到与底座位置很近的位置，则自动插到底座上
                if (Vector3.Distance(this.gameObject.transform.position, ar_wlsy_niubai_2018424.Instance.celiang.GetBaseInterface().transform.position) < 1.50f)
                {
                    WxlHelper.SameTransform(this.gameObject, ar_wlsy_niubai_2018424.Instance.celiang.GetBaseInterface());

                    WxlManagerCtrl.CameraManager.CameraMove(ar_wlsy_niubai_2018424.Instance.cameraMoveObj);
                    WxlManagerCtrl.CameraManager.CameraMove(35);

                    ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe = this;

                    // Placing Pan on the base shows the other object so it can be dragged next.
                    // Any other object shows its own pan child and hides allModelNiuBai[0].
                    if (this.gameObject.name == "Pan")
                    {
                        ar_wlsy_niubai_2018424.Instance.celiang.SetObjShow(true, null);
                        WxlManagerCtrl.TipManager.ShowTip("选择任意一个物体，按住拖拽到扭摆底座上，或者直接点击“开始测量”按钮。");
                    }
                    else
                    {
                        pan.SetActive(true);
                        ar_wlsy_niubai_2018424.Instance.celiang.allModelNiuBai[0].SetActive(false);
                        WxlManagerCtrl.TipManager.ShowTip("点击“开始测量”按钮。");
                    }

                    //表示可以测量了
                    isCanCeLiang = true;
                }
                else
                {
                    //设置不能旋转
                    isRoation = false;
                    //表示不能测量
                    isCanCeLiang = false;
                }
            };
        }

        /// <summary>
        /// 固定频率更新
        /// </summary>
        void FixedUpdate()
        {
            //检验是不是应该旋转
            if (isRoation)
            {
                //向左转
                if (roationState == 0)
                {
                    // Each fixed step moves tempIndex by speed until it passes ±jiaoDu, then
                    // reverses direction. At Pan's speed of 4.1, starting from 0, it reaches 90.2
                    // after 22 steps and starts decreasing.
                    tempIndex += speed;
                    if (tempIndex >= jiaoDu)
                    {
                        roationState = 1;
                    }
                }
                else if (roationState == 1)//向右转
                {
                    tempIndex -= speed;
                    if (tempIndex <= -jiaoDu)
                    {
                        roationState = 0;
                    }
                }
                //控制测量物体旋转角度
                this.transform.localEulerAngles = new Vector3(basePosition.transform.localEulerAngles.x, basePosition.transform.localEulerAngles.y + tempIndex, basePosition.transform.localEulerAngles.z);
            }
        }

        void OnDestroy()
        {
            WxlDebug.Debu.Log("被测物体关闭");
            basePosition = null;
        }

        /// <summary>
        /// 设置/重新设置测量的物体状态
        /// </summary>
        public void Init()
        {
            //根据物体名字来设置物体
            switch (this.gameObject.name)
            {
                // Speed is picked by object name; any other name keeps its previous speed, which
                // is 0 by default.
                case "Pan":
                    speed = 4.1f;
                    break;
                case "Jin":
                    speed = 2.15f;
                    break;
            }

            isShowThisObj = false;
            isRoation = false;
            tempIndex = 0;
            jiaoDu = 90;
            roationState = 0;

            // Makes the object visible again and hides its pan child, so an object hidden during a
            // run comes back.
            this.gameObject.SetActive(true);
            if (pan != null)
            {
                pan.SetActive(false);
            }
            isCanCeLiang = false;

            //位置设置到底座上
            WxlHelper.SameTransform(this.gameObject, basePosition);
        }

        /// <summary>
        /// 设置当前实验物体是不是开始旋转
        /// </summary>
        /// <param name="isRoation"></param>
        public void SetRoation(bool isRoation = true)
        {
            this.isRoation = isRoation;
        }

        /// <summary>
        /// 能不能测量 的接口
        /// </summary>
        /// <returns></returns>
        public bool GetCanCeLiang()
        {
            return isCanCeLiang;
        }
    }
    //数据类
    public class Model
    {
        /// <summary>
        /// Index of the next row to fill in mJin or mWu. GuangDianMen raises it up to 2 and stops
        /// there; index 3 holds the extra value shown in the fourth slot.
        /// </summary>
        private int mJinState = 0;
        private int mWuState = 0;

        /// <summary>
        /// Three per-run times followed by a fourth value. Computer multiplies a run time by 10, so
        /// "0.723" becomes 7.23.
        /// </summary>
        public string[] mWu = new string[] { "0.723", "0.724", "0.723", "0.723" };
        //秒数  实验3
        public string[] mJin = new string[] { "1.475", "1.474", "1.475", "1.475" };

        /// <summary>
        /// 结果是什么
        /// </summary>
        public string mJinResult = "6.021";

        public Model()
        {
            Init();
        }

        /// <summary>
        /// 金属圆柱测量的时候状态
        /// </summary>
        public int JinState
        {
            get { return mJinState; }
            set { mJinState = value; }
        }

        public int WuState
        {
            get { return mWuState; }
            set { mWuState = value; }
        }

        public void Init()
        {
            JinState = 0;
            WuState = 0;
        }
    }
    //光电门
    public class GuangDianMen : MonoBehaviour
    {
        private TextMesh text;
        //测量次数
        private int count = 0;
        //是不是开始计时
        private bool mIsStart = false;
        //是不是初始化
        private bool mIsInit = false;

        public void Init()
        {
            // The first call finds TextShow and hides it; later calls only clear its text, reset
            // count and disarm the gate.
            if (!mIsInit)
            {
                mIsInit = true;
                text = transform.Find("TextShow").GetComponent<TextMesh>();
                text.gameObject.SetActive(false);
            }

            if (text != null)
            {
                text.text = string.Empty;
            }

            mIsStart = false;

            count = 0;
        }

        /// <summary>
        /// 开始设置的接口
        /// </summary>
        /// <param name="_IsStart"></param>
        public void SetTriggerStart(bool _IsStart)
        {
            mIsStart = _IsStart;
        }

        void OnTriggerEnter(Collider collider)
        {
            // Only colliders named "Line" count, and only while the gate is armed.
            if (collider.name.Equals("Line") && mIsStart)
            {
                count++;
                //当前测试秒数 的次数
                if (count <= 10)
                {
                    text.text = count + "次";
                }
                //显示测量时间的时候开始计时
                if (count == 1)
                {
                    // The first pass starts the Computer timer.
                    ar_wlsy_niubai_2018424.Instance.celiang.computer.SetStartRecordTime(true);
                }
                //测量结束
                if (count == 10)
                {
                    // The tenth pass disarms the gate, stops the timer and the swinging, and
                    // writes the time for the current row into that row's slot. At row 2 it also
                    // fills slot 3 from index 3 and the row stays at 2; otherwise the row
                    // advances. A fourth Pan run therefore rewrites slot 2.
                    mIsStart = false;
                    ar_wlsy_niubai_2018424.Instance.celiang.computer.SetStartRecordTime(false);
                    //当前实验物体不再晃动
                    ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe.SetRoation(false);

                    switch (ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe.name)
                    {
                        case "Pan":
                            //展示测量出的时间
                            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mPanShowText[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState].text =
                                ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState];
                            //最后的平均值计算
                            if (ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState.Equals(2))
                            {
                                ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mPanShowText[3].text = ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[3];
                            }
                            else
                            {
                                ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState++;
                            }
                            break;
                        case "Jin":
                            ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mJinShowText[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState].text =
                                 ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState];
                            if (ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState.Equals(2))
                            {
                                ar_wlsy_niubai_2018424.Instance.mNiuBaiUI.mJinShowText[3].text = ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[3];
                            }
                            else
                            {
                                ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState++;
                            }
                            break;
                    }

                }
            }
        }
    }
    //显示器
    public class Computer : MonoBehaviour
    {
        //时间计时器
        private float mTime;
        private TextMesh mText;
        //是不是开始测量时间
        private bool mIsStartRecordTime;
        //是不是第一次初始化
        private bool mIsInit = false;

        public void Init()
        {
            // The first call finds TextShow. Every call stops recording, sets the timer to 0 and
            // clears the text.
            if (!mIsInit)
            {
                mIsInit = true;
                mText = transform.Find("TextShow").GetComponent<TextMesh>();
            }
            
            mIsStartRecordTime = false;

            //时间计时器清0
            mTime = 0;

            //文本设置成空
            if (mText != null)
            {
                mText.text = string.Empty;
            }
        }

        void Update()
        {
            if (mIsStartRecordTime)
            {
                // The timer grows by the frame time. Once it reaches ten times the stored value
                // for the current row, it is clamped to that value, the data panel opens and
                // recording stops. For Jin at JinState 0, "1.475" gives 14.75 s.
                mTime += Time.deltaTime;

                #region 应该测量的秒数为多少

                switch (ar_wlsy_niubai_2018424.Instance.celiang.runBeiCe.name)
                {
                    case "Pan":
                        if (mTime >= float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState]) * 10)
                        {
                            mTime = float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mWu[ar_wlsy_niubai_2018424.Instance.celiang.mModel.WuState]) * 10;
                            ar_wlsy_niubai_2018424.Instance.celiang.ShowData(true);
                            mIsStartRecordTime = false;
                        }
                        break;
                    case "Jin":
                        if (mTime >= float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState]) * 10)
                        {
                            mTime = float.Parse(ar_wlsy_niubai_2018424.Instance.celiang.mModel.mJin[ar_wlsy_niubai_2018424.Instance.celiang.mModel.JinState]) * 10;
                            ar_wlsy_niubai_2018424.Instance.celiang.ShowData(true);
                            mIsStartRecordTime = false;
                        }
                        break;
                } 
                #endregion

                // The text updates only while recording, so the frame that clamps the timer writes
                // the final value, for example "14.750 S".
                mText.text = mTime.ToString("0.000") + " S";
            }
        }

        public float GetTime()
        {
            return mTime;
        }

        public void SetStartRecordTime(bool _Start)
        {
            mIsStartRecordTime = _Start;
        }

    }
}
