/*
 * Drives a function-generator lab scene in Unity. It has a main menu of four buttons and a
 * hands-on mode where the user picks a waveform on 3D buttons and turns frequency and amplitude
 * knobs by swiping. Start registers the nested CeLiang state and the menu handler, and the third
 * menu button selects that state; CeLiang forwards its entry and exit to this class's OnEnter and
 * OnExit. OnEnter looks up scene objects and wires handlers once, guarded by m_IsInit, and both
 * entry and exit run DongShouCaoZuoInitOrClose to reset knobs, waveform size, buttons, colliders
 * and cameras. Knob swipes change pingLvValue or zhenFuValue and, through ChangeBoXingShow, resize
 * the cells of a grid layout that repeats one waveform image.
 */
using UnityEngine;
using cakeslice;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class ar_wlsy_hanshuxinhao_181024v : MonoBehaviour
{

    #region 单例

    private static ar_wlsy_hanshuxinhao_181024v m_Instance;

    #endregion

    #region 变量
    private GameObject mainBtnParent;
    private CeLiang celiang;
    private GameObject UIParent;

    public GameObject oldCamera;
    public GameObject newCamera;
    #region 波纹显示

    private string boWenShowPath;
    private Image nXingBoWen;
    private Image wXingBoWen;
    private Image sXingBoWen;
    private GameObject allBoWen;
    private GridLayoutGroup boXingGrid;
    /// <summary>
    /// Current cell width and height of the waveform grid; the Init copies hold the size read from
    /// the grid on the first OnEnter and are restored on every reset.
    /// </summary>
    private float boXingHeigh;
    private float boXingWeight;
    private float boXingHeighInit;
    private float boXingWeightInit;
    /// <summary>
    /// Amount the cell height (amplitude) or width (frequency) changes per swipe step.
    /// </summary>
    private float boXingHFuDu = 0.001f;
    private float boXingWFuDu = 0.01f;
    /// <summary>
    /// Height limits: growth is allowed while height is at most 0.45, so one step can carry it just
    /// past 0.45; shrinking is clamped exactly at 0.05.
    /// </summary>
    private float boXingHightMax = 0.45f;
    private float boXingHightMix = 0.05f;
    /// <summary>
    /// Width limits: growth is allowed while width is at most 3 and shrinking while at least 0.5,
    /// each by 0.01, so width can end near 3.01 or 0.49.
    /// </summary>
    private float boXingWeighMax = 3f;
    private float boXingWeighMix = 0.5f;
    private Animator animator;

    #endregion
    #region 波型选择
    //控制按钮初始化,更改所用按钮
    private GameObject btn_S;
    private GameObject btn_W;
    private GameObject btn_N;
    /// <summary>
    /// Previously pressed waveform button, pushed back out when another one is pressed.
    /// </summary>
    private GameObject lastBtn;
    //控制按钮灯的显示及初始化
    private GameObject light;
    /// <summary>
    /// Light child lit for the previous button, turned off before the next one lights.
    /// </summary>
    private GameObject lastLight;
    #endregion
    #region 摄像机BoxClider控制
    /// <summary>
    /// Parent of the four click colliders; hiding it disables all of them at once while the camera
    /// is zoomed to a close-up.
    /// </summary>
    public GameObject allBoxClider;
    private BoxCollider changeBoXingBox;
    private BoxCollider changeShowBox;
    private BoxCollider pingLvBoxClider;
    private BoxCollider zhenFuBoxClider;

    /// <summary>
    /// Camera targets passed to CameraCtrl.CameraMove for each close-up view.
    /// </summary>
    public GameObject changeBoxingBoxPosition;
    public GameObject shiBoqiPosition;
    public GameObject pingLvPosition;
    public GameObject zhenFuPosition;
    #endregion
    #region 频率按钮的显示
    //显示隐藏按钮
    private Button tiaoJiePinLvBtn;
    private Button tiaoJieFuDuBtn;
    //标准的旋转值

    private float pingLvValue = 225;
    private float zhenFuValue = 225;
    /// <summary>
    /// Degrees added or removed per swipe event.
    /// </summary>
    private float xuanNiuFuDu=3;
    public GameObject pingLvBtn;
    public GameObject zhenFuBtn;
    /// <summary>
    /// Selects which knob the swipe handlers drive; with EMPTY neither handler changes anything,
    /// which is the state after each reset.
    /// </summary>
    public RoationBtn roationBtn;
    public enum RoationBtn
    {
        EMPTY,
        PINGLV,
        ZHENFU
    }


    #endregion
    #region 结果显示控制

    private GameObject showResultUI;
    /// <summary>
    /// Camera for the result view, always toggled together with showResultUI.
    /// </summary>
    public GameObject showResultCamera;
    #endregion
    #region 单指的控制
    /// <summary>
    /// Swipe input component on this object; its left and right callbacks are set in OnEnter and it
    /// is enabled only after a knob button is pressed.
    /// </summary>
    private DraSingleFingerLRUD roationgBtnCtrl;

    #endregion

    #region 控制变量
    /// <summary>
    /// Guards the one-time lookup and wiring in OnEnter, so repeated state entries do not add the
    /// Button listeners again.
    /// </summary>
    private bool m_IsInit = false;

 
    #endregion
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    #endregion

    #region 动作
    private static Action showBoWenAction;
    private static EventTriggerListener.VoidDelegate nsBoWenDelegate;
    private static EventTriggerListener.VoidDelegate weBoWenDelegate;
    private static Action backAction;
    private static Action initAction;
    #endregion

    #region 属性
    /// <summary>
    /// Lazily finds the component on the GameObject named GameLoop and caches it; the nested
    /// CeLiang state reaches this class only through this property.
    /// </summary>
    public static ar_wlsy_hanshuxinhao_181024v Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<ar_wlsy_hanshuxinhao_181024v>();
                if (m_Instance == null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    #endregion
    /// <summary>
    /// Sets the title, camera values, state and menu handler, then hides the function UI and
    /// activates the old camera until the hands-on mode starts.
    /// </summary>
    void Start()
    {
        #region 实验名称显示
        WxlDebug.Debu.Log("动画开始");
        WxlManagerCtrl.UIManager.SetMainName("函数信号发生器");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        #endregion
        #region 摄像机设定
        WxlManagerCtrl.CameraManager.SetGuiWei(25, 165, 42);
        #endregion
        #region 状态管理器的添加
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        // The key "CeLiang" must match the string BtnDo passes to ChangeState for the third
        // button.
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        #endregion
        #region 按钮功能实现
        // BtnDo is handed each clicked child of mainBtnParent and dispatches on its name.
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        #endregion
        #region 功能UI界面
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        UIParent = transform.Find(base2DPath + "GongNengBtn").gameObject;
        UIParent.SetActive(false);
        ShowWhichCamera(false);
        #endregion

    }
    #region 动作变量的实现
    //动作变量的实现
    public void BtnDo(GameObject obj)
    {
        // Every menu click first resets the shared managers, then picks sound, state and tip by
        // button name; other names get only this reset.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        //和按钮有关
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
            //实验操作部分
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("Main (3)");
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                WxlManagerCtrl.TipManager.ShowTip("直接点击函数信号发生器，选择一种波纹。");
                break;
            case "btn_4":
                // Plays four clips in sequence by passing each next Play as the callback argument
                // of the one before.
                WxlManagerCtrl.SoundManager.Play("Main (4)",
                    () => {
                        WxlManagerCtrl.SoundManager.Play("D (1)",
                        () => {
                            WxlManagerCtrl.SoundManager.Play("D (2)",
                                () => {
                                    WxlManagerCtrl.SoundManager.Play("D (3)");
                                });
                        });
                    }
                    );
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }
    #endregion

    #region 功能函数
    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }

    /// <summary>
    /// Called from CeLiang.OnEnter. The first call looks up scene objects by path and wires
    /// handlers; every call then resets the hands-on view, which depends on fields assigned here.
    /// </summary>
    void OnEnter()
    {
        //ui结构
        if (!m_IsInit)
        {
            m_IsInit = true;
            #region 波纹获取

            // These paths start at the scene root "GameLoop", so they are resolved with
            // GameObject.Find rather than relative to this transform.
            boWenShowPath = "GameLoop/ModelManager/BaseModel/MoveObj/ModelDo/Canvas/ALL/BG";
            allBoWen = GameObject.Find(boWenShowPath + "/Show").gameObject;
            animator = allBoWen.GetComponent<Animator>();
            boXingGrid = allBoWen.GetComponent<GridLayoutGroup>();
            // The N, W and S images sit beside Show under BG and serve as sprite sources for
            // ChangeBoXing.
            nXingBoWen = allBoWen.transform.parent.Find("N").GetComponent<Image>();
            wXingBoWen = allBoWen.transform.parent.Find("W").GetComponent<Image>();
            sXingBoWen = allBoWen.transform.parent.Find("S").GetComponent<Image>();
            // Cell size x is used as width (frequency) and y as height (amplitude); the copies
            // made here are the reset values.
            boXingHeigh = boXingGrid.cellSize.y;
            boXingWeight = boXingGrid.cellSize.x;
            boXingHeighInit = boXingHeigh;
            boXingWeightInit = boXingWeight;
            #endregion
            #region 3D界面处理
            string all3DUIPath = "GameLoop/ModelManager/BaseModel/MoveObj/ModelDo";
            GameObject all3DUI = GameObject.Find(all3DUIPath).gameObject;
            btn_S = all3DUI.transform.Find("Btn_S").gameObject;
            btn_W = all3DUI.transform.Find("Btn_W").gameObject;
            btn_N = all3DUI.transform.Find("Btn_N").gameObject;
            light = all3DUI.transform.Find("Light").gameObject;
            // All three waveform buttons share one handler that receives the clicked object, so
            // ChangeBoXinBtn works from its name.
            ClickEvent.Get(btn_S).onClick = (GameObject go) =>
            {
                ChangeBoXinBtn(go);
            };
            ClickEvent.Get(btn_W).onClick = (GameObject go) =>
            {
                ChangeBoXinBtn(go);
            };
            ClickEvent.Get(btn_N).onClick = (GameObject go) =>
            {
                ChangeBoXinBtn(go);
            };
            #endregion
            #region 2D按钮处理
            string all2DUI = "GameLoop/UIManager/UI/CanvasMenuCtr/ALL/";
            showResultUI = GameObject.Find(all2DUI + "ShowResult").gameObject;
            tiaoJiePinLvBtn = GameObject.Find(all2DUI + "TiaoJiePinLv").GetComponent<Button>();
            tiaoJieFuDuBtn = GameObject.Find(all2DUI + "TiaoJieZhenFu").GetComponent<Button>();
            // Each knob button hides the colliders, enables swiping, flies the camera to its knob,
            // selects the value swipes change, shows the result window and sets Back to undo this.
            tiaoJiePinLvBtn.onClick.AddListener(
                () => {
                    BoxCliderClickCommonDo();
                    roationgBtnCtrl.CanDo(true);
                    CameraCtrl.Intance.CameraMove(pingLvPosition, 10);
                    roationBtn = RoationBtn.PINGLV;
                    ShowResultUseLittleWindow(true);
                    BackBtnCtrl.Intance.SetBackAction(BackBtnOnClick);
                }
                );
            tiaoJieFuDuBtn.onClick.AddListener(
              () =>
              {
                  BoxCliderClickCommonDo();
                  roationgBtnCtrl.CanDo(true);
                  CameraCtrl.Intance.CameraMove(zhenFuPosition, 10);
                  roationBtn = RoationBtn.ZHENFU;
                  ShowResultUseLittleWindow(true);
                  BackBtnCtrl.Intance.SetBackAction(BackBtnOnClick);
              }
                );

            #endregion
            #region 碰撞盒子处理
            changeBoXingBox = allBoxClider.transform.Find("ChangeBoXing").GetComponent<BoxCollider>();
            changeShowBox = allBoxClider.transform.Find("ShiBoQi").GetComponent<BoxCollider>();
            pingLvBoxClider = allBoxClider.transform.Find("pingLvBoxClider").GetComponent<BoxCollider>();
            zhenFuBoxClider = allBoxClider.transform.Find("zhenFuBoxClider").GetComponent<BoxCollider>();
            // Clicking the generator zooms to its controls and shows the result window but, unlike
            // the knob buttons, leaves swiping disabled.
            ClickEvent.Get(changeBoXingBox.gameObject).onClick
                = (go) =>
                {
                    BoxCliderClickCommonDo();
                    CameraCtrl.Intance.CameraMove(changeBoxingBoxPosition, 10);
                    ShowResultUseLittleWindow(true);
                    BackBtnCtrl.Intance.SetBackAction(BackBtnOnClick);
                    WxlManagerCtrl.TipManager.ShowTip("点击“调节频率”或者“调节幅度按钮”，左右滑动屏幕，调节波纹幅度和频率，单击返回键可返回。");
                };
            // Clicking the oscilloscope only zooms; the result window stays hidden.
            ClickEvent.Get(changeShowBox.gameObject).onClick
                 = (go) =>
                 {
                     BoxCliderClickCommonDo();
                     BackBtnCtrl.Intance.SetBackAction(BackBtnOnClick);
                     CameraCtrl.Intance.CameraMove(shiBoqiPosition, 10);
                 };
            ClickEvent.Get(pingLvBoxClider.gameObject).onClick
                = (go) =>
                 {
                  
                };
            ClickEvent.Get(zhenFuBoxClider.gameObject).onClick
                 = (go) =>
                {
                 
                };

            #endregion

            #region 旋钮逻辑
            // Starts disabled; only the knob buttons enable it, and Back or a reset disables it
            // again.
            roationgBtnCtrl = GetComponent<DraSingleFingerLRUD>();
            roationgBtnCtrl.CanDo(false);
            // A left swipe raises the knob angle. Past 225 the value is clamped and neither the
            // trace nor the knob changes.
            roationgBtnCtrl.left = () => {
                // Left swipes narrow the cells for frequency (code 3) and flatten them for
                // amplitude (code 1); the right handler uses the opposite codes 2 and 0.
                switch (roationBtn)
                {
                    case RoationBtn.PINGLV:
                        // For example, 222 + 3 reaches 225 and still turns the knob and the trace,
                        // so they stay in step with the value.
                        pingLvValue += xuanNiuFuDu;
                        if (pingLvValue > 225)
                        {
                            pingLvValue = 225;
                        }
                        else
                        {
                            ChangeBoXingShow(3);
                            RoationBtnAnimaotr(pingLvBtn, pingLvValue);
                        }
                        break;
                    case RoationBtn.ZHENFU:
                        zhenFuValue += xuanNiuFuDu;
                        if (zhenFuValue > 225)
                        {
                            zhenFuValue = 225;
                        }
                        else
                        {
                            ChangeBoXingShow(1);
                            RoationBtnAnimaotr(zhenFuBtn, zhenFuValue);
                        }
                        break;
                }
            };
            // Right swipes lower the angle; at or below 55 the value is clamped without a visual
            // change, so from 225 the knob stops turning at 57 (225 - 56 * 3) and the next swipe
            // only clamps.
            roationgBtnCtrl.right = () => {
                switch (roationBtn)
                {
                    case RoationBtn.PINGLV:
                        pingLvValue -= xuanNiuFuDu;
                        if (pingLvValue <= 55)
                        {
                            pingLvValue = 55;
                        }
                        else
                        {
                            ChangeBoXingShow(2);
                            RoationBtnAnimaotr(pingLvBtn, pingLvValue);
                        }
                        break;
                    case RoationBtn.ZHENFU:
                        zhenFuValue -= xuanNiuFuDu;
                        if (zhenFuValue <= 55)
                        {
                            zhenFuValue = 55;
                        }
                        else
                        {
                            RoationBtnAnimaotr(zhenFuBtn, zhenFuValue);
                            ChangeBoXingShow(0);
                        }
                        break;
                }
            };
            #endregion
        }
        // Runs on every entry, not just the first, so each visit starts from 225-degree knobs and
        // the initial cell size.
        DongShouCaoZuoInitOrClose(true);
    }
    void CameraUIRebind()
    {
        WxlDebug.Debu.Log("UI界面的重新设计");
        if (zhenFuPosition)
        {
            
        }
    }
    /// <summary>
    /// Reached from CeLiang.OnExit; the reset it runs uses fields that are assigned only in
    /// OnEnter, so OnEnter must have run first.
    /// </summary>
    void OnExit()
    {
        DongShouCaoZuoInitOrClose(false);
    }
    void Ondetroy()
    {
        
    }

    /// <summary>
    /// Restores only the fields; the caller writes them back to the grid.
    /// </summary>
    void BoxingFuduPinlvIntit()
    {
        boXingHeigh = boXingHeighInit;
        boXingWeight = boXingWeightInit;
    }
    /// <summary>
    /// Shared by entry (true) and exit (false): the flag picks the background scene, knob-button
    /// and collider visibility and the active camera, while the other steps reset identically in
    /// both cases.
    /// </summary>
    void DongShouCaoZuoInitOrClose(bool _IsInit)
    {
        if (_IsInit)
        {
            WxlDebug.Debu.Log("动手操作初始化成功");
        }
        else
        {
            WxlDebug.Debu.Log("动手操作关闭成功");
        }
        //场景更改
        if (WxlManagerCtrl.BGManager != null)
        {
            if (_IsInit)
            {
                WxlManagerCtrl.BGManager.ChangeTheScene(1);
            }
            else
            {
                // On exit the background goes to the scene number BGManager reports as its state.
                WxlManagerCtrl.BGManager.ChangeTheScene(WxlManagerCtrl.BGManager.GetStateNumber());
            }
        }
        //UI界面控制
        ShowTiaoJieBtn(_IsInit);
        pingLvValue = 225;
        zhenFuValue = 225;
        RoationBtnAnimaotr(pingLvBtn, pingLvValue);
        RoationBtnAnimaotr(zhenFuBtn, zhenFuValue);
        BoxingFuduPinlvIntit();
        // Without this the grid would keep the last swiped size, because BoxingFuduPinlvIntit
        // changes only the fields.
        boXingGrid.cellSize = new Vector2(boXingWeight, boXingHeigh);
        // EMPTY keeps swipes from changing anything until a knob button is pressed again.
        roationBtn = RoationBtn.EMPTY;
        ShowResultUseLittleWindow(false);

        //默认操作
        BoWenShow(false);
        // Passing null releases all three buttons, turns off every light and hides the waveform.
        ChangeBoXinBtn(null);
        //摄像机设定
        ShowWhichCamera(_IsInit);
        //摄像机设定
        CameraCtrl.Intance.InitPosition();
        CameraCtrl.Intance.SetCmeraRoationCanUse(true);
        roationgBtnCtrl.CanDo(false);
        BoxCliderChow(_IsInit);
    }

    void ShowTiaoJieBtn(bool isShow)
    {
        tiaoJieFuDuBtn.gameObject.SetActive(isShow);
        tiaoJiePinLvBtn.gameObject.SetActive(isShow);
    }

    void ShowResultUseLittleWindow(bool isShow)
    {
        showResultCamera.SetActive(isShow);
        showResultUI.SetActive(isShow);
    }
    /// <summary>
    /// Only the Y angle changes, keeping X and Z, so the knob turns about its own local Y axis.
    /// </summary>
    void RoationBtnAnimaotr(GameObject obj, float value)
    {
        obj.transform.localEulerAngles = new Vector3(obj.transform.localEulerAngles.x, value, obj.transform.localEulerAngles.z);
    }
    /// <summary>
    /// Entering a close-up locks camera rotation and disables every collider, so clicks cannot
    /// start another zoom.
    /// </summary>
    void BoxCliderClickCommonDo()
    {
        CameraCtrl.Intance.SetCmeraRoationCanUse(false);
        BoxCliderChow(false);
    }
    void BoxCliderChow(bool isShow)
    {
        allBoxClider.SetActive(isShow);
    }
    /// <summary>
    /// Registered as the Back action by each close-up; restores the overview camera, rotation and
    /// colliders and turns off swiping and the result window.
    /// </summary>
    public void BackBtnOnClick()
    {
        CameraCtrl.Intance.InitPosition();
        CameraCtrl.Intance.SetCmeraRoationCanUse(true);
        BoxCliderChow(true);
        roationgBtnCtrl.CanDo(false);
        ShowResultUseLittleWindow(false);
    }
    #region 波纹逻辑
    /// <summary>
    /// Called from the 3D button clicks, and with null on every reset.
    /// </summary>
    public void ChangeBoXinBtn(GameObject btn = null)
    {
        if (btn == null)
        {
            BtnAnimotor(btn_S, false);
            BtnAnimotor(btn_W, false);
            BtnAnimotor(btn_N, false);
            foreach (Transform _transfrom in light.transform)
            {
                _transfrom.gameObject.SetActive(false);
            }
            BoWenShow(false);
            return;
        }
        // Presses the button, lights its light, shows the waveform, then swaps in its sprite.
        BtnAnimotor(btn);
        BtnLight(btn);
        BoWenShow(true);
        ChangeBoXing(btn.name);
    }

    /// <summary>
    /// Releases the previous button before pressing the new one, so at most one stays pressed.
    /// </summary>
    void BtnAnimotor(GameObject obj)
    {
        if (lastBtn != null)
        {
            BtnAnimotor(lastBtn, false);
        }
        BtnAnimotor(obj, true);
        lastBtn = obj;
    }
    void BoWenShow(bool isShow)
    {
        allBoWen.SetActive(isShow);
    }
    /// <summary>
    /// Tweens local z over 0.5 s, to 0.06 for released and 0.045 for pressed, keeping x and y.
    /// </summary>
    public void BtnAnimotor(GameObject obj,bool isClick)
    {
        if (!isClick)
            obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0.06f), 0.5f);
        else
            obj.transform.DOLocalMove(new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0.045f), 0.5f);
    }
    void BtnLight(GameObject obj)
    {
        if (lastLight != null)
        {
            lastLight.SetActive(false);
        }
        // Light children share the buttons' names (Btn_S, Btn_W, Btn_N), so the clicked button's
        // name selects its light.
        var _nowActionLight = light.transform.Find(obj.name).gameObject;
        _nowActionLight.gameObject.SetActive(true);
        lastLight = _nowActionLight;
    }
    /// <summary>
    /// A name outside the three cases leaves s null, and every child image then gets a null sprite.
    /// </summary>
    void ChangeBoXing(string boXingName)
    {
        Sprite s=null;
        switch (boXingName)
        {
            case "Btn_N":
                s=nXingBoWen.sprite;
                break;
            case "Btn_W":
                s = wXingBoWen.sprite;
                break;
            case "Btn_S":
                s = sXingBoWen.sprite;
                break;
        }
        // Every child of Show gets the same sprite, so the whole grid repeats one waveform.
        foreach (Transform _trans in allBoWen.transform)
        {
            _trans.GetComponent<Image>().sprite = s;
        }
    }

    /// <summary>
    /// Code 0 raises the height, 1 lowers it, 2 widens the cells and 3 narrows them; the grid is
    /// reassigned after any code.
    /// </summary>
    void ChangeBoXingShow(int data)
    {
        switch (data)
        {
            //调节幅度升
            case 0:
                // The limit is checked before adding, so a height of 0.4495 still grows to 0.4505
                // and the next call stops.
                if (boXingHeigh <= boXingHightMax)
                {
                    boXingHeigh += boXingHFuDu;
                }
                break;
            //调节幅度降
            case 1:
                if (boXingHeigh > boXingHightMix)
                {
                    boXingHeigh -= boXingHFuDu;
                    // Lowering is clamped, e.g. 0.0505 - 0.001 = 0.0495 becomes 0.05.
                    if (boXingHeigh <= boXingHightMix)
                    {
                        boXingHeigh = boXingHightMix;
                    }
                }
                break;
            //调节频率升
            case 2:
                if (boXingWeight <= boXingWeighMax)
                {
                    boXingWeight += boXingWFuDu;
                }
                break;
            //调节频率降
            case 3:
                if (boXingWeight >= boXingWeighMix)
                {
                    boXingWeight -= boXingWFuDu;
                }
                break;
        }
        boXingGrid.cellSize = new Vector2(boXingWeight, boXingHeigh);
    }
    #endregion

    #region 摄像机和UI界面重定向
    /// <summary>
    /// Keeps exactly one of the two cameras active.
    /// </summary>
    void ShowWhichCamera(bool isShowNew)
    {
        oldCamera.SetActive(!isShowNew);
        newCamera.SetActive(isShowNew);
    }
    #endregion
    #endregion
    #region 状态机
    /// <summary>
    /// State object registered in Start; it switches the model to 1 on entry and 0 on exit, toggles
    /// UIParent, and forwards to the outer class through Instance.
    /// </summary>
    class CeLiang : MonoBehaviour, IWxlStateBase
    {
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
    #endregion
}
