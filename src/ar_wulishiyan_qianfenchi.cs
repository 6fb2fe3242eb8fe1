/*
 * Runs a micrometer lab scene. Start registers a "CeLiang" measuring state and binds the menu
 * buttons, and btn_3 switches into that state, whose OnEnter and OnExit call back into this
 * singleton. Inside the state the user drags the copper wire (TongSi) until it touches HintObj; on
 * release it tweens into place and raises HintOver, which unlocks turning the thimble. Up and down
 * swipes change baseValue, and Caculate turns it into rotations and axial positions for rotate1,
 * rotate2 and move, starting the reading step once baseValue nears its upper clamp. The typed
 * reading is then checked against a numeric range and for exactly three decimals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;
using static WxlHelper;
using static WxlManagerCtrl;
using DG.Tweening;

/// <summary>
/// Scene controller on the GameLoop object. Start must run before the CeLiang state is entered,
/// because Init creates the wire component and the thimble handlers that OnEnter relies on.
/// </summary>
public class ar_wulishiyan_qianfenchi : MonoBehaviour
{
    private static ar_wulishiyan_qianfenchi m_Instance;
    public static ar_wulishiyan_qianfenchi Instance
    {
        get
        {
            // Resolved lazily from the object named GameLoop and then cached; if that object lacks
            // this component it logs and the property stays null.
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_qianfenchi>();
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
    /// <summary>
    /// State object registered under "CeLiang"; its OnEnter and OnExit forward to the methods of
    /// the same name here.
    /// </summary>
    private CeLiang celiang;
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    private DraSingleFingerLRUD rotateCtrl;
    public Transform rotate1;
    public Transform rotate2;
    public Transform move;

    /// <summary>
    /// Coarse thimble value, changed by speed per swipe step while cutiao is set and clamped to
    /// [-3000, 455] in Caculate.
    /// </summary>
    public float baseValue;
    /// <summary>
    /// Fine-adjust value, changed only while weitiao is set; it adds AddValue*ratio1 to the
    /// rotation and AddValue*ratio*ratio2 to the displacement.
    /// </summary>
    public float AddValue;
    public float coreValue;
    /// <summary>
    /// Axial offset applied to all three transforms, clamped to [valueMin, valueMax].
    /// </summary>
    public float weiyi;
    public float valueMax;
    public float valueMin = -3;
    public float speed = 0.2f;
    public float ratio = 0.1f;
    public float ratio1 = 0.2f;
    public float ratio2 = 0.1f;
    /// <summary>
    /// Open interval a typed reading must fall inside, e.g. 5.068 passes while 5.066 and 5.070
    /// fail.
    /// </summary>
    public float reMin = 5.066f;
    public float reMax = 5.070f;
    /// <summary>
    /// Open interval for baseValue that starts the reading step; with the 455 clamp in Caculate,
    /// only values above 454 up to 455 reach it.
    /// </summary>
    public float ChechMin = 454;
    public float ChechMax = 457f;
    public bool cutiao;
    public bool weitiao;
    /// <summary>
    /// Fine-adjust share of the displacement, recomputed on each Caculate call.
    /// </summary>
    private float XingChengWei;

    public GameObject TongSiObj;
    private TongSi wodeTongSi;

    public GameObject GongNengObj;

    public Text InputValue;
    public GameObject CheckObj;
    public Text CheckText;
    public GameObject toMovePos;

    /// <summary>
    /// Set when the reading step starts; the next press or release on rotate1 moves the camera once
    /// and clears it.
    /// </summary>
    public bool canMove;

    #region 场景初始化方法区
    //Mono start方法
    private void Start()
    {
        Debu.Log("动画开始");
        //场景对应按键父物体的获取
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);

        // Creates the state component and registers it under the key that btn_3 later passes to
        // ChangeState.
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);

        //绑定按键
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        // Runs last so the wire component and rotation handlers exist before any state change
        // reaches OnEnter.
        Init();
    }


    private void OnDestroy()
    {
        Debu.Log("动画退出");
        Ondetroy();
    }
    #endregion

    #region 场景按键逻辑区
    //场景按键逻辑方法
    public void BtnDo(GameObject obj)
    {
        // Returns to the base state before handling the pressed button; each case plays a clip
        // whose completion callback chains a second clip.
        ManagerCtrl.BaseState();

        switch (obj.name)
        {
            //游标卡尺显示我读数方法按键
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
                    TipManager.ShowTip("将铜丝拖到千分尺测砧附近，然后上下滑动屏幕转动微分筒。");
                    // Entering CeLiang switches to model 1 and calls OnEnter here.
                    WxlClassStateManager.Instance.ChangeState("CeLiang");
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
        iniRotate();
        WeiTiaoIni();
        iniMove();
    }
    //场景退出方法
    public void Ondetroy()
    {
    }
    //小球状态开始
    public void OnEnter()
    {
        // Resets the gauge before subscribing, so each entry starts from zero with the thimble
        // collider off.
        WeiTiaoIni();
        // Paired with the unsubscribe in OnExit so repeated entries do not stack handlers.
        wodeTongSi.HintOver += HintOverThen;
        GongNengObj.SetActive(true);
    }
    //小球状态结束
    public void OnExit()
    {
        wodeTongSi.HintOver -= HintOverThen;
        GongNengObj.SetActive(false);
        // Sends the camera back to its resting pose and restores the placeholder in the answer
        // field.
        resetMoveAni();
        InputValue.text = "请输入答案/mm";
    }
    public bool Check(string xx)
    {
        int a = 0;
        // Counts characters after the first '.', e.g. "5.068" has length 5 and the point at index
        // 1, giving 3; with no point IndexOf is -1, so "5" gives 1 and fails.
        a = xx.Length - xx.IndexOf('.') - 1;
        print("小数位数是+" + a);
        if (a != 3)
        {
            print("小数位数是+" + a);
            // Index 1 selects the three-decimals message.
            Re(false, 1);
            return false;
        }
        else
        {
            Re(true);
            return true;
        }
    }
    public void CheckEvents()
    {
        float add;
        try
        {
            // Convert.ToSingle parses with the current culture; on text it cannot parse, the
            // wrong-reading message is shown and the exception is rethrown to the caller.
            add = Convert.ToSingle(InputValue.text);
        }
        catch (Exception)
        {
            Re(false);
            throw;
        }

        // Both bounds are exclusive. An in-range value shows the correct message, then Check
        // rewrites it when the decimals are not exactly three, so 5.0675 ends with the format
        // message.
        if (add < reMax && add > reMin)
        {
            Re(true);
            // Check only runs while the wire component exists.
            if (wodeTongSi)
            {
                Check(InputValue.text);
            }
        }
        else
        {
            Re(false);
        }
    }

    void iniMove()
    {
        // Attaches the wire behaviour at runtime and keeps the reference used by OnEnter, OnExit
        // and ReSet.
        TongSiObj.AddComponent<TongSi>();
        wodeTongSi = TongSiObj.transform.GetComponent<TongSi>();
    }

    IEnumerator ew()
    {
        // Shows the feedback panel for one second; each Re call starts its own copy, so two quick
        // calls hide it one second after the first.
        CheckObj.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        CheckObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Index 0 shows right or wrong by isRight; any other index shows the three-decimals message
    /// and ignores isRight.
    /// </summary>
    void Re(bool isRight, int index = 0)
    {
        StartCoroutine(ew());
        if (index == 0)
        {
            if (isRight)
            {
                CheckText.text = "读数正确！";
            }
            else
            {
                CheckText.text = "读数错误，请仔细读数";
            }
        }
        else
        {
            CheckText.text = "请保留3位小数";
        }
    }

    public void ReSet()
    {
        // Puts the wire back at its start with dragging on, then zeroes the gauge, resets the
        // camera and clears the answer.
        wodeTongSi.ToBack();
        WeiTiaoIni();
        resetMoveAni();
        InputValue.text = string.Empty;
    }
    #endregion

    #region 委托方法区

    private void HintOverThen()
    {
        // Runs when the wire finishes its tween: swipes now change baseValue, and rotate1 gets its
        // collider back so it can be pressed.
        TipManager.ShowTip("上下滑动屏幕转动微分筒来测量铜丝直径");
        cutiao = true;
        rotate1.transform.GetComponent<BoxCollider>().enabled = true;
    }
    private void HintOverThen2()
    {
    }
    private void HintOverThen3()
    {
        // Turns off both modes, so further swipes leave the values unchanged, and arms the
        // one-time camera move.
        TipManager.ShowTip("读数，并填入输入框中并检查");
        weitiao = false;
        cutiao = false;
        canMove = true;
    }
    #endregion

    #region 供外部调用的方法
    void iniRotate()
    {
        // The swipe component must be on this same object.
        rotateCtrl = GetComponent<DraSingleFingerLRUD>();
        rotate1.transform.GetComponent<BoxCollider>().enabled = false;
        InputValue.text = string.Empty;

        // Pressing the thimble hands swipes to the rotation control and locks the camera;
        // releasing reverses both.
        EventTriggerListener.Get(rotate1.gameObject).onDown += delegate (GameObject m)
           {
               rotateCtrl.CanDo(true);
               CameraManager.SetCanDo(false);
               // CamMove clears canMove, so only the first press or release after the reading step
               // starts moves the camera.
               if (canMove)
               {
                   CamMove();
               }
           };
        EventTriggerListener.Get(rotate1.gameObject).onUp += delegate (GameObject m)
            {
                rotateCtrl.CanDo(false);
                CameraManager.SetCanDo(true);
                if (canMove)
                {
                    CamMove();
                }
            };
        // Each step moves by speed; at 0.2, reaching 454.2 from 0 takes about 2271 up steps.
        rotateCtrl.up = () =>
        {
            if (cutiao)
            {
                baseValue += speed;
            }
            if (weitiao)
            {
                AddValue += speed;
            }
            Caculate();
        };
        rotateCtrl.down = () =>
        {
            if (cutiao)
            {
                baseValue -= speed;
            }
            if (weitiao)
            {
                AddValue -= speed;
            }
            Caculate();
        };
    }

    void Caculate()
    {
        // With ratio1 0.2, ratio 0.1 and ratio2 0.1, baseValue 100 and AddValue 10 give coreValue
        // 102 and a displacement of 10.2 + 0.1 = 10.3 before clamping.
        baseValue = Mathf.Clamp(baseValue, -3000, 455);
        coreValue = baseValue + AddValue * ratio1;
        // rotate1 and move turn in opposite directions by coreValue, while rotate2 uses the
        // unscaled sum baseValue + AddValue.
        rotate1.localEulerAngles = new Vector3(0, 0, -coreValue);
        rotate2.localEulerAngles = new Vector3(0, 0, (-baseValue - AddValue));
        move.localEulerAngles = new Vector3(0, 0, coreValue);
        weiyi = coreValue * ratio;
        XingChengWei = AddValue * ratio * ratio2;
        weiyi += XingChengWei;
        weiyi = Mathf.Clamp(weiyi, valueMin, valueMax);
        rotate1.localPosition = new Vector3(0, 0, weiyi);
        rotate2.localPosition = new Vector3(0, 0, weiyi);
        move.localPosition = new Vector3(0, 0, weiyi);
        // Checked on every step, so HintOverThen3 and its tip repeat while baseValue stays in
        // range.
        if (baseValue > ChechMin && baseValue < ChechMax)
        {
            HintOverThen3();
        }
    }

    void WeiTiaoIni()
    {
        // With both modes off and all values at zero, swipes do nothing until the wire arrives and
        // HintOverThen sets cutiao.
        cutiao = false;
        weitiao = false;
        baseValue = 0;
        AddValue = 0;
        coreValue = 0;
        weiyi = 0;
        rotate1.localEulerAngles = new Vector3(0, 0, 0);
        rotate2.localEulerAngles = new Vector3(0, 0, 0);
        move.localEulerAngles = new Vector3(0, 0, 0);
        rotate1.localPosition = new Vector3(0, 0, weiyi);
        rotate2.localPosition = new Vector3(0, 0, weiyi);
        move.localPosition = new Vector3(0, 0, weiyi);

        rotate1.transform.GetComponent<BoxCollider>().enabled = false;
    }

    void CamMove()
    {
        // Moves the camera to toMovePos and keeps manual camera control locked.
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        canMove = false;
        CameraManager.SetCanDo(false);
        CameraManager.CameraMove(toMovePos, 42, 2);
    }

    void resetMoveAni()
    {
        CameraManager.CameraMove(42);
        CameraManager.ReshGuiWei();
    }
    #endregion

    #region 状态内部类
    /// <summary>
    /// Measuring state: switches the model index and forwards to the scene singleton, so GameLoop
    /// must hold this controller.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wulishiyan_qianfenchi.Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Debug.Log("on exit!");
            ar_wulishiyan_qianfenchi.Instance.OnExit();
        }
    }

    #endregion

    #region tween控制类
    /// <summary>
    /// Handle tween helper: Song turns the first child to OverFloat degrees and Jin back to zero,
    /// each over 0.5 seconds; Ini kills the last tween and snaps to 50 degrees.
    /// </summary>
    class shoubing : MonoBehaviour
    {
        public Transform rotateObj;
        private Tween t;

        public float OverFloat = 50f;
        void Start()
        {
            // Overwrites any inspector value with the first child.
            rotateObj = transform.GetChild(0);
        }

        public void Song()
        {
            t = rotateObj.DORotate(new Vector3(0, 0, OverFloat), 0.5f);
        }
        public void Jin()
        {
            t = rotateObj.DORotate(new Vector3(0, 0, 0), 0.5f);
        }
        public void Ini()
        {
            t.Kill(false);
            rotateObj.transform.localEulerAngles = new Vector3(0, 0, 50f);
        }
    }
    #endregion
    #region 铜丝类
    /// <summary>
    /// Draggable wire. Dragging stops when it touches HintObj; releasing then tweens it to
    /// tongsiTopos over 0.5 seconds and raises HintOver.
    /// </summary>
    class TongSi : MonoBehaviour
    {
        private bool isMove;
        private float moveSpeed;
        private GameObject basePosition;
        private BoxCollider baseBox;
        private Transform StartPos;
        public Transform OverPos;
        public event Action HintOver;
        private bool isCanMove;
        public bool isMoving;
        private void Awake()
        {
            // Looks up positions by object name, so tongsiBase and tongsiTopos must exist in the
            // scene.
            basePosition = WxlHelper.BasePosition(gameObject);
            baseBox = GetComponent<BoxCollider>();
            StartPos = GameObject.Find("tongsiBase").GetComponent<Transform>();
            OverPos = GameObject.Find("tongsiTopos").GetComponent<Transform>();
        }

        public void iniBall()
        {
            // Returns to the base position captured in Awake, unlike ToBack, which uses
            // tongsiBase.
            gameObject.transform.position = basePosition.transform.position;
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
            isMoving = false;
        }
        private void OnEnable()
        {
            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(baseBox.gameObject);
            }
        }

        // Use this for initialization
        void Start()
        {
            EventTriggerListener.Get(gameObject).onDown = delegate (GameObject me)
            {
                CameraManager.SetCanDo(false);
                Debug.Log(name);
            };

            EventTriggerListener.Get(gameObject).onUp = delegate (GameObject me)
            {
                CameraManager.SetCanDo(true);
                Debug.Log(name);
                // isCanMove is set only by the HintObj trigger; otherwise a release just unlocks
                // the camera.
                if (isCanMove)
                {
                    objMove();
                }
            };
        }

        void objMove()
        {
            GetComponent<MouseMoveObj>().SetIsCanDo(false);
            // Dragging stays off during the tween, and moveOver clears the flags so the move
            // happens once.
            gameObject.transform.DOMove(OverPos.position, 0.5f).OnComplete(moveOver);
        }

        public void ToBack()
        {
            gameObject.transform.position = StartPos.transform.position;
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
        }

        private void moveOver()
        {
            if (HintOver != null)
            {
                HintOver();
            }
            isCanMove = false;
            isMoving = false;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Touching HintObj stops dragging at once, leaving the release handler to finish the
            // move.
            if (other.name == "HintObj")
            {
                isCanMove = true;
                GetComponent<MouseMoveObj>().SetIsCanDo(false);
                print("hint");
            }
        }

        private void OnDisable()
        {
            // Disabling sends the wire back to its start with dragging re-enabled.
            ToBack();
        }
    }
    #endregion
}
