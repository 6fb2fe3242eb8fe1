/*
 * Drives a model-viewing scene from one component on the object named GameLoop: it finds fixed
 * child paths for UI, backgrounds, sounds, camera rig and model, then handles background cycling,
 * named sounds over a background track, camera orbit and zoom, highlighting model parts by button,
 * a text panel and switching between two models. Start runs BsaseStart, and its order matters:
 * JieGouInit records the original materials before anything changes them, and CameraInit comes
 * after ModelMoveInit because its ReshGuiWei resets the object ModelMoveInit found. Update feeds
 * finger input to the camera. Subclasses hook in through the virtual State, BtnDo and BaseState.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class RenvozaWulishiyanCommon:MonoBehaviour  {

    //单例
    private static RenvozaWulishiyanCommon m_Instance;
    /// <summary>
    /// Finds GameLoop on first access and caches its component; OnDestroy clears the cache so a
    /// reloaded scene looks it up again.
    /// </summary>
    public static RenvozaWulishiyanCommon Instance
    {
        get
        {
            if(m_Instance==null)
            {
                m_Instance = GameObject.Find("GameLoop").GetComponent<RenvozaWulishiyanCommon>();
                if (m_Instance == null)
                {
                  Debug.Log("没有找到GameLoop无法实例化");  
                }
            }
            return RenvozaWulishiyanCommon.m_Instance; 
        }
    }
    /// <summary>
    /// Index into allBgChild of the background currently shown.
    /// </summary>
    private int bgState=0;
    private Button changeSceneBtn;
    private GameObject allBg;
    private GameObject[] allBgChild;
    //______________________________________________声音___________________________________________
    private static AudioSource runingAudio = null;
    /// <summary>
    /// Incremented by every WaiteSoundEnd start, so an older wait can tell that a newer sound has
    /// taken over.
    /// </summary>
    private static int playCount;
    private static AudioSource BgAudio = null;
    private GameObject sound;
    /// <summary>
    /// Sound name to AudioSource, filled from the SoundManager hierarchy; static, so it outlives
    /// the scene and SoundInit clears it first.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, AudioSource> allAudio = new System.Collections.Generic.Dictionary<string, AudioSource>();//名称--按钮
    //______________________________________________移动---摄影机_______________________________________
    public static float m_LeftRightTemp = 0f;
    /// <summary>
    /// m_UpDownTemp and m_LeftRightTemp are the pitch and yaw currently written to the camera
    /// pivot; every orbit step rebuilds the pivot rotation from both.
    /// </summary>
    public static float m_UpDownTemp = 0f;
    //前后左右移动幅度
    private float m_FuDu= 2f;
    /// <summary>
    /// Limits are checked before a step is added, so with a step of 2 pitch can go from 80 to 82
    /// and from -10 to -12; field of view likewise ends between 18 and 52.
    /// </summary>
    private float m_MaxUp = 80;//向上最大幅度
    private float m_MixDown = -10;//向下最大幅度
    private float m_MaxYuan = 50; //远离最大幅度
    private float m_Mixjin = 20; //靠近最大幅度
    /// <summary>
    /// Home values restored by ReshGuiWei: index 0 pitch, 1 yaw, 2 camera field of view.
    /// </summary>
    private float[] m_GuiWei = new float[3];  //归位--0下上、1左右----转动值
    
    private GameObject m_LeftRight; //左右 数
    private GameObject m_Camera;
    private GameObject camerBase = null;
    /// <summary>
    /// Set false while the model is pressed so dragging it does not also orbit or zoom the camera.
    /// </summary>
    private bool fingerCanDo = true;

    //______________________________________________模型-动画-隐藏___________________________________________
    private Material materialBase;//默认等部分
    /// <summary>
    /// materialShow comes from the Base renderer and goes on the selected part; materialBase, from
    /// TouMing, goes on every other part.
    /// </summary>
    private Material materialShow;//选中需要花的部分
    /// <summary>
    /// Original materials in the depth-first order MaterialRember walks the model; MaterialRe walks
    /// the same order and reapplies them by position.
    /// </summary>
    private System.Collections.Generic.List<Material> allMaterial;
    //_______________________________________________按钮控制__________________________________________________
    private GameObject model;
    private GameObject allBtnParent;
    private System.Collections.Generic.List<GameObject> allBtn;
    /// <summary>
    /// Step of the three-press cycle for the same button: 0 highlight, 1 isolate, 2 reset.
    /// </summary>
    private int erJiState = 0;
    /// <summary>
    /// Name of the last button pressed; a different name restarts the cycle at step 0.
    /// </summary>
    private System.Text.StringBuilder tempBtnName;  //当前按下的那个按钮
    /// <summary>
    /// Running cursor into allMaterial while MaterialRe walks the model.
    /// </summary>
    private int index=0;
    //__________________________________________返回控制________________________________________________
    private GameObject mainBack;
    //_____________展示文字___________________
    private GameObject showTextPanel;
    private Text showTextParrnt;
    public bool IsUseTextShow;
    /// <summary>
    /// Passed with the text to RenvozaHelper.PaiBanText before it is shown.
    /// </summary>
    private int hang = 20;
    //______________________________________移动按钮_________________________________________
    private GameObject modelMove;
    private GameObject modelMoveBase;
    //_______________________________________管理按钮___________________________________
    private GameObject BtnBase;
    //___________________换模型
    private GameObject[] allModel;
    private static Action fyd;
    //__________________________________________方法_________________________________________
    //UI
    //背景
    void BgInit()
    {
        changeSceneBtn = transform.Find("UIManager/UI/CanvasMenuCtr/Buttonbg/ChangeScene/Button (1)").GetComponent<Button>();
        allBg = transform.Find("BGManager").gameObject;
        // Children are stored in hierarchy order, which is the order ChangeScene cycles through.
        allBgChild = new GameObject[allBg.transform.childCount];
        int i = 0;
        foreach(Transform o in allBg.transform)
        {
            allBgChild[i] = o.gameObject;
            i++;
        }
        //背景组件加的初始化
        RenvozaHelper.AddCameraBg2(allBgChild[0]);
        if(changeSceneBtn!=null)
        {
            changeSceneBtn.onClick.AddListener(ChangeTheScene);
        }
    }
    //换场景
    public void ChangeTheScene()
    {
        StartCoroutine(ChangeScene());
    }
    /// <summary>
    /// Advances to the next background and wraps: with three backgrounds bgState goes 1, 2, 0.
    /// Every background is hidden before the chosen one is shown, so one stays active; all the work
    /// happens before the single yield.
    /// </summary>
    IEnumerator ChangeScene()
    {
       
        bgState++;
        if(bgState>= allBgChild.Length)
        {
            bgState = 0;
        }
        for (int i = 0; i < allBgChild.Length; i++)
        {
            allBgChild[i].SetActive(false);
        }
        allBgChild[bgState].SetActive(true);
        
        yield return null;
    }
    //声音
    void SoundInit()
    {
        sound = transform.Find("SoundManager").gameObject;
        // The static dictionary may still hold sources from an earlier load, so it is emptied
        // before rescanning.
        allAudio.Clear();
        AddSound(sound);
    }
    /// <summary>
    /// An unknown name does nothing. Otherwise the current foreground clip is stopped, the BG track
    /// is paused, and a wait coroutine plays the new clip and resumes BG when it ends.
    /// </summary>
    public void Play(string name)
    {
        if(allAudio.ContainsKey(name))
        {
            if(runingAudio!=null)
            {
                runingAudio.Stop();
            }
            runingAudio = allAudio[name];
            BgAudio.Pause();
          
            // The wait runs as a coroutine on this component, so StopAllCoroutines here also
            // cancels it before BG is resumed.
            StartCoroutine(WaiteSoundEnd(runingAudio,()=> {
                
                BgAudio.Play();
            }));
        }
    }
    /// <summary>
    /// Pauses only the foreground clip; the BG track is left as it is, which after Play means still
    /// paused.
    /// </summary>
    public void Pause()
    {
        if(runingAudio!=null)
        {
            runingAudio.Pause();
        }
    }
    /// <summary>
    /// Stops the foreground clip and resumes BG at once instead of waiting for the clip to end.
    /// </summary>
    public void Stop()
    {
        if (runingAudio != null)
        {
            runingAudio.Stop();
        }
        if (BgAudio != null)
        {
            BgAudio.Play();
        }
    }
    static IEnumerator WaiteSoundEnd(AudioSource myAudio,Action toDo)
    {
        // Example: Play("A") takes ticket 1 and Play("B") half a second later takes ticket 2; when
        // A's wait ends, 1 is not 2, so it exits without touching B or BG, and B's wait later
        // stops B and resumes BG.
        int myPlay = ++playCount;
        if(myAudio)
        {
            myAudio.Play();
            yield return new WaitForSeconds(myAudio.clip.length);
            // Only the most recent Play stops the clip and resumes the background.
            if (myPlay != playCount)
            {
                yield break;
            }
            myAudio.Stop();
        }
        toDo();
        
    }
    //加声音---前提加了声音组件
    void AddSound(GameObject obj)
    {
        // Depth-first over all descendants, including those under objects with no AudioSource. A
        // duplicate name keeps the first source found and logs the repeat; a source on an object
        // named exactly BG becomes the background track.
        foreach (Transform i in obj.transform)
        {
            if (i.GetComponent<AudioSource>() != null)
            {
                if (allAudio.ContainsKey(i.name))
                {
                    Debug.Log("已经有音效：" + i.name);
                }
                else
                {
                    allAudio.Add(i.name, i.GetComponent<AudioSource>());
                    if(i.name=="BG")
                    {
                        BgAudio = i.GetComponent<AudioSource>();
                    }
                }
            }
            if (i.childCount != 0)  //还有下级
            {
                AddSound(i.gameObject);
            }
        }
    }
    //________________________________视角-前后左右方法等___________________________________________
    //摄影机
    void CameraInit()//一定是最后
    {
        // m_LeftRight is the pivot rotated for orbit and moved to targets; its child camera's
        // field of view is the zoom. camerBase stores the pivot's starting position as the home
        // that ReshGuiWei returns to.
        m_LeftRight = transform.Find("CameraManager/CameraFinger").gameObject;
        m_Camera = transform.Find("CameraManager/CameraFinger/Main Camera").gameObject;
        camerBase = RenvozaHelper.CopyObjPosition(m_LeftRight);
        RenvozaHelper.FingerInit(m_LeftRight);

        // Home pitch and yaw come from this component's own transform, not the pivot's.
        // localEulerAngles reports 0 to 360, so a tilt of -10 is read as 350.
        m_GuiWei[0] = this.transform.localEulerAngles.x;
        m_GuiWei[1] = this.transform.localEulerAngles.y;
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }
    public GameObject GetCameraBase()
    {
        return camerBase;
    }
    //变大变小方向
    void CameraUpdate()
    {
        // fingerCanDo is cleared while the model is being dragged, skipping all camera input for
        // those frames.
        if(fingerCanDo)
        {
            MyFingerDo();
        }
        
       
    }

    void MyFingerDo()
    {
         // Hands six actions to FingerDo: yaw down, yaw up, pitch down, pitch up, narrower and
         // wider field of view, each moving by m_FuDu. Yaw has no limit, so it keeps accumulating
         // past 360.
         RenvozaHelper.FingerDo(() =>
         {
             m_LeftRightTemp -= m_FuDu;
             m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
         }, () =>
         {
             m_LeftRightTemp += m_FuDu;
             m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
         }, () =>
         {
             if (m_UpDownTemp >= m_MixDown)
             {
                 m_UpDownTemp -= m_FuDu;
             }
             m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
         }, () =>
         {
             if (m_UpDownTemp <= m_MaxUp)
             {
                 m_UpDownTemp += m_FuDu;
             }
             m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
         }, () =>
         {
             if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
             {
                 m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
             }
         }, () =>
         {
             if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
             {
                 m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
             }
         });
    }
    //确保了摄影位置--和移动摄影位置
    public void ReshGuiWei()
    {
        // Does nothing until CameraInit has set m_LeftRight. Otherwise it restores home pitch, yaw
        // and field of view, sends the pivot back to camerBase, and resets the dragged model's
        // transform.
        if(m_LeftRight!=null)
        {
            m_UpDownTemp = m_GuiWei[0];
            m_LeftRightTemp = m_GuiWei[1];
            m_Camera.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
            CameraMove(camerBase);
            ModelMoveResh();
        }
    }
    public void CameraMove(GameObject endPosition)
    {
        // Uses endPosition's localPosition as the target passed to MoveTo for the pivot.
        RenvozaHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition);
    }

    /// <summary>
    /// a is pitch, b yaw and c field of view; they become the new home and are applied immediately.
    /// </summary>
    public void SetGuiWei(float a,float b,float c)
    {
        m_GuiWei[0] = a;
        m_GuiWei[1] = b;
        m_GuiWei[2] = c;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        ReshGuiWei();
    }
    public void SetCanDo(bool canDo=true)
    {
        this.fingerCanDo = canDo;
    }
    //_____________________________________________部件________________________________________
    //结构初始化
    void JieGouInit()
    {
        // Each child of AllBtn becomes a button whose click passes its own name to
        // ErJiErJijieGouRenZh, which matches that name against child names of model.
        model = transform.Find("ModelManager/BaseModel/MoveObj/Model").gameObject;
        materialBase = transform.Find("ModelManager/Shader/TouMing").GetComponent<MeshRenderer>().material;
        materialShow = transform.Find("ModelManager/Shader/Base").GetComponent<MeshRenderer>().material;
        allBtnParent = transform.Find("UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").gameObject;
        allBtn = new System.Collections.Generic.List<GameObject>();
        foreach(Transform i in allBtnParent.transform)
        {
            allBtn.Add(i.gameObject);
        }
        DraButtonManager.AddButton(allBtn, (m) => { ErJiErJijieGouRenZh(m.name); });
        erJiState = 0;
        tempBtnName = new System.Text.StringBuilder();
        // Empty, so the first press with any non-empty name counts as a new selection.
        tempBtnName.Length = 0;
        // Records the untouched materials; this must happen before any MaterialShow replaces them.
        ObjMaterialRember();
    }

    //记住材质
    void ObjMaterialRember()
    {
        if (allMaterial == null)
        {
            allMaterial = new System.Collections.Generic.List<Material>();
        }
        allMaterial.Clear();
        MaterialRember(model);
    }
    /// <summary>
    /// Parent renderer first, then its children, the same walk MaterialRe uses, so positions in
    /// allMaterial line up.
    /// </summary>
    void MaterialRember(GameObject objMaterial)
    {
        foreach (Transform i in objMaterial.transform)
        {
            if (i.GetComponent<MeshRenderer>() != null)
            {
                allMaterial.Add(i.GetComponent<MeshRenderer>().material);
            }
            if (i.childCount != 0)  //还有下级
            {
                MaterialRember(i.gameObject);
            }
        }
    }
    //变换为显示材质---显示材质，其它透明
    void MaterialShow(string name)
    {
        MaterialShow( model, name);
    }
    /// <summary>
    /// Non-matching parts get materialBase and their subtrees are searched further; a part named
    /// name gets materialShow on itself and every descendant and starts blinking. Several parts
    /// with the same name are each highlighted, and the model root itself is not changed.
    /// </summary>
    void MaterialShow(GameObject objMaterial,string name)
    {
        foreach (Transform i in objMaterial.transform)
        {
            if (!name.Equals(i.name))
            {
                if (i.GetComponent<MeshRenderer>() != null)
                {
                    i.GetComponent<MeshRenderer>().material = materialBase;
                }
                if (i.childCount != 0)  //还有下级
                {
                    MaterialShow(i.gameObject,name);
                }
            }
            else
            {
                
                if (i.GetComponent<MeshRenderer>() != null)
                {
                    i.GetComponent<MeshRenderer>().material = materialShow;
                }
                if (i.childCount != 0)  //还有下级
                {
                    MaterialShowChild(i.gameObject, true);
                }
                //闪
                StartCoroutine(RenvozaHelper.ObjectShan(i.gameObject,null,0.5f,2));
            }
        }
    }

    /// <summary>
    /// isShow true applies materialShow, false materialBase, to every descendant renderer.
    /// </summary>
    void MaterialShowChild(GameObject objMaterial, bool isShow)
    {
        foreach (Transform i in objMaterial.transform)
        {
            if (!isShow)
            {
                if (i.GetComponent<MeshRenderer>() != null)
                {
                    i.GetComponent<MeshRenderer>().material = materialBase;
                }
            }
            else
            {
                if (i.GetComponent<MeshRenderer>() != null)
                {
                    i.GetComponent<MeshRenderer>().material = materialShow;
                }
            }
            if (i.childCount != 0)  //还有下级
            {
                MaterialShowChild(i.gameObject, isShow);
            }
        }
    }

    //还原材质
    void MaterialRe()
    {
        // Reapplying by position assumes the model's renderers are still the same ones, in the
        // same order, as when they were recorded; extra renderers would read past the end of
        // allMaterial.
        index = 0;
        MaterialRe(model);
    }
    void MaterialRe(GameObject objMaterial)
    {
        if (objMaterial != null)
        {
            foreach (Transform i in objMaterial.transform)
            {
                if (i.GetComponent<MeshRenderer>() != null)
                {
                    if (allMaterial != null)
                    {
                        i.GetComponent<MeshRenderer>().material = allMaterial[index];
                        index++;
                    }
                }
                if (i.childCount != 0)  //还有下级
                {
                    MaterialRe(i.gameObject);
                }
            }
        }
    }
    //管理按钮次级界面
    void ErJiErJijieGouRenZh(string name)
    {
        // Cancels running coroutines, including part blinks, camera-independent sound waits and
        // any earlier highlight effect, before the new step starts.
        StopAllCoroutines();
        // Example: pressing a new button resets camera, parts and materials and runs step 0, which
        // highlights the part and moves the pivot to it; a second press runs step 1, restoring
        // materials, showing only that part and moving to it; a third runs step 2, returning the
        // camera home and showing all parts.
        if(name!=tempBtnName.ToString())
        {
            ReshGuiWei();
            tempBtnName.Length = 0;
            tempBtnName.Append(name);
            erJiState = 0;
            BuJianShow();
            ModelShow();
        }
        switch(erJiState)
        {
            case 0:
                {
                    ModelShow(name);
                    // Only direct children of model are searched for the move target, and the
                    // first match wins.
                    foreach (Transform i in model.transform)
                    {
                        if (name.Equals(i.name))
                        {
                            RenvozaHelper.MoveTo(m_LeftRight, 0.5f, i.transform.position);
                            break;
                        }
                    }
                    break;
                }
            case 1:
                {
                    ModelShow();
                    BuJianShow(name,(m)=> {
                        RenvozaHelper.MoveTo(m_LeftRight, 0.5f, m.transform.position);
                    });
                    break;
                }
            case 2:
                {
                    ReshGuiWei();
                    BuJianShow();
                    break;
                }
           
        }
        erJiState++;
        // Wraps after step 2 so a fourth press of the same button starts again at the highlight
        // step.
        if (erJiState >= 3)
        {
            erJiState = 0;
        }
    }
    //模型的显示
    void ModelShow(string name=null)
    {
        // No name restores every original material; a name highlights that part and fades the
        // rest.
        if(name!=null)
        {
            MaterialShow(name);
        }
        else
        {
            MaterialRe();
        }
    }
    //部件的显示
    void BuJianShow(string name=null,Action<GameObject> todo=null)
    {
        bool isT = true;
        if(name!=null)  //不过点击了，不为空---只显示该节点
        {
            foreach(Transform i in model.transform)
            {
                if(!name.Equals(i.name))
                {
                    i.gameObject.SetActive(false);
                }
                else
                {
                    i.gameObject.SetActive(true);
                    if(todo!=null&&isT)
                    {
                        isT = false;
                        todo(i.gameObject);
                    }
                }
            }
        }
        else    //点击了按钮 显示全部
        {
            if(model!=null)
            {
                foreach (Transform i in model.transform)
                {
                    i.gameObject.SetActive(true);
                }
            }
        }
    }
    //_____________________________________________view-result控制______________________________________
    
    //返回按钮
    public void InitBackBtn()
    {
        mainBack = transform.Find("UIManager/UI/CanvasMenuCtr/Back").gameObject;
    }
    public void BackBtn(bool isShow)
    {
        if(mainBack!=null)
        {
            mainBack.SetActive(isShow);
        }
    }
    //________________________________________________文字展示控制口_____________________________________
    void TextInt()
    {
        // The panel is looked up only when IsUseTextShow is set; otherwise showTextPanel stays
        // null and ShowText neither shows a panel nor sets text.
        if(IsUseTextShow)
        {
            showTextPanel = transform.Find("UIManager/UI/CanvasMenuCtr/ShowTextBG").gameObject;
        }
        if (showTextPanel != null)
        {
            showTextParrnt = showTextPanel.GetComponentInChildren<Text>();
        }
        SetTextPanel(false);
    }
    void SetTextPanel(bool isShow)
    {
        if(showTextPanel!=null)
        {
            showTextPanel.SetActive(isShow);
        }
    }
    /// <summary>
    /// Plays soundName through Play, so an unknown name just gives no sound while the text still
    /// appears.
    /// </summary>
    public void ShowText(string soundName,string textData)
    {
        SetTextPanel(true);

        Play(soundName);

        if (showTextParrnt != null)
        {
            showTextParrnt.text = RenvozaHelper.PaiBanText(textData, hang);
        }
    }
    //_____________________________________________________________________________________
    void ModelMoveInit()
    {
        // modelMoveBase keeps MoveObj's starting transform for ModelMoveResh. Pressing MoveObj
        // turns camera input off and releasing turns it on, so dragging the model does not orbit
        // the camera.
        modelMove = transform.Find("ModelManager/BaseModel/MoveObj").gameObject;
        modelMoveBase = RenvozaHelper.CopyObjPosition(modelMove);
        RenvozaHelper.AddMouseMove(modelMove);
        RenvozaHelper.EventTriggerListener.Get(modelMove).onDown = (m) =>
        {
            SetCanDo(false);
        };
        RenvozaHelper.EventTriggerListener.Get(modelMove).onUp = (m) =>
        {
            SetCanDo(true);
        };
    }

    void ModelMoveResh()
    {
        RenvozaHelper.SameTransform(modelMove,modelMoveBase);
    }
    //----
    void ButtonInit()//简单的按钮，直接绑定方法就可以了
    {
        BtnBase = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        
    }
    /// <summary>
    /// Default behaviour only resets the scene; subclasses override it to react to a specific
    /// button.
    /// </summary>
    public virtual void BtnDo(GameObject obj)
    {
        BaseState();
    }
    //单个地方调用--控制返回时复位
    public virtual void BaseState()
    {
        // Restores materials, shows every part, returns camera and model home, hides the text
        // panel and pauses the foreground sound. It relies on model, the camera pivot and the
        // panel references already being found.
        ModelShow();
        BuJianShow();
        ReshGuiWei();
        SetTextPanel(false);
        Pause();
    }
    //观看多个地方调用--控制返回时复位
    public void Back()
    {
        BaseState();
    }
	void ModelInit()
    {
        // allModel[0] is the same object JieGouInit stores as model; ChangeModel(0) shows it and
        // hides ModelDo.
        allModel=new GameObject[2];
        allModel[0] = transform.Find("ModelManager/BaseModel/MoveObj/Model").gameObject;
        allModel[1] =transform.Find("ModelManager/BaseModel/MoveObj/ModelDo").gameObject;
        ChangeModel(0);
    }
    /// <summary>
    /// Hides both models then shows the one at index, so index must be 0 or 1.
    /// </summary>
    public void ChangeModel(int index)
    {
        for (int i=0;i<allModel.Length;i++)
        {
            allModel[i].SetActive(false);
        }
        allModel[index].SetActive(true);
    }

	public void BsaseStart() {
        RenvozaHelper.AutoLeft();
        Debug.Log(RenvozaHelper.Log(gameObject.name+"开始运行"));
        //UI绑定 背景--UI按钮
        //背景
        InitBackBtn();
        ButtonInit();
        JieGouInit();
        SoundInit();
        BgInit();
        //------------文本
        TextInt();
        ModelMoveInit();
        ModelInit();
        CameraInit();
        // BaseState runs once every reference has been found; StateChange then lets a subclass set
        // up its states.
        BaseState();
        StateChange();
	}
    public void BsaseUpdate()
    {
        CameraUpdate();//更新位置
    }

    void Start()
    {
        BsaseStart();
    }

    void Update()
    {
        BsaseUpdate();
    }
    #region 有限状态机
    //初始化
    void StateChange()
    {
        // The state manager is initialised, a subclass's State override runs, and the manager is
        // finalised, all once during startup.
        RenvozaStateManager.Instance.Init();
        State();
        RenvozaStateManager.Instance.End();
    }

    /// <summary>
    /// Empty here; subclasses override it to set up their states between the state manager's Init
    /// and End.
    /// </summary>
    public virtual void State()
    {
    }
    #endregion
    /// <summary>
    /// Clears only the instance cache; the static audio references remain until SoundInit runs
    /// again.
    /// </summary>
    void OnDestroy()
    {
        Debug.Log("清空");
        //清空
        RenvozaWulishiyanCommon.m_Instance = null;
    }
}
