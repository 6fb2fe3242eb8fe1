/*
 * Runs a scripted demonstration that reveals arrows and letters one after another and plays
 * narration. It then moves a ball while rescaling a rope and a hand to match the ball's distance
 * from a centre point. Awake caches the Animation components; Start hides everything with ini,
 * starts gamebegin and records reset values in realIni. Steps playCtr1 to ani25 advance on
 * animation events, and the coroutines from playone to ani12 each wait fixed or clip-relative
 * times before starting the next. Update moves things only while ani9 holds isballmove true, and
 * ReStart restores the recorded state and runs the sequence again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
public class analyze_analyseCtr : MonoBehaviour
{
    /// <summary>
    /// Gates the per-frame motion in Update; only ani9 sets it true, and only for 11.35 seconds.
    /// </summary>
    bool isballmove = false;//默认不动
    public Material transparent;//透明材质
    public Material redMat;//红色箭头材质
    public Material FbackMat;//  白色箭头材质
    /// <summary>
    /// Counts pause presses: odd counts freeze time, even counts resume it.
    /// </summary>
    int index = 0;
    public Image concept;
    public Image concept1;
    AudioSource myAudio;
    public AudioClip myClip21;
    public AudioClip myClip22;
    public AudioClip myClip23;
    public AudioClip myClip24;
    //箭头和字母的动画
    Animation trailAni;
    Animation ballAni;
    Animation redArrowDownAnichild;
    Animation redArrowDownAni;
    Animation redArrowUpAnichild;
    Animation redArrowUpAni;
    Animation redArrowCenterAnichild;
    Animation redArrowCenterAni;
    Animator blueArrowAni;
    Animator yellowArrowAni;
    Animation alphabetRAni;
    Animation alphabetOAni;
    Animation alphabetV0Ani;
    Animation alphabetROAni;
    Animation alphabetVAni;
    public GameObject alphabetOobj;
    Animation alphabetOani;



    //箭头快速初始化的变量
    public GameObject redArrowDown;
    public GameObject redArrowDownChild;
    public GameObject alphabetP;
    public GameObject redArrowUpChild;
    public GameObject redArrowUp;
    public GameObject alphabetN;
    public GameObject redArrowCenter;
    public GameObject redArrowCenterChild;
    public GameObject alphabetF;



    //对加速度进行分析
    public GameObject blueArrowVO;
    public GameObject blueArrowV;
    public GameObject yellowArrowRO;
    public GameObject yellowArrowR;
    public GameObject alphabetO;
    public GameObject alphabetV0;
    public GameObject alphabetV;
    public GameObject alphabetRO;
    public GameObject alphabetR;
    //调整小球大小，调整小球的速度
    public Button mbutton_ani01;
    public Transform trail;
    Quaternion trailQuaBack;
    /// <summary>
    /// Constant product of the starting ball-to-centre distance and the Inspector speed, so speed =
    /// l / current distance. For example, a start distance of 10 and speed 2 give l = 20; at
    /// distance 8 the speed becomes 2.5.
    /// </summary>
    float l;
    public float speed;
    public float maxspeed;
    public Transform ball;
    public Transform cirtf;
    public Transform shengzimiddle;
    public Transform shengzi;
    public GameObject hand;
    Vector3 handbackup;
    Animation myani;

    /// <summary>
    /// Starting ball-to-centre distance, the reference for the stretch ratio in caculatescale.
    /// </summary>
    float distance;
    float distancehand;
    float ratio;

    Vector3 ballf;
    public Transform others;



    //重新开始要重置的变量
    Vector3 yellowArrowRPos;
    Vector3 yellowArrowROPos;
    Vector3 ballPos;
    Vector3 ballqua;
    //场景选择点击事件
    void buttonPlayAnalyse()
    {
        mbutton_ani01.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("analyze");
            
        });

    }
    //开始播放箭头
    IEnumerator gamebegin()
    {
        // One-second pause before the trail animation starts.
        yield return new WaitForSeconds(1f);
        playCtr1();
    }
    void playCtr1()
    {

        trailAni.Play("TrailAnimation");//播放轨迹需要几秒
        // Each step adds the next handler to the event raised by the animation it just started,
        // removing it first so that a restart does not add it twice. The chain therefore advances
        // on those events, not on timers.
        trailAni.gameObject.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler -= ani22;
        trailAni.gameObject.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler += ani22;
    }
    void ani22()
    {
        // Runs when the trail animation raises its event: the trail image is hidden and the
        // downward arrow appears and animates.
        trail.gameObject.GetComponent<Image>().enabled = false;
        redArrowDown.SetActive(true);
        redArrowDownAnichild.Play("redarrowPchild");
        redArrowDownChild.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler -= ani23;
        redArrowDownChild.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler += ani23;
        // Invoke calls by method name, so the P letter appears one second after the arrow starts,
        // whatever the arrow's own event timing.
        Invoke("appearP", 1f);
    }
    void appearP()
    {
        alphabetP.gameObject.SetActive(true);
    }
    void ani23()
    {
        redArrowUp.SetActive(true);
        redArrowUpAnichild.Play("redarrowNchild");
        redArrowUpChild.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler -= ani24;
        redArrowUpChild.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler += ani24;
        Invoke("appearN", 1f);
    }
    void appearN()
    {
        alphabetN.gameObject.SetActive(true);
    }
    void ani24()
    {
        redArrowCenter.SetActive(true);
        redArrowCenterAnichild.Play("redarrowFchild");
        redArrowCenterChild.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler -= ani25;
        redArrowCenterChild.GetComponent<anim0103_AnimationEventBehaviour>().attackHandler += ani25;
        Invoke("appearF", 1f);
    }
    void appearF()
    {
        alphabetF.gameObject.SetActive(true);
    }
    void ani25()
    {
        myAudio.clip = myClip21;
        myAudio.PlayOneShot(myClip21);
        StartCoroutine(playone());
    }
    IEnumerator playone()
    {

        // Waits are fractions of the narration length, so the three arrows animate at 35%, 55% and
        // 75% of the clip; with a 10-second clip that is after 3.5, 5.5 and 7.5 seconds.
        yield return new WaitForSeconds(myClip21.length * 0.35f);
        redArrowDownAni.Play("redarrowP");
        yield return new WaitForSeconds(myClip21.length * 0.2f);
        redArrowUpAni.Play("redarrowN");
        yield return new WaitForSeconds(myClip21.length * 0.2f);
        redArrowCenterAni.Play("redarrowF");
        yield return new WaitForSeconds(2f);
        StartCoroutine(voice1());
    }
    //第一段语音
    IEnumerator voice1()
    {
        // Shows the first concept image with the second clip and plays the O letter animation a
        // quarter of the way through that clip.
        myAudio.PlayOneShot(myClip22);
        concept.gameObject.SetActive(true);
        yield return new WaitForSeconds(myClip22.length * 0.25f);  
        alphabetOani.Play("alphabetO");
        yield return new WaitForSeconds(3f);
        StartCoroutine(ani7());
    }

    //第二段效果
    IEnumerator ani7()
    {
        yield return new WaitForSeconds(10f);
        // The V0 letter is hidden while its blue arrow animates, then shown again two seconds
        // later.
        alphabetV0.SetActive(false);
        blueArrowVO.SetActive(true);
        alphabetV0Ani.Play("bluearrowV0");
        yield return new WaitForSeconds(2f);
        alphabetV0.SetActive(true);
        StartCoroutine(ani8());
    }
    //蓝色箭头动画播放完执行    左右两个变色  
    IEnumerator ani8()
    {
        yield return new WaitForSeconds(1f);
        blueArrowVO.SetActive(false);
        // While the yellow arrow animates, the centre arrow is made transparent; its red material
        // returns one second after the RO letter reappears.
        foreach (Renderer obj in redArrowCenter.GetComponentsInChildren<Renderer>())
        {
            obj.material = transparent;
        }
        yellowArrowRO.SetActive(true);
        alphabetRO.SetActive(false);
        alphabetROAni.Play("yellowarrowR0");
        yield return new WaitForSeconds(2f);
        alphabetRO.SetActive(true);
        yield return new WaitForSeconds(1f);
        yellowArrowRO.SetActive(false);
        foreach (Renderer obj in redArrowCenter.GetComponentsInChildren<Renderer>())
        {
            obj.material = redMat;
        }
        // Only the first Renderer found under the F letter is set.
        alphabetF.GetComponentInChildren<Renderer>().material = FbackMat;
        StartCoroutine(ani9());
    }
    //开始运动  
    IEnumerator ani9()
    {
        // After a one-second pause the ball moves for 11.35 seconds of scaled time, then stops.
        yield return new WaitForSeconds(1f);
        isballmove = true;
        yield return new WaitForSeconds(11.35f);
        isballmove = false;
        StartCoroutine(ani10());
        

    }
    IEnumerator ani10()
    {
        // Two one-second waits give a two-second gap before the next step.
        yield return new WaitForSeconds(1f);   
        yield return new WaitForSeconds(1f);
        StartCoroutine(ani11());
    }
    //播放第三个加速度向上  左右两个箭头变色
    IEnumerator ani11()
    {

        // Same pattern as ani8 with the second yellow arrow, except that the R letter is hidden
        // again once the centre arrow turns red.
        yield return new WaitForSeconds(1f);
        foreach (Renderer obj in redArrowCenter.GetComponentsInChildren<Renderer>())
        {
            obj.material = transparent;
        }
        yellowArrowR.SetActive(true);
        alphabetR.SetActive(false);
        alphabetRAni.Play("yellowarrowR");
        yield return new WaitForSeconds(2f);
        alphabetR.SetActive(true);
        yield return new WaitForSeconds(1f);
        foreach (Renderer obj in redArrowCenter.GetComponentsInChildren<Renderer>())
        {
            obj.material = redMat;
        }
        alphabetR.SetActive(false);
        alphabetF.GetComponentInChildren<Renderer>().material = FbackMat;
        StartCoroutine(ani12());

    }
    /// <summary>
    /// Last step: hides the first concept image, shows the blue V arrow, then shows the second
    /// concept image and plays the final clip; nothing starts after it.
    /// </summary>
    IEnumerator ani12()
    {
        concept.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        blueArrowV.SetActive(true);

        alphabetV.SetActive(false);
        alphabetVAni.Play("bluearrowV");
        yield return new WaitForSeconds(2f);
        alphabetV.SetActive(true);
        yield return new WaitForSeconds(2f);
        blueArrowV.SetActive(false);
        concept1.gameObject.SetActive(true);
        myAudio.PlayOneShot(myClip23);
        
    }
    /// <summary>
    /// Runs before Start, so ini and the coroutines find these components cached. Several fields
    /// named after letters take their Animation from the arrow objects, so playing them animates
    /// those arrows.
    /// </summary>
    void Awake()
    {
        index = 0;
        //箭头以及字母的动画加载
        trailAni = trail.GetComponent<Animation>();

        redArrowDownAnichild = redArrowDownChild.GetComponent<Animation>();

        redArrowUpAnichild = redArrowUpChild.GetComponent<Animation>();

        redArrowCenterAnichild = redArrowCenterChild.GetComponent<Animation>();

        redArrowDownAni = redArrowDown.GetComponent<Animation>();

        redArrowUpAni = redArrowUp.GetComponent<Animation>();

        redArrowCenterAni = redArrowCenter.GetComponent<Animation>();
      
        
        alphabetOani = alphabetOobj.GetComponent<Animation>();
        alphabetRAni = yellowArrowR.GetComponent<Animation>();


        alphabetV0Ani = blueArrowVO.GetComponent<Animation>();

        alphabetROAni = yellowArrowRO.GetComponent<Animation>();
        alphabetVAni = blueArrowV.GetComponent<Animation>();

       

        myAudio = GetComponent<AudioSource>();
    }
    // Use this for initialization
    void Start()
    {
        // Order matters: ini hides everything first; gamebegin stops at its first wait at once, so
        // realIni still records the transforms before any motion begins.
        ini();//快速初始化
        StartCoroutine(gamebegin());//开始播放
        realIni();
        
    }
    void realIni()
    {
        yellowArrowRPos =  yellowArrowR.transform.localPosition;
        yellowArrowROPos = yellowArrowRO.transform.localPosition;
        handbackup = hand.GetComponent<Transform>().position;
        ballqua = ball.rotation.eulerAngles;
        ballPos = ball.localPosition;
        trailQuaBack = trail.gameObject.transform.localRotation;
        distance = Vector3.Distance(ball.position, shengzimiddle.position);
        l = distance*speed;//一定的变量

    }
    public void ReStart()
    {
        // StopAllCoroutines cancels the timed chain; the event handlers stay attached but are
        // removed before being added again when the chain runs.
        ini();
        StopAllCoroutines();
        StartCoroutine(gamebegin());
        // Time scale goes back to 1 so a restart made while paused runs normally.
        Time.timeScale = 1;
        myAudio.Pause();
        myAudio.clip = null;
        ball.rotation = Quaternion.Euler(ballqua);
        ball.localPosition = ballPos;
        isballmove = false;
        // These are the scales caculatescale gives at ratio 1: 70 + 30 × 0 = 70 and 30 × 1 = 30.
        shengzimiddle.localScale = new Vector3(8, 8, 70);
        shengzi.localScale = new Vector3(8, 8, 30);
        hand.GetComponent<Transform>().position = handbackup;
        redArrowCenterAni.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
        others.transform.localPosition = new Vector3(0, 0, 0);
        trail.gameObject.transform.localRotation = trailQuaBack;
        trail.gameObject.GetComponent<Image>().enabled = true;
         foreach (Renderer obj in redArrowCenter.GetComponentsInChildren<Renderer>())
        {
            obj.material = redMat;
        }
        // The true argument lets the search find the Renderer even though ini has just deactivated
        // alphabetF.
        alphabetF.GetComponentInChildren<Renderer>(true).material = FbackMat;
        yellowArrowR.transform.localPosition = yellowArrowRPos;
        yellowArrowRO.transform.localPosition = yellowArrowROPos;
        myAudio.Play();


        

    }
    void ini()
    {
        // Hides every arrow, letter and concept image and stops the ball, giving the starting
        // layout for both Start and ReStart.
        concept.gameObject.SetActive(false);
        isballmove = false;
        redArrowDown.SetActive(false);
        alphabetP.SetActive(false);
        redArrowUp.SetActive(false);
        redArrowUp.SetActive(false);
        alphabetN.SetActive(false);
        redArrowCenter.SetActive(false);
        alphabetF.SetActive(false);
        alphabetR.SetActive(false);
        yellowArrowRO.SetActive(false);
        blueArrowVO.SetActive(false);
        blueArrowV.SetActive(false);
        yellowArrowR.SetActive(false);
        alphabetV0.SetActive(false);
        alphabetRO.SetActive(false);
        concept1.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        // Letters turn toward the camera every frame, whether or not the ball moves.
        alphabetLookAtCamera();
        if (isballmove)//运动控制
        {
         
            trailrotation();//运动轨迹控制
            caculatescale();//缩放速度控制
        }


    }
    //控制字母一直正视相机
    void alphabetLookAtCamera()
    {
        // Camera.main needs a camera tagged MainCamera in the scene.
        alphabetP.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetN.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetF.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetV0.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetRO.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetR.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetR.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetV.GetComponent<Transform>().LookAt(Camera.main.transform.position);
    }
    public void Pauseani0101()//暂停控制
    {
        // Time.timeScale 0 halts WaitForSeconds and all Time.deltaTime-based motion, so the
        // sequence and the ball freeze together.
        index++;
        if (index % 2 == 1)
        {
            Time.timeScale = 0;

        }
        else
        {
            Time.timeScale = 1;

        }

    }
    //缩放速度控制
    void caculatescale()
    {
        // Stretch ratio is current distance over starting distance. With a start of 10 and a
        // current distance of 8, ration is 0.8: the outer rope gets z scale 24, the middle rope 70
        // + 6 = 76, the hand moves 12 × (0.8 − 1) = −2.4 units in y, and speed becomes l / 8.
        float ration = Vector3.Distance(ball.position, shengzimiddle.position) / distance;
        print("ratio=" + ration);
        shengzi.localScale = new Vector3(8, 8, 30*ration);
        speed = l/Vector3.Distance(ball.position, shengzimiddle.position);
        shengzimiddle.localScale = new Vector3(8, 8, 70 + 30 * (1 - ration));
        hand.GetComponent<Transform>().position = handbackup + new Vector3(0, 12f * (ration - 1), 0);
        speed = l / Vector3.Distance(ball.position, shengzimiddle.position);
        // The centre arrow's y scale is 2 / speed, so it is 1 at speed 2 and gets shorter as speed
        // grows.
        redArrowCenterAni.GetComponent<Transform>().localScale = new Vector3(1, 2 / speed, 1);
    }
    #region 轨迹运动控制
    //轨迹运动控制
    void trailrotation()
    {
        // The ball turns about world −Z by speed × 200 degrees per second, then moves along its
        // own z at 100 × maxspeed units per second.
        ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.World);
        ball.transform.Translate(new Vector3(0, 0, 100) * maxspeed * Time.deltaTime, ball.transform);
        // The others group moves forward and both yellow arrows move backward by the same distance
        // each frame, all measured in the ball's frame.
        others.transform.Translate(new Vector3(0, 0, 100) * maxspeed * Time.deltaTime, ball.transform);
        // This overload takes the vector as an axis and speed as an angle, so the trail turns
        // speed degrees each frame about its z axis, independent of frame time.
        trail.Rotate(Vector3.forward * speed * Time.deltaTime, speed);
        yellowArrowR.transform.Translate(new Vector3(0, 0, -100) * maxspeed * Time.deltaTime, ball.transform);
        yellowArrowRO.transform.Translate(new Vector3(0, 0, -100) * maxspeed * Time.deltaTime, ball.transform);
    }
    #endregion
}
