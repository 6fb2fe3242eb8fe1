/*
 * Runs a Unity scene for a spectrometer lesson. Start registers the main menu buttons with BtnDo
 * and adds a measuring state, CeLiang, to the shared state manager. BtnDo plays narration and
 * switches between that state and no state. CeLiang's enter and exit hooks reach back through
 * Instance into OnEnter and OnExit. OnEnter wires a hold-and-drag rotation of upObj that also
 * slides a light-path marker, and shows data panels at certain marker offsets. The nested
 * WlsyTrigonometric lets the prism be dragged and snaps it onto endPosition, so Instance and its
 * public fields are the state all these parts share.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ar_wlsy_fenguangji_2018424 : MonoBehaviour
{

    //钩子
    private static ar_wlsy_fenguangji_2018424 m_Instance;
    /// <summary>
    /// Looks up and caches the component on the object named "GameLoop". The nested classes reach
    /// the scene controller through this, so that object must carry this component.
    /// </summary>
    public static ar_wlsy_fenguangji_2018424 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_fenguangji_2018424>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return ar_wlsy_fenguangji_2018424.m_Instance;
        }
    }

    //场景初始化
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");

        WxlManagerCtrl.UIManager.SetMainName("分光计");

        // Found by hierarchy path, like the other Find calls here; renaming a node in the scene
        // breaks the lookup.
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;


        WxlManagerCtrl.CameraManager.SetGuiWei(34f, 45f, 42f);
        // The key "CeLiang" must match the string btn_3 passes to ChangeState, or entering the
        // measuring state finds nothing.
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);


        // BtnDo tells buttons apart only by GameObject name, so the button names under
        // mainBtnParent must be btn_1 to btn_4.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);


        WxlManagerCtrl.CameraManager.SetCanDo(true);

        // Hidden at start; only CeLiang's OnEnter shows it and its OnExit hides it again.
        UIParent = transform.Find(base2DPath + "GongNengBtn").gameObject;
        UIParent.SetActive(false);
    }

    void OnDestroy()
    {
        
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// BaseState is called before every branch. btn_3 then enters the measuring state, while btn_1,
    /// btn_2 and btn_4 leave any state with ChangeState(null).
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");

                WxlClassStateManager.Instance.ChangeState(null);
                //提示
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":

                // Each clip starts from the previous clip's completion callback, so Main (2) and B
                // (1) to B (12) play one after another. The ChangeState below runs at once, not
                // after the audio.
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)", () =>
                    {
                        WxlManagerCtrl.SoundManager.Play("B (2)", () =>
                        {
                            WxlManagerCtrl.SoundManager.Play("B (3)", () =>
                            {
                                WxlManagerCtrl.SoundManager.Play("B (4)", () =>
                                {
                                    WxlManagerCtrl.SoundManager.Play("B (5)", () =>
                                    {
                                        WxlManagerCtrl.SoundManager.Play("B (6)", () =>
                                        {
                                            WxlManagerCtrl.SoundManager.Play("B (7)", () =>
                                            {
                                                WxlManagerCtrl.SoundManager.Play("B (8)", () =>
                                                {
                                                    WxlManagerCtrl.SoundManager.Play("B (9)", () =>
                                                    {
                                                        WxlManagerCtrl.SoundManager.Play("B (10)", () =>
                                                        {
                                                            WxlManagerCtrl.SoundManager.Play("B (11)", () =>
                                                            {
                                                                WxlManagerCtrl.SoundManager.Play("B (12)");
                                                            });
                                                        });
                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                });

                WxlClassStateManager.Instance.ChangeState(null);

                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                //提示
                WxlManagerCtrl.TipManager.ShowTip("移动三棱镜到平台，按住目镜进行旋转，让光斑正好显示在目镜中心位置");
                // BGManager can be null here, so the scene switch is skipped in that case.
                if (WxlManagerCtrl.BGManager != null)
                {
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();
                }
                break;
            case "btn_4":

                WxlManagerCtrl.SoundManager.Play("Main (4)", ()=> {

                    WxlManagerCtrl.SoundManager.Play("D (1)", () => {
                        WxlManagerCtrl.SoundManager.Play("D (2)", () => {
                            WxlManagerCtrl.SoundManager.Play("D (3)", () => {
                                WxlManagerCtrl.SoundManager.Play("D (4)");
                            });
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }


    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    //玩法状态


    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }

        /// <summary>
        /// The model is switched before the controller's setup runs, and UIParent is shown only
        /// after setup finishes.
        /// </summary>
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wlsy_fenguangji_2018424.Instance.OnEnter();
            ar_wlsy_fenguangji_2018424.Instance.UIParent.SetActive(true);

        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wlsy_fenguangji_2018424.Instance.UIParent.SetActive(false);
            ar_wlsy_fenguangji_2018424.Instance.OnExit();
        }
    }

    GameObject mainBtnParent;

    CeLiang celiang;


    GameObject UIParent;

    public GameObject windowUI;
    public GameObject dataUI;
    public GameObject endPosition;



    private bool isInit;
    /// <summary>
    /// The block guarded by isInit adds components and listeners only once, so re-entering the
    /// state doesn't stack handlers. Everything after the block resets the scene on each entry.
    /// </summary>
    public void OnEnter()
    {
        if (!isInit)
        {
            speed = 1;
            lightSpeed = 10;
            isInit = true;
            trigonometric.AddComponent<WlsyTrigonometric>();
            objMove = upObj.AddComponent<DraSingleFingerLRUD>();
            objMove.CanDo(false);
            // Dragging left adds speed (1) to the angle, which is clamped at 50. The light offset
            // moves by lightSpeed (10) only when the angle was not clamped.
            objMove.left = () =>
            {
                moveValue += speed;
                if(moveValue>= 50)
                {
                    moveValue = 50;
                }
                else
                {//计算光路图的值
                    lightValue += lightSpeed;
                    LightMove(lightValue);
                }
                MoveUpObj(moveValue);
            };
            // Dragging right is clamped at -220. From the reset (angle 0, light 1000), 23 right
            // steps give light 770 and angle -23; 155 steps give -550 and angle -155.
            objMove.right = () =>
            {
                moveValue -= speed;
                if (moveValue <= -220)
                {
                    moveValue = -220;
                }
                else
                {//计算光路图的值
                    lightValue -= lightSpeed;
                    LightMove(lightValue);
                }
                MoveUpObj(moveValue);
            };
            // The rotation only works while upObj is held. Pressing turns camera control off and
            // the gesture on, and release reverses both.
            WxlHelper.EventTriggerListener.Get(upObj).onDown = delegate (GameObject m) {

                WxlManagerCtrl.CameraManager.SetCanDo(false);
                objMove.CanDo(true);

            };
            data1 = dataUI.transform.Find("ShowWindow/Data/Data (2)").gameObject;
            data2= dataUI.transform.Find("ShowWindow/Data/Data (3)").gameObject;
            WxlHelper.EventTriggerListener.Get(upObj).onUp = delegate (GameObject m) {

                WxlManagerCtrl.CameraManager.SetCanDo(true);
                //判断是否在入射的最小偏向角位置
                if (lightValue.Equals(770) || lightValue.Equals(760))
                {
                    ShowData();
                    data1.SetActive(true);
                }
                //判断是否在出射的最小偏向角位置
                if (lightValue.Equals(-550) || lightValue.Equals(-560))
                {
                    ShowData();
                    data2.SetActive(true);
                }

                objMove.CanDo(false);

            };
            // Toggles the data panel, and ShowData keeps the button label in step with it.
            closeDataBtn.onClick.AddListener(()=> {

                if (dataUI.activeSelf)
                {
                    ShowData(false);
                }
                else
                {
                    ShowData(true);
                }

            });
            right = dataUI.transform.Find("ShowWindow/Data/Data (1)/Right").gameObject;
            wrong = dataUI.transform.Find("ShowWindow/Data/Data (1)/Wrong").gameObject;
            // Both fields empty clears the result. Exactly "119" and "58" marks it right, and
            // anything else, including only one field empty, marks it wrong.
            checkDataBtn.onClick.AddListener(()=> {

                WxlDebug.Debu.Log("点击验证按钮");
                if (string.IsNullOrEmpty(ge.text)&& string.IsNullOrEmpty(fen.text))
                {
                    SetCheckResult();
                }else if(ge.text=="119"&& fen.text == "58")
                {
                    SetCheckResult(1);
                }
                else
                {
                    SetCheckResult(2);
                }

            });
        }
        // Runs on every entry, so the prism goes back to its start position each time the state is
        // entered.
        trigonometric.GetComponent<WlsyTrigonometric>().Init();

        SetCheckResult();
        data1.SetActive(false);
        data2.SetActive(false);
        moveValue = 0;
        // Must match the 1000 the drag handlers count from, or the offsets checked on release are
        // never reached.
        lightValue = 1000;
        MoveUpObj(moveValue);

        windowUI.SetActive(false);
        ShowData(false);
    }


    /// <summary>
    /// 0, the default, hides both marks; 1 shows right and 2 shows wrong. Any other value leaves
    /// both hidden.
    /// </summary>
    void SetCheckResult(int result=0)
    {
        right.SetActive(false);
        wrong.SetActive(false);
        switch (result)
        {
            case 1:
                right.SetActive(true);
                break;
            case 2:
                wrong.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Puts the light marker back at x 0, then resets the input texts and hides the two data rows.
    /// </summary>
    public void OnExit()
    {
        LightMove(0);
        print("还原light");
        InitUI();

    }


    public void Ondetroy()
    {

    }




    public GameObject trigonometric;
    public GameObject upObj;
    private DraSingleFingerLRUD objMove;
    private float moveValue,speed;
    /// <summary>
    /// Sets an absolute world rotation about Y in degrees, with X and Z at zero, rather than adding
    /// to the current one.
    /// </summary>
    public void MoveUpObj(float value)
    {
        upObj.transform.eulerAngles = new Vector3(0, value, 0);
    }


    public Button closeDataBtn,checkDataBtn;
    public RectTransform lightMove;
    private float lightValue,lightSpeed;
    /// <summary>
    /// Only the x of the anchored position changes; y and z are kept.
    /// </summary>
    public void LightMove(float value)
    {
        lightMove.anchoredPosition3D = new Vector3(value, lightMove.anchoredPosition3D.y, lightMove.anchoredPosition3D.z);
    }
    public void ShowData(bool _IsShow=true)
    {
        dataUI.SetActive(_IsShow);
        if (_IsShow)
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "关闭数据";
        }
        else
        {
            closeDataBtn.transform.Find("Text").GetComponent<Text>().text = "打开数据";
        }
    }

    private GameObject data1, data2;
    private GameObject right,wrong;
    public Text ge,fen;

    public void InitUI()
    {
        fen.text = "请输入";
        ge.text = "请输入";
        data1.SetActive(false);
        data2.SetActive(false);
    }

    /// <summary>
    /// The prism. On release it is either snapped onto the platform marker or sent back to where it
    /// started.
    /// </summary>
    private class WlsyTrigonometric : MonoBehaviour
    {
        BoxCollider baseBox;
        GameObject basePosition;
        public Vector3 endPosition;
        enum EnterState
        {
            Nei,Wai
        }

        /// <summary>
        /// Nei marks the prism as placed on the platform, and Wai as away from it. Leaving Nei is
        /// what triggers the return to the start position.
        /// </summary>
        EnterState enterState = EnterState.Wai;
        // The start position is taken when the component is added, since the first OnEnter calls
        // Init before Start has run.
        void Awake()
        {
            basePosition = WxlHelper.BasePosition(gameObject);
        }
        /// <summary>
        /// Mouse dragging is added only if a BoxCollider is present, but the press and release
        /// handlers are attached either way.
        /// </summary>
        void Start()
        {
            baseBox = GetComponent<BoxCollider>();

            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(gameObject);
            }

            // The camera is turned off while the prism is held, so a drag doesn't also orbit the
            // view.
            WxlHelper.EventTriggerListener.Get(gameObject).onDown = delegate (GameObject m) {
                WxlManagerCtrl.CameraManager.SetCanDo(false);

            };

            WxlHelper.EventTriggerListener.Get(gameObject).onUp = delegate (GameObject m) {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                // A release within 1.5 world units of endPosition snaps the prism there and opens
                // windowUI. A release farther away sends it home, but only if it had been placed,
                // and hides windowUI.
                if (Vector3.Distance(gameObject.transform.position, ar_wlsy_fenguangji_2018424.Instance.endPosition.transform.position) <=1.5f)
                {
                    if (enterState == EnterState.Wai)
                    {
                        enterState = EnterState.Nei;
                    }
                    Move(ar_wlsy_fenguangji_2018424.Instance.endPosition);

                    ar_wlsy_fenguangji_2018424.Instance.windowUI.SetActive(true);
                }
                else
                {
                    if (enterState == EnterState.Nei)
                    {
                        enterState = EnterState.Wai;
                        GuiWei();
                    }
                    ar_wlsy_fenguangji_2018424.Instance.windowUI.SetActive(false);
                }
            };
            Init();
        }
        public void Init()
        {
            enterState = EnterState.Wai;
            endPosition = Vector3.zero;
            GuiWei();
        }
        /// <summary>
        /// Uses the basePosition taken in Awake as the place to restore.
        /// </summary>
        public void GuiWei()
        {
            WxlHelper.GuiWei(gameObject, basePosition);
        }

        /// <summary>
        /// After 0.2 seconds the prism is moved under the target's parent and given the target's
        /// local position. Setting parent keeps the world rotation, so the rotation is not copied
        /// from the target.
        /// </summary>
        public  void Move(GameObject obj)
        {
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;

                gameObject.transform.localPosition = obj.transform.localPosition;

            }));
        }

    }
}
