/*
 * Runs a waveform display. The FuZhi slider scales both wave images vertically, the PinLv slider
 * sets the playback speed of QuXianAni, and the objShow objects appear only while the test view is
 * open. On Start the sliders are wired and this object's Animator plays "startAni"; after time
 * seconds the camera switches to MainCam and the guiwei values go to LookObjHelper_DianGong.
 * Opening the test view through CeShiBtn or C turns off the camera's touch and key control with
 * SetCanDo(false) until Close turns it back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssDianDongDianZi_New_FourCtr : MonoBehaviour {
    public Slider PinLv;//频率
    public Slider FuZhi;//幅值
    public float FuDu = 0.5f;//幅度

    public Image FangBo;
    public Image SanJiaoBo;
    public Animator QuXianAni;
    public float speedF = 1.2f;

    public GameObject[] objShow;

    /// <summary>
    /// 相机部分
    /// </summary>
    public GameObject MainCam;
    public GameObject MoveCam;
    private Animator mainCtr;
    public float time;

    public int guiweiY;
    public int guiweiX;
    public int guiweiF;

    public GameObject Title;

    public AudioSource bgSounds;

    private void Awake()
    {
        // If this GameObject has no Animator, AniStart skips the animation but still starts the
        // timer.
        mainCtr = GetComponent<Animator>();
    }

    // Use this for initialization
    void Start () {
        SliderCtr();
        AniStart();

    }

    //开场动画
    void AniStart()
    {
        if (mainCtr)
        {
            mainCtr.Play("startAni");
        }

        StartCoroutine(waitForTime());
    }

    IEnumerator waitForTime()
    {
        yield return new WaitForSeconds(time);
        change();
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
    }

    //切换相机
    private void change()
    {
        MainCam.SetActive(true);
        MoveCam.SetActive(false);
    }

    void SliderCtr()
    {
        FuZhi.onValueChanged.AddListener(p => { FuZhiCtr(p); });
        PinLv.onValueChanged.AddListener(p => { PinLvCtr(p); });

    }

    void FuZhiCtr(float p)
    {
        // Scale grows linearly from 1: with FuDu 0.5 and slider value 2, the Y scale is 1 + 0.5 *
        // 2 = 2, and the width stays 1.
        FangBo.rectTransform.localScale = new Vector3(1, 1 + FuDu * p, 1);
        SanJiaoBo.rectTransform.localScale = new Vector3(1, 1 + FuDu * p, 1);
    }

    void PinLvCtr(float p)
    {
        // With speedF 1.2, a slider value of 0 gives speed 1 and a value of 0.5 gives 1 + 0.6 =
        // 1.6.
        QuXianAni.speed = 1 + p * speedF;
    }

    public void CeShiBtn()
    {
        QuXianAni.Play("Start");
        open(true);
        LookObjHelper_DianGong.SetCanDo(false);
    }

    public void Close()
    {
        QuXianAni.Play("None");
        open(false);
        Title.SetActive(true);
        LookObjHelper_DianGong.SetCanDo(true);
    }

    public void open(bool fs)
    {
        if (objShow.Length > 0)
        {
            for (int i = 0; i < objShow.Length; i++)
            {
                objShow[i].SetActive(fs);
            }
        }
    }

    /// <summary>
    /// Callback handed to BoxBtnHelper.BoxBtnDo; only an object named "shiboqi" opens the test view
    /// and hides Title.
    /// </summary>
    public void C(GameObject obj)
    {
        if (obj.name == "shiboqi")
        {
            CeShiBtn();
            Title.SetActive(false);
        }
    }


    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }



    // Update is called once per frame
    void Update () {
        BoxBtnHelper.BoxBtnDo(C);

        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
}
