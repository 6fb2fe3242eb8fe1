/*
 * Drives an interactive model scene. BsaseStart runs the setup steps in a fixed order, and
 * BsaseUpdate applies finger input to the camera rig m_LeftRight. A static table maps AudioSource
 * child names to sources, and the background source "BG" is paused while a clip plays. Clicking a
 * structure button cycles its part through highlight, isolate-and-focus and reset, while the other
 * buttons return everything to the base state. Camera angles, field of view and model position are
 * restored from values recorded at startup or set through SetGuiWei.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// 物理互动工具
public class PhysicalCommon : MonoBehaviour {
  /// <summary>
  /// 时时变化角度
  /// </summary>
  public static float m_LeftRightTemp = 0;

  /// <summary>
  /// m_LeftRightTemp is the yaw and m_UpDownTemp is the pitch applied to m_LeftRight; both are
  /// static, so every instance shares them.
  /// </summary>
  public static float m_UpDownTemp = 0;

  // 转动视角幅度
  public float m_FuDu = 2;

  // 最大和最小垂直角度
  public float m_MaxUp = 80;
  /// <summary>
  /// The pitch bounds are checked before each step, so pitch can end one m_FuDu past a bound: from
  /// -10 it still drops to -12.
  /// </summary>
  public float m_MixDown = -10;

  /// <summary>
  /// The field-of-view bounds work the same way: at 50 a zoom-out step still raises it to 52.
  /// </summary>
  public float m_MaxYuan = 50;
  public float m_Mixjin = 20;

  // 指导视角
  float[] m_GuiWei = new float[3];

  // 手指是否能操作转动视角
  bool fingerCanDo = true;

  /// <summary>
  /// 界面上行的文字长度
  /// </summary>
  public int hang = 20;

  /// <summary>
  /// 启动界面背景
  /// </summary>
  int bgState = 0;

  public UnityEngine.UI.Button changeSceneBtn;

  public GameObject[] allBg;

  /// <summary>
  /// CameraInit must run before BaseState, because ReshGuiWei reads camerBase and m_GuiWei.
  /// JieGouInit runs after BaseState, so the first MaterialRe finds allMaterial null and restores
  /// nothing.
  /// </summary>
  public void BsaseStart() {
    // 自动变换成左右手
    PhysicalHelper.AutoLeft();

    Debug.Log(PhysicalHelper.Log(gameObject.name + "开始运行"));

    CameraInit();

    SoundInit();

    BgInit();

    BaseState();

    JieGouInit();

    TextInt();

    TextInt();

    ModelMoveInit();

    ButtonInit();

    ChangeModel(true);
  }

  public void BsaseUpdate() {
    CameraUpdate();
    InputUpdate();
  }

  /// <summary>
  /// Needs at least one entry in allBg; the first one is passed to AddCameraBg2.
  /// </summary>
  void BgInit() {
    PhysicalHelper.AddCameraBg2(allBg[0]);

    if (changeSceneBtn != null) {
      changeSceneBtn.onClick.AddListener(ChangeTheScene);
    }
  }

  public void ChangeTheScene() {
    StartCoroutine(ChangeScene());
  }

  /// <summary>
  /// Advances bgState with wraparound, so with three backgrounds 2 becomes 0. It then deactivates
  /// every background and activates only the selected one.
  /// </summary>
  IEnumerator ChangeScene()
  {
    bgState++;
    if (bgState >= allBg.Length) {
      bgState = 0;
    }

    for (var i = 0; i < allBg.Length; i++) {
      allBg[i].SetActive(false);
    }

    allBg[bgState].SetActive(true);

    yield return null;
  }

  /// <summary>
  /// The sound state is static and shared by all instances; SoundInit clears it and rebuilds it
  /// from this instance's sound object.
  /// </summary>
  static Dictionary<string, AudioSource> allAudio = new Dictionary<string, AudioSource>();
  static AudioSource runingAudio;
  static int playCount;

  // 背景音乐
  static AudioSource BgAudio;

  static MonoBehaviour thisObj;

  public GameObject sound;

  void SoundInit() {
    allAudio.Clear();
    AddSound(sound);
    thisObj = this;
  }

  /// <summary>
  /// Unknown names do nothing. Otherwise it stops the previous clip, pauses the background and
  /// plays the new clip through WaiteSoundEnd on the most recently initialised instance. Without
  /// one, the clip is only selected, not played.
  /// </summary>
  public static void Play(string name) {
    if (allAudio.ContainsKey(name)) {
      if (runingAudio != null) {
        runingAudio.Stop();
      }
      runingAudio = allAudio[name];

      
      
      if (thisObj != null) {
        if (BgAudio != null) {
          BgAudio.Pause();
        }
        thisObj.StartCoroutine(WaiteSoundEnd(runingAudio, () => {
          if (BgAudio != null) {
            BgAudio.Play();
          }
        }));
      }
    }
  }

  public void TPlay(string name) {
      Play(name);
  }

  /// <summary>
  /// Stops the current clip and resumes the background music straight away, without waiting for the
  /// clip to end.
  /// </summary>
  public static void Stop() {
    if (runingAudio != null) {
      runingAudio.Stop();
    }

    if (BgAudio != null) {
      BgAudio.Play();
    }
  }

  public void TStop() {
      Stop();
  }

  static IEnumerator WaiteSoundEnd(AudioSource myAudio, System.Action toDo) {
    // Each call takes a new ticket. If clip A gets 1 and clip B then gets 2, A's wait ends with 1
    // ≠ 2, so it leaves B playing and the background paused.
    int myPlay = ++playCount;
    if (myAudio) {
      myAudio.Play();
      yield return new WaitForSeconds(myAudio.clip.length);
      // Only the most recent Play stops the clip and resumes the background.
      if (myPlay != playCount) {
        yield break;
      }
      myAudio.Stop();
    }

    // Also runs when myAudio is null, so the background resumes at once.
    toDo();
  }

  /// <summary>
  /// Walks every descendant. The first source found for a name is kept, and later ones with the
  /// same name are only logged.
  /// </summary>
  void AddSound(GameObject obj) {
    foreach (Transform item in obj.transform) {
      if (item.GetComponent<AudioSource>() != null) {
        if (allAudio.ContainsKey(item.name.ToString())) {
          Debug.Log("已经有音效：" + item.name);
        } else {
          allAudio.Add(item.name.ToString(), item.GetComponent<AudioSource>());

          if (item.name == "BG") {
            BgAudio = item.GetComponent<AudioSource>();
          }
        }
      }

      if (item.childCount != 0) {
        AddSound(item.gameObject);
      }
    }
  }

  // 摄像机的左右转动
  public GameObject m_LeftRight;

  // 摄像机
  public GameObject m_Camera;

  // 摄像机移动记录
  GameObject camerBase;


  /// <summary>
  /// Records m_LeftRight's starting transform as camerBase. It also records this object's Euler x
  /// and y and the camera's field of view as the reset values, then applies them.
  /// </summary>
  void CameraInit() {
    camerBase = PhysicalHelper.CopyObjPosition(m_LeftRight);

    // 手指操作转动视角类
    PhysicalHelper.FingerInit(m_LeftRight);

    m_GuiWei[0] = this.transform.localEulerAngles.x;
    m_GuiWei[1] = this.transform.localEulerAngles.y;
    m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;

    Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
    ReshGuiWei();
  }

  void CameraUpdate() {
    if (fingerCanDo)
      MyFingerDo();
  }

  void MyFingerDo() {
    // The actions, in order: yaw down, yaw up, pitch down, pitch up, field of view down and field
    // of view up. The last argument is null.
    PhysicalHelper.FingerDo(
      () => { m_LeftRightTemp -= m_FuDu; m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0); },
      () => { m_LeftRightTemp += m_FuDu; m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0); },
      () => { if (m_UpDownTemp >= m_MixDown) { m_UpDownTemp -= m_FuDu; } m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0); },
      () => { if (m_UpDownTemp <= m_MaxUp) { m_UpDownTemp += m_FuDu; } m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0); },
      () => { if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin) { m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu; } },
      () => { if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan) { m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu; } },
      null
    );
  }

  /// <summary>
  /// 测试输入
  /// </summary>
  void InputUpdate() {
    PhysicalHelper.DoOnceTestMN(
      () => { },
      () => { }
    );
  }

  /// <summary>
  /// 归唯角度
  /// </summary>
  public void ReshGuiWei() {
    // m_GuiWei holds pitch at index 0, yaw at index 1 and field of view at index 2.
    m_UpDownTemp = m_GuiWei[0];
    m_LeftRightTemp = m_GuiWei[1];
    m_Camera.GetComponent<Camera>().fieldOfView = m_GuiWei[2];

    m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

    // Also moves the rig back to camerBase's position and puts modelMove back at its recorded
    // transform.
    CameraMove(camerBase);

    ModelMoveResh();
  }

  /// <summary>
  /// 移动到设置点
  /// </summary>
  public void CameraMove(GameObject endPosition) {
    // The target is endPosition's local position, over 0.5 seconds.
    PhysicalHelper.MoveTo(m_LeftRight, .5f, endPosition.transform.localPosition, "none", "_SpecColor", false, 1f);
  }

  /// <summary>
  /// 设置指导角度
  /// </summary>
  public void SetGuiWei(float a, float b, float c) {
    // a is pitch, b is yaw and c is field of view; they take effect at once through ReshGuiWei.
    m_GuiWei[0] = a;
    m_GuiWei[1] = b;
    m_GuiWei[2] = c;

    Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
    ReshGuiWei();
  }

  /// <summary>
  /// 设置手指视角操作
  /// </summary>
  /// <param name="canDo">If set to <c>true</c> can do.</param>
  public void SetCanDo(bool canDo = true) {
    fingerCanDo = canDo;
  }

  List<GameObject> allBtn;

  public GameObject allBtnParent;

  public GameObject model;

  int erJiState;

  StringBuilder tempBtnName;

  /// <summary>
  /// Collects the direct children of allBtnParent as structure buttons. A click passes the button's
  /// name on, so it should match a part under model.
  /// </summary>
  void JieGouInit() {
    allBtn = new List<GameObject>();

    foreach (Transform item in allBtnParent.transform) {
      allBtn.Add(item.gameObject);
    }

    PhysicalButtonManager physicalButtonManager = new PhysicalButtonManager();
    physicalButtonManager.AddBtn(allBtn);
    physicalButtonManager.toDo += (m) => { ErJiErJijieGouRenZh(m.name); };

    erJiState = 0;
    tempBtnName = new StringBuilder();
    tempBtnName.Length = 0;

    ObjMaterialRember();
    Debug.Log(allMaterial.Count);
  }

  // 模型材料记录
  List<Material> allMaterial;

  // 材料记录
  void ObjMaterialRember() {
    // Created on first use and cleared afterwards, so a second call does not add a second set of
    // entries.
    if (allMaterial == null) {
      allMaterial = new List<Material>();
    }

    allMaterial.Clear();

    MaterialRember(model);
  }

  /// <summary>
  /// Walks depth-first. MaterialRe walks the same hierarchy in the same order and pairs each
  /// renderer with its recorded material by index.
  /// </summary>
  void MaterialRember(GameObject objMaterial) {
    foreach (Transform item in objMaterial.transform) {
      if (item.GetComponent<MeshRenderer>() != null) {
        allMaterial.Add(item.GetComponent<MeshRenderer>().material);
      }

      if (item.childCount != 0) {
        MaterialRember(item.gameObject);
      }
    }
  }

  public Material materialBase;
  public Material materialShow;

  void MaterialShow(string name) {
    MaterialShow(model, name);
  }

  /// <summary>
  /// Every mesh outside the named object gets materialBase. The named object and all its
  /// descendants get materialShow, and it starts ObjectShan on the object. The name is matched at
  /// any depth.
  /// </summary>
  void MaterialShow(GameObject objMaterial, string name) {
    foreach (Transform item in objMaterial.transform) {
      if (!name.Equals(item.name)) {
        if (item.GetComponent<MeshRenderer>() != null) {
          item.GetComponent<MeshRenderer>().material = materialBase;
        }

        if (item.childCount != 0) {
          MaterialShow(item.gameObject, name);
        }
      } else {
        if (item.GetComponent<MeshRenderer>() != null) {
          item.GetComponent<MeshRenderer>().material = materialShow;
        }
        if (item.childCount != 0) {
          MaterialShowChild(item.gameObject, true);
        }

        StartCoroutine(PhysicalHelper.ObjectShan(item.gameObject, null, 0.5f, 2));
      }
    }
  }

  void MaterialShowChild(GameObject objMaterial, bool isShow) {
    foreach (Transform item in objMaterial.transform) {
      if (isShow) {
        // 显示
        if (item.GetComponent<MeshRenderer>() != null) {
          item.GetComponent<MeshRenderer>().material = materialShow;
        }
      } else {
        // 不显示
        if (item.GetComponent<MeshRenderer>() != null) {
          item.GetComponent<MeshRenderer>().material = materialBase;
        }
      }

      if (item.childCount != 0) {
        MaterialShowChild(item.gameObject, isShow);
      }
    }
  }

  int index = 0;

  /// <summary>
  /// Resets index so that the walk starts again at the first recorded material.
  /// </summary>
  void MaterialRe() {
    index = 0;
    MaterialRe(model);
  }

  void MaterialRe(GameObject objMaterial) {
    foreach (Transform item in objMaterial.transform) {
      if (item.GetComponent<MeshRenderer>() != null && allMaterial != null) {
        item.GetComponent<MeshRenderer>().material = allMaterial[index];
        index++;
      }

      if (item.childCount != 0) {
        MaterialRe(item.gameObject);
      }
    }
  }

  /// <summary>
  /// 二级二jie构认证
  /// </summary>
  /// <param name="name">Name.</param>
  void ErJiErJijieGouRenZh(string name) {
    // Stops every coroutine on this component, including a running ObjectShan.
    StopAllCoroutines();

    // A different button resets the view, the parts and the materials, and restarts the cycle at
    // 0.
    if (name != tempBtnName.ToString()) {
      ReshGuiWei();
      tempBtnName.Length = 0;
      tempBtnName.Append(name);
      erJiState = 0;
      BuJianShow();
      ModelShow();
    }

    // Three clicks on part "A" in a row: the first highlights A (state 1). The second restores
    // materials, hides the other parts and moves the rig to A (state 2). The third resets the view
    // and shows all parts (state 0).
    switch (erJiState) {
      case 0:
        ModelShow(name);
        break;
      case 1:
        ModelShow();
        BuJianShow(name, (m) =>
        {
          PhysicalHelper.MoveTo(m_LeftRight, .5f, m.transform.position, "none", "_SpecColor", false, 1f);
        });
        break;
      case 2:
        ReshGuiWei();
        BuJianShow();
        break;
    }

    erJiState++;
    if (erJiState >= 3) {
      erJiState = 0;
    }
  }

  void ModelShow(string name = null) {
    if (name != null) {
      MaterialShow(name);
    } else {
      MaterialRe();
    }
  }

  void BuJianShow(string name = null, System.Action<GameObject> todo = null) {
    bool bbb = true;
    if (name != null) {
      foreach (Transform item in model.transform) {
        if (!name.Equals(item.name)) {
          item.gameObject.SetActive(false);
        } else {
          item.gameObject.SetActive(true);
          if (todo != null && bbb) {
            bbb = false;
            todo(item.gameObject);
          }
        }
      }
    } else {
      foreach (Transform item in model.transform) {
        item.gameObject.SetActive(true);
      }
    }
  }

  public GameObject mainBack;
  static GameObject mainBackS;

  /// <summary>
  /// Does nothing when mainBack is not assigned.
  /// </summary>
  public void BackBtn(bool isShow) {
    if (mainBack != null) {
      mainBack.SetActive(isShow);
    }
  }

  // 文字面板
  public GameObject showTextPanel;

  Text showText;

  // 初始化
  void TextInt() {
    if (showTextPanel != null) {
      // Passing true also finds a Text on an inactive child.
      showText = showTextPanel.GetComponentInChildren<Text>(true);
    }
    SetTextPanel(false);
  }

  // 设置面板
  void SetTextPanel(bool isShow) {
    if (showTextPanel != null) {
      showTextPanel.SetActive(isShow);
    }
  }

  // 设置面板显示文字
  public void ShowText(string soundName, string textData) {
    // Needs TextInt to have found a Text. It plays the named sound through PhysicalSoundManager
    // and passes hang to PaiBanText as the line length.
    SetTextPanel(true);
    PhysicalSoundManager.Play(soundName);
    showText.text = PhysicalHelper.PaiBanText(textData, hang);
  }

  // 模型移动对象
  public GameObject modelMove;

  GameObject modelMoveBase;

  void ModelMoveInit() {
    // Records modelMove's starting transform for ModelMoveResh. While the model is held down,
    // finger camera control is off, and it comes back on release, so dragging the model does not
    // turn the view.
    modelMoveBase = PhysicalHelper.CopyObjPosition(modelMove);

    // 添加可拖动
    PhysicalHelper.AddMouseMove(modelMove);

    PhysicalHelper.EventTriggerListener.Get(modelMove).onDown = (moUse) => { SetCanDo(false); };
    PhysicalHelper.EventTriggerListener.Get(modelMove).onUp = (moUse) => { SetCanDo(true); };
  }

  void ModelMoveResh() {
    PhysicalHelper.SameTransform(modelMove, modelMoveBase);
  }

  // 点击按钮归位栏
  public GameObject[] BtnBase;

  /// <summary>
  /// Each child of each BtnBase entry becomes a button handled by BtnDo, which subclasses may
  /// override.
  /// </summary>
  void ButtonInit() {
    PhysicalButtonManager pb = new PhysicalButtonManager();

    for (var i = 0; i < BtnBase.Length; i++) {
      foreach (Transform item in BtnBase[i].transform) {
        pb.AddBtn(item.gameObject);
      }
    }

    pb.toDo += BtnDo;
  }

  public virtual void BtnDo(GameObject obj) {
    BaseState();
  }

  // 改变两种模型
  public GameObject BaseModel;
  public GameObject UseModel;

  // 改变状态，发布模型状态
  public void ChangeModel(bool isShow) {
    // true shows BaseModel and hides UseModel; false does the reverse.
    BaseModel.SetActive(isShow);
    UseModel.SetActive(!isShow);
  }

  // 归位
  public virtual void BaseState() {
    // In order, it restores the recorded materials, shows all parts, resets the view and model
    // position, hides the text panel and shows BaseModel.
    ModelShow();
    BuJianShow();
    ReshGuiWei();
    SetTextPanel(false);
    ChangeModel(true);
  }

  // 返回
  public void Back() {
    BaseState();
  }

  static System.Action fxc;
  static System.Action fxd;
  static System.Action fxe;
}
