/*
 * Controller for the measuring-instrument scene, attached to "GameLoop". It is set up like the
 * base scene, but btn_3 also shows a one-time tip and changes the background. Entering the CeLiang
 * state calls OnEnter. The first time, OnEnter attaches a Weight to every child of AllFaMa and
 * wires the data window and verify buttons; every time, it clears the answers. Dropping a weight
 * near endPosition stacks it on the hook and raises weightCount. SetRulerValue turns that count
 * into a target height, and Update eases the ruler toward it. The verify button compares each
 * typed value with a fixed string and shows a right or wrong mark.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class ar_wlsy_yangshimoliang_2018424 : MonoBehaviour
{
    #region 计量器--杨氏模量
    /// <summary>
    /// 实例
    /// </summary>
    private static ar_wlsy_yangshimoliang_2018424 m_Instance;

    /// <summary>
    /// Resolved from GameLoop on first use and returns null after logging when absent. Weight and
    /// CeLiang both depend on it.
    /// </summary>
    public static ar_wlsy_yangshimoliang_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_yangshimoliang_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// 主按钮的存放的Parent
    /// </summary>
    private GameObject mainBtnParent;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("杨氏模量测量仪");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(22, 45, 42);
        // Created before registration; the key must equal the string used by btn_3's ChangeState.
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        UIParent.SetActive(false);
    }

    /// <summary>
    /// 动画关闭
    /// </summary>
    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// 按钮点击时进行的操作
    /// </summary>
    /// <param name="obj"></param>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                // The second argument is a callback that starts "B (1)", chaining that clip after
                // the main one.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                // WxlTip2 shows each distinct text only once, so clicking btn_3 again does not
                // reopen this tip.
                WxlTip2.Instance.ShowTip("按住并拖动砝码到挂钩上，打开数据，输入正确的测量值！点击“验证数据”" +
                    "按钮，检测数据的准确性！");

                // The background manager is optional here, so the scene still works without it.
                if (WxlManagerCtrl.BGManager != null)
                {
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();  // 更换场景
                }
                break;
            case "btn_4":
                // Each callback starts the next clip, giving Main (4), then D (1) through D (4),
                // in that order.
                WxlManagerCtrl.SoundManager.Play("Main (4)",()=> 
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)",()=> 
                    {
                        WxlManagerCtrl.SoundManager.Play("D (2)",()=> 
                        {
                            WxlManagerCtrl.SoundManager.Play("D (3)",()=> 
                            {
                                WxlManagerCtrl.SoundManager.Play("D (4)");
                            });
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    #endregion

    #region 动画状态 计量器
    /// <summary>
    /// 计量器动画
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }

        /// <summary>
        /// Switches to model 1, reveals the function buttons and then runs the outer OnEnter, which
        /// clears the answers and resets the count.
        /// </summary>
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.UIParent.SetActive(true);
            Instance.OnEnter();
        }

        /// <summary>
        /// Returns to model 0 and calls the outer OnExit, which sends every weight home and resets
        /// the ruler.
        /// </summary>
        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.UIParent.SetActive(false);
            Instance.OnExit();
        }
    }

    /// <summary>
    /// 计量器状态
    /// </summary>
    private CeLiang celiang;

    /// <summary>
    /// 功能按钮的父物体
    /// </summary>
    private GameObject UIParent;

    public GameObject endPosition;

    /// <summary>
    /// One Weight per child of AllFaMa, filled on the first OnEnter.
    /// </summary>
    private Weight[] allWeightScripts;

    /// <summary>
    /// Number of weights now on the hook. It also numbers the stack: the weight placed at count n
    /// gets uid n.
    /// </summary>
    private int weightCount;

    public RectTransform ruler;

    public GameObject windowShow;

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// 显示数据的窗口
    /// </summary>
    public GameObject dataWindow;
    /// <summary>
    /// 数据
    /// </summary>
    public Transform[] inputData;

    /// <summary>
    /// 关闭数据窗口的按钮
    /// </summary>
    public Button closeDataBtn;

    /// <summary>
    /// 检查数据的按钮
    /// </summary>
    public Button checkDataBtn;

    /// <summary>
    /// Public, but replaced on the first OnEnter with each input's "Right" child; wrong holds the
    /// "Wrong" children.
    /// </summary>
    public GameObject[] right;

    public GameObject[] wrong;

    /// <summary>
    /// 尺的目标高度
    /// </summary>
    private float rulerTarget_y;

    /// <summary>
    /// 动画进入
    /// </summary>
    public void OnEnter()
    {
        // Wiring and component adds run once, so repeat entries don't stack listeners or add extra
        // Weight components.
        if (!isInit)
        {
            isInit = true;
            WxlDebug.Debu.Log("初始化只运行一次");
            // Weight.Start runs on a later frame, so the drag handlers become active after this
            // call.
            var allWeight = DraUnityTool.AllChildGameObject(DraUnityTool.FindGameObj(base3DPath + "AllFaMa"));
            allWeightScripts = new Weight[allWeight.Count];
            for (int i = 0; i < allWeight.Count; i++)
            {
                allWeightScripts[i] = allWeight[i].AddComponent<Weight>();
            }

            // The same button both opens and closes the window, based on its current active state.
            closeDataBtn.onClick.AddListener(() =>
            {
                ShowData(!dataWindow.activeSelf);
            });

            dataWindow.transform.Find("ShowWindow").GetComponent<RectMask2D>().enabled = true;
            windowShow.transform.Find("RulerWin").GetComponent<RectMask2D>().enabled = true;

            // Each inputData entry must have children named "Right" and "Wrong".
            right = new GameObject[inputData.Length];
            wrong = new GameObject[inputData.Length];
            for (int i = 0; i < inputData.Length; i++)
            {
                right[i] = inputData[i].transform.Find("Right").gameObject;
                wrong[i] = inputData[i].transform.Find("Wrong").gameObject;
            }

            // Answers match only as exact text. "4.03" passes, while "4.030" or "4.03 " shows the
            // wrong mark. Indices 0–7 require at least eight inputData entries.
            checkDataBtn.onClick.AddListener(() =>
            {
                WxlDebug.Debu.Log("点击验证按钮");
                CheckData(0, "4.03");
                CheckData(1, "4.79");
                CheckData(2, "5.55");
                CheckData(3, "6.31");
                CheckData(4, "7.07");
                CheckData(5, "0.67");
                CheckData(6, "1.87");
                CheckData(7, "0.12");
            });
            SetRulerValue(0);
        }

        // Every entry is reset each time: both marks hidden and the typed text cleared.
        for (int i = 0; i < inputData.Length; i++)
        {
            wrong[i].SetActive(false);
            right[i].SetActive(false);
            inputData[i].transform.Find("Text").GetComponent<Text>().text = "";
        }
        windowShow.SetActive(true);
        ShowData(false);
        // Only the counter resets here; the weights themselves are sent home in OnExit.
        weightCount = 0;
    }

    /// <summary>
    /// 显示数据窗口
    /// </summary>
    /// <param name="show"></param>
    public void ShowOrHideWindow(bool show = true)
    {
        dataWindow.SetActive(show);
    }


    /// <summary>
    /// 动画退出
    /// </summary>
    public void OnExit()
    {
        // Sends every weight back to its start and clears its hook state; each Init also sets the
        // ruler target to zero weights.
        for (int i = 0; i < allWeightScripts.Length; i++)
        {
            allWeightScripts[i].Init();
        }
    }

    public void Ondetroy()
    {
        endPosition = null;
        allWeightScripts = null;
    }

    /// <summary>
    /// 2D的基础路径
    /// </summary>
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";

    /// <summary>
    /// 3D的基础路径
    /// </summary>
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    /// <summary>
    /// ruler的移动速度
    /// </summary>
    private float rulerMoveSpeed = 1;

    /// <summary>
    /// Each frame moves the ruler a fraction rulerMoveSpeed × deltaTime of the remaining gap. At 60
    /// fps and speed 1, that is about 1/60 of the gap. Within 2 units it snaps exactly to the
    /// target, so the Equals check stops further work. x and z are forced to 0.
    /// </summary>
    private void Update()
    {
        if (ruler.anchoredPosition3D.y.Equals(rulerTarget_y) == false)
        {
            var py = Mathf.Lerp(ruler.anchoredPosition3D.y, rulerTarget_y, rulerMoveSpeed * Time.deltaTime);
            ruler.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, py, 0);
            if (Mathf.Abs(ruler.anchoredPosition3D.y - rulerTarget_y) <= 2)
            {
                ruler.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, rulerTarget_y, 0);
            }
        }
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    /// <param name="_IsShow"></param>
    public void ShowData(bool _IsShow = true)
    {
        // The shake plays on every call, including when the window is being hidden.
        dataWindow.transform.DOShakePosition(1,Vector3.one, 10, 90, false, true);
        dataWindow.SetActive(_IsShow);
        if (_IsShow)
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "关闭数据";
        }
        else
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "打开数据";
        }
    }

    /// <summary>
    /// 检查数据
    /// </summary>
    public void CheckData(int index, string data)
    {
        // Three outcomes: an exact match shows Right, empty text hides both marks, and anything
        // else shows Wrong.
        if (inputData[index].transform.Find("Text").GetComponent<Text>().text == data)
        {
            right[index].SetActive(true);
            wrong[index].SetActive(false);
        }
        else if (string.IsNullOrEmpty(inputData[index].transform.Find("Text").GetComponent<Text>().text))
        {
            WxlDebug.Debu.Log(index,"的输入内容为空");
            right[index].SetActive(false);
            wrong[index].SetActive(false);
        }
        else
        {
            right[index].SetActive(false);
            wrong[index].SetActive(true);
        }
    }


    /// <summary>
    /// 设置尺的值
    /// </summary>
    /// <param name="value"></param>
    public void SetRulerValue(int value)
    {
        WxlDebug.Debu.Log("当前砝码个数：", value);
        // Maps 0–4 weights to a ruler height. Any other count leaves rulerTarget_y at its previous
        // value, so a fifth weight does not move the ruler.
        switch (value)
        {
            case 0:
                rulerTarget_y = -10383;
                break;
            case 1:
                rulerTarget_y = -12366;
                break;
            case 2:
                rulerTarget_y = -14342;
                break;
            case 3:
                rulerTarget_y = -16320;
                break;
            case 4:
                rulerTarget_y = -18288;
                break;
        }
    }

    /// <summary>
    /// Draggable weight. Dropping it within 1.5 units of the scene's endPosition stacks it on the
    /// hook and raises the shared count. Only the top weight of the stack can be lifted again.
    /// </summary>
    private class Weight : MonoBehaviour
    {
        /// <summary>
        /// 是否拖拽到挂钩上了
        /// </summary>
        private enum EnterState
        {
            Nei,
            Wai,
        }
        /// <summary>
        /// 是否拖拽到挂钩上了
        /// </summary>
        private EnterState enterState = EnterState.Wai;

        BoxCollider baseBox;

        /// <summary>
        /// 砝码的质量
        /// </summary>
        private float quality;

        /// <summary>
        /// 砝码的原位置
        /// </summary>
        private GameObject basePosition;

        /// <summary>
        /// 显示质量的文本
        /// </summary>
        private TextMesh text;

        /// <summary>
        /// 控制钮子的显示
        /// </summary>
        private GameObject nieZi;

        /// <summary>
        /// 砝码的目标位置
        /// </summary>
        public Vector3 endPosition;

        private void Start()
        {
            // Every weight has the same mass, shown as "10g".
            quality = 10;
            basePosition = WxlHelper.BasePosition(this.gameObject);
            baseBox = this.GetComponent<BoxCollider>();
            // The drag helper is added only when the object has a BoxCollider.
            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(this.gameObject);
            }
            move = GetComponent<WxlHelper.MouseMoveObj>();
            text = transform.Find("Text").GetComponent<TextMesh>();
            text.text = quality + "g";
            text.gameObject.SetActive(false);

            nieZi = transform.Find("NieZi").gameObject;
            nieZi.SetActive(false);

            //触摸事件监听
            WxlHelper.EventTriggerListener.Get(this.gameObject).onDown = (m =>
            {
                print(gameObject.name + "oNDown");

                // Camera control is disabled while the weight is held and restored on release.
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                nieZi.SetActive(true);
                // A hooked weight can be lifted only when it is on top. For example, with three
                // weights stacked, uids 1, 2 and 3 and a count of 3, only uid 3 can move. Lifting
                // it arms Update to detect the move.
                if (enterState == EnterState.Nei)
                {
                    if (uid == Instance.weightCount)
                    {
                        move.SetIsCanDo(true);
                        startWeightMove = true;
                    }
                    else
                    {
                        move.SetIsCanDo(false);
                    }
                }
            });

            //触摸事件监听
            WxlHelper.EventTriggerListener.Get(this.gameObject).onUp = (m =>
            {
                print(gameObject.name + "onUp");

                WxlManagerCtrl.CameraManager.SetCanDo(true);
                nieZi.SetActive(false);
                // Releases are ignored for weights that the press just locked.
                if (move.GetIsCanDo())
                {
                    if (Vector3.Distance(this.gameObject.transform.position, Instance.endPosition.transform.position) <= 1.5f)
                    {
                        if (enterState == EnterState.Wai)
                        {
                            enterState = EnterState.Nei;
                            // The drop-time local position is recorded only once, until Init
                            // clears it. Update later compares the weight's position against it.
                            if (endPosition == Vector3.zero)
                            {
                                endPosition = this.transform.localPosition;
                            }
                            Instance.windowShow.SetActive(true);
                            WxlManagerCtrl.TipManager.CloseRuningTip();
                            Instance.ShowData();
                        }
                        text.gameObject.SetActive(true);
                        // Move waits 0.2 s and reads weightCount only then, after the increment
                        // below. The first weight's count is therefore already 1 and it sits 0.25
                        // below the anchor.
                        Move(Instance.endPosition);
                        Instance.weightCount += 1;
                        Instance.SetRulerValue(Instance.weightCount);
                        // The new count becomes this weight's stack number, used by the
                        // top-of-stack check on press.
                        uid = Instance.weightCount;
                    }
                    else
                    {
                        // When dropped away from the hook, the count is not lowered here; Update
                        // does that when it sees the lifted weight leave its recorded position.
                        if (enterState == EnterState.Nei)
                        {
                            enterState = EnterState.Wai;
                            Instance.ShowData();
                            text.gameObject.SetActive(false);
                        }
                        GuiWei();
                    }
                }
            });
            Init();
        }

        /// <summary>
        /// 是否开启砝码移动 
        /// </summary>
        private bool startWeightMove;

        /// <summary>
        /// 是否可以拖拽的脚本指令
        /// </summary>
        private WxlHelper.MouseMoveObj move;

        /// <summary>
        /// Once armed by lifting the top weight, the first frame where its local position differs
        /// from the recorded one lowers the count and the ruler target by one. The flag is then
        /// cleared, so each lift removes at most one.
        /// </summary>
        private void Update()
        {
            if (startWeightMove)
            {
                if (this.transform.localPosition != endPosition)
                {
                    startWeightMove = false;
                    Instance.weightCount -= 1;
                    Instance.SetRulerValue(Instance.weightCount);
                }
            }
        }
        /// <summary>
        /// 每一个砝码唯一标识
        /// </summary>
        private int uid;
        /// <summary>
        /// Restores the start state: unhooked, draggable, stack number 0, label hidden, back at its
        /// base position. It also resets the ruler target to zero weights.
        /// </summary>
        public void Init()
        {
            uid = 0;
            startWeightMove = false;
            if (move != null)
            {
                move.SetIsCanDo(true);
            }
            enterState = EnterState.Wai;
            endPosition = Vector3.zero;
            GuiWei();
            text.gameObject.SetActive(false);
            Instance.SetRulerValue(0);
        }
        /// <summary>
        /// 取得这个砝码的质量
        /// </summary>
        /// <returns></returns>
        public float GetWeightQuality()
        {
            return quality;
        }

        /// <summary>
        /// 归位
        /// </summary>
        public void GuiWei()
        {
            // Returning home depends on WxlHelper.Instance; without it the weight stays where it
            // is.
            if (WxlHelper.Instance != null)
            {
                WxlHelper.GuiWei(this.gameObject, basePosition);
            }
        }

        public void Move(GameObject obj)
        {
            // After 0.2 s, the weight moves under the anchor's parent and is placed below the
            // anchor's local position by weightCount × 0.25. The third weight, for example, ends
            // 0.75 lower.
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;
                gameObject.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - Instance.weightCount * 0.25f
                , obj.transform.localPosition.z);
            }));
        }
    }
    #endregion
}
