/*
 * Runs the scene titled as the Michelson interferometer: the main component answers menu buttons
 * by playing chained sounds and switching states, and the measurement state reaches back through
 * the singleton to set up the view. In that view each counter event adds an expanding ring and
 * updates the readings panel, cameras and rulers at milestone counts. ApertureCtrl keeps a pool of
 * ring images that move between an active parent and a hidden "OLD" parent. ApertureItemUISingle
 * grows each ring. New2DUI is independent and handles a data panel and menu button highlighting.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_wlsy_maikeerxungansheyi_2018424 : MonoBehaviour {

	/// <summary>
	/// Looked up on first access from the GameLoop object and then cached. CeLiang relies on it to
	/// reach OnEnter, OnExit and UIParent. If that object lacks the component, it logs, returns
	/// null and repeats the lookup on the next access.
	/// </summary>
	public static ar_wlsy_maikeerxungansheyi_2018424 Instance {
		get {
			if (m_Instance == null) {
				m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_maikeerxungansheyi_2018424>();
				if (m_Instance==null)
				{
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
		}
	}
	private static ar_wlsy_maikeerxungansheyi_2018424 m_Instance;
    private string base2DPath= "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";

    private GameObject mainBtnParent;
	// Use this for initialization
	void Start () {
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("迈克尔孙干涉仪");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(16,45,42);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang",celiang);
        DraButtonManager.AddButtonParent(mainBtnParent,BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent=transform.Find("UIManager/UI/CanvasMenuCtr/GongNengBtn").gameObject;
        UIParent.SetActive(false);
	}
    private CeLiang celiang;
    private GameObject UIParent;
    private bool isInit;
    public WxlNumberShow jiShu;

    public GameObject mUiObj;
    private ApertureCtrl m_ApertureCtrl;

    public GameObject ApertureCtrlUI;

    private Model m_Model;
    public WxlDataPanelUI m_DataPanelUI;
    public GameObject showResultPanel;
    public GameObject[] allCamera;
    public GameObject[] ruler1;
    public GameObject[] ruler2;

    public Button dongShouBackBtn;
    public Button qingLing;
    private void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// Receives the clicked button from the main group, and its GameObject name picks the case;
    /// unlisted names only get the base-state reset. Nested callbacks chain the sounds so each
    /// plays after the previous one. Only btn_3 enters the measurement state; the others clear it
    /// with ChangeState(null).
    /// </summary>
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
                WxlManagerCtrl.SoundManager.Play("Main (2)",()=> {
                    WxlManagerCtrl.SoundManager.Play("B (1)");
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlTip2.Instance.ShowTip("点击秒表，光圈扩散一周，秒表记录一次。每次点击自动运行十次。秒表会在特定次数，显示当前测得结果数据，观察并计入数据面板，验证数据准确性。秒表显示数据次数：（0,50,100,150,200,250）");
                if (WxlManagerCtrl.BGManager != null)
                {
                    WxlManagerCtrl.BGManager.ChangeSceneNoCmaera();
                }
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("Main (4)",()=> {
                    WxlManagerCtrl.SoundManager.Play("D (1)", () => {
                        WxlManagerCtrl.SoundManager.Play("D (2)", () => {
                            WxlManagerCtrl.SoundManager.Play("D (3)");
                        });
                    });
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }

    /// <summary>
    /// Entering shows model 1 and the function buttons, and exiting restores model 0 and hides
    /// them. The scene setup itself is delegated to the outer component.
    /// </summary>
    private class CeLiang : MonoBehaviour, IWxlStateBase
    {
        public void Init()
        {

        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.OnEnter();
            Instance.UIParent.SetActive(true);
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.UIParent.SetActive(false);
            Instance.OnExit();
        }
    }

    #region 光圈控制
    /// <summary>
    /// Active rings sit under this object, and finished ones are parked inactive under the sibling
    /// "OLD". Parked rings are reused before any new clone of the "Base" template is made.
    /// </summary>
    public class ApertureCtrl : MonoBehaviour
    {
        private GameObject m_AllApertureParentObj;
        private GameObject m_ApertureItem;
        private bool m_IsInit;
        private bool isCanShowGuanQuanAgain=true;
        private float waitTime=1.5f;
        private System.Collections.Generic.List<ApertureItemUISingle> m_AllAperture;
        private GameObject m_Old;
        /// <summary>
        /// The first call caches the template and parking parent and gives the template its ring
        /// component, so every clone carries one. Later calls stop the pending timer and park all
        /// tracked rings. Either way it then empties the list and lays out the starting rings, so
        /// it must run before AddGuanQuan or Stop.
        /// </summary>
        public void Init()
        {
            if (!m_IsInit)
            {
                m_IsInit = true;
                WxlDebug.Debu.Log("光圈管理器初始化成功");
                m_AllAperture = new System.Collections.Generic.List<ApertureItemUISingle>();

                m_AllApertureParentObj = gameObject;
                m_ApertureItem = m_AllApertureParentObj.transform.Find("Base").gameObject;
                m_ApertureItem.AddComponent<ApertureItemUISingle>();

                m_Old= m_AllApertureParentObj.transform.parent.Find("OLD").gameObject;
            }
            else
            {
                StopAllCoroutines();
                foreach (ApertureItemUISingle item in m_AllAperture)
                {
                    item.transform.parent = m_Old.transform;
                    item.gameObject.SetActive(false);
                }
            }
            CleanData();
            GuangQuanInit();
        }

        /// <summary>
        /// Destroys every ring except the template, both active and parked. Unity defers Destroy to
        /// the end of the frame, so enumerating the children is not disturbed. The list is cleared
        /// here, so a later Init has nothing to park and clones fresh rings.
        /// </summary>
        public void Stop()
        {
            StopAllCoroutines();
            CleanData();
            foreach (Transform i in m_AllApertureParentObj.transform)
            {
                if (!i.name.Equals("Base"))
                {
                    SeftDestroy(i.gameObject);
                }
            }

            foreach (Transform i in m_Old.transform)
            {
                SeftDestroy(i.gameObject);
            }
        }

        private void CleanData()
        {
            isCanShowGuanQuanAgain = true;
            m_AllAperture.Clear();
        }

        private void SeftDestroy(GameObject obj)
        {
            if (obj != null)
            {
                Destroy(obj);
            }
        }

        /// <summary>
        /// Places six rings at scales 0, 0.75, 0.6, 0.45, 0.3 and 0.15. Each pass places a ring at
        /// the current a before computing the next, so the final value 0 is never used. The 0.15
        /// step equals one 1.5 s run of growth at 0.1 per second.
        /// </summary>
        public void GuangQuanInit()
        {
            float a = 0;
            for (int i = 0; i < 6; i++)
            {
                ApertureUpdate(a);
                a = 0.75f - (waitTime * i / 10);
            }

        }

        /// <summary>
        /// Ignored while a run is in progress. Otherwise it adds a ring at scale 0 and starts every
        /// active ring growing. After waitTime it stops them all and reopens for the next call, so
        /// each call moves the rings outward by roughly one 0.15 step.
        /// </summary>
        public void AddGuanQuan()
        {
            if (isCanShowGuanQuanAgain)
            {
                isCanShowGuanQuanAgain = false;
                ApertureUpdate();
                SetStart();
                StartCoroutine(WaitToDo(() => {
                    isCanShowGuanQuanAgain = true;
                    SetEnd(); },waitTime));
            }
        }

        System.Collections.IEnumerator WaitToDo(System.Action toDo,float time)
        {
            yield return new WaitForSeconds(time);
            toDo();
        }

        /// <summary>
        /// 光圈更新
        /// </summary>
        private void ApertureUpdate(float time=0)
        {
            GameObject newApertureItem;
            // Reuses a parked ring from "OLD" if there is one. Every ring placed here is tracked
            // in m_AllAperture once, so SetStart and SetEnd reach all rings placed since the
            // last CleanData.
            if (m_Old.transform.childCount==0)
            {
                newApertureItem = Instantiate(m_ApertureItem);
                newApertureItem.name = "Temp";
            }
            else
            {
                newApertureItem = m_Old.transform.GetChild(0).gameObject;
            }
            
            newApertureItem.SetActive(true);
            // Reparenting must come before newAperture.Init, which finds the parking parent
            // through the ring's grandparent.
            newApertureItem.transform.parent = m_AllApertureParentObj.transform;

            // Copies the template's position, so a reused ring restarts where the template sits
            // whatever its earlier place.
            newApertureItem.GetComponent<RectTransform>().anchoredPosition3D = m_ApertureItem.GetComponent<RectTransform>().anchoredPosition3D;
            ApertureItemUISingle newAperture = newApertureItem.GetComponent<ApertureItemUISingle>();
            if (!m_AllAperture.Contains(newAperture))
            {
                m_AllAperture.Add(newAperture);
            }
            newAperture.Init();
            newAperture.SetTime(time);
        }

        /// <summary>
        /// Parked rings stay in the list but are inactive, so this skips them.
        /// </summary>
        public void SetStart()
        {
            for (int i = 0; i < m_AllAperture.Count; i++)
            {
                if (m_AllAperture[i].gameObject.activeSelf)
                {
                    m_AllAperture[i].SetStart(true);
                }
            }
        }
        public void SetEnd()
        {
            for (int i = 0; i < m_AllAperture.Count; i++)
            {
                m_AllAperture[i].SetStart(false);
            }
        }
    }

    /// <summary>
    /// The ring's scale follows m_Time in the range 0 to 1. Once started it grows by a tenth per
    /// second, so from 0 it reaches full size after 10 s of running.
    /// </summary>
    public class ApertureItemUISingle : MonoBehaviour
    {
        private bool m_IsInit;
        private Image mImage;
        private bool m_IsStart;
        private float m_Time;
        private GameObject m_OldObjParent;
        /// <summary>
        /// The image and the "OLD" object under the grandparent are cached on the first call only,
        /// so the ring must already sit under the active parent. Every call resets the ring to
        /// stopped at scale 0.
        /// </summary>
        public void Init()
        {
            if (!m_IsInit)
            {
                m_IsInit = true;
                mImage = GetComponent<Image>();

                m_OldObjParent = transform.parent.parent.Find("OLD").gameObject;
            }
            m_IsStart = false;
            m_Time = 0;

            IamgeSpreadAnimator(0);
        }

        public void SetTime(float time)
        {
            m_Time = time;
            IamgeSpreadAnimator(m_Time);
        }
        public void SetStart(bool _IsStart)
        {
            m_IsStart = _IsStart;
        }
        private void Update()
        {
            if (m_IsStart)
            {
                m_Time += Time.deltaTime/10f;
                // Past full size the ring stops, moves under "OLD" and is hidden, which makes it
                // available for reuse by ApertureUpdate. The clamp to 1 keeps the last scale
                // inside the range IamgeSpreadAnimator accepts.
                if (m_Time>1)
                {
                    m_Time = 1;
                    m_IsStart = false;
                    gameObject.transform.parent = m_OldObjParent.transform;
                    gameObject.SetActive(false);
                }
                IamgeSpreadAnimator(m_Time);
            }
        }

        /// <summary>
        /// Values outside 0 to 1 leave the scale unchanged; otherwise all three axes get the same
        /// value.
        /// </summary>
        private void IamgeSpreadAnimator(float _Value)
        {
            if (_Value>=0&&_Value<=1)
            {
                mImage.transform.localScale = new Vector3(_Value, _Value, _Value);
            }
        }
    }
    #endregion

    #region  数据更新
    
    /// <summary>
    /// The first call creates the model and ring controller and hooks the counter and buttons. The
    /// isInit guard keeps listeners from being added again on later entries. Each call then resets
    /// the rings and counter, fills the data panel with the model's expected values and shows the
    /// count-0 view.
    /// </summary>
    public void OnEnter()
    {
        if (!isInit)
        {
            isInit = true;
            m_Model = new Model();
            m_ApertureCtrl = ApertureCtrlUI.AddComponent<ApertureCtrl>();
            jiShu.SetFangBaoTime(19);
            // The callback receives the count m, adds a ring and updates the readings view for
            // that count. For example, m = 50 shows the panel with ruler index 1.
            jiShu.SetToDo((m) => {
                m_ApertureCtrl.AddGuanQuan();
                ShowResult(m);
            });

            dongShouBackBtn.onClick.AddListener(()=> {
                WxlClassStateManager.Instance.ChangeState(null);
            });
            // Clearing resets the rings, stops the counter, shows 000 on it and shows the count-0
            // readings and ruler.
            qingLing.onClick.AddListener(()=> {
                m_ApertureCtrl.Init();
                jiShu.Stop();
                jiShu.Init();
                ShowResult(0);
            });
            
            
        }
        m_ApertureCtrl.Init();
        jiShu.Init();
        m_DataPanelUI.Init(m_Model.InputResult());
        ShowResult(0);
    }

    /// <summary>
    /// Stops the counter and destroys all rings. The model and listeners from the first OnEnter
    /// remain, so re-entering only resets.
    /// </summary>
    public void OnExit()
    {
        WxlDebug.Debu.Log("退出迈克尔逊干涉仪");
        jiShu.Stop();
        m_ApertureCtrl.Stop();
    }

    public void Ondetroy()
    {
        WxlDebug.Debu.Log("退出迈克尔逊干涉仪之后的清理工作");
    }

    /// <summary>
    /// Records whether the readings panel and cameras are shown, so ShowResult hides them only once
    /// after a milestone count.
    /// </summary>
    private bool isShowDataUI = true;

    /// <summary>
    /// Milestone counts 0, 50, 100, 150, 200 and 250 show the panel, cameras and matching ruler.
    /// Other counts hide the panel and cameras the first time and keep the last ruler. Example: 50
    /// shows ruler 1, 51 hides the panel, and 52 to 99 change nothing.
    /// </summary>
    public void ShowResult(int index)
    {
        ShowDataModel(index);
        if (index.Equals(0)||index.Equals(50)||index.Equals(100)||index.Equals(150)||index.Equals(200)||index.Equals(250))
        {
            DataShow(true);
        }
        else
        {
            if (isShowDataUI)
            {
                isShowDataUI = false;
                DataShow(false);
            }
            
        }
    }

    public void DataShow(bool isShow)
    {
        isShowDataUI = isShow;
        showResultPanel.SetActive(isShow);
        for (int i = 0; i < allCamera.Length; i++)
        {
            allCamera[i].SetActive(isShow);
        }
    }

    /// <summary>
    /// Maps a milestone count to ruler index count / 50; other counts leave the rulers as they are.
    /// </summary>
    public void ShowDataModel(int index)
    {
        switch (index)
        {
            case 0:
                ShowRuler(0);
                break;
            case 50:
                ShowRuler(1);
                break;
            case 100:
                ShowRuler(2);
                break;
            case 150:
                ShowRuler(3);
                break;
            case 200:
                ShowRuler(4);
                break;
            case 250:
                ShowRuler(5);
                break;

        }
    }

    /// <summary>
    /// Hides every ruler in both arrays, then shows the pair at index. ruler2 is indexed up to
    /// ruler1's length, so it needs at least as many entries, and index must be below both lengths.
    /// </summary>
    public void ShowRuler(int index)
    {
        for (int i = 0; i < ruler1.Length; i++)
        {
            ruler1[i].SetActive(false);
            ruler2[i].SetActive(false);
        }
        ruler1[index].SetActive(true);
        ruler2[index].SetActive(true);
    }


    #endregion

    /// <summary>
    /// Supplies the fixed expected results that OnEnter passes to the data panel.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Expected values passed to the data panel in this order; the strings are shown exactly as
        /// written. The three differences are (52.71956-52.63135)/3, (52.76022-52.66344)/3 and
        /// (52.80197-52.69367)/3, and 0.03259 is their mean.
        /// </summary>
        private string[] inputResut = { "52.63135", "52.71956", "52.66344", "52.76022", "52.69367", "52.80197", "0.02940", "0.03226", "0.03610", "0.03259", "651.8" };
        public string[] InputResult()
        {
            return inputResut;
        }
    }
}


/// <summary>
/// Clicking one of the four top-level buttons gives it the highlight sprite. Buttons 1 and 3 also
/// toggle their sub-button groups.
/// </summary>
public class New2DUI : MonoBehaviour
{
    public GameObject m_DataPaenl;
    public Button m_ShowPaenlBtn;
    public Button m_BackPanelBtn;

    public Button[] m_AllBtn;

    public GameObject[] m_2AllBtn;
    public GameObject[] m_4AllBtn;

    public Sprite m_Base1JiIamge;
    public Sprite m_Show1JiIamge;

    public Sprite m_Base2JiIamge;
    public Sprite m_Show2JiIamge;

    // Use this for initialization
    void Start () {
        PanelStart();
        AllBtnStart();
	}
    
    private void PanelInit()
    {
        
    }

    private void PanelStart()
    {
        m_ShowPaenlBtn.onClick.AddListener(() =>
        {
            ShowPanel(true);
        });
        m_BackPanelBtn.onClick.AddListener(() =>
        {
            ShowPanel(false);
        });
        ShowPanel(false);
    }

    /// <summary>
    /// The open button is hidden while the panel is shown, so only one of the two is visible.
    /// PanelStart begins with the panel hidden.
    /// </summary>
    private void ShowPanel(bool value)
    {
        m_DataPaenl.SetActive(value);
        m_ShowPaenlBtn.gameObject.SetActive(!value);
    }

    /// <summary>
    /// Expects m_AllBtn to hold at least four buttons. Buttons 1 and 3 toggle their group by the
    /// first member's activeSelf and set every member to match; an empty group is skipped.
    /// </summary>
    private void AllBtnStart()
    {
        m_AllBtn[0].onClick.AddListener(()=> {
            Show1JiBtnImage(m_AllBtn, m_AllBtn[0]);
        });
        m_AllBtn[1].onClick.AddListener(()=> {
            Show1JiBtnImage(m_AllBtn, m_AllBtn[1]);
            if (m_2AllBtn.Length!=0)
            {
                if (m_2AllBtn[0].activeSelf)
                {
                    Show2AllBtn(false);
                }
                else
                {
                    Show2AllBtn(true);
                }
            }
        });
        m_AllBtn[2].onClick.AddListener(() => {
            Show1JiBtnImage(m_AllBtn, m_AllBtn[2]);
        });
        m_AllBtn[3].onClick.AddListener(() => {
            Show1JiBtnImage(m_AllBtn, m_AllBtn[3]);
            if (m_4AllBtn.Length!=0)
            {
                if (m_4AllBtn[0].activeSelf)
                {
                    Show4AllBtn(false);
                }
                else
                {
                    Show4AllBtn(true);
                }
            }
        });
    }

    private void Show2AllBtn(bool value)
    {
        for (int i = 0; i < m_2AllBtn.Length; i++)
        {
            m_2AllBtn[i].SetActive(value);
        }
    }

    private void Show4AllBtn(bool value)
    {
        for (int i = 0; i < m_4AllBtn.Length; i++)
        {
            m_4AllBtn[i].SetActive(value);
        }
    }

    /// <summary>
    /// Resets every button to the base sprite, then gives btn the highlight sprite, so exactly one
    /// stands out when btn is in allBtn.
    /// </summary>
    private void Show1JiBtnImage(Button[] allBtn,Button btn)
    {
        for (int i = 0; i < allBtn.Length; i++)
        {
            allBtn[i].GetComponent<Image>().sprite = m_Base1JiIamge;
        }
        btn.GetComponent<Image>().sprite = m_Show1JiIamge;
    }

    private void Show2JiBtnImage(Button[] allBtn, Button btn)
    {
        for (int i = 0; i < allBtn.Length; i++)
        {
            allBtn[i].GetComponent<Image>().sprite = m_Base2JiIamge;
        }
        btn.GetComponent<Image>().sprite = m_Show2JiIamge;
    }
}
