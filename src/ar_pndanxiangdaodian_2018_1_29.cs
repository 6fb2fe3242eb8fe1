/*
 * Demonstrates forward and reverse bias of a PN junction. Two buttons pick the bias. Clicking the
 * KaiGuan switch model then toggles a movie that, after delays, shows that bias's sound object,
 * plays the main animator state and steps through subtitle lines on timers. Awake finds every part
 * by fixed child paths and hides the panels, and Start wires the buttons. MoiveClose is the shared
 * reset: it hides sounds and subtitles, stops all coroutines, re-enables the switch collider,
 * restores the back button and camera, and resets the main animator. Choosing a bias also runs it,
 * so a running movie always ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;

public class ar_pndanxiangdaodian_2018_1_29 : MonoBehaviour
{
    private enum State
    {
        ZHENG,
        FAN
    }

    /// <summary>
    /// Current bias, starting as ZHENG. It decides which movie MoiveOpen plays, and the battery
    /// animation runs only when it actually changes.
    /// </summary>
    private State type;

    private Button zheng;
    private Button fan;
    private Button backState;
    private GameObject back;
    private GameObject[] allBackButton;
    private Image[] buttonImage;

    private Animator kaiguan;
    /// <summary>
    /// Whether the switch is on. Each accepted click on the KaiGuan collider flips it, and
    /// MoiveClose resets it to false.
    /// </summary>
    private bool isKaiGuan;

    private Animator dianChi;

    private GameObject fingerCamera;
    private GameObject camera;
    private GameObject[] allCamera;

    private Animator mainAnimator;
    /// <summary>
    /// Subtitle lines for forward bias. DataZhengShow reads indices 0 to 6, so the array needs at
    /// least seven entries. The same holds for dataFu and DataFuShow.
    /// </summary>
    private string[] dataZheng;
    private string[] dataFu;
    private Text textShow;

    private AudioSource zhengSound;
    private AudioSource fuSound;
    private GameObject[] allSound;

    private GameObject[] tip;
    private int tipCount;

    private void Awake()
    {
        Debug.Log("PN结的单向导电性说明");
        AutoRotationHelper.Left();
        buttonImage=new Image[2];

        zheng = transform.Find("UI/Canvas/Zheng/Button").GetComponent<Button>();
        fan = transform.Find("UI/Canvas/Fan/Button").GetComponent<Button>();
        backState = transform.Find("UI/Canvas/BackState/Button").GetComponent<Button>();
        back = transform.Find("UI/Canvas/Back").gameObject;

        // The movie's back control starts hidden. MoiveOpen passes it to WxlHelper.ObjectShow in
        // place of back, and MoiveClose reverses that.
        backState.transform.parent.gameObject.SetActive(false);

        // Groups both back controls so WxlHelper.ObjectShow can be given the group and the one to
        // show.
        allBackButton = new GameObject[] {back, backState.transform.parent.gameObject};
        buttonImage = new Image[] {zheng.transform.parent.GetComponent<Image>(), fan.transform.parent.GetComponent<Image>()};

        kaiguan = transform.Find("UI/Model/KaiGuan").GetComponent<Animator>();
        isKaiGuan = false;
        type = State.ZHENG;
        dianChi = transform.Find("UI/Model/DianChi").GetComponent<Animator>();

        fingerCamera = transform.Find("OBJ/CameraFinger").gameObject;
        camera = transform.Find("OBJ/Main Camera").gameObject;
        // Only the finger camera is active at start.
        camera.SetActive(false);
        allCamera = new GameObject[] {fingerCamera, camera};

        mainAnimator = GetComponent<Animator>();

        dataZheng = new string[]
        {
            "PN结外加正向偏置电压就是将电源的正极(或正极串联电阻后)接到PN结的阳极",
            "电源的负极(或负极串联电阻后)接到PN结的阴极",
            "也称PN结外加正向电压。",
            "此时加在PN结的外电场和PN结的内电场方向相反",
            "破坏了原来的平衡,扩散运动加剧,漂移运动减弱。",
            "由于电源不断提供正电荷和电子,扩散运动源源不断地进行",
            "从而形成正向电流,此时的PN结处于导通状态,PN结的空间电荷区变窄。"
        };

        dataFu = new string[]
        {
            "PN结外加反向偏置电压就是将外部电源的负极接到PN结的阳极",
            "外部电源的正极接到PN结的阴极,也称PN结外加反向电压。",
            "此时PN结的外电场和内电场的方向相同.进一步阻止了扩散运动",
            "加剧了漂移运动,此时产生的电流称为反向电流",
            "因为参加漂移运动的少数载流子数目少,因此反向电流也很小",
            "如果忽略不计的话,近似认为反向偏置时PN结电流为0",
            "PN结处于截止状态,PN结的空间电荷区变宽。"
        };

        textShow = transform.Find("UI/Canvas/ShowTextBG/Text").GetComponent<Text>();

        textShow.transform.parent.gameObject.SetActive(false);

        zhengSound = transform.Find("SoundManager/Zheng").GetComponent<AudioSource>();
        zhengSound.gameObject.SetActive(false);
        fuSound = transform.Find("SoundManager/Fu").GetComponent<AudioSource>();
        fuSound.gameObject.SetActive(false);

        allSound = new GameObject[]
        {
            zhengSound.gameObject,fuSound.gameObject
        };

        tip = new GameObject[]
        {
            transform.Find("UI/Model/Tip1").gameObject,
            transform.Find("UI/Canvas/Tip2").gameObject
        };
        // The model hint Tip1 stays hidden until a bias button is clicked.
        tip[0].SetActive(false);
        tipCount = 0;

        WxlHelper.TipInit(tip);
        WxlHelper.Tip(0);
    }

    private void Start()
    {
        zheng.onClick.AddListener(() =>
        {
            WxlHelper.TipEnd();
            tip[0].SetActive(true);

            WxlHelper.ImageShow(buttonImage,buttonImage[0]);

            // The battery animation plays only on a change from FAN to ZHENG, so clicking the bias
            // already selected does not replay it.
            if (type == State.FAN)
            {
                WxlHelper.PlayAnimator(dianChi, "DianChiZheng");
            }

            type = State.ZHENG;
            // Closing here means a new bias takes effect only when the switch is clicked again.
            MoiveClose();
        });

        fan.onClick.AddListener(() =>
        {
            WxlHelper.TipEnd();
            tip[0].SetActive(true);

            WxlHelper.ImageShow(buttonImage,buttonImage[1]);
            
            if (type == State.ZHENG)
            {
                WxlHelper.PlayAnimator(dianChi, "DianChiFu");
            }

            type = State.FAN;
            MoiveClose();
        });

        // The back control simply closes the movie, which also turns the switch off.
        backState.onClick.AddListener(MoiveClose);

        Init();
    }

    private void Update()
    {
        KaiGuan();

        // WxlHelper.FangBaoUpdate runs every frame alongside the WxlHelper.FangBaoDo wrapper used
        // in KaiGuan.
        WxlHelper.FangBaoUpdate();
    }

    private void CameraMove()
    {
        // Passes 50, 30 and 0.5f to WxlHelper.ValueChangeInit, whose callback writes each value
        // into Camera.main.fieldOfView, narrowing the view as the movie opens.
        StartCoroutine(WxlHelper.ValueChangeInit(50, 30, (m) => { Camera.main.fieldOfView = m; }, 0.5f));
    }

    private void Init()
    {
        WxlHelper.ImageShow(buttonImage,buttonImage[0]);
    }

    private void KaiGuan()
    {
        // WxlHelper.BoxBtnDo hands over the clicked object as m. Only an object named "KaiGuan"
        // reacts.
        WxlHelper.BoxBtnDo((m) =>
        {
            if (m.name == "KaiGuan")
            {
                WxlHelper.FangBaoDo(() =>
                {
                    Debug.Log(m);

                    tip[0].SetActive(false);
                    WxlHelper.Tip(1);

                    // Switching on plays the switch animation and opens the movie after a 1-second
                    // wait. Switching off runs the full reset.
                    isKaiGuan = !isKaiGuan;

                    if (isKaiGuan)
                    {
                        kaiguan.Play("KaiGuan");
                        // MoiveClose calls StopAllCoroutines, so pressing a bias button or the
                        // switch again within this second cancels the pending open.
                        StartCoroutine(WxlHelper.WaitTimeDo(1, MoiveOpen));
                    }
                    else
                    {
                        MoiveClose();
                    }
                });
            }
        });
    }

    private void MoiveOpen()
    {
        
        textShow.transform.parent.gameObject.SetActive(true);
        // With the collider disabled the switch cannot be clicked during the movie. The backState
        // button is then the way out, and its MoiveClose re-enables the collider.
        kaiguan.GetComponent<BoxCollider>().enabled = false;
        WxlHelper.ObjectShow(allBackButton, backState.transform.parent.gameObject);
        CameraMove();
        // The bias at open time picks the movie. Its sound, animation and subtitles start after a
        // further 1 second, about 2 seconds after the switch click.
        switch (type)
        {
            case State.ZHENG:
                StartCoroutine(WxlHelper.WaitTimeDo(1, () =>
                {
                    WxlHelper.ObjectShow(allSound,zhengSound.gameObject);
                    WxlHelper.PlayAnimator(mainAnimator, "MovieZheng");
                    
                    StartCoroutine(DataZhengShow());
                }));
                break;
            case State.FAN:
                StartCoroutine(WxlHelper.WaitTimeDo(1, () =>
                {
                    WxlHelper.ObjectShow(allSound,fuSound.gameObject);
                    WxlHelper.PlayAnimator(mainAnimator, "MovieFu");
                  
                    StartCoroutine(DataFuShow());
                }));
                break;
        }

        
    }

    private void MoiveClose()
    {
        // Passes null as the object to show among the sound objects, so no narration object is
        // picked.
        WxlHelper.ObjectShow(allSound,null);

        textShow.transform.parent.gameObject.SetActive(false);
        kaiguan.GetComponent<BoxCollider>().enabled = true;

        // Stops the subtitle coroutines, the camera field-of-view change and any pending
        // WaitTimeDo from KaiGuan or MoiveOpen. Without this, a closed movie could still open or
        // keep changing text.
        StopAllCoroutines();

        kaiguan.Play("StopKaiGuan");
        // Reset here, so the next accepted switch click always counts as switching on.
        isKaiGuan = false;

        WxlHelper.ObjectShow(allBackButton, back);

        LookObjHelper.CameraHoming();
        LookObjHelper.SetCanDo(true);
        WxlHelper.InitAnimator(mainAnimator);
    }

    /// <summary>
    /// Holds each line for its narration time: 12, 7, 4, 7, 6 and 9 seconds. The last line appears
    /// 45 seconds after the first and stays shown until MoiveClose. The reverse sequence reaches
    /// its last line after 10+9+8+6+9+7 = 49 seconds.
    /// </summary>
    private IEnumerator DataZhengShow()
    {
        textShow.text = dataZheng[0];
        yield return new WaitForSeconds(12);
        textShow.text = dataZheng[1];
        yield return new WaitForSeconds(7);
        textShow.text = dataZheng[2];
        yield return new WaitForSeconds(4);
        textShow.text = dataZheng[3];
        yield return new WaitForSeconds(7);
        textShow.text = dataZheng[4];
        yield return new WaitForSeconds(6);
        textShow.text = dataZheng[5];
        yield return new WaitForSeconds(9);
        textShow.text = dataZheng[6];
    }

    private IEnumerator DataFuShow()
    {
        textShow.text = dataFu[0];
        yield return new WaitForSeconds(10);
        textShow.text = dataFu[1];
        yield return new WaitForSeconds(9);
        textShow.text = dataFu[2];
        yield return new WaitForSeconds(8);
        textShow.text = dataFu[3];
        yield return new WaitForSeconds(6);
        textShow.text = dataFu[4];
        yield return new WaitForSeconds(9);
        textShow.text = dataFu[5];
        yield return new WaitForSeconds(7);
        textShow.text = dataFu[6];
    }
}
