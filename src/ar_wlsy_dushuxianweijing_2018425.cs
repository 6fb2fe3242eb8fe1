/*
 * Drives a hands-on measurement scene around a draggable ring object and a ring image. Start
 * registers a "CeLiang" state with the class state manager and routes the main menu buttons to
 * BtnDo. Entering CeLiang shows the function UI and calls OnEnter, which builds the nested UI,
 * data model and drag handler once, then resets them on each entry. Dropping the ring object on
 * its end marker plays the main animation and hands touch from the camera to one-finger panning
 * and two-finger scaling of the ring image. TwoPointDistance then checks the image pivot against
 * four windows to offer the result button and set the ruler and knob. The nested classes reach
 * back through the static Instance.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 动手
/// </summary>
public class ar_wlsy_dushuxianweijing_2018425 : MonoBehaviour
{

    /// <summary>
    /// Filled lazily by the Instance getter and reused afterwards.
    /// </summary>
    private static ar_wlsy_dushuxianweijing_2018425 m_Instance;

    private GameObject mainBtnParent;
    /// <summary>
    /// Joined with "GongNengBtn" in Start to find the function UI root under this transform.
    /// </summary>
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    private CeLiang celiang;
    private GameObject UIParent;
    //-------------------------------
    private bool isInit = false;
    public GameObject mUiObj;
    private NiuDunHuanUI mUI;
    private Model m_Model;
    public WxlDataPanelUI m_DataPanelUI;
    private NiuDunHuan mNiuDunHuan;
    /// <summary>
    /// The first access looks up this component on the GameObject named "GameLoop" and caches it;
    /// the nested classes are separate components and rely on this to call back into the outer one.
    /// </summary>
    public static ar_wlsy_dushuxianweijing_2018425 Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_dushuxianweijing_2018425>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    public Animator mainAnimator;
    //-----------------------------
    private DraSingleFingerLRUD lrud;
    private DraTwoFingerZoom towFinger;
    /// <summary>
    /// Pivot of the ring image, starting at the centre; only m_X is changed, by one
    /// m_NiuDunHuanFuDu step per left or right swipe.
    /// </summary>
    private float m_X = 0.5f;
    private float m_Y = 0.5f;
    public Image m_MainNiuDunHuan;
    /// <summary>
    /// Pivot step per swipe. Example: if set to 0.01, 32 right swipes from 0.5 give about 0.18,
    /// inside the first window of TwoPointDistance, so SetRularShow(1) runs.
    /// </summary>
    public float m_NiuDunHuanFuDu;
    /// <summary>
    /// Scale step per pinch event; SetNiuDunHuanScale clamps the total to the range 1 to 3, so
    /// going from 1 to 3 takes 20 enlarge events.
    /// </summary>
    private float m_SuoFangFuDu = 0.1f;
    public GameObject ruler;
    public GameObject xuanNiu;
    public GameObject showObjResultCamera;
    public GameObject mainCamera;
    /// <summary>
    /// Current uniform scale of the ring image; set to 1 on every OnEnter.
    /// </summary>
    private float suoFangData;
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("读数显微镜");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34f, 45f, 42f);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        // Registered under the name that btn_3 later passes to ChangeState.
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);

        UIParent = transform.Find(base2DPath+ "GongNengBtn").gameObject;
        // Hidden until the CeLiang state is entered; CeLiang.OnEnter shows it and OnExit hides it
        // again.
        UIParent.SetActive(false);
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// Every click first calls BaseState, then acts on the clicked object's name. Only btn_3 enters
    /// CeLiang; the other three call ChangeState with no name. Names outside the four cases get
    /// only the BaseState reset. Where Play is given a callback, the next clip is started from
    /// inside that callback.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState();
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("Main (2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState();
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("按住凸透镜模型移动到试验台位置。");
                // BGManager may be null, so the scene change is skipped in that case.
                if (WxlManagerCtrl.BGManager != null)
                {
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();
                }
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("D (1)", () =>
                    {
                        WxlManagerCtrl.SoundManager.Play("D (2)");
                    });
                });
                WxlClassStateManager.Instance.ChangeState();

                break;

        }
    }
    //----------------------------------------------
    public void OnEnter()
    {
        // One-time setup; later entries skip it, so components are not added twice and the gesture
        // handlers are not assigned again.
        if (isInit == false)
        {
            isInit = true;
            //传参数
            m_Model = new Model();
            //UI相关初始化
            mUI = mUiObj.AddComponent<NiuDunHuanUI>();
            mNiuDunHuan = transform.Find("ModelManager/BaseModel/MoveObj/ModelDo/NiuDunHuanYi").gameObject.AddComponent<NiuDunHuan>();
            lrud = GetComponent<DraSingleFingerLRUD>();
            towFinger = GetComponent<DraTwoFingerZoom>();
            //--------
            lrud.left = () =>
            {
                m_X += m_NiuDunHuanFuDu;
                m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
                TwoPointDistance();
            };
            lrud.right = () =>
            {
                m_X -= m_NiuDunHuanFuDu;
                m_MainNiuDunHuan.rectTransform.pivot = new Vector2(m_X, m_Y);
                TwoPointDistance();
            };
            //--------
            towFinger.max = () =>
            {
                suoFangData += m_SuoFangFuDu;
                SetNiuDunHuanScale();
            };
            towFinger.mix = () =>
            {
                suoFangData -= m_SuoFangFuDu;
                SetNiuDunHuanScale();
            };
        }
        // Reset to the lower clamp on each entry; the image itself is rescaled at the next pinch.
        suoFangData = 1;
        // The data panel is filled with the fixed strings held by Model.
        m_DataPanelUI.Init(m_Model.InputResut());
        mUI.Init();
        mNiuDunHuan.Init();
        // Each entry starts with the camera controllable and both finger gestures off.
        ChangeFinger(1);
    }
    public void OnExit()
    {
        WxlDebug.Debu.Log("退出读数显微镜");
    }

    public void Ondetroy()
    {
        WxlDebug.Debu.Log("读数显微镜退出之后清理数据");
    }
    /// <summary>
    /// 手指移动判断
    /// </summary>
    /// <param name="index"></param>
    public void ChangeFinger(int index)
    {
        switch (index)
        {
            case 1:
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                lrud.CanDo(false);
                towFinger.Use(false);
                break;
            case 2:
                WxlManagerCtrl.CameraManager.SetCanDo(false);
                lrud.CanDo(true);
                towFinger.Use(true);
                break;
        }
    }
    /// <summary>
    /// Index 1 activates the main camera and 2 the result camera, with the other one turned off;
    /// other indexes change nothing.
    /// </summary>
    public void ChangeCamera(int index)
    {
        switch (index)
        {
            case 1:
                showObjResultCamera.SetActive(false);
                mainCamera.SetActive(true);
                break;
            case 2:
                showObjResultCamera.SetActive(true);
                mainCamera.SetActive(false);
                break;
        }
    }

    IEnumerator WaitToDo(System.Action toDo, float time = 0.1f)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }

    /// <summary>
    /// Maps a window index from TwoPointDistance to a fixed pair of ruler position and knob angle;
    /// indexes outside 1 to 4 do nothing.
    /// </summary>
    public void SetRularShow(int index)
    {
        switch (index)
        {
            case 1:
                SetRularShow(-0.116f, 206f);
                break;
            case 2:
                SetRularShow(-0.16f, 71.6f);
                break;
            case 3:
                SetRularShow(-0.107f, 222f);
                break;
            case 4:
                SetRularShow(-0.171f, 30.9f);
                break;
        }
    }

    /// <summary>
    /// Only the z of the ruler's local position and the z angle of the knob are replaced; x and y
    /// are kept.
    /// </summary>
    void SetRularShow(float result1, float result2)
    {
        ruler.transform.localPosition = new Vector3(ruler.transform.localPosition.x, ruler.transform.localPosition.y, result1);
        xuanNiu.transform.localEulerAngles = new Vector3(xuanNiu.transform.localEulerAngles.x, xuanNiu.transform.localEulerAngles.y, result2);
    }
    /// <summary>
    /// 设置牛顿环的大小
    /// </summary>
    public void SetNiuDunHuanScale()
    {
        if (suoFangData <= 1)
        {
            suoFangData = 1;
        }
        if (suoFangData >= 3)
        {
            suoFangData = 3;
        }
        m_MainNiuDunHuan.rectTransform.localScale = new Vector3(suoFangData, suoFangData, suoFangData);
    }

    /// <summary>
    /// A name enables the Animator and plays that state. Null plays "Base", applies it at once
    /// through Update(0), then disables the Animator so the pose stays where it is.
    /// </summary>
    public void PlayMainAnimator(string animatorName = null)
    {
        if (animatorName != null)
        {
            mainAnimator.enabled = true;
            mainAnimator.Play(animatorName);

        }
        else
        {
            mainAnimator.Play("Base");
            mainAnimator.Update(0);
            mainAnimator.enabled = false;

        }
    }
    /// <summary>
    /// 通过ui的midpoint的位置判断这个位置是否为合适位置
    /// </summary>
    public void TwoPointDistance()
    {
        // The windows do not overlap, so at most one matches. Example: a pivot x of 0.82 falls in
        // the second window and calls SetRularShow(2); 0.5 matches none and hides the result
        // button.
        float result = m_MainNiuDunHuan.rectTransform.pivot.x;
        WxlDebug.Debu.Log("pivot",result);
        if (result >= 0.17f && result <= 0.185f)
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(1);
        }
        else if ((result >= 0.815 && result <= 0.84f))
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(2);
        }
        else if ((result >= 0.02f && result <= 0.025f))
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(3);
        }
        else if ((result >= 0.97f && result <= 0.98f))
        {
            Instance.mUI.ShowObjResultBtn(true);
            SetRularShow(4);
        }
        else
        {
            Instance.mUI.ShowObjResultBtn(false);
        }
    }
    /// <summary>
    /// 手动状态管理器
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            ar_wlsy_dushuxianweijing_2018425.Instance.UIParent.SetActive(true);
            ar_wlsy_dushuxianweijing_2018425.Instance.OnEnter();

        }
        public void Init()
        {

        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            ar_wlsy_dushuxianweijing_2018425.Instance.UIParent.SetActive(false);
            ar_wlsy_dushuxianweijing_2018425.Instance.OnExit();
        }
    }

    /// <summary>
    /// 牛顿环UI主题
    /// </summary>
    public class NiuDunHuanUI : MonoBehaviour
    {
        private bool mIsInit = false;
        private Button backBtn;
        public Button showObjResult;
        private GameObject niuDunHuanPanel;

        /// <summary>
        /// The lookups and listener setup run on the first call only; both buttons are hidden on
        /// every call.
        /// </summary>
        public void Init()
        {
            if (mIsInit == false)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("牛顿环UI初始化完成");
                niuDunHuanPanel = transform.Find("GongNengBtn/NiuDunHuanMaskBgImage").gameObject;
                backBtn = transform.Find("GongNengBtn/Back").GetComponentInChildren<Button>();
                backBtn.onClick.AddListener(BackOnClick);
                showObjResult = transform.Find("GongNengBtn/Button/ShowObjResult").GetComponentInChildren<Button>();
                // Shows the result: hides this button and the ring panel, resets the animator to
                // Base, switches to the result camera and gives touch back to the camera.
                showObjResult.onClick.AddListener(() =>
                {
                    WxlDebug.Debu.Log("显示数据");
                    ShowObjResultBtn(false);
                    Instance.PlayMainAnimator();
                    niuDunHuanPanel.SetActive(false);
                    Instance.ChangeCamera(2);
                    Instance.ChangeFinger(1);
                });
            }
            ShowBackBtn(false);
            ShowObjResultBtn(false);
        }

        /// <summary>
        /// Undoes a measurement. Calling NiuDunHuan.Init puts the ring object back at its base
        /// position and re-enables its collider so it can be dragged again; the main camera is
        /// restored.
        /// </summary>
        void BackOnClick()
        {
            WxlDebug.Debu.Log("动手操作中的返回按钮点击");
            ShowBackBtn(false);
            Instance.PlayMainAnimator();
            Instance.mNiuDunHuan.Init();
            Instance.ChangeFinger(1);
            WxlManagerCtrl.CameraManager.SetCanDo(true);
            Instance.ChangeCamera(1);
            ShowObjResultBtn(false);
            // The ring panel hidden by the result button is shown again for the next measurement.
            niuDunHuanPanel.SetActive(true);
        }

        /// <summary>
        /// 获取显示计算出的数据按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowObjResultBtn(bool isShow)
        {
            showObjResult.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="isShow"></param>
        public void ShowBackBtn(bool isShow)
        {
            // The button's parent object is toggled, not the button alone.
            backBtn.transform.parent.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Holds the fixed strings shown in the data panel; InputResut returns the same array each
    /// time, so callers share it.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// 输入的公式数值
        /// </summary>
        string[] IputResut = new string[] {
             "22.821","27.448",
             "4.627","21.409",
            "20.465","21.865","28.336",
             "6.471",
            "41.874","20.465",
            "868.191"
        };
        /// <summary>
        /// 返回模型公式所需数值
        /// </summary>
        /// <returns></returns>
        public string[] InputResut()
        {
            return IputResut;
        }
    }

    /// <summary>
    /// 牛顿环拖拽
    /// </summary>
    public class NiuDunHuan : MonoBehaviour
    {
        BoxCollider baseBox;
        GameObject basePosition = null;
        GameObject mEndPosition;
        //状态管理器，和进入状态来判断
        private bool mIsInit = false;
        /// <summary>
        /// Wai until a release near the end marker sets Nei; Init always sets it back to Wai.
        /// </summary>
        EnterState enterState = EnterState.Wai;
        enum EnterState { Nei, Wai }
        /// <summary>
        /// The first call records the base position, adds mouse movement when a BoxCollider is
        /// present, finds the end marker and registers the press and release handlers. Every call
        /// then sets Wai, moves the object back to base and re-enables the collider.
        /// </summary>
        public void Init()
        {
            if (mIsInit == false)
            {
                mIsInit = true;
                basePosition = WxlHelper.BasePosition(gameObject);
                baseBox = GetComponent<BoxCollider>();
                if (baseBox != null)
                {
                    WxlHelper.AddMouseMove(gameObject);
                }
                mEndPosition = GameObject.Find("GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/EndPosition");
                WxlHelper.EventTriggerListener.Get(gameObject).onDown = delegate (GameObject m)
                {
                    WxlManagerCtrl.CameraManager.SetCanDo(false);
                };
                // A release within one unit of the end marker snaps the object onto it, plays the
                // animation, shows the back button and switches to finger gestures. The collider
                // is then disabled, so the object cannot be picked up again until Init runs. A far
                // release in Nei returns the object to base; a far release in Wai changes nothing
                // here.
                WxlHelper.EventTriggerListener.Get(gameObject).onUp = delegate (GameObject m)
                {
                    WxlManagerCtrl.TipManager.CloseRuningTip();
                    WxlManagerCtrl.CameraManager.SetCanDo(true);
                    if (Vector3.Distance(gameObject.transform.position, mEndPosition.transform.position) <= 1.0f)
                    {
                        if (enterState == EnterState.Wai)
                        {
                            enterState = EnterState.Nei;//传入内部,便牛顿环大小改变，看不到钢珠
                        }
                        Move(mEndPosition);
                        YanShiAnimaotrRun();
                        Instance.mUI.ShowBackBtn(true);
                        Instance.ChangeFinger(2);
                        WxlManagerCtrl.CameraManager.SetCanDo(false);
                        baseBox.enabled = false;
                    }
                    else if (enterState == EnterState.Nei)//由内部传入外部无改变
                    {
                        enterState = EnterState.Wai;
                        GuiWei();
                    }
                };
            }
            enterState = EnterState.Wai;
            GuiWei();
            baseBox.enabled = true;
        }
        /// <summary>
        /// 牛顿环归位
        /// </summary>
        private void GuiWei()
        {
            WxlHelper.GuiWei(gameObject, basePosition);
        }
        /// <summary>
        /// 移动牛顿环到指定位置
        /// </summary>
        /// <param name="obj"></param>
        private void Move(GameObject obj)
        {
            // After a 0.2 second delay the object takes the marker's parent and local position, so
            // it ends at the marker's spot.
            StartCoroutine(WxlHelper.WaitTimeDo(0.2f, () =>
            {
                gameObject.transform.parent = obj.transform.parent;
                gameObject.transform.localPosition = obj.transform.localPosition;
            }));
        }
        /// <summary>
        /// 动画播放钢珠落入的动画
        /// </summary>
        private void YanShiAnimaotrRun()
        {
            Instance.PlayMainAnimator("MainAnimator");
        }
        private void SetNowPoint()
        {

        }
    }
}
