/*
 * Runs one interactive AR measurement scene. Menu buttons play sounds, show tips and switch a
 * state, and the "CeLiang" state starts a drag-and-drop sequence in which the tanhuang object and
 * then fama objects are dropped onto a trigger. The nested ToHintObj raises HintOverT or HintOverF
 * when those objects enter its trigger. The handlers here scale the tanhuang with a wobble tween,
 * snap each fama into a Pos6 slot, move the duibiao marker and show the matching buchongObj. The
 * learner types six readings into inputClass cells, and CheckData validates them, averages them
 * into deltaX and Kvalue, and then checks the two final cells against ±5% of those values.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;
using static WxlManagerCtrl;

/// <summary>
/// Scene controller reached through Instance. It adds the nested helper components at runtime and
/// keeps the per-run state in HintCounts, index, can3Xian and sixResults.
/// </summary>
public class ar_wulishiyan_jiaolvshicheng : MonoBehaviour
{
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    private static ar_wulishiyan_jiaolvshicheng m_Instance;
    private GameObject mainBtnParent;

    private CeLiang celiang;

    public static ar_wulishiyan_jiaolvshicheng Instance
    {
        get
        {
            // The lookup uses the GameObject named GameLoop and runs once. If that object has no
            // such component, a message is logged, null is returned, and the lookup repeats on the
            // next access.
            if (m_Instance == null)
            {
                m_Instance =
                    GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_jiaolvshicheng>();
                if (m_Instance == null)
                {
                    Debu.Log("没有找到GameLoop无法实例化");
                }
            }

            return m_Instance;
        }
    } //单例模式

    // Start is called before the first frame update
    void Start()
    {
        Debu.Log("动画开始");
        mainBtnParent =
            transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        CameraManager.SetGuiWei(34f, 45f, 42f);
        // The CeLiang instance is registered under the key "CeLiang", the same key BtnDo passes to
        // ChangeState for btn_3.
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        // BtnDo is registered with the button parent, and it tells buttons apart only by
        // GameObject name.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        CameraManager.SetCanDo(true);

        // IniAll must run before Init, because IniAll adds ToHintObj and stores beipeng, and
        // AddEvets then subscribes to beipeng's events.
        IniAll();
        Init();
        WxlManagerCtrl.CameraManager.SetParama(80f, -10f, 80f, 5f, 2f);
    }

    void OnDestroy()
    {
        Debu.Log("动画退出");
        Ondetroy();
    }

    //按钮响应函数
    public void BtnDo(GameObject obj)
    {
        // BaseState runs before every button. Each case plays a "B(n)" clip and then the matching
        // "Main (n)" clip from the first clip's completion callback. Only btn_3 enters the
        // "CeLiang" state; the other buttons pass null. A name not listed here leaves only the
        // BaseState call having run.
        ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1": //实验器材介绍
                WxlManagerCtrl.SoundManager.Play("B(1)", () => { WxlManagerCtrl.SoundManager.Play("Main (1)"); });
                WxlClassStateManager.Instance.ChangeState(null);
                TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2": //实验步骤介绍
                WxlManagerCtrl.SoundManager.Play("B(2)", () => { WxlManagerCtrl.SoundManager.Play("Main (2)"); });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3": //实验操作
                WxlManagerCtrl.SoundManager.Play("B(3)", () => { WxlManagerCtrl.SoundManager.Play("Main (3)"); });
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                TipManager.ShowTip("安装好实验仪器，调节三脚架上的三个水平调节螺丝，使支架呈垂直状态，" +
                                   "拖动砝码到挂钩下面，再打开表格填入读取的数据。");
                break;
            case "btn_4": //实验原理
                WxlManagerCtrl.SoundManager.Play("B(4)", () => { WxlManagerCtrl.SoundManager.Play("Main (4)"); });
                WxlClassStateManager.Instance.ChangeState(null);

                break;
        }
    }

    //初始化
    void Init()
    {
        AddEvets();
    }

    public void Ondetroy()
    {
        DisEvents();
    }

    /// <summary>
    /// Called from CeLiang.OnEnter. THuangEventsThen is run directly, so HintCounts becomes 0 and
    /// the reading-0 animation is queued. This direct call does not set beipeng.isTanhuang, so fama
    /// hits count only after the tanhuang itself enters the trigger or ResetAni's coroutine runs.
    /// </summary>
    public void OnEnter()
    {
        IniActive();
        IniInputData();
        gongnengBtn.SetActive(true);
        THuangEventsThen();
        indexla = 0;
    }

    /// <summary>
    /// Called from CeLiang.OnExit. The fama and tanhuang are restored without animation, and the
    /// data windows are hidden.
    /// </summary>
    public void OnExit()
    {
        IniBallAndtangHuang(false);
        IniBackAvtive();
        gongnengBtn.SetActive(false);
    }

    /// <summary>
    /// The order is components first, then one test call so diSanXian starts with the right
    /// visibility, then the input cells.
    /// </summary>
    private void IniAll()
    {
        IniAddCompoment();
        test();
        IniInput();
    }

    public GameObject tanhuang;
    public GameObject[] fama;

    public GameObject beiPengZhuangWu;


    private wodetanhuang tanhuangh;
    private wodefama[] mafas;
    private ToHintObj beipeng;

    public Transform[] Pos6;

    private float[] ToyValue = new float[] {194.5f, 194.5f, 139f, 223f, 139f, 168f};
    /// <summary>
    /// Marker heights for DoAniHahh. Reading n moves duibiao's local y from entry n-1 to entry n,
    /// and 3187 is also the value used for reading 0.
    /// </summary>
    private float[] ToyValue2 = new float[] {3187f, 1617f, 149f, -1310f, -2720f, -4340f};

    public GameObject CanBack;
    public Text lajint;
    /// <summary>
    /// Records which view LaJin last chose: 1 means CanTo, 0 means CanBack.
    /// </summary>
    private int indexla;
    public GameObject CanTo;

    //为挂钩处的物品添加必要组件
    private void IniAddCompoment()
    {
        // mafas has five slots, and the loop fills one slot per fama entry. AddComponent runs
        // Awake at once on active objects, so each wodefama stores its start position before
        // anything moves it.
        mafas = new wodefama[5];
        tanhuang.AddComponent<wodetanhuang>();
        beiPengZhuangWu.AddComponent<ToHintObj>();
        tanhuangh = tanhuang.GetComponent<wodetanhuang>();
        for (int i = 0; i < fama.Length; i++)
        {
            fama[i].AddComponent<wodefama>();
            mafas[i] = fama[i].GetComponent<wodefama>();
        }

        beipeng = beiPengZhuangWu.GetComponent<ToHintObj>();
    }


    /// <summary>
    /// Number of fama on the hook, from 0 to 5, copied from beipeng.index.
    /// </summary>
    public int HintCounts;
    public Transform moveToBack;

    private void Update()
    {
        // While a fama is attached, test runs every frame so diSanXian's visibility follows its
        // current height.
        if (can3Xian)
        {
            test();
        }

        // The Z key sends the camera to the same target as CamTo, but it neither kills tweens nor
        // changes the label.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            CameraManager.CameraMove(CanTo, 2, 2f);
        }
    }

    public void CamTo()
    {
        DOTween.KillAll(false);
        CameraManager.CameraMove(CanTo, 2f, 2f);
        lajint.text = "模型复位";
    }

    public void CamReset()
    {
        DOTween.KillAll(false);
        CameraManager.CameraMove(CanBack, 42, 1f);
        lajint.text = "模型拉近读数";
    }

    /// <summary>
    /// The label text is the only toggle state. "模型复位" means the camera is close, so the next press
    /// goes back. CamTo and CamReset each set the text the other branch tests.
    /// </summary>
    public void LaJin()
    {
        if (lajint.text == "模型复位")
        {
            CamReset();
            indexla = 0;
        }
        else
        {
            CamTo();
            indexla = 1;
        }
    }

    private float index;

    /// <summary>
    /// Coroutines and tweens are stopped first, so a pending aniYan or tanhuangini cannot act on
    /// objects after they are reset. Clearing can3Xian stops Update from calling test.
    /// </summary>
    public void ResetAni()
    {
        StopAllCoroutines();
        DOTween.KillAll(false);
        beipeng.Ini();
        tanhuangh.ini(true);
        for (int i = 0; i < mafas.Length; i++)
        {
            mafas[i].Ini(true);
        }

        can3Xian = false;
        StartCoroutine(tanhuangini());
    }

    private IEnumerator tanhuangini()
    {
        yield return new WaitForSeconds(0.5f);
        // Sets isTanhuang directly without raising HintOverT, so THuangEventsThen does not run.
        // Fama hits count again after this step.
        beipeng.isTanhuang = true;
        tanhuangh.ToPos();
    }


    //增加事件相关
    void AddEvets()
    {
        // Each handler added here is removed in DisEvents, which runs from OnDestroy.
        beipeng.HintOverT += THuangEventsThen;
        beipeng.HintOverF += FMaEventsThen;
    }


    void DisEvents()
    {
        beipeng.HintOverT -= THuangEventsThen;
        beipeng.HintOverF -= FMaEventsThen;
    }


    /// <summary>
    /// HintCounts is set to 0 at the end, before aniYan resumes 0.5 s later, so aniYan's DoAniHahh
    /// call shows reading 0. The tanhuang is locked in place, and moveObj returns to moveToBack.
    /// </summary>
    void THuangEventsThen()
    {
        TipManager.ShowTip("拖动砝码到挂钩下面，再打开表格填入读取的数据");
        tanhuangh.ToPos();
        StartCoroutine(aniYan(0, 0.0f));
        tanhuangh.SetMove(false);
        moveObj.transform.position = moveToBack.position;
        OpenRederCam();
        HintCounts = 0;
    }

    /// <summary>
    /// Example: the third fama hit leaves beipeng.index at 3, so HintCounts is 3 and the target z
    /// scale is 0.9 + 3 × 0.02 = 0.96. The fama goes to Pos6[3] and moveObj to movePos[2].
    /// Disabling the fama's BoxCollider stops wodefama's onUp handler from sending it back to its
    /// start position.
    /// </summary>
    void FMaEventsThen(Collider other)
    {
        TipManager.ShowTip("把砝码托盘拖动到弹簧上面，再打开依次表格填入读取的数据");
        tanhuangh.ToPos();
        HintCounts = beipeng.index;
        // Keeps HintCounts a valid index from 0 to 5 into Pos6, ganziPos and buchongObj.
        HintCounts %= 6;
        other.GetComponent<BoxCollider>().enabled = false;
        other.GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(false);
        index = 0.9f + HintCounts * 0.02f;
        StartCoroutine(aniYan(1, index));
        DoMoveSmoth(other, HintCounts);
        DuiZhunCanShu();
        OpenRederCam();
        can3Xian = true;
    }

    /// <summary>
    /// The parameter index hides the field of the same name. DoAniHahh reads the field HintCounts
    /// when the 0.5 s wait ends, not its value when the coroutine started. Case 0 uses 0.9, which
    /// equals 0.9 + 0 × 0.02.
    /// </summary>
    private IEnumerator aniYan(int index, float indexTan)
    {
        yield return new WaitForSeconds(0.5f);
        if (index == 0)
        {
            tanhuangh.AddT(0.9f);
        }

        if (index == 1)
        {
            tanhuangh.AddT(indexTan);
        }

        DoAniHahh(HintCounts);
    }

    /// <summary>
    /// The collider and slot are kept in fields for DoMoveSmothComplete, which takes no arguments.
    /// They always describe the most recent call.
    /// </summary>
    private void DoMoveSmoth(Collider other, int indexhit)
    {
        otherTemp = other;
        indexHit = indexhit;
        other.transform.DOMove(Pos6[indexhit].position, 0.5f).OnComplete(DoMoveSmothComplete);
    }

    private Collider otherTemp;
    private int indexHit;

    /// <summary>
    /// Parenting to the slot and zeroing localPosition keeps the fama on its slot if the slot moves
    /// later.
    /// </summary>
    void DoMoveSmothComplete()
    {
        otherTemp.transform.SetParent(Pos6[indexHit]);
        otherTemp.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// HintCounts 0 puts moveObj at its parent's origin, and values 1 to 5 use movePos[HintCounts -
    /// 1]. Any other value leaves moveObj where it is.
    /// </summary>
    public void DuiZhunCanShu()
    {
        tanhuangh.ToPos();

        if (HintCounts == 0)
        {
            moveObj.transform.localPosition = Vector3.zero;
        }
        else if (HintCounts == 1)
        {
            moveObj.transform.position = movePos[0].position;
        }
        else if (HintCounts == 2)
        {
            moveObj.transform.position = movePos[1].position;
        }
        else if (HintCounts == 3)
        {
            moveObj.transform.position = movePos[2].position;
        }
        else if (HintCounts == 4)
        {
            moveObj.transform.position = movePos[3].position;
        }
        else if (HintCounts == 5)
        {
            moveObj.transform.position = movePos[4].position;
        }

        print("数量是=" + HintCounts);
    }

    //初始化砝码和挂钩
    public void IniBallAndtangHuang(bool isNeedAni)
    {
        // isNeedAni is passed to each fama, where it chooses between an instant return and a 0.5 s
        // move back to the start position.
        for (int i = 0; i < mafas.Length; i++)
        {
            mafas[i].Ini(isNeedAni);
        }

        tanhuangh.ini(isNeedAni);
        beipeng.Ini();
    }


    /// <summary>
    /// 一些初始化 
    /// </summary>
    //初始化游戏进入时的状态
    void IniActive()
    {
        gongnengBtn.SetActive(true);
        can3Xian = false;
    }

    //初始化游戏退出时的状态
    void IniBackAvtive()
    {
        iniWindows();
        can3Xian = false;
    }

    /// <summary>
    /// Hides every data window and resets t2 to the closed-table label that CloseData tests
    /// against.
    /// </summary>
    void iniWindows()
    {
        gongnengBtn.SetActive(false);
        ShowData.SetActive(false);

        t2.text = "打开表格";
        renderCam.SetActive(false);

        AniWindows.SetActive(false);
    }

    public GameObject gongnengBtn;
    public GameObject diSanXian;
    public GameObject moveObj;
    public Transform[] movePos;
    public bool can3Xian;

    /// <summary>
    /// diSanXian is shown only when its world y lies between -0.28 and -0.035, inclusive. For
    /// example, y = -0.1 shows it and y = 0 hides it.
    /// </summary>
    public void test()
    {
        if (diSanXian.transform.position.y > -0.035f || diSanXian.transform.position.y < -0.28f)
        {
            diSanXian.SetActive(false);
        }
        else
        {
            diSanXian.SetActive(true);
        }
    }

    public GameObject kedu;
    public Transform[] keduDuizhun;

    public GameObject renderCam;
    public GameObject ShowData;
    public GameObject AniWindows;
    public Text t2;

    public Transform duibiao;
    public Text[] myText;
    public GameObject[] myObjs;

    /// <summary>
    /// Restores reading 0 without leaving the state. ResetAni re-arms the trigger, and the input
    /// cells and sixResults are cleared. duibiao and huadonggan get the same values as
    /// DoAniHahh(0), and only buchongObj[0] stays visible.
    /// </summary>
    public void reSetAll()
    {
        DOTween.KillAll(false);
        ResetAni();
        iniWindows();
        gongnengBtn.SetActive(true);
        IniInputData();
        HintCounts = 0;
        index = 0;
        duibiao.localPosition = new Vector3(0, 3187, 0);
        huadonggan.transform.position = ganziPos[0].position;
        CameraManager.ReshGuiWei();
        lajint.text = "模型拉近读数";
        SetBuChong();
        buchongObj[0].SetActive(true);

        print("最终的位置是+" + huadonggan.transform.position);
        print("比对的位置是+" + ganziPos[0].position);
        huadonggan.transform.position = ganziPos[0].position;
        moveObj.transform.position = moveToBack.position;
    }

    /// <summary>
    /// Toggles the table on ShowData's active state. t2, renderCam and AniWindows change together
    /// with ShowData.
    /// </summary>
    public void CloseData()
    {
        if (ShowData.activeInHierarchy)
        {
            t2.text = "打开表格";
            renderCam.SetActive(false);

            AniWindows.SetActive(false);
            ShowData.SetActive(false);
        }
        else
        {
            t2.text = "关闭表格";
            renderCam.SetActive(true);

            AniWindows.SetActive(true);
            ShowData.SetActive(true);
        }
    }

    public GameObject huadonggan;
    public Transform[] ganziPos;
    public GameObject[] buchongObj;

    private void SetBuChong()
    {
        for (int i = 0; i < buchongObj.Length; i++)
        {
            buchongObj[i].SetActive(false);
        }
    }

    /// <summary>
    /// Example for index 2: duibiao starts at ToyValue2[1] = 1617 and is driven toward ToyValue2[2]
    /// = 149 by WxlHelper.ValueChangeInit with 20f as the step argument. huadonggan jumps to
    /// ganziPos[2], and only buchongObj[2] is shown.
    /// </summary>
    private void DoAniHahh(int index)
    {
        SetBuChong();
        if (index == 0)
        {
            duibiao.localPosition = new Vector3(0, 3187, 0);
            huadonggan.transform.position = ganziPos[0].position;
        }
        else
        {
            duibiao.localPosition = new Vector3(0, ToyValue2[index - 1], 0);

            huadonggan.transform.position = ganziPos[index].position;

            Vector3 temp;
            Vector3 temp2;
            // The start position is captured once, so the callback keeps x and z and replaces only
            // y.
            temp = duibiao.localPosition;
            StartCoroutine(WxlHelper.ValueChangeInit(ToyValue2[index - 1], ToyValue2[index], (float m) =>
            {
                temp2 = new Vector3(temp.x, m, temp.z);
                duibiao.localPosition = temp2;
            }, 20f));
        }

        buchongObj[index].SetActive(true);
    }

    public static IEnumerator ValueChangeInit(float a, float b, System.Action<float> toDo, float sudu = 0.1f)
    {
        if (a > b)
        {
            while (true)
            {
                yield return null;
                a -= sudu;
                toDo(a);
                if (a <= b)
                {
                    toDo(a);
                    yield break;
                }
            }
        }

        if (a < b)
        {
            while (true)
            {
                yield return null;
                a += sudu;
                toDo(a);
                if (a >= b)
                {
                    toDo(b);
                    yield break;
                }
            }
        }
    }

    /// <summary>
    /// Toggles only ShowData. t2, renderCam and AniWindows keep their state.
    /// </summary>
    public void CloseWindows()
    {
        if (ShowData.activeInHierarchy)
        {
            ShowData.SetActive(false);
        }
        else
        {
            ShowData.SetActive(true);
        }
    }

    void OpenWindows()
    {
        ShowData.SetActive(true);
    }

    void OpenRederCam()
    {
        renderCam.SetActive(true);
        AniWindows.SetActive(true);
    }

    void OpenKeDuPan()
    {
    }

    /// <summary>
    /// State object registered as "CeLiang". Entering it switches to model 1 and runs the
    /// controller's OnEnter, and leaving it switches to model 0 and runs OnExit.
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {
        }

        public void OnEnter()
        {
            ModelManager.ChangeModel(1);
            ar_wulishiyan_jiaolvshicheng.Instance.OnEnter();
        }

        public void OnExit()
        {
            ModelManager.ChangeModel(0);
            ar_wulishiyan_jiaolvshicheng.Instance.OnExit();
        }
    }

    /// <summary>
    /// The z scale of its transform is the shown value. _mass starts at 0.78 and is the value ToAni
    /// settles on.
    /// </summary>
    private class wodetanhuang : MonoBehaviour
    {
        private float _mass;
        private float tempZ;
        private float tempZAdd;

        private BoxCollider baseBox;

        private Tween t;
        private Vector3 basePos;

        void Awake()
        {
            _mass = 0.78f;
            tempZ = transform.localScale.z;
            tempZAdd = 0f;
            baseBox = GetComponent<BoxCollider>();
            basePos = transform.position;
            if (baseBox != null)
            {
                WxlHelper.AddMouseMove(baseBox.gameObject);
            }
        }

        public float Mass
        {
            get { return _mass; }
            set
            {
                _mass = value;
                ToAni();
            }
        }


        /// <summary>
        /// Overshoots past _mass and comes back. Example: z = 0.7 and _mass = 0.78 give tempZAdd =
        /// 0.08, so z goes to 0.86 in 1 s and then to 0.78 through aniShen and anihui.
        /// </summary>
        public void ToAni()
        {
            if (t != null)
            {
                t.Rewind();
            }

            tempZ = transform.localScale.z;
            tempZAdd = _mass - tempZ;

            t = transform.DOScale(new Vector3(1f, 1f, tempZAdd * 2 + tempZ), 1f).OnComplete(aniShen);
        }

        /// <summary>
        /// Wobbles around mass at +0.02, -0.02, +0.01 and -0.01, then settles on mass. The stages
        /// take 0.5, 0.5, 0.7, 0.3 and 0.5 s, 2.5 s in all. Only the first stage is held in t; each
        /// later stage is a separate tween started by its predecessor's callback.
        /// </summary>
        public void AddT(float mass)
        {
            if (t != null)
            {
                t.Rewind();
            }

            tempZ = transform.localScale.z;
            tempZAdd = _mass - tempZ;
            t = transform.DOScale(new Vector3(1f, 1f, 0.02f + mass), 0.5f).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1f, 1f, -0.02f + mass), 0.5f).OnComplete(() =>
                {
                    transform.DOScale(new Vector3(1f, 1f, 0.01f + mass), 0.7f).OnComplete(() =>
                    {
                        transform.DOScale(new Vector3(1f, 1f, -0.01f + mass), 0.3f).OnComplete(() =>
                        {
                            transform.DOScale(new Vector3(1f, 1f, mass), 0.5f);
                        });
                    });
                });
            });
        }


        private void aniShen()
        {
            transform.DOScale(new Vector3(1f, 1f, tempZAdd + tempZ), 0.3f).OnComplete(anihui);
        }

        private void anihui()
        {
            transform.DOScale(new Vector3(1f, 1f, _mass), 0.2f);
        }

        /// <summary>
        /// Resets _mass to 0.78, turns the collider on and allows dragging again. Scale and
        /// position are left unchanged.
        /// </summary>
        public void ini(bool isNeedAni)
        {
            t.Kill();
            _mass = 0.78f;
            tempZ = 0f;
            tempZAdd = 0f;

            baseBox.enabled = true;
            SetMove(true);
        }

        public void ToPos(Transform posTo)
        {
            transform.position = posTo.position;
        }

        public void ToPos(Vector3 posTo)
        {
            transform.localPosition = new Vector3(0, 0, 2.108f);
        }

        public void ToPos()
        {
            // The tanhuang is placed at a fixed local point relative to its parent, whatever it
            // was dragged to.
            transform.localPosition = new Vector3(0, 0, 2.108f);
        }


        public void SetMove(bool isMove)
        {
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(isMove);
        }
    }

    private class wodefama : MonoBehaviour
    {
        private float _mass;
        private TextMesh _name;
        private string mname;
        private GameObject nieZi;
        private GameObject basePosition;
        private BoxCollider baseBox;
        private bool isCanMove;
        private Vector3 basePos;
        private Transform parent;
        public event System.Action<Collider> onEnter;


        /// <summary>
        /// Child 0 must hold the TextMesh and child 1 the nieZi object. If the object is inactive
        /// at this point, basePos and baseBox are not set.
        /// </summary>
        public void Awake()
        {
            if (gameObject.activeInHierarchy)
            {
                basePos = transform.position;
                _name = transform.GetChild(0).GetComponent<TextMesh>();
                nieZi = transform.GetChild(1).gameObject;
                if (nieZi)
                {
                    nieZi.SetActive(false);
                }

                isCanMove = false;
                baseBox = GetComponent<BoxCollider>();
                if (baseBox != null)
                {
                    WxlHelper.AddMouseMove(baseBox.gameObject);
                }
            }
        }

        void IniParent()
        {
            transform.SetParent(parent);
        }


        public void ToPos(Transform posTo)
        {
            transform.position = posTo.position;
        }

        /// <summary>
        /// Reparenting to the "modelw" object undoes the slot parenting from DoMoveSmothComplete.
        /// The move back is instant, or a 0.5 s tween when isNeedAni is true. Dragging and the
        /// collider are then enabled again.
        /// </summary>
        public void Ini(bool isNeedAni = false)
        {
            IniParent();
            if (!isNeedAni)
            {
                transform.position = basePos;
            }
            else
            {
                transform.DOMove(basePos, 0.5f);
            }

            SetMove(true);

            baseBox.enabled = true;
            IniParent();
        }

        void Start()
        {
            parent = GameObject.Find("modelw").GetComponent<Transform>();
            basePosition = WxlHelper.BasePosition(gameObject);
            // Pressing the object turns off camera control and shows nieZi. Releasing it snaps the
            // object back to basePos unless the collider was disabled by being hung on the hook.
            WxlHelper.EventTriggerListener.Get(gameObject).onDown = (g) =>
            {
                CameraManager.SetCanDo(false);
                if (nieZi)
                {
                    nieZi.SetActive(true);
                }
            };

            WxlHelper.EventTriggerListener.Get(gameObject).onUp = (g) =>
            {
                if (GetComponent<BoxCollider>().enabled)
                {
                    this.transform.position = this.basePos;
                }

                CameraManager.SetCanDo(true);
                if (nieZi)
                {
                    nieZi.SetActive(false);
                }
            };
        }

        private string Name
        {
            get { return mname; }
            set
            {
                mname = value;
                _name.text = mname;
            }
        }

        public float Mass
        {
            get { return _mass; }
            set { _mass = value; }
        }


        public void SetMove(bool isMove)
        {
            GetComponent<WxlHelper.MouseMoveObj>().SetIsCanDo(isMove);
        }
    }


    /// <summary>
    /// Trigger on beiPengZhuangWu that tells tanhuang hits from fama hits by exact GameObject name.
    /// </summary>
    private class ToHintObj : MonoBehaviour
    {
        public event System.Action HintOverT;
        public event System.Action<Collider> HintOverF;
        private Transform TangHuangGua;

        public bool isTanhuang;
        public int index;

        private void Start()
        {
            // Finds the object named TangHuangGua, which toPos uses as its target.
            TangHuangGua = GameObject.Find("TangHuangGua").GetComponent<Transform>();
            isTanhuang = false;
            index = 0;
        }

        public void toPos(GameObject myT)
        {
            myT.transform.position = TangHuangGua.position;
        }


        public void Ini()
        {
            index = 0;
            isTanhuang = false;
        }

        void HintOverTEvs()
        {
            if (HintOverT != null)
            {
                HintOverT();
            }

            // Set after the handlers run. Fama hits are ignored until this flag is true.
            isTanhuang = true;
        }

        void HintOverFEvs(Collider other)
        {
            if (HintOverF != null)
            {
                HintOverF(other);
            }
        }


        /// <summary>
        /// A fama hit counts only while isTanhuang is true. index runs 1, 2, 3, 4, 5, then the
        /// sixth hit wraps it to 0.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.name == "tanghuang")
            {
                HintOverTEvs();
                print("碰撞了弹簧");
            }

            if (other.name == "fama" && isTanhuang)
            {
                index++;
                index %= 6;
                HintOverFEvs(other);
                print("碰撞了玛法:" + index);
            }

            print("碰撞了" + index);
        }
    }

    public GameObject[] input;
    public inputClass[] allClass;

    /// <summary>
    /// Per-cell bounds, indexed like input. A value passes only when it lies strictly between its
    /// Min and Max entries.
    /// </summary>
    public float[] MaxArray;
    public float[] MinArray;

    public class inputClass : MonoBehaviour
    {
        public Text result;
        public Image errorMark;
        public Image rightMark;

        public float rightDataMax;
        public float rightDataMin;

        private float resultNum = -1f;

        /// <summary>
        /// Child 2 must be the error mark and child 3 the right mark, and a child named Text holds
        /// the entry.
        /// </summary>
        public void Awake()
        {
            if (transform.GetChild(2))
            {
                errorMark = transform.GetChild(2).GetComponent<Image>();
            }

            if (transform.GetChild(3))
            {
                rightMark = transform.GetChild(3).GetComponent<Image>();
            }

            result = transform.Find("Text").GetComponent<Text>();
            IniData();
        }

        public float RightDatMin
        {
            get { return rightDataMin; }
            set { rightDataMin = value; }
        }

        public float RightDatMax
        {
            get { return rightDataMax; }
            set { rightDataMax = value; }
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

            if (result)
            {
                result.text = string.Empty;
            }

            IniAni();
        }

        void IniAni()
        {
            if (errorMark)
            {
                errorMark.transform.localScale = new Vector3(1, 1, 1);
            }

            if (rightMark)
            {
                rightMark.transform.localScale = new Vector3(1, 1, 1);
            }
        }


        /// <summary>
        /// Text containing "请" is not parsed, so resultNum keeps its previous value, which starts
        /// at -1. A parse failure shows the error mark and then rethrows. A value of 0 returns
        /// false and shows no mark. Any other value shows the right or error mark and returns
        /// whether it is inside the bounds.
        /// </summary>
        public bool CheckData()
        {
            try
            {
                if (!result.text.Contains("请"))
                {
                    resultNum = float.Parse(result.text);
                }
            }
            catch (System.Exception)
            {
                Debug.Log("数据错误");
                if (resultNum != 0)
                {
                    errorMark.gameObject.SetActive(true);
                    rightMark.gameObject.SetActive(false);
                    errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                }


                throw;
            }


            if (resultNum != 0)
            {
                print("sdasbdjabsid=" + resultNum);
                if (resultNum > rightDataMin && resultNum < rightDataMax)
                {
                    Debug.Log("数据合法");
                    errorMark.gameObject.SetActive(false);
                    rightMark.gameObject.SetActive(true);
                    rightMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                    return true;
                }
                else
                {
                    Debug.Log("数据错误" + resultNum + "-" + rightDataMin + "-" + rightDataMax);
                    errorMark.gameObject.SetActive(true);
                    rightMark.gameObject.SetActive(false);
                    errorMark.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(IniAni);
                    return false;
                }
            }

            return false;
        }
    }

    public GameObject[] finaltwo;

    public float[] sixResults = new float[6];
    private float deltaX;
    private float Kvalue;
    private float temp;

    inputClass[] finaltwos;

    private float tempfinal1;
    private float tempfinal2;

    /// <summary>
    /// allClass always has six slots, and each input's bounds come from MaxArray and MinArray at
    /// the same index. The two final cells get their bounds later, in CheckData.
    /// </summary>
    public void IniInput()
    {
        allClass = new inputClass[6];
        finaltwos = new inputClass[2];
        for (int i = 0; i < input.Length; i++)
        {
            input[i].AddComponent<inputClass>();
            allClass[i] = input[i].GetComponent<inputClass>();
            allClass[i].RightDatMax = MaxArray[i];
            allClass[i].RightDatMin = MinArray[i];
        }

        finaltwo[0].AddComponent<inputClass>();
        finaltwo[1].AddComponent<inputClass>();

        finaltwos[0] = finaltwo[0].GetComponent<inputClass>();
        finaltwos[1] = finaltwo[1].GetComponent<inputClass>();
    }

    /// <summary>
    /// Clearing sixResults means the averages are hidden until all six cells pass again.
    /// </summary>
    public void IniInputData()
    {
        for (int i = 0; i < allClass.Length; i++)
        {
            allClass[i].IniData();
        }

        finaltwos[0].IniData();
        finaltwos[1].IniData();
        tempfinal1 = 0f;
        tempfinal2 = 0f;
        System.Array.Clear(sixResults, 0, sixResults.Length);
    }

    private int checkid;

    /// <summary>
    /// Cells that are empty or "0" are skipped. A cell's parse failure is rethrown, so cells after
    /// it are not checked on that call.
    /// </summary>
    public void CheckData()
    {
        for (int i = 0; i < allClass.Length; i++)
        {
            if (allClass[i].result.text != "0" && allClass[i].result.text != string.Empty)
            {
                allClass[i].CheckData();
                if (allClass[i].CheckData())
                {
                    // sixResults is not cleared here, only in IniInputData. A value that passed
                    // once stays after the cell text changes, until the input is reset.
                    sixResults[i] = float.Parse(allClass[i].result.text);
                }
            }
        }

        // checkid becomes 1 only when all six stored results are non-zero.
        for (int i = 0; i < 6; i++)
        {
            if (sixResults[i] == 0)
            {
                checkid = 0;
                break;
            }

            checkid = 1;
        }

        if (checkid == 1)
        {
            for (int i = 0; i < 2; i++)
            {
                myObjs[i].SetActive(true);
            }

            // deltaX is the mean difference between the last three and the first three readings.
            // For readings 10, 12, 14, 40, 42 and 44, it is (126 − 36) × 0.33333 ≈ 30.00, and
            // Kvalue ≈ 5.88 / 30 ≈ 0.196.
            deltaX = (sixResults[3] + sixResults[4] + sixResults[5] - sixResults[0] - sixResults[1] - sixResults[2]) *
                     0.33333f;
            temp = 1f / deltaX;
            Kvalue = 5.88f * temp;

            myText[0].text = deltaX.ToString("f2") + "mm";
            myText[1].text = deltaX.ToString("f2");
            myText[2].text = Kvalue.ToString();
            tempfinal1 = deltaX;
            tempfinal2 = Kvalue;
            // Each final cell passes within ±5% of its computed value. For a deltaX of 30, that is
            // strictly between 28.5 and 31.5.
            finaltwos[0].RightDatMax = deltaX * 1.05f;
            finaltwos[0].RightDatMin = deltaX * 0.95f;

            finaltwos[1].RightDatMax = Kvalue * 1.05f;
            finaltwos[1].RightDatMin = Kvalue * 0.95f;
            if (finaltwos[0].result.text != "0" && finaltwos[0].result.text != string.Empty)
            {
                finaltwos[0].CheckData();
            }

            if (finaltwos[1].result.text != "0" && finaltwos[1].result.text != string.Empty)
            {
                finaltwos[1].CheckData();
            }
        }
    }
}
