/*
 * Runs a Unity lab scene in which a circuit switch, a clickable power source and two readout
 * displays produce forward- and reverse-voltage readings, which the learner types into a table
 * that is then checked. A main-menu click reaches BtnDo, which changes state; only the third
 * button enters the measurement state registered in Start. Entering that state shows the model and
 * the panel, then calls the GameLoop OnEnter. On its first run, OnEnter attaches the component
 * classes below to scene objects and registers MessageCenter observers. Clicks on the switch, the
 * source and the bias button then travel as messages to those observers, which write the readouts
 * from the four string arrays that the table check also uses. Each nested component caches its
 * lookups once behind its own mIsInit flag and resets its values on every Init call, so OnEnter
 * must have run before anything calls DouShouInitOrClose or those Init methods.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using static WxlHelper;
using LitJson;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Component expected on the scene object named GameLoop; the nested classes reach its private
/// fields through the Instance property, so it holds the state shared by the switch, the displays,
/// the source and the data table.
/// </summary>
public class ar_wlsy_erjiguan_2018424 : MonoBehaviour
{
    #region 单例设置
    /// <summary>
    /// Filled lazily by Instance. A null result is logged and not stored, so the next access
    /// repeats the search.
    /// </summary>
    private static ar_wlsy_erjiguan_2018424 m_Instance;

    public static ar_wlsy_erjiguan_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // GameObject.Find searches from the scene root and sees only active objects, so
                // GameLoop must be active whenever Instance is first read.
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_erjiguan_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    #endregion
    //动手操作按钮父物体
    private GameObject mainBtnParent;
    //测量状态
    private CeLiang celiang;
    //UI界面
	private GameObject UIParent;
    //初始化
    private bool mIsInit = false;

    //电路开关
    private CircuitToggle mTollge;

    //正向电压设置数值
    private string[] mData1 = { "0.10", "0.40", "0.60", "0.65", "0.70", "0.71", "0.72" };
    /// <summary>
    /// The four arrays are parallel, seven entries each, indexed by the source click count minus
    /// one. In forward mode mData1 goes to Monitor2 (volts) and mData2 to Monitor1 (milliamps);
    /// reverse mode uses mData3 and mData4 the same way. CheakData compares the typed table entries
    /// with these same strings, so the exact text form of a value matters.
    /// </summary>
    private string[] mData2 = { "0.00", "0.00", "1.20", "3.80", "11.20", "14.60", "18.10" };
    private string[] mData3 = { "0", "-5", "-10", "-15", "-20", "-25", "-30" };
    private string[] mData4 = { "0.000", "0.001", "0.001", "0.002", "0.003", "0.004", "0.005" };
    //正电压电流显示
    public Monitor mMonitor1;
    //反电压电流显示
    public Monitor mMonitor2;
    //设置电压界面
    public Ammeter mAmmeter;

    //UI控制
    private UI mUI;
    //显示线父物体
    public GameObject mZhengLine;
    /// <summary>
    /// ChangeModel always keeps exactly one of mZhengLine and mFanLine active, matching the current
    /// bias.
    /// </summary>
    public GameObject mFanLine;
    //地址父物体
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    //运动模式；路径设置
    private string m_ShowModelPath = "GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/";
    private string m_CameraBasePath = "GameLoop/CameraManager/";
    private string m_UiPath = "GameLoop/UIManager/UI/CanvasMenuCtr/";

    #region 场景内程序执行
    /// <summary>
    /// Registers the measurement state under the key CeLiang, which btn_3 later names, and sets
    /// camera and title values before any menu button can be clicked.
    /// </summary>
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
		WxlManagerCtrl.UIManager.SetMainName ("半导体二极管");
		mainBtnParent = transform.Find ("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34f, 197f, 42f);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        // BtnDo is passed as the callback and tells buttons apart only by GameObject name.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
		WxlManagerCtrl.CameraManager.SetCanDo (true);
		//父物体隐藏
		UIParent=transform.Find(base2DPath + "GongNengBtn").gameObject;
		// The function panel stays hidden until CeLiang.OnEnter shows it. That has to happen
		// before OnEnter runs its GameObject.Find on the same panel, because Find skips inactive
		// objects.
		UIParent.SetActive (false);
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }
    #endregion
    #region 按钮事件
    /// <summary>
    /// BaseState runs before every branch, including unmatched names that fall to default. Only
    /// btn_3 passes the CeLiang key; the other buttons call ChangeState without a key.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
		//初始状态清零
		WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            //展示模式
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState();
				WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");

                break;
            //原理操作步骤
            case "btn_2":
                // The second clip is started from the first clip's completion callback, so the two
                // play one after the other rather than overlapping.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () => 
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState();
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("点击“开关”模型，启动电路，点击电流源，确定旋转次数，根据得到的数据，填写数据表！点击“当前电压”按钮，可切换电压状态！");
                // BGManager can be null in this scene, so every use of it is guarded.
                if (WxlManagerCtrl.BGManager != null)
                {
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();
                }
                break;
            //准备操作记录
            case "btn_4":
                // The nested callbacks chain four clips, each starting when the one before it
                // finishes.
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>{
                    WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                   {
                       WxlManagerCtrl.SoundManager.Play("D (2)", () =>
                       {
                           WxlManagerCtrl.SoundManager.Play("D (3)");
                       });
                   });

                    
                });
                WxlClassStateManager.Instance.ChangeState();
                break;  
            default:
                break;
        }
    }
    #endregion
    #region 子功能模块
    //测量状态类
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init() { }
        /// <summary>
        /// The model and the UI must be shown before the GameLoop's OnEnter, because that looks up
        /// the model objects and the UI by path, which finds only active objects.
        /// </summary>
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
			ar_wlsy_erjiguan_2018424.Instance.UIParent.SetActive (true);
            ar_wlsy_erjiguan_2018424.Instance.OnEnter();
        }

        /// <summary>
        /// Mirrors OnEnter in the same order: model 0 comes back, the panel is hidden, and
        /// GameLoop.OnExit resets the components through DouShouInitOrClose(false).
        /// </summary>
        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
			ar_wlsy_erjiguan_2018424.Instance.UIParent.SetActive (false);
            ar_wlsy_erjiguan_2018424.Instance.OnExit();
        }
    } 
    #endregion

    #region 测量体系
    //开关  当前和电压
    public void OnEnter()
    {
        // The first entry adds the component classes to the scene objects; a second AddComponent
        // on a later entry would stack duplicate components. Both guarded blocks check the same
        // flag, and it is flipped only in the second block, so both run on the first call.
        // DouShouInitOrClose sits between them because it calls Init on the components just added.
        if(!mIsInit)
        {
            WxlDebug.Debu.Log("管理器初始化赋值");
            mTollge = GameObject.Find(m_ShowModelPath + "Toggle").AddComponent<CircuitToggle>();
            mMonitor1 = GameObject.Find(m_ShowModelPath + "Monitor1").AddComponent<Monitor>();
            mMonitor2 = GameObject.Find(m_ShowModelPath + "Monitor2").AddComponent<Monitor>();
            mAmmeter = GameObject.Find(m_ShowModelPath + "Ammeter").AddComponent<Ammeter>();
            mUI = GameObject.Find(m_UiPath + "GongNengBtn").AddComponent<UI>();
        }
        DouShouInitOrClose(true);

        if (!mIsInit)
        {
            // The observers below are registered after the first DouShouInitOrClose, so the switch
            // message that CircuitToggle.Init sends during that first call goes out before its
            // observer exists. Ammeter.Init disables the source itself, so the start state is the
            // same either way.
            mIsInit = !mIsInit;

            #region 消息注册

            // Receives mIndex2 from the source's second button. Values 1 to 7 choose a readout for
            // Monitor1, and anything above 7 hits default and leaves the display as it was. For
            // example, the third click sends 3, and Monitor1 shows 0.60mA. A payload that is not
            // an integer makes int.Parse throw.
            MessageCenter.msgInstance.RegObserver(this, "Btn2_20187301034581", m =>
            {
                 WxlDebug.Debu.Log("从AmmeterBtn1接收到消息：", m[0].ToString());
                switch (int.Parse(m[0].ToString()))
                {
                    case 1:
                        mMonitor1.SetText("0.1");
                        break;
                    case 2:
                        mMonitor1.SetText("0.4");
                        break;
                    case 3:
                        mMonitor1.SetText("0.60");
                        break;
                    case 4:
                        mMonitor1.SetText("0.65");
                        break;
                    case 5:
                        mMonitor1.SetText("0.70");
                        break;
                    case 6:
                        mMonitor1.SetText("0.71");
                        break;
                    case 7:
                        mMonitor1.SetText("0.72");
                        break;
                    default:
                        break;
                }
            },1);
            MessageCenter.msgInstance.RegObserver(this, "",  m =>
            {
                WxlDebug.Debu.Log("从AmmeterBtn2接收到消息：", m[0].ToString());
                switch (int.Parse(m[0].ToString()))
                {
                    case 1:
                        mMonitor1.SetText("0.1");
                        break;
                    case 2:
                        mMonitor1.SetText("0.4");
                        break;
                    case 3:
                        mMonitor1.SetText("0.60");
                        break;
                    case 4:
                        mMonitor1.SetText("0.65");
                        break;
                    case 5:
                        mMonitor1.SetText("0.70");
                        break;
                    case 6:
                        mMonitor1.SetText("0.71");
                        break;
                    case 7:
                        mMonitor1.SetText("0.72");
                        break;
                    default:
                        break;
                }
            }, 1);

            //返回主页反馈
            MessageCenter.msgInstance.RegObserver(this, "Back_2018821416324", m =>
            {
                  WxlDebug.Debu.Log("从mBack得到信息：", m[0].ToString());
            }, 1);

            //开关
            MessageCenter.msgInstance.RegObserver(this, "Toggle_2018821432144", m =>
            {
                WxlDebug.Debu.Log("从开关得到信息：", m[0].ToString());
                mAmmeter.SetCanClick(bool.Parse(m[0].ToString()));
            }, 1);
            //MonitorDo反馈
            MessageCenter.msgInstance.RegObserver(this, "Monitor_2018821444474", m =>
            {
                 WxlDebug.Debu.Log("");//空信号
            }, 1);

            //电压切换
            //CurrentBtn  输出消息  索引（1 正向  2 反向）
            MessageCenter.msgInstance.RegObserver(this, "2018871500132", m =>
            {
                WxlDebug.Debu.Log("从正反电压得到信息：", m[0].ToString());
                mMonitor1.Init();
                mMonitor2.Init();
                mAmmeter.Init();
                ChangeModel(m[0].ToString());
            }, 1);
            //电流源改变
            MessageCenter.msgInstance.RegObserver(this, "2018871536272", m =>
            {
                WxlDebug.Debu.Log("从电压源得到信息：", m[0].ToString());
                if (mUI.GetZhengFu())
                {
                    mMonitor2.SetText(mData1[int.Parse(m[0].ToString()) - 1]);
                    mMonitor1.SetText(mData2[int.Parse(m[0].ToString()) - 1]);
                }
                else
                {
                    mMonitor2.SetText(mData3[int.Parse(m[0].ToString()) - 1]);
                    mMonitor1.SetText(mData4[int.Parse(m[0].ToString()) - 1]);
                }
            }, 1);
            #endregion
        }
    }
    public void ChangePanel(float baseDemo)
    {
        WxlDebug.Debu.Log("正向电压数值确定");
    }

    #region 公共
    //切换电压 显示隐藏线

    private void ChangeModel(string _IsZheng)
    {
        // Only the exact string True selects forward wiring. bool.ToString produces True or False,
        // and any other text also shows the reverse line.
        bool reConfirm = _IsZheng.Equals("True");
        mZhengLine.SetActive(reConfirm);
        mFanLine.SetActive(!reConfirm);
    }
    #endregion
    /// <summary>
    /// Runs the same full reset as entry; only the background scene and the log differ.
    /// </summary>
    public void OnExit()
    {
        DouShouInitOrClose(false);
    }
    public void Ondetroy()
    {

    }
    //动手操作初始化
    public void DouShouInitOrClose(bool _IsInit)
    {
        // Both branches reinitialise every component. Only the log text and the background scene
        // chosen depend on the flag. The components must already exist, so this relies on OnEnter
        // having attached them.
        if (_IsInit)
        {
            WxlDebug.Debu.Log("动手操作初始化完成");
        }
        else
        {
            WxlDebug.Debu.Log("动手操作关闭");
        }

        if (WxlManagerCtrl.BGManager != null)
        {
            if (_IsInit)
            {
                WxlManagerCtrl.BGManager.ChangeTheScene(1);
            }
            else
            {
                // On close the background returns to whatever state number BGManager reports,
                // instead of the fixed scene 1 used on entry.
                WxlManagerCtrl.BGManager.ChangeTheScene(WxlManagerCtrl.BGManager.GetStateNumber());
            }
        }
        // CircuitToggle.Init forces the switch off, which sends a false switch message.
        // Ammeter.Init then disables the source collider directly as well.
        mTollge.Init();
        mMonitor1.Init();
        mMonitor2.Init();
        mAmmeter.Init();
        mUI.Init();
        // The wiring follows the bias the UI keeps, which UI.Init does not reset.
        ChangeModel(mUI.GetZhengFu().ToString());
    }
    #endregion

    //场景动画电路开关
    public class CircuitToggle : MonoBehaviour
    {
        /// <summary>
        /// The guard limits collider lookup and click wiring to the first Init; later calls only
        /// force the switch off.
        /// </summary>
        private bool mIsInit = false;
        //开关动画Animator
        private Animator mToggleAnimator;
        //开关碰撞器
        private BoxCollider mBoxCollider;
        //开关状态
        private bool mIsOpen;
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = !mIsInit;

                mToggleAnimator = GetComponent<Animator>();
                mBoxCollider = GetComponent<BoxCollider>();
                // onClick is assigned rather than added, so one handler is active per switch
                // object. Each accepted click flips mIsOpen and plays the matching animation and
                // message.
                EventTriggerListener.Get(gameObject).onClick = m =>
                {
                    //单击按钮只会被执行一次
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        mIsOpen = !mIsOpen;
                        //电路开关打开关闭
                        Play(mIsOpen);
                    });
                };
            }
            // Every Init turns the switch off and replays the close animation, so a restart or a
            // bias change always leaves the circuit open.
            mIsOpen = false;
            Play(mIsOpen);
        }

        //mIsOpen false 是关 
        //     true 是开
        private void Play(bool _Open)
        {
            // The message goes out at once, before the animation finishes, so the source becomes
            // clickable or locked as soon as the switch is clicked.
            if (_Open)
            {
                //通知修改开关可用状态
                MessageCenter.msgInstance.SendMessage("Toggle_2018821432144",true);
                StartCoroutine(ToggleAnimator("Open", () =>
                {
                    
                }));

            }
            else
            {
                //通知修改开关可用状态
                MessageCenter.msgInstance.SendMessage("Toggle_2018821432144", false);
                StartCoroutine(ToggleAnimator("Close", () =>
                {
                       
                }));

            }

        }
        //电路开关动画协程
        private IEnumerator ToggleAnimator(string _AniamtorName,System.Action _EndTodo)
        {
            // Animator.Play starts the named state directly. The callback runs after a fixed one
            // second, whatever the clip's actual length.
            mToggleAnimator.Play(_AniamtorName);
            yield return new WaitForSeconds(1);
            _EndTodo?.Invoke();
        }
    }

    //显示器
    public class Monitor : MonoBehaviour
    {
        /// <summary>
        /// mText and mBigText always receive the same string, so both views of the display stay in
        /// step.
        /// </summary>
        private TextMesh mText;
        private TextMesh mBigText;
        private bool mIsInit = false;

        /// <summary>
        /// The first call finds the child texts and wires the click; every call then sets the
        /// display back to 0.00 with the unit for its name.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = !mIsInit;
                mText = transform.Find("Text").GetComponent<TextMesh>();
                mBigText = transform.Find("TextBig").GetComponent<TextMesh>();
                EventTriggerListener.Get(gameObject).onClick = m =>
                {
                    //单击按钮只会被执行一次
                    WxlExplosionProofClicks.Instance.Click("Monitor_2018821442114",() =>
                    {
                        // Only the display's object name is sent; the observer for this key just
                        // logs it.
                        MessageCenter.msgInstance.SendMessage("Monitor_2018821444474", gameObject.name);
                    });
                };
            }
            SetText("0.00");
        }

        //设置显示数据
        public void SetText(string _Data)
        {
            // The unit depends on the GameObject name: Monitor1 appends mA and Monitor2 appends V,
            // so SetText("0.65") on Monitor2 shows 0.65V. Any other name leaves temp empty and
            // blanks both texts.
            string temp = string.Empty;
            switch (name)
            {
                //电流
                case "Monitor1":
                    temp = _Data+"mA";
                    break;
                //电压
                case "Monitor2":
                    temp = _Data + "V";
                    break;
            }
            mText.text = temp;
            mBigText.text = temp;
        }
    }

    //电压源
    public class Ammeter : MonoBehaviour
    {
        /// <summary>
        /// The guard limits child lookups and click wiring to the first Init; the value reset at
        /// the end of Init runs on every call.
        /// </summary>
        private bool mIsInit = false;

        //正电压按钮
        private GameObject mBtn1;
        //反电压按钮
        private GameObject mBtn2;
        //数据显示
        private TextMesh mText1;
        private TextMesh mText2;
        //正反电压警示文本
        private TextMesh mText3;
        //按钮碰撞器控制
        private BoxCollider mBtn1BoxCollider;
        private BoxCollider mBtn2BoxCollider;
        //索引数据 电压
        private float mData1 = 0;
        private float mData2 = 0;
        //索引  按钮调整次数
        private int mIndex1 = 0;
        private int mIndex2 = 0;
        //电流表碰撞器
        private BoxCollider mBase;
        //点击电流表次数
        private int mBaseCount = 0;
        //电压点击状态显示
        private TextMesh mBigText;
        //警示文本单次显示
        private bool tishiShow = false;
        /// <summary>
        /// Every call zeroes both button counters, the source counter and the texts, and disables
        /// the root collider. The source therefore stays unclickable until the switch message
        /// re-enables it.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = !mIsInit;
                mBtn1 = transform.Find("Btn1").gameObject;
                mBtn2 = transform.Find("Btn2").gameObject;
                mText1 = transform.Find("Text1").GetComponent<TextMesh>();
                mText2 = transform.Find("Text2").GetComponent<TextMesh>();
                mText3 = transform.Find("Text3").GetComponent<TextMesh>();
                mText3.gameObject.SetActive(false);
                mText1.gameObject.SetActive(false);
                mText2.gameObject.SetActive(false);
                
                mBtn1BoxCollider = mBtn1.GetComponent<BoxCollider>();
                mBtn2BoxCollider = mBtn2.GetComponent<BoxCollider>();
                mBase = GetComponent<BoxCollider>();
                mBigText = transform.Find("TextBig").gameObject.GetComponent<TextMesh>();
                //一、点击电压源
                EventTriggerListener.Get(gameObject).onClick = m =>
                {
                    //单击按钮只会被执行一次
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        // The count is capped at 7, the length of the reading arrays. An eighth
                        // click shows the warning, drops back to 7, and sends 7 again, so the
                        // readout does not change.
                        mBaseCount++;
                        if(mBaseCount > 7)
                        {
                            ErroTiShi();
                            mBaseCount = 7;
                        }
                        SetBigText(mBaseCount);
                        MessageCenter.msgInstance.SendMessage("2018871536272", mBaseCount);
                    });
                };

                //二、按钮1
                EventTriggerListener.Get(mBtn1).onClick = m =>
                {
                    //单击按钮只会被执行一次
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        // mIndex1 keeps rising past 7 until the next Init. From then on the switch
                        // hits default and mData1 keeps its last value, 18.1.
                        mIndex1++;
                        switch (mIndex1)
                        {
                            case 1:
                                mData1 = 0f;
                                break;
                            case 2:
                                mData1 = 0f;
                                break;
                            case 3:
                                mData1 = 1.2f;
                                break;
                            case 4:
                                mData1 = 3.8f;
                                break;
                            case 5:
                                mData1 = 11.2f;
                                break;
                            case 6:
                                mData1 = 14.6f;
                                break;
                            case 7:
                                mData1 = 18.1f;
                                break;
                            default:
                                break;
                        }
                        Btn1Roation(mData1);
                        SetTex1(mData1);
                         WxlDebug.Debu.Log("点击按钮1" ,mIndex1,mData1);
                        MessageCenter.msgInstance.SendMessage("Btn1_20187301034241", mIndex1);
                    });
                };

                //三、按钮2
                EventTriggerListener.Get(mBtn2).onClick = m =>
                {
                    //单击按钮只会被执行一次
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        // The counting works as for button 1: past 7, mData2 stays at 18.1 while
                        // mIndex2 keeps growing and is still sent in the message.
                        mIndex2++;
                        switch (mIndex2) 
                        {
                            case 1:
                                mData2 = 0f;
                                break;
                            case 2:
                                mData2 = 0f;
                                break;
                            case 3:
                                mData2 = 1.2f;
                                break;
                            case 4:
                                mData2 = 3.8f;
                                break;
                            case 5:
                                mData2 = 11.2f;
                                break;
                            case 6:
                                mData2 = 14.6f;
                                break;
                            case 7:
                                mData2 = 18.1f;
                                break;
                            default:
                                break;
                        }
                        
                        Btn1Roation(mData2);
                        WxlDebug.Debu.Log("点击按钮2", mIndex2, mData2);
                        MessageCenter.msgInstance.SendMessage("Btn2_20187301034581", mIndex2);
                    });
                };


            }
            // Reset values take effect on every Init, including the calls made after restart and
            // after a bias change.
            mData1 = 0;
            mData2 = 0;
            mIndex1 = 0;
            mIndex2 = 0;
            mBaseCount = 0;
            // The counters are zero here, so both texts show 0.00.
            SetTex1(mIndex1);
            SetTex2(mIndex2);
            SetBigText(mBaseCount);
            SetCanClick(false);
        }

        //用于错误点击警示
        private void ErroTiShi()
        {
            // tishiShow keeps a second Invoke from being queued while the warning is visible.
            // ErroHide is scheduled by its name as a string, so renaming it needs the string
            // changed too.
            if (!tishiShow)
            {
                tishiShow = true;
                mText3.gameObject.SetActive(true);
                Invoke("ErroHide",2);
            }
        }
        private void ErroHide()
        {
            mText3.gameObject.SetActive(false);
            tishiShow = false;
        }
        /// <summary>
        /// 移动相机
        /// </summary>
        public void MoveToThisObj()
        {
            WxlManagerCtrl.CameraManager.CameraMove(Vector3.zero, Vector3.zero);
        }

        //按钮1调整
        private void Btn1Roation(float _Data)
        {
            WxlDebug.Debu.Log("数字1的显示");
        }
        //按钮2调整
        private void Btn2Roation(float _Data)
        {
            WxlDebug.Debu.Log("数字2的显示");
        }

        //显示文本
        public void SetTex1(float _Data)
        {
            // The 0.00 format always gives two decimals, so 1.2f shows as 1.20.
            mText1.text = _Data.ToString("0.00");
        }
        public void SetTex2(float _Data)
        {
            mText2.text = _Data.ToString("0.00");
        }

        private void SetBigText(int _Data)
        {
            mBigText.text = "电源调整第" + _Data + "次";
        }


        /// <summary>
        /// SetCanUse switches the two button colliders, while SetCanClick switches only the
        /// collider on the source object itself.
        /// </summary>
        public void SetCanUse(bool _IsCanDo)
        {
            mBtn1BoxCollider.enabled = _IsCanDo;
            mBtn2BoxCollider.enabled = _IsCanDo;
        }
        public void SetCanClick(bool _IsUse)
        {
            mBase.enabled = _IsUse;
        }
    }
    //UI
    public class UI : MonoBehaviour
    {
        /// <summary>
        /// The guard limits child lookups, listener wiring and input list building to the first
        /// Init. mIsZheng sits outside this reset, so the chosen bias survives a restart.
        /// </summary>
        private bool mIsInit = false;

        //数据记录表面板
        private GameObject mDataPanel;
        //面板按钮
        private Button mDataPanelBtn;
        //按钮文本
        private Text mDataPanelBtnText;
        //记录表中检查按钮
        private Button mCheckData;
        //正反电压切换按钮
        private Button mZhengFu;
        //重做按钮
        private Button mRestart;
        //返回按钮
        private Button mBack;
        //正反电压数据填写的父物体
        private GameObject mZheng;
        private GameObject mFu;
        //填写数据的父物体
        private List<InputItem> mAllInput;
        //正反电压切换状态
        private bool mIsZheng = true;
        /// <summary>
        /// Every call hides the data panel and, through ShowPanel, updates the toggle button's
        /// label. It also clears every right and wrong mark and every typed entry.
        /// </summary>
        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = !mIsInit;
                //数据记录表
                mDataPanel = transform.Find("DataPanel").gameObject;
                mDataPanelBtn = transform.Find("Button/ShowData").GetComponent<Button>();
                //数据记录按钮
                mDataPanelBtn.onClick.AddListener(() => 
                {
                    FxManager.BtnClick(mDataPanelBtn.gameObject, 0.8f, 0.3f);
                    // The action depends on the panel's current activeSelf, so one button both
                    // opens and closes the table.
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
                //检查数据
                mCheckData = transform.Find("Button/CheckData").GetComponent<Button>();
                mCheckData.onClick.AddListener(() =>
                {
                    FxManager.BtnClick(mCheckData.gameObject, 0.8f, 0.3f);
                    CheakData();
                });
                //交替
                mZhengFu = transform.Find("Button/ZhengFuBtn").GetComponent<Button>();
                // The label is looked up once and captured by the listener below, which rewrites
                // it on each switch.
                Text temp = mZhengFu.transform.Find("Text").GetComponent<Text>();
                mZhengFu.onClick.AddListener(() =>
                {
                    WxlDebug.Debu.Log("点击正反切换按钮");
                    FxManager.BtnClick(mZhengFu.gameObject, 0.8f, 0.3f);
                    // The new bias is broadcast first, so the GameLoop observer resets the
                    // displays, the source and the wire lines. Then the switch is reinitialised,
                    // which turns the circuit off.
                    mIsZheng = !mIsZheng;
                    MessageCenter.msgInstance.SendMessage("2018871500132",mIsZheng);
                    if (mIsZheng)
                    {
                        temp.text = "当前电压：正向电压";
                    }
                    else
                    {
                        temp.text = "当前电压：反向电压";
                    }

                    // A nested class can read the outer class's private fields, which is how
                    // mTollge is reached through the singleton.
                    ar_wlsy_erjiguan_2018424.Instance.mTollge.Init();
                });
                
                //返回按钮
                mBack = transform.Find("Back/Button").GetComponent<Button>();
                mBack.onClick.AddListener(() => 
                {
                    MessageCenter.msgInstance.SendMessage("Back_2018821416324", "mBack");
                    FxManager.BtnClick(mBack.gameObject, 0.8f, 0.3f);
                    // The back button hides its own parent, so the whole back group disappears
                    // after one click.
                    SetBackBtnShow(false);
                });

                //重做按钮
                mRestart = transform.Find("Button/Ctrl").GetComponent<Button>();
                mRestart.onClick.AddListener(() => 
                {
                    FxManager.BtnClick(mRestart.gameObject, 0.8f, 0.3f);
                    // Init runs only its reset part here, because mIsInit is already true. Neither
                    // mIsZheng nor the wire lines change, so the bias label and the wiring stay as
                    // they were.
                    Init();
                    ar_wlsy_erjiguan_2018424.Instance.mTollge.Init();
                    ar_wlsy_erjiguan_2018424.Instance.mMonitor1.Init();
                    ar_wlsy_erjiguan_2018424.Instance.mMonitor2.Init();
                    ar_wlsy_erjiguan_2018424.Instance.mAmmeter.Init();
                    ClearAllInput();
                });

                //按钮父物体
                mZheng = transform.Find("DataPanel/Zheng").gameObject;
                mFu = transform.Find("DataPanel/Fu").gameObject;
                //其中正反相同序号相同
                mAllInput = new List<InputItem>();
                //正电压
                foreach (Transform item in mZheng.transform.Find("Inout").transform)
                {
                    mAllInput.Add(item.gameObject.AddComponent<InputItem>());
                }
                //反电压
                foreach (Transform item in mFu.transform.Find("Inout").transform)
                {
                    mAllInput.Add(item.gameObject.AddComponent<InputItem>());
                }
            }
            //面板默认状态以及UI交互物件初始状态
            ShowPanel(false);
            CleanAllRight();
            ClearAllInput();
        }
        /// <summary>
        /// 供Ammeter界面使用，确定数据来源
        /// 
        /// 返回正反电压状态
        /// true 正向
        /// false 负向
        /// </summary>
        public bool GetZhengFu()
        {
            return mIsZheng;
        }
        public void Exit()
        {
            ShowPanel(false);
        }

        /// <summary>
        /// 设置正反向数据填写区显示
        /// </summary>
        /// <param name="_Show">
        /// =0 正向
        /// =1 反向
        /// </param>
        private void SetZhengFuShow(int _Show)
        {
            // 0 shows only the forward entry area and 1 only the reverse one; any other value
            // leaves both as they are.
            switch (_Show)
            {
                case 0:
                    mZheng.SetActive(true);
                    mFu.SetActive(false);
                    break;
                case 1:
                    mZheng.SetActive(false);
                    mFu.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        //重置对错显示
        private void CleanAllRight()
        {
            // On first use InputItem.Init also caches each entry's text and marks; after that it
            // just hides both marks.
            for (int i = 0; i < mAllInput.Count; i++)
            {
                mAllInput[i].Init();
            }
        }
        //获取数据表中的回退按钮
        public void SetBackBtnShow(bool _IsShow)
        {
            // Activation is set on the button's parent, so everything grouped under Back shows or
            // hides together.
            mBack.transform.parent.gameObject.SetActive(_IsShow);
        }

        //对数据进行检查核对
        private void CheakData()
        {
            // Each block of seven entries is checked against one array, with i % 7 as the index
            // within it. For example, entry 9 is compared with mData2[2], which is 1.20, and entry
            // 16 with mData3[2], which is -10.
            for (int i = 0; i < 7; i++)
            {
                mAllInput[i].CheckData(ar_wlsy_erjiguan_2018424.Instance.mData1[i]);
            }

            for (int i = 7; i < 14; i++)
            {
                mAllInput[i].CheckData(ar_wlsy_erjiguan_2018424.Instance.mData2[i%7]);
            }
            for (int i = 14; i < 21; i++)
            {
                mAllInput[i].CheckData(ar_wlsy_erjiguan_2018424.Instance.mData3[i%7]);
            }
            for (int i = 21; i < 28; i++)
            {
                mAllInput[i].CheckData(ar_wlsy_erjiguan_2018424.Instance.mData4[i % 7]);
            }
        }
        //展示面板
        public void ShowPanel(bool _IsShow)
        {
            // The label is taken from the panel's own active flag after setting it, so the label
            // and the panel agree.
            SetDataPanelShow(_IsShow);
            if (!mDataPanel.activeSelf)
            {
                SetDataPanelBtnText("打开数据记录表");
            }
            else
            {
                SetDataPanelBtnText("关闭数据记录表");
            }
        }
        private void SetDataPanelShow(bool _IsShow)
        {
            mDataPanel.SetActive(_IsShow);
        }
        private void SetDataPanelBtnText(string _Text)
        {
            mDataPanelBtnText.text = _Text;
        }

        private void ClearAllInput()
        {
            int Atemp = 0;
            foreach (var item in mAllInput)
            {
                item.ClearThis();
                Atemp++;
            }
         }
    }
    //记录输入框
    public class InputItem : MonoBehaviour
    {
        private bool mIsInit = false;
        //输入框内容
        public Text mJinInput;
        //正确显示数据
        public GameObject mRight;
        public GameObject mWrong;
        public void Init()
        {
            // This caches the text and the two marks once. Every call then hides both marks. The
            // panel is already hidden here, so the search includes inactive objects.
            if (!mIsInit)
            {
                mIsInit = !mIsInit;
                mJinInput = transform.Find("Text").GetComponentInChildren<Text>(true);

                mRight = transform.Find("Right").gameObject;
                mWrong = transform.Find("Wrong").gameObject;
            }
            ShowRightWrong(0);
        }
        /// <summary>
        /// 对答案检查
        /// </summary>
        /// <param name="_Result">检查用的基础数据</param>
        public void CheckData(string _Result)
        {
            // An empty entry gets no mark. Otherwise the comparison is exact string equality, so
            // 1.2 against the expected 1.20 is marked wrong.
            if (string.IsNullOrEmpty(mJinInput.text))
            {
                ShowRightWrong(0);
            }
            else
            {
                if (mJinInput.text.Equals(_Result))
                {
                    ShowRightWrong(1);
                }
                else
                {
                    ShowRightWrong(2);
                }
            }
        }
        /// <summary>
        /// 显示正确与错误与否
        /// </summary>
        /// <param name="_Index"></param>
        public void ShowRightWrong(int _Index)
        {
            // 0 hides both marks, 1 shows only the right mark and 2 shows only the wrong mark; any
            // other value leaves the marks unchanged.
            switch (_Index)
            {
                case 0:
                    mRight.gameObject.SetActive(false);
                    mWrong.gameObject.SetActive(false);
                    break;
                case 1:
                    mRight.gameObject.SetActive(true);
                    mWrong.gameObject.SetActive(false);
                    break;
                case 2:
                    mRight.gameObject.SetActive(false);
                    mWrong.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 清空输入记录
        /// </summary>
        public void ClearThis()
        {
            // After clearing, CheckData sees the text as empty and shows no mark.
            if(mJinInput.text!=null)
            mJinInput.text = null;
        }
    }
}
