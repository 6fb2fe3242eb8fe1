/*
 * Runs a polarized-light lab scene from the component on the "GameLoop" object. Start wires the
 * main menu buttons to BtnDo, registers the nested CeLiang state, hides the machines and images,
 * and can attach a scrolling-texture wodelight to the light objects. Choosing btn_3 enters the
 * "CeLiang" state, whose OnEnter and OnExit swap the model and call back into this singleton to
 * reset the images, animators, machines and function buttons. IniActive(index) then picks one of
 * five setups, showing its machine, tip, delayed image and function button. The nested BoPian lets
 * a plate be dragged into a named trigger and then tweens it into place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static WxlHelper;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.Events;
using System;
using UnityEngine.UI;
public class ar_wulishiyan_pianzhenguang : MonoBehaviour
{
    private string base2DPath = "UIManager/UI/CanvasMenuCtr/";
    private string base3DPath = "ModelManager/BaseModel/MoveObj/ModelDo/";
    /// <summary>
    /// Apart from nono, each value is a distinct power of two. HintAll numbers the setups 0 to 4 in
    /// the same order, not by these values.
    /// </summary>
    public enum CaoZuoState
    {
        nono = 0,
        xianPianZhenGuang = 1,
        yuanPiAnZhenguang = 2,
        ziRanGuang=4,
        buFenPianZhenGuang=8,
        TuoYuanPianZhenGuang=16
    }
    #region 单例化
    private static ar_wulishiyan_pianzhenguang m_Instance;
    /// <summary>
    /// Lazily looks up the component on the object named "GameLoop" and caches it in m_Instance.
    /// Later reads skip the search while the cache is non-null. If the component is missing, it
    /// logs and returns null.
    /// </summary>
    public static ar_wulishiyan_pianzhenguang Instance
    {
        get {
            if (m_Instance==null)
            {
                m_Instance=GameObject.Find("GameLoop").GetComponent<ar_wulishiyan_pianzhenguang>();
                if (m_Instance==null)
                {
                    WxlDebug.Debu.Log("没有找到GameLoop无法实例化");
                }
            }
            return m_Instance;
        }
    }
    #endregion
    #region 流程控制
    private GameObject mainBtnParent;
    private CeLiang celiang;
    /// <summary>
    /// celiang is created before AddState so that the state manager holds a live instance.
    /// IniMachine(8) hides every machine whenever fiveMachine has eight or fewer entries, because
    /// no index is then shown.
    /// </summary>
    void Start()
    {
        WxlDebug.Debu.Log("动画开始");
        mainBtnParent = transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent").gameObject;
        WxlManagerCtrl.CameraManager.SetGuiWei(34f, 45f, 42f);
        celiang = WxlUtil.ManagerIntance<CeLiang>();
        WxlClassStateManager.Instance.AddState("CeLiang", celiang);
        DraButtonManager.AddButtonParent(mainBtnParent, BtnDo);
        WxlManagerCtrl.CameraManager.SetCanDo(true);
        Init();
        IniMachine(8);
        iniAllLight();
    }

    void OnDestroy()
    {
        WxlDebug.Debu.Log("动画退出");
        Ondetroy();
    }
    public GameObject[] allLight;
    public GameObject[] fiveMachine;
    public GameObject[] fiveIma;
    public GameObject[] fiveGongBtn;
    public Animator[] fiveani;
    /// <summary>
    /// BaseState runs first for every click. Each known button then plays "B(n)" and, when that
    /// finishes, "Main (n)". Only btn_3 enters the "CeLiang" state, and the other buttons clear it
    /// with ChangeState(null). Any other name does nothing beyond BaseState.
    /// </summary>
    public void BtnDo(GameObject obj)
    {
        WxlManagerCtrl.ManagerCtrl.BaseState();
        switch (obj.name)
        {
            case "btn_1":
                WxlManagerCtrl.SoundManager.Play("B(1)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (1)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                WxlManagerCtrl.TipManager.ShowTip("点击“按钮”显示对应模型，再次点击可以单独显示模型。");
                break;
            case "btn_2":
                WxlManagerCtrl.SoundManager.Play("B(2)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (2)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                 
                break;
            case "btn_3":
                WxlManagerCtrl.SoundManager.Play("B(3)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (3)", null);
                });
                WxlClassStateManager.Instance.ChangeState("CeLiang");
                break;
            case "btn_4":
                WxlManagerCtrl.SoundManager.Play("B(4)", () =>
                {
                    WxlManagerCtrl.SoundManager.Play("Main (4)", null);
                });
                WxlClassStateManager.Instance.ChangeState(null);
                break;
        }
    }
    #endregion

    void Init()
    {
        IniIma();
    }
    public void Ondetroy()
    {
       
    }
    /// <summary>
    /// Called from CeLiang.OnEnter, so each time the state is entered it hides all images and puts
    /// every animator in "stop".
    /// </summary>
    public void OnEnter()
    {
        IniIma();
        iniAni();
    }
    /// <summary>
    /// Called from CeLiang.OnExit. Index 8 hides every machine and function button when those
    /// arrays hold eight or fewer entries.
    /// </summary>
    public void OnExit()
    {
        IniMachine(8);
        IniGongBtn(8);
    }
    /// <summary>
    /// Maps 0 to 4 onto the first tip for line, circular, natural, partial and elliptical polarized
    /// light, in that order. Any other index shows no tip.
    /// </summary>
    void HintAll(int index)
    {
        switch (index)
        {
            case 0:
                hintxianOne();
                break;
            case 1:
                hintYuanOne();
                break;
            case 2:
                hintZiRanOne();
                break;
            case 3:
                hintbuFenOne();
                break;
            case 4:
                hinttuoYuanOne();
                break;
        }
    }
    void hintxianOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,有消光现象,即为线偏振光.", 10);
    }
    void hintYuanOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,无任何变化,可能为自然光或者圆偏振光;这时在入射光和线偏振光之间加入四分之一玻片,并旋转偏振片P1,如有消光现象,则为圆偏振光.", 10);
    }
    void hintYuanTwo()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,如有消光现象,则为圆偏振光.", 10);
    }
    void hintZiRanOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,无任何变化,可能为自然光或者圆偏振光;这时在入射光和线偏振片之间加入四分之一玻片,并旋转偏振片P1,如无消光和任何现象，则为自然光.", 10);
    }
    void hintZiRanTwo()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,如无消光和任何现象,则为自然偏振光.", 10);
    }
    void hintbuFenOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,使其到光线最弱的位置.", 10);
    }
    void hintbuFenTwo()
    {
        WxlManagerCtrl.TipManager.ShowTip("然后在入射光和P1之间,放入P2,旋转P2.", 10);
    }
    void hinttuoYuanOne()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,使其到光线最弱的位置,然后在入射光和P1之间,放入P2,旋转P2,使得入射P1后的光有消光现象;", 10);
    }
    void hinttuoYuan_1()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转偏振片P1,使其到光线最弱的位置,然后在入射光和P1之间,放入P2,旋转P2,使得入射P1后的光有消光现象;", 10);
    }
    void hinttuoYuan_2()
    {
        WxlManagerCtrl.TipManager.ShowTip("然后在入射光和P1之间,放入P2,旋转P2,使得入射P1后的光有消光现象;", 10);
    }
    void hinttuoYuan_3()
    {
        WxlManagerCtrl.TipManager.ShowTip("然后在P1与P2之间插入¼玻片,旋转¼玻片,使得入射P1后的光有消光现象;", 10);
    }
    void hinttuoYuan_4()
    {
        WxlManagerCtrl.TipManager.ShowTip("然后取下P2,旋转P1,如果无消光现象则为部分偏振光.", 10);
    }
    void hinttuoYuan_5()
    {
        WxlManagerCtrl.TipManager.ShowTip("然后取下P2,旋转P1,如果无消光现象则为椭圆偏振光.", 10);
    }
    void hinttuoYuanTwo()
    {
        WxlManagerCtrl.TipManager.ShowTip("旋转P1,有消光现象则为椭圆偏振光.", 10);
    }

    /// <summary>
    /// Adds wodelight only when there are more than three lights, so with three or fewer nothing
    /// scrolls. It then prints how many Rigidbody components are in the children.
    /// </summary>
    void iniAllLight()
    {
        if (allLight.Length > 3)
        {
            for (int i = 0; i < allLight.Length; i++)
            {
                allLight[i].AddComponent<wodelight>();
            }
        }
        print("所有的钢体+" + GetComponentsInChildren<Rigidbody>().Length);
    }
    #region 墨镜
    void IniIma()
    {
        for (int i = 0; i < fiveIma.Length; i++)
        {
            fiveIma[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides every image, waits 0.5 s of scaled time, then shows the chosen one. IniActive calls
    /// StopAllCoroutines first, so a quick second selection cancels a pending image from the first.
    /// </summary>
    IEnumerator Oima(int index)
    {
        OcuerIma(8);
        yield return new WaitForSeconds(0.5f);
        OcuerIma(index);
    }
    /// <summary>
    /// The bounds check compares against fiveMachine.Length. For example, with five machines,
    /// OcuerIma(8) leaves every image hidden.
    /// </summary>
    void OcuerIma(int index)
    {
        for (int i = 0; i < fiveIma.Length; i++)
        {
            fiveIma[i].gameObject.SetActive(false);
        }
        if (index < fiveMachine.Length)
        {
            fiveIma[index].gameObject.SetActive(true);
        }
    }
    #endregion
    #region 功能面板
    /// <summary>
    /// Shows at most one function button. An index at or past the array length only hides all of
    /// them.
    /// </summary>
    public void IniGongBtn(int index)
    {
        for (int i = 0; i < fiveGongBtn.Length; i++)
        {
            fiveGongBtn[i].SetActive(false);
        }
        if (index < fiveGongBtn.Length)
        {
            fiveGongBtn[index].SetActive(true);
        }
    }
    #endregion
    #region 机器
    /// <summary>
    /// Hides all machines, then shows the one at index and logs whether it is active in the
    /// hierarchy. A parent that is inactive would log false here.
    /// </summary>
    public void IniMachine(int index)
    {
        for (int i = 0; i < fiveMachine.Length; i++)
        {
            fiveMachine[i].SetActive(false);
        }
        if (index < fiveMachine.Length)
        {
            fiveMachine[index].SetActive(true);
            Debug.Log("xianshideyiqishi+" + fiveMachine[index].activeInHierarchy);
        }
    }
    #endregion
    #region 一起

    /// <summary>
    /// Clears leftovers before switching setups: pending image coroutines stop, and every DOTween
    /// tween is killed without completing. That includes a BoPian tween, whose moveOver callback
    /// then never fires. For example, IniActive(2) shows fiveMachine[2] and the natural-light tip,
    /// then fiveIma[2] after 0.5 s, then fiveGongBtn[2].
    /// </summary>
    public void IniActive(int index)
    {
        StopAllCoroutines();
        DOTween.KillAll(false);
        IniMachine(index);
        HintAll(index);
        StartCoroutine(Oima(index));
        IniGongBtn(index);
    }

    #region 动画

    /// <summary>
    /// Each playN starts the "start" state on animator N-1 and shows that setup's concluding tip.
    /// The matching stopN plays "stop" on the same animator.
    /// </summary>
    public void play1()
    {
        fiveani[0].Play("start");
        WxlManagerCtrl.TipManager.ShowTip("如果随偏振片的转动出现两次消光,则这束光是线偏振光.", 10);
    }
    public void play2()
    {
        fiveani[1].Play("start");
        WxlManagerCtrl.TipManager.ShowTip("光强随着偏振片的变化没有变化，再加一个玻片如果出现两次消光则是圆偏振光.", 10);
    }
    public void play3()
    {
        fiveani[2].Play("start");
        WxlManagerCtrl.TipManager.ShowTip("光强随着偏振片的变化没有变化，再加一个玻片如果没有变化则是自然偏振光.", 10);
    }
    public void play4()
    {
        fiveani[3].Play("start");
        WxlManagerCtrl.TipManager.ShowTip("如果用偏振片进行观察时,光强随偏振片的转动有变化但没有消光 ，这时可将偏振片停留在透射光强度最大的位置,在偏振片前插入1/4玻片,使玻片的光轴与偏振片的投射方向平行,再次转动偏振片无变化,即为部分偏振光.", 10);
    }
    public void play5()
    {
        fiveani[4].Play("start");
        WxlManagerCtrl.TipManager.ShowTip("如果用偏振片进行观察时,光强随偏振片的转动有变化但没有消光 ，这时可将偏振片停留在透射光强度最大的位置,在偏振片前插入1/4玻片,使玻片的光轴与偏振片的投射方向平行,再次转动偏振片会若出现两次消光,即为椭圆偏振光.", 10);
    }
    public void stop1()
    {
        fiveani[0].Play("stop");
    }
    public void stop2()
    {
        fiveani[1].Play("stop");
    }
    public void stop3()
    {
        fiveani[2].Play("stop");
    }
    public void stop4()
    {
        fiveani[3].Play("stop");
    }
    public void stop5()
    {
        fiveani[4].Play("stop");
    }
    /// <summary>
    /// Resets all five animators to "stop". It needs fiveani to hold at least five entries.
    /// </summary>
    void iniAni()
    {
        stop1();stop2();stop3();stop4();stop5();
    }
    #endregion
    #endregion
    void Update()
    {
        if (Input.GetKey(KeyCode.Q))
        {
        }

    }
    #region 子状态
    /// <summary>
    /// Switches ModelManager to model 1 on enter and back to model 0 on exit. In each case it then
    /// calls the singleton's matching method.
    /// </summary>
    class CeLiang : MonoBehaviour,IWxlStateBase
    {
        public void Init()
        {
            
        }

        public void OnEnter()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(1);
            Instance.OnEnter();
        }

        public void OnExit()
        {
            WxlManagerCtrl.ModelManager.ChangeModel(0);
            Instance.OnExit();
        }
    }
    /// <summary>
    /// Handles a plate that can be dragged into a trigger collider named HintName. Entering that
    /// trigger locks dragging and sets isCanMove. Releasing the pointer then tweens the plate to
    /// OverPos and raises HintOver. HintLeftOver fires on every pointer release and on leaving the
    /// trigger.
    /// </summary>
    class BoPian : MonoBehaviour
    {
        GameObject basePosition;
        BoxCollider baseBox;
        public Vector3 OverPos;
        public string HintName;
        bool isCanMove = false;

        bool isLeave = false;
        /// <summary>
        /// This field hides the inherited name member, so inside BoPian "name" is the label child
        /// object, while name.name reads that child's object name.
        /// </summary>
        public GameObject name;
        public event Action HintOver;       
        public event Action HintLeftOver;

        void Awake()
        {
            basePosition = WxlHelper.BasePosition(gameObject);
            baseBox = GetComponent<BoxCollider>();
        }
        public void iniBall()
        {
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
            isCanMove = false;
            isLeave = true;
            if (name != null)
            {
                name.SetActive(true);
            }
        }
        public void IniName()
        {
            if (name!=null)
            {
                name.SetActive(false);
            }
         
        }
        /// <summary>
        /// Hides the label. With reset true, IniName hides it again, so the result is the same
        /// either way.
        /// </summary>
        public void SetParent(bool reset = false)
        {
            if (name!=null)
            {
                Debug.Log("玻片被插入1" + name);
                name.SetActive(false);
                if (reset)
                {
                    IniName();
                }
            }
        }
        /// <summary>
        /// Shows the label. The reset argument has no effect.
        /// </summary>
        public void IniParent(bool reset = false)
        {
            if (name!=null)
            {
                name.SetActive(true);
                if (reset)
                {
                }
            }

            Debug.Log("iniparent");
        }
        public void iniMove()
        {
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
        }
        /// <summary>
        /// Returns true only when the local position is exactly Vector3.zero; any offset, however
        /// small, gives false.
        /// </summary>
        public bool isObjLeave()
        {
            if (transform.localPosition != Vector3.zero)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The first child is kept as the label only if it is named "NAME". Otherwise name is null
        /// and every label call below is skipped. Pressing the pointer turns camera control off so
        /// dragging does not also move the camera, and releasing turns it back on.
        /// </summary>
        void Start()
        {
            name = transform.GetChild(0).gameObject;
            if (name.name!="NAME")
            {
                name = null;
            }
            if (baseBox != null)
            {
                AddMouseMove(baseBox.gameObject);
            }
            EventTriggerListener.Get(gameObject).onDown = (m) =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(false);
            };
            EventTriggerListener.Get(gameObject).onUp = (m) =>
            {
                WxlManagerCtrl.CameraManager.SetCanDo(true);
                if (isCanMove)
                {
                    objMove();
                }
                moveLeftOver();
            };
        }
        /// <summary>
        /// Dragging is disabled before the 0.5 s local tween so the plate cannot be pulled away
        /// mid-move. moveOver runs when the tween completes.
        /// </summary>
        void objMove()
        {
            GetComponent<MouseMoveObj>().SetIsCanDo(false);
            gameObject.transform.DOLocalMove(OverPos, 0.5f).OnComplete(moveOver);
        }

        /// <summary>
        /// Moves the plate back to the world position of the object captured in Awake, shows the
        /// label and re-enables dragging.
        /// </summary>
        public void ToBack()
        {
            if (name!=null)
            {
                name.SetActive(true);
            }
            gameObject.transform.position = basePosition.transform.position;
            GetComponent<MouseMoveObj>().SetIsCanDo(true);
        }
        /// <summary>
        /// Raises HintOver, then clears isCanMove so a later pointer release does not tween the
        /// plate again.
        /// </summary>
        void moveOver()
        {
            if (HintOver != null)
            {
                HintOver();
            }
            isCanMove = false;
            if (name!=null)
            {
                name.SetActive(false);
            }
        }
        void moveLeftOver()
        {
            if (HintLeftOver!=null)
            {
                HintLeftOver();
            }
        }
        /// <summary>
        /// Matching is by collider name only, so any collider named HintName counts. Dragging is
        /// locked at once, and the snap itself waits for the pointer-up handler set in Start.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.name == HintName)
            {
                isCanMove = true;
                isLeave = false;
                GetComponent<MouseMoveObj>().SetIsCanDo(false);
                print("hint:" + HintName);
                if (name!=null)
                {
                    Debug.Log("玻片被插入1" + name);
                    name.SetActive(false);
                }
            }
        }
        /// <summary>
        /// HintLeftOver fires only for the matching collider, but the leave message prints for
        /// every collider that exits.
        /// </summary>
        void OnTriggerExit(Collider other)
        {
            if (other.name == HintName)
            {
                isLeave = true;
                moveLeftOver();
            }
            print("hint leave：" + HintName);
        }
        /// <summary>
        /// Sends the plate back whenever it is disabled, for example when IniMachine hides its
        /// machine.
        /// </summary>
        void OnDisable()
        {
            ToBack();
        }
    }
    /// <summary>
    /// Scrolls the first material's texture offset each frame by fixedDeltaTime times the speed.
    /// The step is therefore per rendered frame, not per second. With Unity's default 0.02 and
    /// xspeed −0.3, x falls by 0.006 each frame.
    /// </summary>
    class wodelight : MonoBehaviour
    {
        Vector2 v2;
        public float xspeed = -0.3f;
        public float yspeed;
        void Start()
        {
            v2 = Vector2.zero;
            print("22"+GetComponent<Renderer>().materials[0].mainTextureOffset);
        }
        void Update()
        {
            v2.x += Time.fixedDeltaTime * xspeed;
            v2.y += Time.fixedDeltaTime * yspeed;
            GetComponent<Renderer>().materials[0].mainTextureOffset = v2;
        }
    }
    #endregion
}
