/*
 * Drives a narrated demonstration of voltmeter readings in a circuit scene. B1, B2 and B3 each
 * lock the hotspot responders, play a clip, show a caption and start an animator state 0.1 s
 * later; B2 and B3 also open a small second camera view. dianlutu and SetInvisble undo this and
 * hand control back to the camera controller found on MainCameraCtr. Every frame, SingleWin is
 * rescaled against the main camera's field of view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssDianWeiDeDuoZhiXing_MainCtr : MonoBehaviour
{

    public AssDianWeiDeDuoZhiXing_OnCloseClick CloseEvents;
    public GameObject hand1;

    Animator myAni;

    AssDianGongDianZi_CameraCtrGai Main;
    /// <summary>
    /// While a demonstration plays, these responders have CanUse cleared so hotspot clicks are
    /// ignored; SetInvisble sets it again.
    /// </summary>
    public AssDianGongDianZi_OnClickRespond[] myRespond;
    public Camera camTwo, cam;
    public GameObject MainCtr;
    AudioSource myAudio;
    public AudioClip Clip1, Clip2, Clip3;
    public Text myText;
    public Button mBtn_KaiGuan;
  
    public Text text1, text2;
    public int index;

    // Use this for initialization
    void Start()
    {

        myAudio = GetComponent<AudioSource>();
        Main = GameObject.Find("MainCameraCtr").GetComponent<AssDianGongDianZi_CameraCtrGai>();
        myAni = GetComponent<Animator>();
        this.ScaleWin = this.SingleWin.transform.localScale;
        // 0.2617994 rad is 15 degrees, half of a 30 degree field of view, the reference CaCulate
        // compares against.
        this.tanPrivate = Mathf.Tan(0.2617994f);

        if (this.mBtn_KaiGuan)
        {
            this.mBtn_KaiGuan.onClick.AddListener(delegate {
                B1and2();
            });
        }
    }

    void SetVisble()
    {
        myAni.enabled = true;
    }
    /// <summary>
    /// Alternates on each press, counting from 0: odd counts run B2, the open-switch step, and show
    /// text2, while even counts run B3 and show text1. The first press gives 1 and runs B2.
    /// </summary>
    public void B1and2()
    {
        index++;
        if (index%2==1)
        {
            B2();
            text2.gameObject.SetActive(true);
            text1.gameObject.SetActive(false);
        }
        else if (index%2==0)
        {
            B3();
            text1.gameObject.SetActive(true);
            text2.gameObject.SetActive(false);

        }
        print("索引为：" + index);
    }
    public void SetInvisble()
    {
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = true;
        }
        myText.gameObject.transform.parent.gameObject.SetActive(false);
        myAni.enabled = false;
        if (Main)
        {
            Main.gameObject.SetActive(true);

            Main.Reset();
            Main.CamCtr();

            hand1.SetActive(false);

        }
    }
    public void dianlutu()
    {
        camTwo.gameObject.SetActive(false);
        myText.text = string.Empty;
        myAni.Play("none");
        myAudio.Stop();
        hand1.SetActive(false);
        SetInvisble();
    }

    public void B1()
    {
        print("索引为：" + index);
        camTwo.gameObject.SetActive(false);
        myAudio.clip = Clip1;
        myAudio.Play();
        myText.gameObject.transform.parent.gameObject.SetActive(true);
        myText.text = "将电压表的红表棒连接在A点，将电压表的黑表棒连接在地线处。";
        SetVisble();

        CloseEvents.Close();

        // StartCoroutine runs playAni up to its wait at once, so MainCtr is switched on and then
        // off again by the next line; the animation starts 0.1 s later.
        StartCoroutine(playAni("jierudianyabiao"));
        MainCtr.SetActive(false);
        for (int i = 0; i < myRespond.Length; i++)
        {
            myRespond[i].CanUse = false;
        }
        if (Main)
        {

            Main.Reset();
        }
        print(MainCtr.activeInHierarchy);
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
        yield return new WaitForSeconds(0.1f);
        PlayAni(AniName);
    }
    void CamerChange()
    {
        // cullingMask is a bit mask, and 256 is bit 8, so only layer 8 is drawn. The viewport
        // starts at x 0.6 and covers the lower 60 percent of the height.
        camTwo.cullingMask = 256;
        camTwo.gameObject.SetActive(true);
        camTwo.transform.position = new Vector3(0.54f, 2.026f, -0.813f);
        camTwo.transform.rotation = Quaternion.identity;
        camTwo.fieldOfView = 50;
        camTwo.rect = new Rect(0.6f, 0, 1, 0.6f);
    }
    public void CamReset()
    {

        camTwo.gameObject.SetActive(false);
        if (Main)
        {
            Main.CamCtr();
        }
        // Returns the viewport to the left 90 percent of the screen, the same rect the click
        // responders set.
        camTwo.rect = new Rect(0, 0, 0.9f, 1);
    }
    void PlayAni(string AniName)
    {
        myAni.Play(AniName);
    }

    public Camera MainCam;
    float fieldView;
    public GameObject SingleWin;
    Vector3 ScaleWin;
    float ratio;
    float tanPrivate;

    /// <summary>
    /// Keeps SingleWin's apparent size steady as the field of view changes: ratio is tan(fov/2)
    /// over tan(15°). A 30° view gives 1, and a 60° view gives about 0.577/0.268 ≈ 2.15 times the
    /// starting scale.
    /// </summary>
    void CaCulate()
    {
        this.fieldView = this.MainCam.fieldOfView;
        float num = Mathf.Tan(this.fieldView * 3.141593f / 360f);
        this.ratio = num / this.tanPrivate;
        this.SingleWin.transform.localScale = new Vector3(this.ScaleWin.x * this.ratio, this.ScaleWin.y * this.ratio, this.ScaleWin.z * this.ratio);
    }
    void Update()
    {

        CaCulate();
    }

}
