/*
 * Plays an intro animation on this object's Animator. After `time` seconds, waitForTime switches
 * from MoveCam to MainCam, hides WaiKe and passes the three guiwei values to
 * LookObjHelper_DianGong.SetGuiWei. The One and Two buttons each play a sound and spin DingZi and
 * ZhuangZi, clockwise or counter-clockwise. Background audio is restarted whenever the object is
 * enabled and when Menu, Escape or Home is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AssDianDongDianZi_New_ThreeCtr : MonoBehaviour {
    public Transform DingZi;
    public Transform ZhuangZi;
    public float SpeedChange = 5;
    public float rotateSpeed = 1;
    public int rotateS1 = 1800;
    public int rotateS2 = 900;
    public GameObject WaiKe;
    public Text myText;
    public GameObject MainCam;
    public GameObject MoveCam;
    Animator mainCtr;
    public float time;
    public int guiweiY;
    public int guiweiX;
    public int guiweiF;
    public AudioClip[] clips;
    public AudioSource mySouce;
    public AudioSource bgSounds;
    private void Awake()
    {
        // The Animator is cached in Awake so it is ready when Start calls AniStart.
        mainCtr = GetComponent<Animator>();
    }
    void Start () {
        AniStart();
    }
    private void OnEnable()
    {
        if (bgSounds&&bgSounds.clip!=null)
        {
            bgSounds.Play();
        }
    }
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Menu)||Input.GetKeyDown(KeyCode.Escape)|| Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }
    void PlayClip(int index)
    {
        if (mySouce)
        {
            // index must lie within clips. One uses clip 0 and Two uses clip 1.
            mySouce.clip = clips[index];
            mySouce.Play();
        }
    }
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
        // WaitForSeconds uses scaled time, so the switch is delayed while Time.timeScale is 0.
        yield return new WaitForSeconds(time);
        change();
        LookObjHelper_DianGong.SetGuiWei(guiweiY, guiweiX, guiweiF);
    }
    void change()
    {
        MainCam.SetActive(true);
        MoveCam.SetActive(false);
        WaiKe.SetActive(false);
    }

    public void One()
    {
        PlayClip(0);
        Text(rotateSpeed, true);
    }
    public void Two()
    {
        PlayClip(1);
        Text( rotateSpeed, false);
    }
    void Text( float speed,bool isShun)

    {
        // After clamping, the tween time 1+5/speed runs from 6 s at speed 1 down to 2 s at speed
        // 5. With the default rotateSpeed of 1, each spin lasts 6 s.
        speed = Mathf.Clamp(speed, 1, 5);
        // DingZi turns to a z angle of ±rotateS1 (default 1800) in world space. ZhuangZi turns to
        // ±rotateS2 (default 900) in local space, so it spins half as far in the same time.
        iTween.RotateTo(DingZi.gameObject, iTween.Hash("rotation", new Vector3(0, 90, isShun ? rotateS1:-rotateS1), "time", 1+5/speed));
        iTween.RotateTo(ZhuangZi.gameObject, iTween.Hash("rotation", new Vector3(0, 90, isShun ? rotateS2 : -rotateS2), "time", 1 + 5 / speed, "islocal",true));
    }
}
