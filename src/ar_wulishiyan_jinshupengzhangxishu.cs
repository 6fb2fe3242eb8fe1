/*
 * Runs a metal-bar thermal expansion experiment scene: a measuring state lets the user heat a bar,
 * watch two light beams and a thermometer animate, read a temperature, type it into a table row
 * and check it against a per-row range. Start registers the nested CeLiang state and the menu
 * button handler; when BtnDo switches to that state, CeLiang calls back into the singleton's
 * OnEnter and OnExit. StartExperimemt begins a chain of DOTween callbacks (DomMoveStart,
 * DomoveLight2, DoOverAni, DoAnimation, FrameOn), and CheckOne advances StartInt, the row index
 * shared by the table, temperature list and ruler positions, only when the row's input is in
 * range.
 */
using System;
using DG.Tweening;
using UnityEngine;
using static WxlManagerCtrl;
using WxlDebug;
using UnityEngine.UI;

public class ar_wulishiyan_jinshupengzhangxishu : MonoBehaviour
{
    #region 声明全局变量

    //base 路径
    string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    private static ar_wulishiyan_jinshupengzhangxishu m_Instance;

    //按钮
    private GameObject mainBtnParent;

    //性状
    CeLiang celiang;

    public GameObject MetelBar;
    /// <summary>
    /// Amount added to delatZeng on each experiment start, and on each frame the Z key is held.
    /// </summary>
    public float delatZ = 0.001f;

    public Transform Mechine;
    public GameObject Shenchang;

    /// <summary>
    /// Accumulated expansion; it is only ever increased here, and OnEnter and OnExit do not reset
    /// it.
    /// </summary>
    float delatZeng;

    /// <summary>
    /// Gain applied to delatZeng before the arctangent in caculate, so small expansions give a
    /// visible tilt.
    /// </summary>
    float ratio = 8f;

    float hengdaopinfang;

    float heng;

    float Q;

    public MeshRenderer hot;
    
    public GameObject guang1;

    public GameObject guang2;

    public Text[] allText;

    public Button[] allBtn;


    public Color OverClolor;
    public Color StartClolor;


    private int StartInt2=0;

    public TextMesh wendu;

    public float wenduNum = 0;




    public GameObject FuncFrame;

    public GameObject ShowData;
    public GameObject Fangdajing;


    public Button[] allbtn;
    public GameObject[] allFields;

    public Text[] allWenDu;
    /// <summary>
    /// Reference temperature per measurement row; IniData refills it with nine values, so StartInt
    /// must stay in 0..8.
    /// </summary>
    float[] allWenDuNums = new float[9];

    public inputClass[] allClass;

    public float[] MaxArray;

    public float[] MinArray;

    /// <summary>
    /// Current table row; it indexes allWenDu, allWenDuNums, allClass and allRulePos together, and
    /// CheckOne wraps it modulo 9.
    /// </summary>
    private int StartInt;
    public Text ShowDataText;

    public GameObject WindowShow;


    public GameObject rules1;
    public GameObject rules2;

    public Transform[] allRulePos;
    #endregion

    /// <summary>
    /// Lazily looks up the component on the GameLoop object and caches it; CeLiang reaches this
    /// class only through this property.
    /// </summary>
    public static ar_wulishiyan_jinshupengzhangxishu Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_jinshupengzhangxishu>();
                if (m_Instance == null)
                {
                    Debu.Log(new object[] { "没有找到GameLoop无法实例化" });
                }
            }
            return m_Instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        Debu.Log(new object[] { "动画开始" });
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;

        CameraManager.SetGuiWei(34, 45, 42);

        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);

        CameraManager.SetCanDo(true);
        Init();

        caculate();

        IniData();
    }

   

    public void BtnDo(GameObject obj)
    {
        // BaseState runs before each button action; each case plays a button sound, then on
        // completion the matching main sound, and changes state, where only btn_3 selects the
        // measuring state.
        ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("B(1)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (1)");
                });
                WxlClassStateManager.Instance.ChangeState();
                TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;

            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (2)");
                });
                WxlClassStateManager.Instance.ChangeState();
                break;

            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (3)");
                });
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                TipManager.ShowTip("点击“开始测试”，将读出的温度填写到表格中，再验证数据，然后再次点击“开始测试”按钮");
                break;

            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (4)");
                });
                WxlClassStateManager.Instance.ChangeState();
                break;
        }
    }
    private void Init()
    {
    }

    void OnDestroy()
    {
        Debu.Log(new object[] { "动画退出" });
        Ondetroy();
    }
    public void Ondetroy()
    {
    }

    public void OnEnter()
    {
        // IniData below closes these panels again, so the end result is FuncFrame open while
        // ShowData and Fangdajing stay closed.
        OpenOrCloseFuncFrame(true);
        OpenOrCloseShowData(true);
        OpenOrCloseFangdajing(true);
        StartInt = 0;
        StartInt2 = 0;
        IniData();
        OpenOrCloseFuncFrame(true);
        guang2.SetActive(false);
        guang1.SetActive(false);
        wendu.gameObject.SetActive(false);
    }

    public void OnExit()
    {
        // KillAll stops every DOTween tween, not only this scene's, so pending OnComplete
        // callbacks of the light chain never fire.
        DOTween.KillAll();
        StopAllCoroutines();
        hot.material.color = StartClolor;
        IniData();
        wendu.gameObject.SetActive(false);
        for (int i = 0; i < allClass.Length; i++)
        {
            allClass[i].Clear();
        }

        // Returns the first ruler to its first slot, since DoOverAni moved it to the slot of the
        // last row.
        rules1.transform.position = allRulePos[0].position;
    }
    /// <summary>
    /// Derives the visuals from delatZeng: bar Z scale is 1 + delatZeng, tilt Q is atan(delatZeng *
    /// 8) times 170 divided by π, and the second bar's X scale is 8 * sqrt(0.01625 + delatZeng²).
    /// With delatZeng 0.001: atan(0.008) ≈ 0.008, so Q ≈ 0.43, and the X scale ≈ 8 * 0.12748 ≈
    /// 1.02.
    /// </summary>
    void caculate()
    {
        MetelBar.transform.localScale = new Vector3(1, 1, 1 + delatZeng);
        Q = Mathf.Atan(delatZeng * ratio) * 170 / 3.1415927f;
        hengdaopinfang = 0.01625f + delatZeng * delatZeng;
        heng = Mathf.Sqrt(hengdaopinfang);
        Mechine.localEulerAngles = new Vector3(Q, 0, 0);
        Shenchang.transform.localScale = new Vector3(heng * 8, 1, 1);
    }


    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey(KeyCode.Z))
        {
            delatZeng += delatZ;
            caculate();
        }


        // While wenduNum is nonzero the label follows the tween started in WenDuShow every frame,
        // with one decimal place.
        if (wenduNum != 0)
        {
            wendu.text = wenduNum.ToString("f1") + "°";
        }
    }

    void DomMoveStart()
    {
        delatZeng += delatZ;
        caculate();
        hot.material.color = StartClolor;
        // Both beams are collapsed to zero Z scale first so each grows from nothing over one
        // second.
        guang1.transform.localScale = new Vector3(1, 1, 0);
        guang2.transform.localScale = new Vector3(1, 1, 0);
        guang2.SetActive(false);
        guang1.SetActive(true);
        guang1.transform.DOScale(new Vector3(1, 1, 1), 1f).OnComplete(() =>
         {
             // activeInHierarchy tests the start button's object, not its enabled flag, so the
             // chain goes on even though StartExperimemt disabled the button; it stops only if
             // that object has been hidden.
             if (startCeShi.gameObject.activeInHierarchy)
             {
                 DomoveLight2();
             }
         });
        // The heater colour fade runs in parallel with the beams and takes two seconds, so it ends
        // about when the second beam does.
        hot.material.DOColor(OverClolor, 2f);
    }

    void DomoveLight2()
    {
        guang2.SetActive(true);
        guang2.transform.DOScale(new Vector3(1, 1, 1), 1f).OnComplete(() =>
         {

             if (startCeShi.gameObject.activeInHierarchy)
             {
                 DoOverAni();
             }
         });
        WenDuShow();
    }

    void DoOverAni()
    {
        guang1.SetActive(false);
        guang2.SetActive(false);
        WindowShow.SetActive(true);
        // Rows 0 to 3 move the first ruler and rows 4 and up move the second, so allRulePos needs
        // an entry for every row reached.
        if (StartInt < 4)
        {
            rules1.SetActive(true);
            rules2.SetActive(false);
            DoAnimation(rules1, allRulePos[StartInt]);
        }
        else
        {
            rules1.SetActive(false);
            rules2.SetActive(true);
            DoAnimation(rules2, allRulePos[StartInt]);
        }
        // Re-enables the start button only once both beams have finished, so a run cannot be
        // restarted midway.
        startCeShi.enabled = true;
    }

    void DoAnimation(GameObject obj, Transform pos)
    {

        // Moves only the Y coordinate, over five seconds, then shows the data panel.
        obj.transform.DOMoveY(pos.position.y, 5f, false).OnComplete(FrameOn);

    }

    void WenDuShow()
    {
        wendu.gameObject.SetActive(true);
        // Cycles 1..8 then 0 on each call.
        StartInt2++;
        StartInt2 = StartInt2 % 9;
        float b;
        // Row 0 uses the literal 29.6, which equals the first entry of allWenDuNums.
        if (StartInt == 0)
        {
            b = 29.6f;
        }
        else
        {
            b = allWenDuNums[StartInt];
        }
        // Tweens wenduNum to the target over one second; this line shows only the value at tween
        // start, and Update refreshes the label after that.
        DOTween.To(() => wenduNum, x => wenduNum = x, b, 1);
        print("StartInt=" + StartInt);
        wendu.text = wenduNum.ToString() + "°";
    }

    void FrameOn()
    {
        OpenOrCloseShowData(true);
        WindowShow.SetActive(true);
    }


    public void OpenOrCloseFuncFrame(bool ir)
    {
        FuncFrame.SetActive(ir);
    }

    public void OpenOrCloseShowData(bool ir)
    {
        ShowData.SetActive(ir);
        if (ir)
        {
            // The label names the action the data button will do next, so it reads close while the
            // panel is shown.
            ShowDataText.text = "关闭数据";
        }
        else
        {
            ShowDataText.text = "打开数据";
        }
    }

    public void OpenOrCloseFangdajing(bool ir)
    {
        Fangdajing.SetActive(ir);
    }
    /// <summary>
    /// Toggles from the panel's current visibility rather than from a stored flag, and keeps the
    /// label in step.
    /// </summary>
    public void CloseOrOpenData()
    {
        if (ShowData.gameObject.activeInHierarchy)
        {
            ShowData.SetActive(false);
            ShowDataText.text = "打开数据";
        }
        else
        {
            ShowData.SetActive(true);
            ShowDataText.text = "关闭数据";
        }
    }

    private bool isFrist;
    void IniData()
    {
        isFrist = true;
        // Since isFrist was just set true, this branch runs on every call, refilling the table and
        // rebuilding allClass from each field's inputClass component.
        if (isFrist)
        {
            allWenDuNums = new float[] { 29.6f, 30.9f, 42.3f, 46.5f, 52.3f, 56.0f, 60.3f, 66.6f, 70.3f };
            allClass = new inputClass[allFields.Length];
            for (int i = 0; i < allFields.Length; i++)
            {
                // AddComponent runs again on each call; GetComponent returns the first inputClass
                // found on the field.
                allFields[i].gameObject.AddComponent<inputClass>();

                allClass[i] = allFields[i].gameObject.GetComponent<inputClass>();
            }
        }
        for (int i = 0; i < allWenDu.Length; i++)
        {
            allWenDu[i].text = string.Empty;
        }
        OpenOrCloseFuncFrame(false);
        OpenOrCloseShowData(false);
        OpenOrCloseFangdajing(false);
        WindowShow.SetActive(false);
        // Bounds must be pushed after allClass is rebuilt, because the list now points at the
        // components just fetched.
        IniInputClassData();
        startCeShi.enabled = true;
    }

    void IniInputClassData()
    {
        // Bounds are copied only where MaxArray or MinArray has an entry; shorter arrays leave the
        // remaining rows at their prior values.
        for (int i = 0; i < allClass.Length; i++)
        {
            if (MaxArray.Length> i)
            {
                allClass[i].RightDatMax = MaxArray[i];
            }

            if (MinArray.Length > i)
            {
                allClass[i].RightDatMin = MinArray[i];
            }
        }
    }

    public Button startCeShi;


    public void AtopDo()
    {
        DOTween.KillAll();
    }

    public void StartExperimemt()
    {

        DomMoveStart();
        TextAnimation();

        // Disabling stops further clicks while the animation chain runs; DoOverAni enables it
        // again.
        startCeShi.enabled = false;
    }

    void TextAnimation()
    {
        // Fills the reference column of the current row at once, while the thermometer is still
        // tweening toward it.
        allWenDu[StartInt].text = allWenDuNums[StartInt].ToString();
    }

    public void CheckOne()
    {
        
        // CheckData runs twice; the row advances only on the second call's result, and each call
        // replays the mark animation.
        allClass[StartInt].CheckData();
        if (allClass[StartInt].CheckData())
        {
            StartInt++;
        }
        // The index wraps, so after row 8 passes the next run uses row 0 again.
        StartInt = StartInt % 9;
    }

    private float GetWenduNum()
    {
        return wenduNum;
    }

    private void SetWenduNum(float x)
    {
        wenduNum = x;
    }

    #region 性状

    /// <summary>
    /// Measuring state: entering shows model 1 and resets the experiment, and exiting shows model 0
    /// and clears it.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wulishiyan_jinshupengzhangxishu.Instance.OnEnter();
        }
        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wulishiyan_jinshupengzhangxishu.Instance.OnExit();
        }
    }

    /// <summary>
    /// One table row's input: it reads the typed text, parses it and shows a right or error mark by
    /// comparing it with an open range.
    /// </summary>
    public class inputClass : MonoBehaviour
    {
        public Text result;

        private float resultNum;

        public Image errorMark;

        public Image rightMark;

        public float rightDataMax;
        public float rightDataMin;

        public void Start()
        {
            // Relies on the row's child order: child 2 is the error mark, child 3 the right mark,
            // plus a child named Text.
            errorMark = transform.GetChild(2).GetComponent<Image>();
            rightMark = transform.GetChild(3).GetComponent<Image>();
            result = transform.Find("Text").GetComponent<Text>();
            IniData();
        }

        public void Clear()
        {
            if (result)
            {
                // The placeholder contains 请, which CheckData uses to skip parsing.
                result.text = "请输入";
            }
        }

        public float RightDatMin
        {
            get
            {
                return rightDataMin;
            }

            set
            {
                rightDataMin = value;
            }
        }

        public float RightDatMax
        {
            get
            {
                return rightDataMax;
            }

            set
            {
                rightDataMax = value;
            }
        }

        public void IniData()
        {
            if (errorMark)
            {
                errorMark.gameObject.SetActive(false);
            }

            if (rightMark)
            {
                rightMark.gameObject.SetActive(false);
            }

            IniAni();
        }

        /// <summary>
        /// Returns both marks to normal size after the 1.5× pulse; no null check, so the marks must
        /// already be found in Start.
        /// </summary>
        void IniAni()
        {
            errorMark.transform.localScale = new Vector3(1, 1, 1);
            rightMark.transform.localScale = new Vector3(1, 1, 1);
        }

        public bool CheckData()
        {

            try
            {
                // Text still holding the placeholder is not parsed, so resultNum keeps the value
                // from the previous check.
                if (!result.text.Contains("请"))
                {
                    // Convert.ToSingle uses the current culture, so the decimal separator follows
                    // system settings.
                    resultNum = Convert.ToSingle(result.text);
                }


            }
            catch (Exception)
            {
                Debug.Log("数据错误");
                // An error mark is shown only if an earlier value was nonzero; the exception is
                // then rethrown to the caller.
                if (resultNum != 0)
                {
                    errorMark.gameObject.SetActive(true);
                    rightMark.gameObject.SetActive(false);
                    errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                }
                throw;
            }

            // Zero, including a row never parsed, counts as no answer and returns false without
            // showing a mark.
            if (resultNum !=0)
            {
                print("sdasbdjabsid="+resultNum);
                // Both bounds are exclusive: with min 29 and max 30, 29.6 passes and 30 fails.
                if (resultNum> rightDataMin&& resultNum < rightDataMax)
                {
                    Debug.Log("数据合法");
                    errorMark.gameObject.SetActive(false);
                    rightMark.gameObject.SetActive(true);
                    rightMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                    return true;
                }
                else
                {
                    Debug.Log("数据错误"+resultNum+"-"+rightDataMin+"-"+rightDataMax);
                    errorMark.gameObject.SetActive(true);
                    rightMark.gameObject.SetActive(false);
                    errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                    return false;
                }

            }
            else
            {
                return false;
            }

        }
    }
    #endregion
}
