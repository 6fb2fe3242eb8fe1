/*
 * Scene controller on the "GameLoop" object. Start sets the title and camera values, registers a
 * CeLiang state under the name "CeLiang" and routes clicks from the main panel's buttons to BtnDo.
 * BtnDo resets shared state, plays that button's sound and switches states; only btn_3 enters
 * CeLiang. CeLiang's enter and exit swap models 1 and 0 and show or hide the function-button
 * panel. The nested UIManager, ModelData and Model are helper types; Model forwards clicks as
 * MessageCenter messages.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WxlWlsyBase : MonoBehaviour
{
    /// <summary>
    /// 实例
    /// </summary>
    private static WxlWlsyBase m_Instance;

    /// <summary>
    /// Resolved from the GameLoop object on first use. If the component is not there, it logs and
    /// returns null, and callers such as CeLiang would fail.
    /// </summary>
    public static WxlWlsyBase Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<WxlWlsyBase>();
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
        WxlManagerCtrl.UIManager.SetMainName("");
        // Paths are relative to this object, so the UI hierarchy must sit under GameLoop at these
        // names.
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34, 45, 42);
        // The state must be created before it is registered. The key "CeLiang" must match the
        // string passed to ChangeState in btn_3.
        celiang = WxlUtil.ManagerIntance<CeLiang>(null);
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        // Every button under mainBtnParent reports its own GameObject to BtnDo, which dispatches
        // on the object's name.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        // Kept hidden until the CeLiang state is entered.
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
        // BaseState runs before the switch, so clicking a button with any other name still resets
        // shared state and then does nothing more.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("Main (1)");
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("Main (2)");
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("移动砝码到挂钩上！");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)");
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }
    /// <summary>
    /// The log runs only on the first entry, because m_IsInit is never cleared.
    /// </summary>
    private void OnEnter()
    {
        if (!m_IsInit)
        {
            m_IsInit = true;
            WxlDebug.Debu.Log("");
        }
    }

    private void OnExit()
    {

    }

    #region 动画状态 计量器
    /// <summary>
    /// 计量器动画
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        /// <summary>
        /// Reaches the outer object's private members through the static Instance, so the GameLoop
        /// controller must exist whenever this state is entered or left.
        /// </summary>
        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.UIParent.SetActive(true);
            Instance.OnEnter();
        }

        public void Init()
        {

        }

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

    /// <summary>
    /// 当前是否已经初始化
    /// </summary>
    private bool m_IsInit;

    void Ondetroy()
    {

    }

    /// <summary>
    /// 2D的基础路径
    /// </summary>
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";

    /// <summary>
    /// 3D的基础路径
    /// </summary>
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/"; 
    #endregion

    /// <summary>
    /// 在此摄像机下的UI
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        /// <summary>
        /// 当前是否已经初始化
        /// </summary>
        private bool mIsInit;

        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("");
            }
        }
    }

    /// <summary>
    /// Plain data holder: Data reads and writes mDate without checks, and index is an
    /// auto-property.
    /// </summary>
    public class ModelData
    {
        /// <summary>
        /// 伸缩长度
        /// </summary>
        private float mDate;

        public float Data
        {
            set
            {
                mDate = value;
            }
            get
            {
                return mDate;
            }
        }

        /// <summary>
        /// 当前显示的对象编号
        /// </summary>
        public int index { set; get; }
    }

    /// <summary>
    /// 控制模型的显示动作
    /// </summary>
    public class Model : MonoBehaviour
    {
        /// <summary>
        /// 当前是否已经初始化
        /// </summary>
        private bool mIsInit;

        public void Init()
        {
            if (!mIsInit)
            {
                mIsInit = true;
                WxlDebug.Debu.Log("");

                // Clicks pass through WxlExplosionProofClicks under a fixed key with a 1-second
                // argument before sending this object's name as the only message argument.
                WxlHelper.EventTriggerListener.Get(gameObject).onClick = (m =>
                {
                    WxlExplosionProofClicks.Instance.Click("Monitor_2018821442114", () =>
                    {
                        MessageCenter.msgInstance.SendMessage("Monitor_2018821444474", new object[] { this.name });
                    }, 1f);
                });

                // Subscribes this object to a reply message and logs its first argument, so
                // replies need at least one element.
                MessageCenter.msgInstance.RegObserver(this, "Back_2018821416324", ((m) =>
                {
                    WxlDebug.Debu.Log("从mBack得到信息：", m[0].ToString());
                }), 1);
            }
        }
    }
}
