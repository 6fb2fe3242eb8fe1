/*
 * Runs a Unity lab scene for a Wheatstone bridge. A GameLoop behaviour maps main-menu buttons to
 * sounds, tips and class states, and registers the CeLiang state that starts the measuring mode.
 * The first entry into that mode finds scene objects by path and attaches nested helper
 * components: meter, model switch, resistance boxes, knobs, needle, data cells and UI. Every later
 * entry only resets those helpers. The helpers never call each other; they post string-keyed
 * MessageCenter messages, and the outer class handles them with observers registered once, at the
 * end of the first entry. For example, a knob click sums the knob digits and moves the needle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WxlUnityUtil;
using static WxlHelper;
using WxlButtonAnimator;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class ar_wlsy_huisidengdianqiao_2018424 : MonoBehaviour
{
    /// <summary>
    /// Lazily filled cache behind Instance; the nested state and helper classes reach the outer
    /// object only through it.
    /// </summary>
    private static ar_wlsy_huisidengdianqiao_2018424 m_Instance;
    /// <summary>
    /// 静态属性
    /// </summary>
    public static ar_wlsy_huisidengdianqiao_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                //查找属性脚本的物体
                if (m_Instance == null)
                {
                    // Takes this component from the object named GameLoop and caches it, so later
                    // reads skip the search.
                    m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_huisidengdianqiao_2018424>();
                    if (m_Instance == null)
                    {
                        WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                    }            
                }
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Start registers the CeLiang state that btn_3 later selects. It also keeps the function
    /// buttons hidden and the old camera active until measuring mode opens.
    /// </summary>
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("惠斯登电桥");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        // The key must match the string passed to ChangeState for btn_3.
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        // Clicks on buttons under BtnParent are routed to BtnDo, which chooses by object name.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        // Stays hidden until CeLiang.OnEnter shows it.
        UIParent.SetActive(false);
        ChangeCamera(false);
    }
    GameObject mainBtnParent;
    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }
    CeLiang celiang;
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    //自己脚本中重写这个方法
    public void BtnDo(GameObject obj)
    {
        // Every click first calls BaseState, then acts on the button's name; a name other than
        // btn_1 to btn_4 gets only that call.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                //显示主面板
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                // Only btn_3 selects a named state; the other three buttons pass null.
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                //显示背景知识面板
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("手指按住模型移动到电阻面板上，得到粗测电阻值！");
                break; 
            case "btn_4":
                //显示动手实验面板
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>
                {
                    // Three clips chained the same way, each started from the previous call's
                    // callback.
                    WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                    {
                        WxlManagerCtrl.SoundManager.Play("D (2)");
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;   
        }
    }


    /// <summary>
    /// Separates one-time setup in OnEnter (finding objects, adding components, registering
    /// observers) from the resets done on every entry.
    /// </summary>
    bool m_IsInit;
    public void OnEnter()
    {

        if (!m_IsInit)
        {
            WxlDebug.Debu.Log("进入惠斯登电桥核心功能初始化");
            // AddComponent runs only inside the m_IsInit guard, so each helper is attached once
            // and reused on later entries.
            m_Multimeter = GameObject.Find(m_ShowModelPath +"ModelDo/huisideng 2/Biao").AddComponent<Multimeter>();
            mModel = GameObject.Find(m_ShowModelPath + "ModelDo").AddComponent<Model>();
            mAllBox = new ResistanceBox[3];
            mAllBox[0] = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/Box_1").AddComponent<ResistanceBox>();
            mAllBox[1] = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/Box_2").AddComponent<ResistanceBox>();
            mAllBox[2] = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/Box_3").AddComponent<ResistanceBox>();
            m_KonbScript = new List<Knob>();
            // Only children whose names start with Konb become knobs. They are listed in hierarchy
            // order, and SetKnobUse and SetCurrentRotation index into that order, not into the
            // digit in the name.
            foreach (Transform item in GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1").transform)
            {
                if (item.name.Substring(0, 4).Equals("Konb"))
                {
                    m_KonbScript.Add(item.gameObject.AddComponent<Knob>());
                }
            }
            mPoint = GameObject.Find(m_ShowModelPath + "ModelDo/huisideng 1/PointBox").AddComponent<Point>();
            mInputItem = new List<InputItem>();
            // Every child of DataImage becomes a cell in child order; CheckData reads cells 0 to 4
            // by position.
            foreach (Transform item in GameObject.Find(m_UiPath + "GongNengBtn/DataPanel/DataImage").transform)
            {
                mInputItem.Add(item.gameObject.AddComponent<InputItem>());
            }
            mModelData = new ModelData();
            mUIMangaer = GameObject.Find(m_UiPath + "GongNengBtn").AddComponent<UIManager>();

            // Absolute path with the same prefix as m_ShowModelPath plus ModelDo.
            string tempOnOff_Path = "GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/huisideng 1/";
            onOff_1 = GameObject.Find(tempOnOff_Path + "OnOff_1");
            onOff_2 = GameObject.Find(tempOnOff_Path + "OnOff_2");
            Animator tempOnOff_1_Animator= onOff_1.GetComponent<Animator>();
            Animator tempOnOff_2_Animator = onOff_2.GetComponent<Animator>();
         
            // Clicking either switch logs its name.
            EventTriggerListener.Get(onOff_1).onClick = delegate (GameObject m)
            {
                WxlDebug.Debu.Log("点击开关：",onOff_1.name);
                if (tempOnOff_1_Animator != null)
                {
                    
                }
            }
            ;
            EventTriggerListener.Get(onOff_2).onClick = delegate (GameObject m)
            {
                WxlDebug.Debu.Log("点击开关：", onOff_2.name);
                if (tempOnOff_2_Animator != null)
                {
                   
                }
            }
           ;
        }
      
        // These resets run on every entry, so re-entering the mode starts from knob digits 0, the
        // needle at 270 and an empty data table.
        m_Multimeter.Init();
        mModel.Init();
        for (int i = 0; i < mAllBox.Length; i++)
        {
            mAllBox[i].Init();
        }
        InitAllXuanNiu();
        mPoint.Init();

        for (int i = 0; i < mInputItem.Count; i++)
        {
            mInputItem[i].Init();
        }
        mUIMangaer.Init();
        // BackInit turns off all knob colliders, hides the pointer view and gives camera control
        // back.
        BackInit();
        DongShouInitOrClose(true);
        // Observers are registered only once, after the helpers they use already exist.
        if (!m_IsInit)
        {
            m_IsInit = true;
            CheckData();
            GetTotalData();
            ChangeModel();
            CameraMoveToObj();
            HandOnBack();
            SetPoint();
            SetZero();
        }
    }

    /// <summary>
    /// Leaving measuring mode restores the background scene and the old camera, and locks camera
    /// rotation.
    /// </summary>
    public void OnExit()
    {
        DongShouInitOrClose(false);
    }

    public void Ondetroy()
    {
        WxlDebug.Debu.Log("销毁资源，释放数据");
    }

    GameObject UIParent;

    /// <summary>
    /// 开启或关闭动手实验
    /// </summary>
    public void DongShouInitOrClose(bool _IsInit)
    {
        if (_IsInit)
        {
            WxlDebug.Debu.Log("动手操作初始化成功");
        }
        else
        {
            WxlDebug.Debu.Log("动手操作关闭成功");
        }
        if (WxlManagerCtrl.BGManager != null)
        {
            if (_IsInit)
            {
                WxlManagerCtrl.BGManager.ChangeTheScene(1);
            }
            else
            {
                WxlManagerCtrl.BGManager.ChangeTheScene(WxlManagerCtrl.BGManager.GetStateNumber());
            }
        }
        ChangeCamera(_IsInit);
        CameraCtrl.Intance.SetCmeraRoationCanUse(_IsInit ? true : false);
    }

    public GameObject oldCamrea;
    public GameObject newCamera;
    /// <summary>
    /// Keeps exactly one of the two cameras active.
    /// </summary>
    private void ChangeCamera(bool isShowNew)
    {
        oldCamrea.SetActive(!isShowNew);
       
         newCamera.SetActive(isShowNew);
      
    }

    /// <summary>
    /// Sets every knob back to digit 0 and its start angle of 246 degrees.
    /// </summary>
    public void InitAllXuanNiu()
    {
        for (int i = 0; i < m_KonbScript.Count; i++)
        {
            m_KonbScript[i].Init();
        }
    }

    /// <summary>
    /// Camera targets for the resistance boxes. Note the crossed mapping in CameraMoveToObj: Box_1
    /// goes to R2 and Box_2 goes to R1.
    /// </summary>
    public GameObject R1;
    public GameObject R2;
    public GameObject R3;

    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";



    /// <summary>
    /// Prefix for the model paths used in OnEnter's object searches.
    /// </summary>
    private string m_ShowModelPath = "GameLoop/ModelManager/BaseModel/MoveObj/";
    private string m_KnobEndlPath = "GameLoop/CameraManager/CtrlEndPosition";
    private string m_CameraBasePath = "GameLoop/CameraManager/";
    private string m_UiPath = "GameLoop/UIManager/UI/CanvasMenuCtr/";



    Multimeter m_Multimeter;
    /// <summary>
    /// State object for the measuring mode. Entering shows model 1 and the function buttons, then
    /// runs the main OnEnter, whose first run finds the UI by path, which finds only active
    /// objects. Leaving shows model 0 and hides the function buttons.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wlsy_huisidengdianqiao_2018424.Instance.UIParent.SetActive(true);
            ar_wlsy_huisidengdianqiao_2018424.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wlsy_huisidengdianqiao_2018424.Instance.UIParent.SetActive(false);
            ar_wlsy_huisidengdianqiao_2018424.Instance.OnExit();
        }

    }
    /// <summary>
    /// Switches between the two bridge models, huisideng 1 and huisideng 2. Init always shows
    /// huisideng 2, which holds the meter. The MoveModel message later calls ChangeUseModel(false)
    /// to bring back huisideng 1.
    /// </summary>
    class Model : MonoBehaviour {

        private GameObject m_Model1;
        private GameObject m_Model2;

        private bool mIsInit;
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("模型初始化");
                m_Model1 = transform.Find("huisideng 1").gameObject;
                m_Model2 = transform.Find("huisideng 2").gameObject;
            }
            ChangeUseModel(true);
        }

        public void ChangeUseModel(bool _IsShow)
        {
            m_Model1.SetActive(!_IsShow);
            m_Model2.SetActive(_IsShow);
        }

    }
    GameObject onOff_1, onOff_2;
    /// <summary>
    /// Draggable meter. On release within 1.5 units of EndPosition it snaps onto that spot and
    /// shows its reading. After the 3-second explanation it sends MoveModel with its own name. A
    /// release elsewhere after a successful drop sends it back to where it started.
    /// </summary>
    class Multimeter : MonoBehaviour
    {
        BoxCollider baseBox;
        GameObject basePosition;
        GameObject showNumber;
        GameObject baseNumber;

        GameObject m_ExplainText;
        GameObject mEndPosition;

        bool mIsInit;

        enum EnterState
        {
            Nei,
            Wai,
        }
        /// <summary>
        /// Nei after a drop on EndPosition, Wai otherwise. The meter returns home on a missed
        /// release only when it leaves Nei, so a miss while already Wai leaves it where it was
        /// dropped.
        /// </summary>
        EnterState enterState = EnterState.Wai;
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                // Start pose recorded once before any drag; GuiWei later returns the meter to it.
                basePosition = WxlHelper.BasePosition(gameObject);
                baseBox = GetComponent<BoxCollider>();
                if (baseBox != null)
                {
                    WxlHelper.AddMouseMove(gameObject);
                }
                baseNumber = transform.Find("Base").gameObject;
                showNumber = transform.Find("Show").gameObject;
                m_ExplainText = transform.Find("Explain").gameObject;
                mEndPosition = GameObject.Find("GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/huisideng 2/Di/EndPosition");

                ShowNumber(false);
                WxlHelper.EventTriggerListener.Get(gameObject).onDown = delegate (GameObject m) {
                    // Camera control is turned off on press and back on at release, whatever the
                    // outcome of the drop.
                    WxlManagerCtrl.CameraManager.SetCanDo(false);
                };
                WxlHelper.EventTriggerListener.Get(gameObject).onUp = delegate (GameObject m) {
                    WxlManagerCtrl.CameraManager.SetCanDo(true);
                    // Example: a release 1.2 units from EndPosition snaps the meter, while 1.6
                    // units counts as a miss.
                    if (Vector3.Distance(gameObject.transform.position, mEndPosition.transform.position) <= 1.5f)
                    {
                        if (enterState == EnterState.Wai)
                        {
                            enterState = EnterState.Nei;
                        }
                        ShowNumber(true);
                       
                        // Delayed 0.2 s. The meter is moved under EndPosition's parent and takes
                        // its local position, so it lands exactly where EndPosition sits.
                        Move(mEndPosition);
                     
                        ExplainAnimator(() =>
                        {

                            MessageCenter.msgInstance.SendMessage("MoveModel_2018831640225", gameObject.name);
                        });
                    }
                    else
                    {
                      
                        if (enterState == EnterState.Nei)
                        {
                            enterState = EnterState.Wai;
                            GuiWei();
                        }

                    }
                };
            }
            // Every Init puts the meter back in the Wai state, hides the explanation, shows the
            // base face and returns the meter home.
            enterState = EnterState.Wai;
            m_ExplainText.SetActive(false);
            ShowNumber(false);
            GuiWei();

        }

        public void ExplainAnimator(Action _ToDo)
        {
            StartCoroutine(IeExplainAnimator(_ToDo));
        }

        /// <summary>
        /// Rebind resets the Animator before Play, so a repeated drop plays the clip from its
        /// start. The callback runs 3 s after the text appears, with or without an Animator.
        /// </summary>
        IEnumerator IeExplainAnimator(Action _ToDo)
        {
            m_ExplainText.SetActive(true);
            Animator tempAnimator = m_ExplainText.GetComponent<Animator>();
            if (tempAnimator!=null)
            {
                WxlDebug.Debu.Log("播放数值飘出动画");
                tempAnimator.Rebind();
                tempAnimator.Play("Explain");
            }
            yield return new WaitForSeconds(3);
            _ToDo();
        }

        /// <summary>
        /// 显示数字
        /// </summary>
        void ShowNumber(bool _IsShow)
        {
            baseNumber.SetActive(!_IsShow);
            showNumber.SetActive(_IsShow);
        }

        void GuiWei()
        {
            WxlHelper.GuiWei(gameObject, basePosition);
        }

        void Move(GameObject obj)
        {
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;
                gameObject.transform.localPosition = obj.transform.localPosition;
            }));
        }
    }

    List<Knob> m_KonbScript;
    /// <summary>
    /// A decade knob holding one digit from 0 to 9. Each accepted click adds one (9 wraps to 0) and
    /// adds 36 degrees to the target angle. The starting angle 246 is digit 0, so ten steps make
    /// one full turn.
    /// </summary>
    class Knob : MonoBehaviour
    {
        int m_Data;
        float m_Roation_y = 246;
        float m_TempY;
        BoxCollider m_BoxCollider;
        float m_Speed = 2;
        bool m_IsCanClick = true;

        /// <summary>
        /// The collider reference is set here, after Init, and is then disabled. Any
        /// SetBoxColliderUse call before Start therefore has no effect, and a knob takes clicks
        /// only after SetKnobUse enables it.
        /// </summary>
        void Start()
        {
            Init();
            m_BoxCollider = GetComponent<BoxCollider>();
            m_BoxCollider.enabled = false;
            EventTriggerListener.Get(gameObject).onClick = delegate (GameObject m)
            {
                // Further clicks are ignored until RoationAnimator brings the knob within 2
                // degrees of its target.
                if (m_IsCanClick)
                {
                    m_IsCanClick = false;
                    WxlDebug.Debu.Log("点击了物体：", gameObject);
                    m_Data++;
                    if (m_Data >= 10)
                    {
                        m_Data = 0;
                    }

                    RoationKonb();
                    // The GetTotalData observer ignores the name sent here; it sums every knob
                    // again.
                    MessageCenter.msgInstance.SendMessage("SetAllData_2018831613475", name);
                }

            };
        }
        void Update()
        {
            RoationAnimator();
        }

        public void Init()
        {
            m_Data = 0;
            m_Roation_y = 246;
            InitKonb();
        }

        /// <summary>
        /// Example: 318 + 36 = 354 stays, while 354 + 36 = 390 wraps to 30.
        /// </summary>
        void RoationKonb()
        {
            m_Roation_y = m_Roation_y + 36;
            if (m_Roation_y >= 360)
            {
                m_Roation_y = m_Roation_y - 360;
            }
        }
        public void SetBoxColliderUse(bool _Use)
        {
            if (m_BoxCollider != null)
            {
                m_BoxCollider.enabled = _Use;
            }
        }



        /// <summary>
        /// m_TempY stores the angle read last frame; when it equals the target, nothing runs. If
        /// the current angle is at or past the target, as after a wrap from 354 to 30, the knob
        /// jumps to 1 degree and then climbs. Otherwise it eases toward the target by the fraction
        /// 2 × deltaTime each frame, about 0.032 at 60 fps. Within 2 degrees it snaps onto the
        /// target and accepts clicks again.
        /// </summary>
        void RoationAnimator()
        {
            if (!m_TempY.Equals(m_Roation_y))
            {
                m_TempY = transform.localEulerAngles.y;
                if (m_TempY >= m_Roation_y)
                {
                    m_TempY = 1f;
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, m_TempY, transform.localEulerAngles.z);
                }
                else
                {
                    float s = Mathf.Lerp(m_TempY, m_Roation_y, m_Speed * Time.deltaTime);
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, s, transform.localEulerAngles.z);
                    if (Mathf.Abs(m_TempY - m_Roation_y) <= 2)
                    {
                        m_IsCanClick = true;
                        m_TempY = m_Roation_y;
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, m_Roation_y, transform.localEulerAngles.z);
                    }
                }
            }
        }

        void InitKonb()
        {
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 246, transform.localEulerAngles.z);
        }

        /// <summary>
        /// Place value comes from the name Konb1 (hundred-thousands) down to Konb6 (units); any
        /// other name contributes 0. Example: digits 0,1,4,9,7,0 sum to 14970.
        /// </summary>
        public int GetKonbData()
        {
            int tempData = 0;
            switch (name)
            {
                case "Konb1":
                    tempData = m_Data * 100000;
                    break;
                case "Konb2":
                    tempData = m_Data * 10000;
                    break;
                case "Konb3":
                    tempData = m_Data * 1000;
                    break;
                case "Konb4":
                    tempData = m_Data * 100;
                    break;
                case "Konb5":
                    tempData = m_Data * 10;
                    break;
                case "Konb6":
                    tempData = m_Data;
                    break;
            }
            return tempData;
        }
    }
    ModelData mModelData;
    /// <summary>
    /// Meter needle plus the range button, both moved by WxlLerpAnimator under string keys. mX
    /// holds the last needle target, with 270 as rest. The animators are set up once, and every
    /// Init sends the button to 354 and the needle to 270.
    /// </summary>
    class Point : MonoBehaviour
    {
        bool mIsInit;
        GameObject mPoint;
        public float mX = 270;
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("指针类初始化");
                mPoint = transform.Find("Point").gameObject;
                mMiddleBtn = transform.Find("Change").gameObject;
                mRightBtn = transform.Find("ChangeZero").gameObject;

                #region 指针命令体

                // The animated value becomes the needle's X rotation, starting from 270.
                WxlLerpAnimator.Instance.Init("PointAnimator_2018831147435", 270, 2, 0.3f, (float m) =>
                {
                    mPoint.transform.localEulerAngles = new Vector3(m, 90, 0);
                }, null
                );

                #endregion


                PointResh();
                ButtonRoationAnimator();
            }
            //归零
          
          
            ButtonReshAnimator(354);
            PointRoation(270);
        }

        /// <summary>
        /// Starts the eased motion and records the target in mX, which GetTotalData lowers by 3 per
        /// knob click.
        /// </summary>
        public void PointRoation(float _Value)
        {
            WxlLerpAnimator.Instance.PLay("PointAnimator_2018831147435", _Value);
            mX = _Value;

        }

        void PointResh()
        {
            WxlLerpAnimator.Instance.Init("PointAnimator_2018831147435", 270, 2, 0.3f, (float m) =>
            {
                mPoint.transform.localEulerAngles = new Vector3(m, 90, 0);
            }, null
            );
        }
        GameObject mMiddleBtn, mRightBtn;
        void ButtonRoationAnimator()
        {
            // The middle range button turns about Z, starting at 354.
            WxlLerpAnimator.Instance.Init("2018871029192", 354, 2, 0.3f, (float m) =>
            {
                mMiddleBtn.transform.localEulerAngles = new Vector3(0, 0, m);
            }, null
            );
        }

        /// <summary>
        /// SetPoint passes 354 + 28 × range: range 1 gives 382, range 2 gives 410 and range 3 gives
        /// 438.
        /// </summary>
        public void ButtonReshAnimator(float _Value)
        {
            WxlLerpAnimator.Instance.PLay("2018871029192", _Value);
        }
    }
    ResistanceBox[] mAllBox;
    /// <summary>
    /// A clickable resistance box. Clicks pass through WxlExplosionProofClicks under one key before
    /// BoxName is sent with the box's name. SetBoxColliderCanUse needs Init to have run first,
    /// since the collider is fetched there.
    /// </summary>
    class ResistanceBox : MonoBehaviour
    {
        BoxCollider mBoxCollider;
        bool mIsInit;
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("电阻箱初始化");
                mBoxCollider = GetComponent<BoxCollider>();
                EventTriggerListener.Get(gameObject).onClick = delegate (GameObject m)
                {

                    WxlExplosionProofClicks.Instance.Click("Monitor_2018831153005", () =>
                    {
                        WxlDebug.Debu.Log("点击电阻箱", name);
                        MessageCenter.msgInstance.SendMessage("BoxName_2018821444474", name);
                    });
                   
                };
            }
        }

        public void OnExit()
        {
            SetBoxColliderCanUse(false);
        }

        public void SetBoxColliderCanUse(bool _IsCanUse)
        {
            mBoxCollider.enabled = _IsCanUse;
        }
    }
    /// <summary>
    /// Holds the summed knob value computed in GetTotalData.
    /// </summary>
    class ModelData
    {
        float mDate;

        public float Data
        {
            get { return mDate; }
            set { mDate = value; }
        }

        public void Init()
        {
            Data = 0;
        }
    }
    /// <summary>
    /// Controls for measuring mode: the data-panel toggle, the check and back buttons, and the
    /// pointer view with its range and zero buttons. mState counts range clicks from 0 up to a cap
    /// of 3, and Init sets it back to 0.
    /// </summary>
    class UIManager : MonoBehaviour
    {
        bool mIsInit;
        GameObject mDataPanel;
        Button mDataPanelBtn;
        Text mDataPanelBtnText;
        Button mCheckData;
        Button mBack;
        GameObject m_PointerUI;
        GameObject m_PointerCamera;
        Button mTiaoPoint;
        Button mTiaoZero;
        int mState;

        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("UI界面初始化");
                mDataPanel = transform.Find("DataPanel").gameObject;
                mDataPanelBtn = transform.Find("Button/ShowData").GetComponent<Button>();
                m_PointerUI = transform.Find("PointerShowUI").gameObject;
                m_PointerCamera = GameObject.Find("GameLoop/CameraManager/PointerCamera");
                mDataPanelBtn.onClick.AddListener(() =>
                {
                    if (mDataPanel.activeSelf)
                    {
                        ShowPanel(false);
                    }
                    else
                    {
                        ShowPanel(true);
                    }
                });
                mDataPanelBtnText = mDataPanelBtn.transform.Find("Text").GetComponent<Text>();
                mCheckData = transform.Find("Button/CheckData").GetComponent<Button>();
                mCheckData.onClick.AddListener(() =>
                {
                    MessageCenter.msgInstance.SendMessage("CheckData_2018831424075", "CheckData");
                });
                mBack = transform.Find("Back/Button").GetComponent<Button>();
                mBack.onClick.AddListener(() =>
                {
                    MessageCenter.msgInstance.SendMessage("Back_2018831424145", "mBack");
                    // The back button hides its own parent after sending the message;
                    // CameraMoveToObj shows it again when a box is clicked.
                    SetBackBtnShow(false);
                });
                mTiaoPoint = transform.Find("PointerShowUI/RoationButton").GetComponent<Button>();
                mTiaoPoint.onClick.AddListener(() =>
                {
                    mState++;
                    if (mState >= 3)
                    {
                        mState = 3;
                    }
                    // After the third click every further click sends 3 again.
                    MessageCenter.msgInstance.SendMessage("201887953372", mState);
                });
                mTiaoZero = transform.Find("PointerShowUI/Zero").GetComponent<Button>();
                mTiaoZero.onClick.AddListener(() =>
                {
                    MessageCenter.msgInstance.SendMessage("201887953422", "mTiaoZero");
                });
            }
            ShowPanel(false);
            mState = 0;
        }

        public void Exit()
        {
            ShowPanel(false);
        }

        public void SetBackBtnShow(bool _IsShow)
        {
            mBack.transform.parent.gameObject.SetActive(_IsShow);
        }

        public void ShowPanel(bool _IsShow)
        {
            SetDataPanelShow(_IsShow);
            // The label is chosen from activeSelf after the change, so it always names the action
            // the next click will perform.
            if (mDataPanel.activeSelf)
            {
                SetDataPanelBtnText("关闭数据记录表");
            }
            else
            {
                SetDataPanelBtnText("打开数据记录表");
            }
        }

        void SetDataPanelShow(bool _IsShow)
        {
            mDataPanel.SetActive(_IsShow);
        }

        void SetDataPanelBtnText(string _Text)
        {
            mDataPanelBtnText.text = _Text;
        }

        /// <summary>
        /// The pointer UI and its camera are always shown or hidden together.
        /// </summary>
        public void PointerShow(bool _IsShow)
        {
            m_PointerUI.SetActive(_IsShow);
            m_PointerCamera.SetActive(_IsShow);
        }
    }
    /// <summary>
    /// One cell of the data table. The shown text is compared exactly with an expected string, and
    /// a right or wrong mark is shown.
    /// </summary>
    class InputItem : MonoBehaviour
    {
        bool mIsInit;
        public Text mJinInput;
        public GameObject mRight;
        public GameObject mWrong;

        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mJinInput = transform.Find("Text").GetComponent<Text>();
                mRight = transform.Find("Right").gameObject;
                mWrong = transform.Find("Wrong").gameObject;
            }
            ShowRightWrong(0);
            // This placeholder is not empty, so a cell left untouched is marked wrong by
            // CheckData, not blank.
            mJinInput.text = "请输入";
        }

        public void CheckData(string _Result)
        {
            // Equals is an exact string match, so "14970.0" does not match "14970".
            if (string.IsNullOrEmpty(mJinInput.text))
            {
                ShowRightWrong(0);
            }
            else if (mJinInput.text.Equals(_Result))
            {
                ShowRightWrong(1);
            }
            else
            {
                ShowRightWrong(2);
            }
        }

        /// <summary>
        /// 0 hides both marks, 1 shows right, 2 shows wrong; any other value leaves the marks as
        /// they were.
        /// </summary>
        public void ShowRightWrong(int _Index)
        {
            switch (_Index)
            {
                case 0:
                    ShowRightWrongImage(false, false);
                    break;
                case 1:
                    ShowRightWrongImage(true, false);
                    break;
                case 2:
                    ShowRightWrongImage(false, true);
                    break;
            }
        }

        void ShowRightWrongImage(bool _RightShow, bool _WrongShow)
        {
            mRight.gameObject.SetActive(_RightShow);
            mWrong.gameObject.SetActive(_WrongShow);
        }
    }
    Model mModel;
    Point mPoint;
    /// <summary>
    /// Handles a resistance-box click. It shows the back button, stops camera control and moves the
    /// camera to that box's target. Box_3 also shows the balancing instructions and the pointer
    /// view. Any other name only shows the back button and stops control.
    /// </summary>
    void CameraMoveToObj()
    {
        MessageCenter.msgInstance.RegObserver(this, "BoxName_2018821444474", (m) =>
        {
            WxlDebug.Debu.Log("从BoxName_2018821444474得到信息：", m[0].ToString());
            mUIMangaer.SetBackBtnShow(true);
            WxlManagerCtrl.CameraManager.SetCanDo(false);
            switch (m[0].ToString())
            {
                case "Box_1":
                    CameraCtrl.Intance.CameraMove(R2);

                    CameraCtrl.Intance.SetCmeraRoationCanUse(false);

                    break;
                case "Box_2":
                    CameraCtrl.Intance.CameraMove(R1);
                    CameraCtrl.Intance.SetCmeraRoationCanUse(false);
                    break;
                case "Box_3":
                    WxlTip2.Instance.ShowTip("点击的检流表中间旋钮，调整到10mV位置，点击电阻箱X10旋钮，调节直到指针归零，再次点击检流表中间旋钮，调整到3mV位置，点击电阻箱X1旋钮，调节直到指针归零，以此类推，测出最终数据，填入数据表，验证对错！");
                    CameraCtrl.Intance.SetCmeraRoationCanUse(false);
                    CameraCtrl.Intance.CameraMove(R3);
                    mUIMangaer.PointerShow(true);
                    break;

            }
        }, 1);
    }



    UIManager mUIMangaer;
    /// <summary>
    /// Range chosen with the pointer's middle button: -1 means none yet, otherwise 1 to 3. SetPoint
    /// sets it, and GetTotalData uses it to pick which digit to test.
    /// </summary>
    int currentTemp = -1;
    void ChangeModel()
    {
        // Once the meter has been dropped on the bridge, huisideng 1 is shown again and the tip
        // for reading the arms appears.
        MessageCenter.msgInstance.RegObserver(this, "MoveModel_2018831640225", (m) =>
        {
            WxlDebug.Debu.Log("从MoveModel_2018831640225得到信息：", m[0].ToString());
            mModel.ChangeUseModel(false);
            WxlManagerCtrl.TipManager.ShowTip("逐次点击比例臂R1、比例臂R2、万用表，比例臂R3，查看电阻值，写入数据，计算比例臂Rx，验证是否正确！");
        }, 1);
    }

    List<InputItem> mInputItem;
    void CheckData()
    {
        MessageCenter.msgInstance.RegObserver(this, "CheckData_2018831424075", (m) =>
        {
            WxlDebug.Debu.Log("从CheckData得到信息：", m[0].ToString());
            // Expected answers by cell position, compared as exact strings.
            mInputItem[0].CheckData("5555");
            mInputItem[1].CheckData("5555");
            mInputItem[2].CheckData("14970");
            mInputItem[3].CheckData("14969.6");
            mInputItem[4].CheckData("14969.6");
        }, 1);
    }

    /// <summary>
    /// The back button restores the camera home and BackInit turns off the knobs. currentTemp keeps
    /// its value.
    /// </summary>
    void HandOnBack()
    {
        MessageCenter.msgInstance.RegObserver(this, "Back_2018831424145", (m) =>
        {
            WxlDebug.Debu.Log("点击了动手操作中的返回键");
            WxlManagerCtrl.CameraManager.ReshGuiWei();
            CameraCtrl.Intance.InitPosition();
            BackInit();
        }, 1);
    }

    void BackInit()
    {
        SetKnobUse(0);
        mUIMangaer.PointerShow(false);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        CameraCtrl.Intance.SetCmeraRoationCanUse(true);

    }
    /// <summary>
    /// Handles each knob click. The total is recomputed from all knobs and the needle target drops
    /// by 3 degrees. Below 270 the needle is held at 270 and one digit of the total is read for the
    /// current range. If that digit is 0, SetCurrentRotation lifts the needle back to the range's
    /// start angle.
    /// </summary>
    public void GetTotalData()
    {
        MessageCenter.msgInstance.RegObserver(this, "SetAllData_2018831613475", (m) =>
        {
         
            int tempTotalData = 0;
            for (int i = 0; i < m_KonbScript.Count; i++)
            {
                tempTotalData = tempTotalData + m_KonbScript[i].GetKonbData();
            }
            mModelData.Data = tempTotalData;
            WxlDebug.Debu.Log("得到旋钮的总数：" + mModelData.Data);
            mPoint.mX = mPoint.mX - 3;
            // Example for range 2: the needle starts at 297, so nine clicks bring it to 270 and
            // the tenth would give 267, which is clamped to 270.
            if (mPoint.mX - 270 < 0)
            {
                mPoint.mX = 270;
                //当前选择的旋钮
                int tempCircle = -1;
                switch (currentTemp)
                {
                    case 1:
                        // Example with a total of 14970: range 1 gives 149, range 2 gives 70 / 10
                        // = 7 and range 3 gives 0. Only range 3 would restore the needle, to 288.
                        // With no range chosen the value stays -1 and nothing is restored.
                        tempCircle = (int)mModelData.Data / 100;
                        break;
                    case 2:
                        tempCircle = (int)(mModelData.Data % 100) / 10;
                        break;
                    case 3:
                        tempCircle = (int)(mModelData.Data % 100 % 10);
                        break;
                }
                WxlDebug.Debu.Log("当前旋转圈数：" + tempCircle);
                if (tempCircle == 0)
                {
                    //还原
                    SetCurrentRotation(currentTemp);
                }
            }
            WxlDebug.Debu.Log(mPoint.mX);
            mPoint.PointRoation(mPoint.mX);

        }


        , 1);
    }

    /// <summary>
    /// Turns off every knob's collider, then turns on the one at position _Use − 1 in hierarchy
    /// order. The value 0 leaves all knobs off.
    /// </summary>
    public void SetKnobUse(int _Use = 0)
    {

        for (int i = 0; i < m_KonbScript.Count; i++)
        {
            m_KonbScript[i].SetBoxColliderUse(false);
        }
        if (_Use > 0)
        {
            m_KonbScript[_Use - 1].SetBoxColliderUse(true);
        }
    }

    public void SetPoint()
    {
        MessageCenter.msgInstance.RegObserver(this, "201887953372", (m) =>
        {
            WxlDebug.Debu.Log("SetPoint", m[0]);
            // The payload is the int from the range button, read back through ToString and
            // int.Parse.
            int tempValue = int.Parse(m[0].ToString());
            currentTemp = tempValue;
            SetCurrentRotation(tempValue);

            mPoint.ButtonReshAnimator(354 + tempValue * 28);
        }, 1);
    }

    /// <summary>
    /// Range 1 enables the first knob and moves the needle to 288, range 2 the second knob with
    /// 297, and range 3 the third knob with 288. Negative values and values above 3 change nothing.
    /// </summary>
    public void SetCurrentRotation(int temp)
    {
        if (temp < 0)
        {
            return;
        }
        switch (temp)
        {
            case 1:
                SetKnobUse(1);
                mPoint.PointRoation(288 );
                break;
            case 2:
                SetKnobUse(2);
                mPoint.PointRoation(297);
                break;
            case 3:
                SetKnobUse(3);
                mPoint.PointRoation(288);
                break;
        }
    }

    public void SetZero()
    {
        // The zero button sets the needle to 270, all knobs to digit 0 and the UI back to range 0
        // with the panel closed. Knob colliders and currentTemp are left unchanged.
        MessageCenter.msgInstance.RegObserver(this, "201887953422", (m) =>
        {
            mPoint.Init();
            InitAllXuanNiu();
            mUIMangaer.Init();
        }, 1);
    }
}
