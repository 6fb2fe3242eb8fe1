/*
 * Drives a three-step demonstration: B1, B2 and B3 each play a narration clip, show a caption and
 * start an Animator state after a 0.5 s delay, while B2 and B3 also lock the click responders and
 * open a second camera view. SetInvisble and CamReset return to the free view. Every frame the
 * SingleWin panel is rescaled from MainCam's field of view so its size within the view stays as it
 * was at 35 degrees.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 主体控制脚本
/// </summary>
public class AssWeiFenDianLu_MainCtrTwo : MonoBehaviour
{
    /// <summary>
    /// 过程提示
    /// </summary>
    public AssDianWeiDeDuoZhiXing_OnCloseClick CloseEvents;
    public GameObject hand1;
    Animator myAni;
    /// <summary>
    /// 用来控制画面的显示
    /// </summary>
    AssDianGongDianZi_CameraCtrGai Main;
    /// <summary>
    /// 交互
    /// </summary>
    public AssWeiFenDianLu_OnClickRespond[] myRespond;
    /// <summary>
    /// 相机
    /// </summary>
    public Camera camTwo;
    public Camera cam;
    /// <summary>
    /// 使用控制的小部分
    /// </summary>
    public GameObject MainCtr;
    AudioSource myAudio;
    public AudioClip Clip1;
    public AudioClip Clip2;
    public AudioClip Clip3;
    /// <summary>
    /// 目标文字
    /// </summary>
    public Text myText;
    /// <summary>
    /// 主相机
    /// </summary>
    public Camera MainCam;
    /// <summary>
    /// 主相机的fieldOfView;
    /// </summary>
    float fieldView;
    /// <summary>
    /// 具体操作的UI面板
    /// </summary>
    public GameObject SingleWin;
    /// <summary>
    /// UI面板的原比例
    /// </summary>
    Vector3 ScaleWin;
    /// <summary>
    /// 初始时的
    /// </summary>
    float ratio;
    /// <summary>
    /// Tangent of half of 35 degrees, about 0.3153; the baseline for the panel scale ratio.
    /// </summary>
    float tanPrivate;

    // Use this for initialization
    void Start()
    {
        myAudio = GetComponent<AudioSource>();

        Main = GameObject.Find("MainCameraCtr").GetComponent<AssDianGongDianZi_CameraCtrGai>();
        myAni = GetComponent<Animator>();
        // Original panel scale, captured before any rescale so every ratio applies to the same
        // base.
        ScaleWin = SingleWin.transform.localScale;
        tanPrivate = Mathf.Tan(0.5f * (35f * Mathf.Deg2Rad));

    }

    void SetVisble()
    {
        // The Animator is disabled between steps by SetInvisble and re-enabled here before
        // playing.
        myAni.enabled = true;
        if (Main)
        {
            Main.CamCtr();
        }
    }

    public void SetInvisble()
    {
        // Re-enables every responder that B2 or B3 locked.
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = true;
        }
        // The caption is shown and hidden through myText's parent object.
        myText.gameObject.transform.parent.gameObject.SetActive(false);
        myAni.enabled = false;
        if (Main)
        {
            Main.gameObject.SetActive(true);
            Main.Reset();
            Main.CamCtr();
            // hand1 is hidden only when the camera controller was found.
            hand1.SetActive(false);
        }
    }

    public void B1()
    {
        camTwo.gameObject.SetActive(false);
        myAudio.clip = Clip1;
        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "将电压表的红表棒连接在A点，将电压表的黑表棒连接在地线处。";
        SetVisble();
        CloseEvents.Close();
        // StartCoroutine runs playAni up to its first yield at once, so MainCtr is switched on
        // there and then off by the next line; the animation starts 0.5 s later.
        StartCoroutine(playAni("jierudianyabiao"));
        MainCtr.SetActive(false);
        if (Main)
        {
            Main.Reset();
        }
        print(MainCtr.activeInHierarchy);
        // 35 is the same angle the panel baseline in tanPrivate uses.
        cam.fieldOfView = 35;

    }

    public void B2()
    {
        CloseEvents.Close();
        myAudio.clip = Clip2;
        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "在开关断开时，电压表显示读数为5V。";
        SetVisble();
        StartCoroutine(playAni("kaiguanOpen"));
        for (int i = 0; i < myRespond.Length; i++)
        {
            // Locks the click responders so their OnPointerClick ignores clicks until SetInvisble
            // clears the lock.
            myRespond[i].CanUse = false;
        }
        MainCtr.SetActive(false);

        CamerChange();


    }

    public void B3()
    {
        myAudio.clip = Clip3;
        CloseEvents.Close();
        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "在开关闭合时，电压表显示读数为-2.5V。";
        SetVisble();
        StartCoroutine(playAni("kaiguanClose"));
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = false;
        }
        MainCtr.SetActive(false);

        CamerChange();
    }

    IEnumerator playAni(string AniName)
    {
        MainCtr.SetActive(true);
        // If this object is disabled during the half-second wait, the coroutine stops and the
        // animation never plays.
        yield return new WaitForSeconds(0.5f);
        PlayAni(AniName);
    }


    void CamerChange()
    {
        // Mask 1 << 8 is 256, so camTwo renders only layer 8.
        camTwo.cullingMask = (1 << 8);
        camTwo.gameObject.SetActive(true);
        camTwo.transform.position = new Vector3(0.652f, 1.965f, -0.123f);
        camTwo.transform.rotation = Quaternion.identity;
        camTwo.fieldOfView = 50;
        // Viewport starts 60% across the screen and is 60% high from the bottom.
        camTwo.rect = new Rect(0.6f, 0f, 1f, 0.6f);

    }

    public void CamReset()
    {
        camTwo.gameObject.SetActive(false);
        if (Main)
        {
            Main.CamCtr();
        }
        // Restores the viewport the responders also use: left edge, 90% of the width, full height.
        camTwo.rect = new Rect(0f, 0f, 0.9f, 1);

    }

    void PlayAni(string AniName)
    {
        // Rebind returns the Animator to its default pose first, so Play starts the state from its
        // beginning even if it was the last one played.
        myAni.Rebind();
        myAni.Play(AniName);
    }

    void CaCulate()
    {
        fieldView = MainCam.fieldOfView;
        // With fieldOfView 60, tan 30° ≈ 0.5774 and ratio ≈ 0.5774 / 0.3153 ≈ 1.83, so the panel
        // grows 1.83 times; at 35 the ratio is 1 and the original scale returns.
        float calcu = Mathf.Tan(0.5f * (fieldView * Mathf.Deg2Rad));
        ratio = calcu / tanPrivate;
        SingleWin.transform.localScale = new Vector3(ScaleWin.x * ratio, ScaleWin.y * ratio, ScaleWin.z * ratio);
    }

    void Update()
    {
        // Runs every frame, so a field-of-view change is followed at once.
        CaCulate();
    }
}
