/*
 * Runs an air-track collision lab in Unity. One component on the GameLoop object does three
 * things: it registers the menu and sound buttons and an experiment state, and it holds the shared
 * masses and speeds. The nested classes reach these through the static Instance. The first setup
 * of the experiment state attaches components to the two sliders and two light gates, and builds a
 * Model of five fixed data rows, a ShowDataUI table and a Monitor display. It then routes gate
 * triggers to the monitor through MessageCenter. Pressing and releasing slider 1 launches it. The
 * collision handlers set the post-collision speeds, and slider 2's endDo event reveals the next
 * row, whose answers CheckData compares with the user's input.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static WxlHelper;
using WxlFrame;
using WxlIOHelper;
using WxlDebug;

/// <summary>
/// 气垫导轨实验
/// </summary>
public class ar_wlsy_qidiandaogui_2018424 : MonoBehaviour
{
    #region Instance
    /// <summary>
    /// Cached on first access of Instance. The lookup runs only while the cache is null, so a
    /// lookup that failed is tried again on the next access.
    /// </summary>
    private static ar_wlsy_qidiandaogui_2018424 m_Instance;
    public static ar_wlsy_qidiandaogui_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_qidiandaogui_2018424>();
                if (m_Instance == null)
                {
                    Debug.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    #endregion

    #region RuningState
    /// <summary>
    /// Tracks slider 1's mass setting, and each ChangeHuaKuai call flips it. Afterwards, State2
    /// means 250 g with ShowData (2) visible, and State1 means 200 g with ShowData (1) visible.
    /// </summary>
    public enum HuaKuaiState
    {
        State1,
        State2,
    }
    private HuaKuaiState runingState;
    public HuaKuaiState RuningState
    {
        get
        {
            return runingState;
        }
        set
        {
            runingState = value;
        }
    }
    #endregion
    #region 实验
    /// <summary>
    /// Every HuaKuai.Update checks this flag. It is true only between ShiYanGuoCheng.OnEnter and
    /// OnExit, so outside the experiment Update leaves the sliders untouched.
    /// </summary>
    private bool shiYanIsStart = false;
    public GameObject endObj;
    public GameObject ShiYanBtnPanel;
    public GameObject HuaKuai1;
    public GameObject HuaKuai2;
    private HuaKuai[] huakuai;
    public GameObject GuangDianMen1;
    public GameObject GuangDianMen2;
    private GuangDianMen[] guangDianMen;
    public GameObject ShowDataPanel;
    public TextMesh huaKuai1Text;
    public TextMesh dianMen1;
    public TextMesh dianMen2;
    public int mCount;
    private ShowDataUI mShowDataUI;
    private Monitor mMonitor;
    private Model mModel;

    void Start()
    {
        #region 基本数据
        WxlManagerCtrl.CameraManager.SetGuiWei(22, 30, 42);//视角位置
        WxlManagerCtrl.UIManager.SetMainName("气垫导轨");//主标题
        SoundBtnInit();//语音按钮
        #endregion
        #region 状态机注册
        // This key must match the name BtnDo passes to ChangeState for btn_3.
        WxlClassStateManager.Instance.AddState("ShiYanGuoCheng", WxlUtil.ManagerIntance<ShiYanGuoCheng>());
        #endregion
        #region 注册主面板按钮
        DraButtonManager.AddButtonParent(transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject, BtnDo);
        #endregion
    }

    /// <summary>
    /// Name of the last collider a gate reported. PushHuakuai and the reset path clear it, so the
    /// first gate reading of a new run is never dropped as a repeat.
    /// </summary>
    string tempColiderName;
    public GameObject Panel2BtnParent;
    public GameObject Panel4BtnParent;

    /// <summary>
    /// Every main-menu press calls BaseState first. Then btn_1, btn_2 and btn_4 leave the current
    /// class state while btn_3 enters the experiment; any other name gets only the BaseState call.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                break;
            case "btn_2":
                WxlClassStateManager.Instance.ChangeState(null);
                // Each clip starts from the previous clip's completion callback, so Main (2), B
                // (2), B (3) and B (4) play one after another.
                WxlManagerCtrl.SoundManager.Play("Main (2)", delegate
                {
                    WxlManagerCtrl.SoundManager.Play("B (2)", delegate
                                {
                                    WxlManagerCtrl.SoundManager.Play("B (3)", delegate
                                        {
                                            WxlManagerCtrl.SoundManager.Play("B (4)", null);
                                        });
                                });
                });
                break;
            case "btn_3":
                WxlClassStateManager.Instance.ChangeState("ShiYanGuoCheng");
                WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                WxlManagerCtrl.TipManager.ShowTip("按住左边第一个滑块，确定初始速度，松开。");
                // The scene switch is optional: without a BGManager the experiment still starts,
                // with the clip and tip.
                if (WxlManagerCtrl.BGManager != null)
                {
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();
                }
                break;
            case "btn_4":
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.SoundManager.Play("Main (4)", delegate
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)", delegate
                        {
                            WxlManagerCtrl.SoundManager.Play("D (2)", null);
                        });
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Experiment state. Init builds the lab and binds the experiment panel's buttons. OnEnter
    /// shows the panel and enables slider updates, and OnExit undoes both and clears all entered
    /// data.
    /// </summary>
    public class ShiYanGuoCheng : MonoBehaviour, IWxlStateBase
    {
        void Start()
        {
            // Init runs from Unity's Start, so setup happens once per instance of this state
            // component.
            Init();
        }

        public void Init()
        {
            Instance.ShiYanInit();
            // Button names route to the outer component. Check compares the inputs of the revealed
            // rows with the answer columns of the Model.
            DraButtonManager.AddButtonParent(Instance.ShiYanBtnPanel, m =>
            {
                switch (m.name)
                {
                    case "TuiDong":
                        Instance.PushHuakuai();
                        break;
                    case "ChongZhi":
                        Instance.ShiYanInit();
                        break;
                    case "Clean":
                        Instance.CleanData();                        
                        break;
                    case "Change":
                        Instance.ChangeHuaKuai();
                        break;
                    case "Check":
                        Instance.mShowDataUI.CheckData(Instance.mModel.mAllData);
                        break;
                    default:
                        break;
                }
            });
        }
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.ShiYanBtnPanel.SetActive(true);
            Instance.shiYanIsStart = true;

        }
        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.ShiYanBtnPanel.SetActive(false);
            // Stops only coroutines started on this state component. CleanData then resets the
            // table, the positions and the Model cursors.
            this.StopAllCoroutines();
            Instance.shiYanIsStart = false;
            Instance.CleanData();
        }
    }
    private void ShiYanInit()
    {
        // A "ChongZhi" press calls ShiYanInit again: the setup below is done once, so a later call
        // only puts the run back as the first call leaves it.
        if (huakuai != null)
        {
            runingState = HuaKuaiState.State1;
            ChangeHuaKuai();
            CleanData();
            tempColiderName = string.Empty;
            return;
        }
        // First call: the slider and gate components are attached at runtime. Only slider 2's
        // endDo is subscribed, so that slider decides when a run ends.
        HuaKuai1.AddComponent<HuaKuai>();
        HuaKuai2.AddComponent<HuaKuai>();
        huakuai = new HuaKuai[2];
        huakuai[0] = HuaKuai1.GetComponent<HuaKuai>();
        huakuai[1] = HuaKuai2.GetComponent<HuaKuai>();
        huakuai[1].endDo += EndDo;

        GuangDianMen1.AddComponent<GuangDianMen>();
        GuangDianMen2.AddComponent<GuangDianMen>();
        guangDianMen = new GuangDianMen[2];
        guangDianMen[0] = GuangDianMen1.GetComponent<GuangDianMen>();
        guangDianMen[1] = GuangDianMen2.GetComponent<GuangDianMen>();

        runingState = HuaKuaiState.State1;
        ShowDataPanel.SetActive(false);
        // From here HuaKuai1 and HuaKuai2 refer to the ShowData (1) and ShowData (2) panels, which
        // ChangeDataPanel toggles. The sliders stay reachable through the huakuai array.
        HuaKuai1 = ShowDataPanel.transform.Find("ShowData (1)").gameObject;
        HuaKuai2 = ShowDataPanel.transform.Find("ShowData (2)").gameObject;
        ChangeDataPanel(true);
        // ChangeHuaKuai flips State1 to State2, so the first setup leaves slider 1 at 250 g with
        // ShowData (2) selected.
        ChangeHuaKuai();

        mModel = new Model();
        // The Model has to exist before ShowDataUI.Init, which fills its labels from mAllData.
        mShowDataUI = transform.Find("UIManager/UI/CanvasMenuCtr/ShowData/ShowData (2)").gameObject.AddComponent<ShowDataUI>();
        mShowDataUI.Init(mModel.mAllData);

        mMonitor = transform.Find("ModelManager/BaseModel/MoveObj/ModelDo/Monitor").gameObject.AddComponent<Monitor>();
        mMonitor.Init();
        // The handler ignores a repeated sender name, so the same collider passing two gates back to back sets only one
        // monitor value.
        MessageCenter.msgInstance.RegObserver(this, "MonitorShow_20187301544081", m =>
        {
            if (tempColiderName != m[0].ToString() && mModel.State < mModel.mAllData.Count)
            {
                tempColiderName = m[0].ToString();
                WxlDebug.Debu.Log("从光电门接收到消息：", m[0].ToString());
                // mModel.State picks the answer row and mModel.Index picks the value within that
                // row. Index is reset in PushHuakuai and State is advanced by EndDo; once the five
                // rows are used, a run takes no reading, as ShowData reveals no row.
                mMonitor.SetShowNumber(mModel.mAllData[mModel.State][mModel.Index]);
                mModel.Index++;
            }
        }, 1);
    }
    /// <summary>
    /// Puts both gates' labels and both sliders' speed, flags and state back to rest. It runs
    /// before every push, mass change and clean.
    /// </summary>
    void GuiWei()
    {
        guangDianMen[0].Init();
        guangDianMen[1].Init();
        huakuai[0].Init();
        huakuai[1].Init();
    }
    /// <summary>
    /// Also empties the three result lists. Example from State1: runingState becomes State2,
    /// ShowData (1) is hidden, ShowData (2) is shown, and 250 is written to the slider label and to
    /// M1. The next call reverts to 200.
    /// </summary>
    public void ChangeHuaKuai()
    {
        GuiWei();
        ShowDataPanel.SetActive(false);
        CleanPRE();
        switch (runingState)
        {
            case HuaKuaiState.State1:
                runingState = HuaKuaiState.State2;
                ChangeDataPanel(false);
                huakuai[0].Message = 250;
                Instance.M1 = 250;
                break;
            case HuaKuaiState.State2:
                runingState = HuaKuaiState.State1;
                ChangeDataPanel(true);
                huakuai[0].Message = 200;
                Instance.M1 = 200;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Prepares a new run rather than moving anything. The sliders go back to rest, the monitor
    /// shows 0.00 m/s, and gate readings restart at column 0 of the current row. The launch itself
    /// comes from pressing and releasing slider 1.
    /// </summary>
    public void PushHuakuai()
    {
        GuiWei();
        ShowDataPanel.SetActive(false);
        mModel.Index = 0;
        mMonitor.Init();
        tempColiderName = string.Empty;
    }
    /// <summary>
    /// Unlike PushHuakuai, this also empties every answer field, hides every row and sets
    /// Model.State back to 0, so the next run reveals row 0 again.
    /// </summary>
    public void CleanData()
    {
        mShowDataUI.Clean();
        GuiWei();
        ShowDataPanel.SetActive(false);

        mModel.Init();
        mMonitor.Init();
    }
    /// <summary>
    /// true shows the first field and hides the second; false does the reverse.
    /// </summary>
    private void ChangeDataPanel(bool isShow)
    {
        HuaKuai1.SetActive(isShow);
        HuaKuai2.SetActive(!isShow);
    }

    /// <summary>
    /// Raised through slider 2's endDo at its second contact with slider 1 in a run.
    /// </summary>
    void EndDo()
    {
        ShowDataPanel.SetActive(true);
        mShowDataUI.ShowData(mModel.State);
        // State is incremented after ShowData uses it, so the first run reveals row 0. ShowData
        // and the monitor lookup ignore rows past the last one.
        mModel.State++;
    }
    /// <summary>
    /// Slider driven by an integer state. 0 holds it at its start position, and 1 holds it there
    /// while charging at speed 25. 2 moves it along local x on each frame, and 4 pins it at the
    /// recorded end position. Only the object named HuaKuai1 takes pointer input; both sliders
    /// react to collisions.
    /// </summary>
    public class HuaKuai : MonoBehaviour
    {
        private float _Speed;
        private float _Message = 200;
        private TextMesh text;
        public event Action endDo;
        private GameObject basePosition;
        /// <summary>
        /// 0 before the first contact with the other slider and 1 after it. The second contact acts
        /// and sets it back to 0.
        /// </summary>
        private int isClicTwoAgain = 0;
        /// <summary>
        /// Launch guard for slider 1: 0 idle, 1 pressed, 2 launched. Only Init writes 0 here, so a
        /// run allows one press-and-release.
        /// </summary>
        private int isCanDoHuaKuai1OnDown = 0;
        private int state = 0;
        /// <summary>
        /// Start position captured once in Start. States 0 and 1 pin the slider here every frame.
        /// </summary>
        float[] basePsition;
        float[] endPsition;

        /// <summary>
        /// Mass shown on the label in grams. Setting Message or Speed redraws the label; for
        /// example, 200 and 25 give "200g 25m/s".
        /// </summary>
        public float Message
        {
            get
            {
                return _Message;
            }

            set
            {
                _Message = value;
                TextShow();
            }
        }

        public float Speed
        {
            get
            {
                return _Speed;
            }

            set
            {
                _Speed = value;
                TextShow();
            }
        }

        void Start()
        {
            basePsition = new float[3] { gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z };
            text = transform.Find("Show").GetComponent<TextMesh>();
            text.gameObject.SetActive(false);
            basePosition = WxlHelper.CopyObjPosition(gameObject);

            // Pointer handlers go only on the object named HuaKuai1. Slider 2 starts moving only
            // when it is hit.
            if (gameObject.name.Equals("HuaKuai1"))
            {
                WxlHelper.EventTriggerListener.Get(gameObject).onDown = m =>
                {
                    if (isCanDoHuaKuai1OnDown == 0)
                    {
                        isCanDoHuaKuai1OnDown = 1;
                        WxlManagerCtrl.CameraManager.SetCanDo(false);
                        state = 1;
                    }
                };
                // A release counts only after a matching press. While the experiment runs, state 1
                // has written 25 to Speed, so V10 becomes 25 and Move sets state 2.
                WxlHelper.EventTriggerListener.Get(gameObject).onUp = m =>
                {
                    if (isCanDoHuaKuai1OnDown == 1)
                    {
                        isCanDoHuaKuai1OnDown = 2;
                        WxlManagerCtrl.TipManager.ShowTip("等待撞击过程结束，弹出数据面板。点击“关闭数据”再次测量。输入计算结果，点击验证结果，全部正确，实验完成。");
                        WxlManagerCtrl.CameraManager.SetCanDo(true);
                        Instance.V10 = Speed;
                        WxlDebug.Debu.Log("得到初始速度", Instance.V10);
                        Move();
                    }
                };

            }
            // Calling Init here redraws the label now that text is set. Init calls made before
            // Start skip the label, because TextShow checks text for null.
            Init();
        }
        void Update()
        {
            if (ar_wlsy_qidiandaogui_2018424.Instance.shiYanIsStart)
            {
                if (state == 0)
                {
                    gameObject.transform.localPosition = new Vector3(basePsition[0], basePsition[1], basePsition[2]);
                }
                else if (state == 1)
                {
                    // The speed is set again on every held frame, so the initial speed does not
                    // depend on how long the press lasts.
                    Speed = 25;
                    if (Speed >= 30)
                        Speed = 30;
                    TextShow();
                    gameObject.transform.localPosition = new Vector3(basePsition[0], basePsition[1], basePsition[2]);
                }
                else if (state == 2)
                {
                    // The step is per Update, not per second. At Speed 25 it is based on 25/200 =
                    // 0.125 local units, so the travel rate follows the frame rate.
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + WxlHelper.GetFloatPoint(Speed / 200, 3), basePsition[1], basePsition[2]);
                }
                else if (state == 4)
                {
                    // endPsition stays null until the slider records its first stop.
                    if (endPsition != null)
                        gameObject.transform.localPosition = new Vector3(endPsition[0], endPsition[1], endPsition[2]);
                }
            }
        }

        /// <summary>
        /// Speed 0, both flags cleared and state 0, so Update holds the slider at its start
        /// position.
        /// </summary>
        public void Init()
        {
            Speed = 0;
            isClicTwoAgain = 0;
            isCanDoHuaKuai1OnDown = 0;
            state = 0;
            TextShow();//初始化文字
            WxlHelper.SameTransform(gameObject, basePosition);
            Stop();
        }
        private void TextShow()
        {
            if (text != null)
            {
                text.text = (Message) + "g " + (Speed) + "m/s";
            }
        }
        /// <summary>
        /// Switches on the other object's name, so each slider acts in the case that names its
        /// partner. Worked run with V10 = 25: at its first contact slider 2 takes 25 × 0.8 = 20 as
        /// V2 and starts moving. Slider 1 cuts its own 25 to 25 × 0.15 = 3.75 as V1 and keeps
        /// moving. At a second contact slider 1 is pinned and slider 2 raises endDo.
        /// </summary>
        void OnCollisionEnter(Collision collider)
        {
            switch (collider.gameObject.name)
            {
                case "HuaKuai1":
                    if (isClicTwoAgain == 1)
                    {
                        Stop();
                        if (endDo != null)
                            endDo();
                        isClicTwoAgain = 0;
                    }
                    else if (isClicTwoAgain == 0)
                    {
                        Speed = Instance.V10 * 0.8f;
                        Instance.V2 = Speed;
                        Move();
                        isClicTwoAgain = 1;
                    }
                    break;
                case "HuaKuai2":
                    if (isClicTwoAgain == 1)
                    {
                        Stop();
                        endPsition = new float[3] { gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z };
                        state = 4;
                        isClicTwoAgain = 0;
                    }
                    else if (isClicTwoAgain == 0)
                    {
                        Speed = Speed * 0.15f;
                        Instance.V1 = Speed;
                        isClicTwoAgain = 1;
                    }
                    break;
                // Hitting the object named End stops either slider and pins it there, whatever its
                // contact flag.
                case "End":
                    endPsition = new float[3] { gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z };
                    Stop();
                    state = 4;
                    break;
                default:
                    break;
            }
        }
        private void Move()
        {
            state = 2;
        }
        /// <summary>
        /// Only zeroes Speed and leaves state as it is. A slider left in state 2 stays in place
        /// because its step is 0.
        /// </summary>
        private void Stop()
        {
            Speed = 0;
        }
    }
    /// <summary>
    /// Light gate. Its label is hidden and reset to "0m/s", and each trigger entry posts the
    /// entering collider's name on the channel that ShiYanInit's observer turns into a monitor
    /// reading.
    /// </summary>
    public class GuangDianMen : MonoBehaviour
    {
        private TextMesh text;

        void Start()
        {
            text = transform.Find("Show").GetComponent<TextMesh>();
            text.gameObject.SetActive(false);
            Init();
        }

        public void Init()
        {
            if (text != null)
            {
                text.text = (0) + "m/s";
            }
        }

        void OnTriggerEnter(Collider collider)
        {
            MessageCenter.msgInstance.SendMessage("MonitorShow_20187301544081", collider.name);
        }
    }
    /// <summary>
    /// ChangeHuaKuai overwrites M1 with 200 or 250; M2 keeps 200 here.
    /// </summary>
    float m_M1 = 200;//滑块Ⅰ的质量
    float m_M2 = 200;//滑块Ⅱ的质量
    float m_V10;//滑块Ⅰ碰撞前的瞬间的速度vo1
    float m_V20;//滑块Ⅱ碰撞前的瞬间的速度vo2
    float m_V1;//滑块Ⅰ碰撞后的速度v1
    float m_V2;//滑块Ⅱ碰撞后的速度v2
    float m_V;//滑块合并的速度
    /// <summary>
    /// CleanPRE empties these on each mass change, and GetEqualValue averages one list.
    /// </summary>
    List<float> allResult_P = new List<float>();
    List<float> allResult_R = new List<float>();
    List<float> allResult_E = new List<float>();
    #region 属性
    public float M1
    {
        get
        {
            return m_M1;
        }

        set
        {
            m_M1 = value;
        }
    }

    public float M2
    {
        get
        {
            return m_M2;
        }

        set
        {
            m_M2 = value;
        }
    }

    public float V10
    {
        get
        {
            return m_V10;
        }

        set
        {
            m_V10 = value;
        }
    }

    public float V20
    {
        get
        {
            return m_V20;
        }

        set
        {
            m_V20 = value;
        }
    }

    public float V1
    {
        get
        {
            return m_V1;
        }

        set
        {
            m_V1 = value;
        }
    }

    public float V2
    {
        get
        {
            return m_V2;
        }

        set
        {
            m_V2 = value;
        }
    }

    public float V
    {
        get
        {
            return m_V;
        }

        set
        {
            m_V = value;
        }
    }
    #endregion
    #region 公式
    /// <summary>
    /// 完全弹性碰撞的 碰撞前后动量之比
    /// </summary>
    /// <returns></returns>
    public float GetP_ElasticCollision()
    {
        // Momentum after divided by momentum before. With M1 = M2 = 200, V10 = 25, V1 = 3.75 and
        // V2 = 20: (750 + 4000) / 5000 = 0.95. If V10 is 0, the float division gives infinity or
        // NaN rather than throwing.
        return (m_M1 * m_V1 + m_M2 * m_V2) / (m_M1 * m_V10);
    }
    /// <summary>
    /// 完全非弹性碰撞的 碰撞前后动量之比
    /// </summary>
    /// <returns></returns>
    public float GetP_EntirelyElasticCollision()
    {
        // Uses the joint speed V. With both masses 200, V10 = 25 and V = 12.5: 400 × 12.5 / 5000 =
        // 1.
        return ((m_M1 + m_M2) * m_V) / (m_M1 * m_V10);
    }
    /// <summary>
    /// 碰撞过程中的 机械不守恒定律
    /// </summary>
    /// <returns></returns>
    public float GetKineticEnergyLoss()
    {
        // Kinetic energy after over before; the ½ factors cancel. Same run: (200 × 14.0625 + 200 ×
        // 400) / (200 × 625) = 82812.5 / 125000 = 0.6625.
        return (m_M1 * Mathf.Pow(m_V1, 2) + m_M2 * Mathf.Pow(m_V2, 2)) / (m_M1 * Mathf.Pow(m_V10, 2));
    }
    /// <summary>
    /// 弹性碰撞的恢复系数
    /// </summary>
    /// <returns></returns>
    public float GetRecoveryCoefficient()
    {
        // Separation speed over approach speed, with slider 2 starting at rest. Same run: (20 −
        // 3.75) / 25 = 0.65.
        return (m_V2 - m_V1) / m_V10;
    }
    private void ShowData()
    {
        Debug.Log(" M1-- " + m_M1 + " M2-- " + m_M2 + " V10-- " + m_V10 + " V20-- " + m_V20 + " V1-- " + m_V1 + " V2-- " + m_V2 + " V-- " + m_V);
    }
    #endregion

    void CleanPRE()
    {
        allResult_P.Clear();
        allResult_R.Clear();
        allResult_E.Clear();
    }
    /// <summary>
    /// Arithmetic mean. An empty list gives 0/0, which for float is NaN.
    /// </summary>
    float GetEqualValue(List<float> value)
    {
        float result = 0;
        for (int i = 0; i < value.Count; i++)
        {
            result += value[i];
        }
        return result / (value.Count);
    }
    #region 展示数据面板
    //展示、隐藏数据面板
    public class ShowDataUI : MonoBehaviour
    {
        private bool mIsInit;
        public List<GameObject> mShowData;
        private string mBasePath = "TextParent/";
        /// <summary>
        /// Builds the row list only once: TextParent/Text1 to Text5 become rows 0 to 4. Each row's
        /// three labels get columns 0 to 2 of the matching Model row, then Clean hides the rows;
        /// later calls do nothing.
        /// </summary>
        public void Init(Dictionary<int, string[]> mAllData)
        {
            if (!mIsInit)
            {
                mIsInit = true;
                mShowData = new List<GameObject>();
                for (int i = 1; i < 6; i++)
                {
                    mShowData.Add(transform.Find(mBasePath + "Text" + i).gameObject);
                }
                InitShow(mAllData);
                Clean();
            }
            
        }

        private void InitShow(Dictionary<int, string[]> mAllData)
        {
            for (int i = 0; i < 5; i++)
            {
                for (int b = 1; b < 4; b++)
                {
                    mShowData[i].transform.Find("Text (" + b + ")").GetComponent<Text>().text = mAllData[i][b - 1];
                }
            }
        }
        /// <summary>
        /// Indexes outside 0 to 4 are ignored, so a State value past the last row reveals nothing.
        /// </summary>
        public void ShowData(int _Index)
        {
            if (_Index >= 0 && _Index < mShowData.Count)
            {
                mShowData[_Index].SetActive(true);
            }
        }
        /// <summary>
        /// Empties the text of all fifteen input fields, hides their markers and hides every row.
        /// </summary>
        public void Clean()
        {
            for (int i = 0; i < 5; i++)
            {
                for (int b = 1; b < 4; b++)
                {
                    GameObject _Obj = mShowData[i].transform.Find("InputField (" + b + ")").gameObject;
                    _Obj.transform.Find("Text").GetComponentInChildren<Text>(true).text = string.Empty;
                    SetRightWrong(_Obj, 0);
                }
                mShowData[i].SetActive(false);
            }
        }
        /// <summary>
        /// Marks only revealed rows. Field b (1 to 3) is compared with column b + 2, so the answers
        /// are columns 3 to 5. The match is exact string equality: row 0's first field must read
        /// "-0.37", and "-0.370" is marked wrong.
        /// </summary>
        public void CheckData(Dictionary<int, string[]> mAllData)
        {
            for (int i = 0; i < 5; i++)
            {
                if (mShowData[i].activeSelf)
                {
                    for (int b = 1; b < 4; b++)
                    {
                        GameObject _Obj = mShowData[i].transform.Find("InputField (" + b + ")").gameObject;
                        SetRightWrong(_Obj,
                            _Obj.transform.Find("Text").GetComponentInChildren<Text>().text,
                            mAllData[i][b + 2]);
                    }
                }
            }
        }
        void SetRightWrong(GameObject _Obj, string _Text, string _Result)
        {
            WxlDebug.Debu.Log(_Text,_Result);
            // An empty field clears both markers rather than counting as wrong.
            if (string.IsNullOrEmpty(_Text))
            {
                SetRightWrong(_Obj, 0);
            }
            else if (_Text.Equals(_Result))
            {
                SetRightWrong(_Obj, 1);
            }
            else
            {
                SetRightWrong(_Obj, 2);
            }

        }
        void SetRightWrong(GameObject _Obj, int _Result)
        {
            GameObject _Right = _Obj.transform.Find("Right").gameObject;
            GameObject _Wrong = _Obj.transform.Find("Wrong").gameObject;
            // Both markers are hidden first, so 0, or any code other than 1 or 2, leaves the field
            // unmarked.
            _Right.SetActive(false);
            _Wrong.SetActive(false);
            switch (_Result)
            {
                case 0://清空状态
                    _Right.SetActive(false);
                    _Wrong.SetActive(false);
                    break;
                case 1://正确
                    _Right.SetActive(true);
                    break;
                case 2://错误
                    _Wrong.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        public void ShowPanel()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Label for the toggle button, chosen from the panel's current visibility: the close label
        /// while shown, the open label while hidden.
        /// </summary>
        public string ShowBtnText()
        {
            if (gameObject.activeSelf)
            {
                return "关闭数据";
            }
            return "打开数据";
        }
    }
    /// <summary>
    /// Two text displays show the same gate reading with the " m/s" suffix, and clicking the
    /// monitor toggles the large one.
    /// </summary>
    public class Monitor : MonoBehaviour
    {
        private bool mIsInit;
        private TextMesh mNumber;
        private TextMesh mBigNumber;
        private int mState;
        private string mSuffix = " m/s";
        public void Init()
        {
            // The displays are looked up and the click handler is registered only once, but every
            // Init call resets both displays to "0.00 m/s".
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("显示器的内容操作");
                mNumber = transform.Find("Number").GetComponent<TextMesh>();
                mBigNumber = transform.Find("BigNumber").GetComponent<TextMesh>();
                WxlHelper.EventTriggerListener.Get(gameObject).onClick = m =>
                {
                    WxlExplosionProofClicks.Instance.Click(() =>
                    {
                        if (mBigNumber.gameObject.activeSelf)
                        {
                            mBigNumber.gameObject.SetActive(false);
                        }
                        else
                        {
                            mBigNumber.gameObject.SetActive(true);
                        }
                    }, 1);
                };
            }
            SetShowNumber("0.00");
        }
        public void SetShowNumber(string _Data)
        {
            // Nothing is written until Init has found both displays. Example: "27.94" shows as
            // "27.94 m/s".
            if (mNumber != null && mBigNumber != null)
            {
                mNumber.text = _Data + mSuffix;
                mBigNumber.text = _Data + mSuffix;
            }
        }
    }
    /// <summary>
    /// Fixed answer table plus two cursors for the gate observer. State picks the row and rises
    /// once per completed run; Index picks the column and rises once per accepted gate reading.
    /// </summary>
    public class Model
    {
        public Dictionary<int, string[]> mAllData;
        private int mState;
        private int mIndex;
        public int State
        {
            get
            {
                return mState;
            }

            set
            {
                mState = value;
            }
        }

        public int Index
        {
            get
            {
                return mIndex;
            }

            set
            {
                mIndex = value;
            }
        }

        public Model()
        {
            // Five rows of six strings. Columns 0 to 2 fill the table labels, monitor readings
            // start at column 0, and columns 3 to 5 are what CheckData expects.
            mAllData = new Dictionary<int, string[]>();
            mAllData.Add(0, new string[6] { "27.94", "39.38", "37.33", "-0.37", "-0.51", "100.02" });
            mAllData.Add(1, new string[6] { "64.06", "21.30", "85.32", "0.15", "0.24", "99.94" });
            mAllData.Add(2, new string[6] { "45.50", "15.35", "61.31", "-1.11", "-2.19", "101.03" });
            mAllData.Add(3, new string[6] { "51.57", "17.36", "68.78", "-0.34", "-0.25", "99.69" });
            mAllData.Add(4, new string[6] { "78.25", "26.63", "107.73", "-0.32", "0.54", "98.54" });
        }


        public void Init()
        {
            // Back to row 0, column 0; CleanData calls this.
            mState = 0;
            mIndex = 0;
        }
    }
    #endregion
    #endregion
    void OnDestroy()
    {
        WxlClassStateManager.CleanInstance();
    }
    void SoundBtnInit()
    {
        // Each Panel2 button plays one clip with no follow-up. Panel4's handler matches two names
        // but does nothing for any button.
        DraButtonManager.AddButtonParent(Panel2BtnParent, m =>
        {
            switch (m.name)
            {
                case "btn_1 (1)"://功能
                    WxlManagerCtrl.SoundManager.Play("B (1)", null);
                    break;
                case "btn_1 (2)"://演示
                    WxlManagerCtrl.SoundManager.Play("B (2)", null);
                    break;
                case "btn_1 (3)"://演示
                    WxlManagerCtrl.SoundManager.Play("B (3)", null);
                    break;
                case "btn_1 (4)"://实验
                    WxlManagerCtrl.SoundManager.Play("B (4)", null);
                    break;
                default:
                    break;
            }
        });  //主面板有话，选一个！
        DraButtonManager.AddButtonParent(Panel4BtnParent, m =>
        {
            switch (m.name)
            {
                case "btn_1 (1)":
                    break;
                case "btn_1 (2)":
                    break;

                default:
                    break;
            }
        });//子面板有话，选一个
    }
}
