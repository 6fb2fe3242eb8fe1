    /*
     * Plays a timed, narrated analysis sequence. After a one-second delay the trail animation
     * starts. Four objects each carry an AssWuliNew_anim0103_AnimationEventBehaviour, and their
     * attackHandler events call the next step, ani22 to ani25; OnEnable subscribes these handlers
     * and OnDisable removes them. From ani25 on, a chain of coroutines (playone, voice1, ani7 to
     * ani12) each waits and then starts the next, showing arrows and letters and switching audio
     * clips, with some waits set as fractions of a clip's length. Awake caches the Animation
     * components and records starting transforms in realIni, and ReStart uses those records to put
     * every object back and begin again, while Pauseani0101 freezes and resumes the whole sequence
     * through Time.timeScale.
     */
    using UnityEngine.UI;
    using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class AssWuliNew_analyze_analyseCtr : MonoBehaviour {
    bool isballmove=false;
    public Material transparent;
        public Material redMat;
        public Material FbackMat;
        int index = 0;
    public Image concept;
    public Image concept1;
    AudioSource myAudio;
    public AudioClip myClip21;
    public AudioClip myClip22;
    public AudioClip myClip23;
    bool isPlay;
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

    public GameObject redArrowDown;
    public GameObject redArrowDownChild;
    public GameObject alphabetP;
    public GameObject redArrowUpChild;
    public GameObject redArrowUp;
    public GameObject alphabetN;
    public GameObject redArrowCenter;
    public GameObject redArrowCenterChild;
    public GameObject alphabetF;

    public GameObject blueArrowVO;
    public GameObject blueArrowV;
    public GameObject yellowArrowRO;
    public GameObject yellowArrowR;
    public GameObject alphabetO;
    public GameObject alphabetV0;
    public GameObject alphabetV;
    public GameObject alphabetRO;
    public GameObject alphabetR;
    public Button mbutton_ani01;
    public Transform trail;
    /// <summary>
    /// Local rotation of the trail, captured in realIni and restored by ReStart.
    /// </summary>
    Quaternion trailQuaBack;
    /// <summary>
    /// Product of the starting ball-to-shengzimiddle distance and the inspector speed, set once in
    /// realIni; caculatescale divides it by the current distance, so speed times distance keeps
    /// equal to this value.
    /// </summary>
    float l;
    public float speed;
    public float maxspeed;
    public Transform ball;
    public Transform cirtf;
    public Transform shengzimiddle;
    public Transform shengzi;
    public GameObject hand;
    /// <summary>
    /// World position of hand at Awake; ReStart puts the hand back here and caculatescale offsets
    /// it from here.
    /// </summary>
    Vector3 handbackup;
    Animation myani;
    /// <summary>
    /// Ball-to-shengzimiddle distance at Awake, which caculatescale uses as the reference for ratio
    /// 1.
    /// </summary>
    float distance;
    float distancehand;
    float ratio;
    Vector3 ballf;
    public Transform others;
    public TrailRenderer myline;
    Vector3 yellowArrowRPos;
    Vector3 yellowArrowROPos;
    /// <summary>
    /// Pair of pause controls: element 0 visible means running and element 1 visible means paused;
    /// Pauseani0101 swaps them.
    /// </summary>
    public GameObject[] myStop;
    Vector3 ballPos;
    Vector3 ballqua;
    public Animator myAni;
    /// <summary>
    /// Adds a click listener to mbutton_ani01 that loads the scene named analyze, which replaces
    /// this scene's current state instead of resetting it through ReStart.
    /// </summary>
    void buttonPlayAnalyse() {

       
        mbutton_ani01.GetComponent<Button>().onClick.AddListener(delegate () {
            SceneManager.LoadScene("analyze");
        });
    }
    /// <summary>
    /// First step of the sequence: after one second of scaled time it starts the trail animation.
    /// ReStart and Start both launch it right after stopping all coroutines, so only one copy runs.
    /// </summary>
    IEnumerator gamebegin()
    {
        yield return new WaitForSeconds(1f);
        playCtr1();
       
    }
    void playCtr1() {
      
        trailAni.Play("TrailAnimation");
      
    }
    /// <summary>
    /// Runs when the trail object's event behaviour raises attackHandler. It hides the trail image,
    /// shows the downward red arrow and plays its child animation, whose own event leads to ani23,
    /// and shows the P letter one second later.
    /// </summary>
    void ani22()
    {
        trail.GetComponent<Image>().enabled =false;
        redArrowDown.SetActive(true);
        redArrowDownAnichild.Play("redarrowPchild");
        Invoke("appearP", 1f);
    }
    void appearP() {
        alphabetP.gameObject.SetActive(true);
    }
    /// <summary>
    /// Second step, raised by the downward arrow child's event: the same pattern for the upward
    /// arrow and the N letter, leading to ani24.
    /// </summary>
    void ani23()
    {
        redArrowUp.SetActive(true);
        redArrowUpAnichild.Play("redarrowNchild");
        Invoke("appearN", 1f);
    }
    void appearN()
    {
        alphabetN.gameObject.SetActive(true);
    }
    /// <summary>
    /// Third step, raised by the upward arrow child's event: it shows the center arrow and, one
    /// second later, the F letter; the center child's event leads to ani25.
    /// </summary>
    void ani24()
    {
        redArrowCenter.SetActive(true);
        redArrowCenterAnichild.Play("redarrowFchild");
        Invoke("appearF", 1f);
    }
    void appearF()
    {
       alphabetF.gameObject.SetActive(true);
    }
    /// <summary>
    /// Fourth step: it starts narration clip 21 and hands the timing to playone, which paces the
    /// arrows against that clip.
    /// </summary>
    void ani25()
    {
        
        myAudio.clip = myClip21;
        myAudio.Play();
        StartCoroutine(playone());
    }
    /// <summary>
    /// The waits are fractions of clip 21's length, so the arrows stay in step with the narration
    /// whatever its duration. For a 10 s clip the P, N and F arrow animations start at 3.5 s, 5.5 s
    /// and 7.5 s, and voice1 begins 2 s after that.
    /// </summary>
    IEnumerator playone()
    {

        yield return new WaitForSeconds(myClip21.length * 0.35f);
        redArrowDownAni.Play("redarrowP");
        yield return new WaitForSeconds(myClip21.length * 0.2f);
        redArrowUpAni.Play("redarrowN");
        yield return new WaitForSeconds(myClip21.length * 0.2f);
        redArrowCenterAni.Play("redarrowF");
        yield return new WaitForSeconds(2f);
        StartCoroutine(voice1());
    }
    /// <summary>
    /// Swaps to clip 22, shows the concept image and plays the O letter animation a quarter of the
    /// way into the clip (2.5 s for a 10 s clip); 3 s later it starts ani7.
    /// </summary>
    IEnumerator voice1()
    {

        myAudio.clip = myClip22;
        myAudio.Play();
        concept.gameObject.SetActive(true);
        yield return new WaitForSeconds(myClip22.length * 0.25f);
        alphabetOani.Play("alphabetO");
        yield return new WaitForSeconds(3f);
        StartCoroutine(ani7());
    
    }
    /// <summary>
    /// After 10 s it shows the initial blue and yellow arrows with their animations and hides the
    /// center red arrow while they are on screen; ani8 hides them again 6 s later.
    /// </summary>
    IEnumerator ani7()
    {
        yield return new WaitForSeconds(10f);
        alphabetV0.SetActive(false);
        blueArrowVO.SetActive(true);
        alphabetV0Ani.Play("bluearrowV0");
       
        redArrowCenter.gameObject.SetActive(false);
      
        yellowArrowRO.SetActive(true);
        alphabetRO.SetActive(false);
        alphabetROAni.Play("yellowarrowR0");
        alphabetV0.SetActive(true);
        alphabetRO.SetActive(true);
        StartCoroutine(ani8());
    }
    /// <summary>
    /// Restores the center red arrow, puts FbackMat on the first renderer under the F letter, and
    /// continues with ani9.
    /// </summary>
    IEnumerator ani8()
    {
        yield return new WaitForSeconds(6f);
        yellowArrowRO.SetActive(false);
        blueArrowVO.SetActive(false);
        redArrowCenter.gameObject.SetActive(true);

        alphabetF.GetComponentInChildren<Renderer>().material = FbackMat;

        StartCoroutine(ani9());

    }
    /// <summary>
    /// Sets isballmove for the 2 s during which myAni plays aniOne; the two log lines record
    /// shengzi's world and local rotation at the end of that motion.
    /// </summary>
    IEnumerator ani9()
    {
        yield return new WaitForSeconds(1f);
    
        isballmove = true;
        myAni.Play("aniOne");
        yield return new WaitForSeconds(2f);
       
        isballmove = false;
        Debug.Log("shengzimove" + shengzi.transform.rotation.eulerAngles);
        Debug.Log("shengzimove" + shengzi.transform.localRotation.eulerAngles);
        StartCoroutine(ani10());
    }
    /// <summary>
    /// A plain delay of 2 s in total before ani11.
    /// </summary>
    IEnumerator ani10()
    {

        yield return new WaitForSeconds(1f);
       
        yield return new WaitForSeconds(1);
        StartCoroutine(ani11());
    }
    /// <summary>
    /// Hides the center red arrow and shows the final yellow arrow with its animation, then goes
    /// straight on to ani12 in the same frame.
    /// </summary>
    IEnumerator ani11()
    {
        yield return new WaitForSeconds(1f);
        redArrowCenter.gameObject.SetActive(false);
        yellowArrowR.SetActive(true);
        alphabetR.SetActive(false);
        alphabetRAni.Play("yellowarrowR");
        alphabetR.SetActive(true);
        redArrowCenter.gameObject.SetActive(false);
        alphabetF.GetComponentInChildren<Renderer>().material = FbackMat;
        StartCoroutine(ani12());
    }
    /// <summary>
    /// Replaces the concept image with the blue arrow and its animation. After 7 s it shows
    /// concept1 and plays the last clip, which ends the chain.
    /// </summary>
    IEnumerator ani12()
    {
        concept.gameObject.SetActive(false);
        blueArrowV.SetActive(true);
        alphabetV.SetActive(false);
        alphabetVAni.Play("bluearrowV");
        alphabetV.SetActive(true);
        yield return new WaitForSeconds(7f);
        concept1.gameObject.SetActive(true);
        myAudio.clip = myClip23;
        myAudio.Play();
    }
    /// <summary>
    /// Caches the components before OnEnable runs, because OnEnable calls ReStart, which needs
    /// myAudio, redArrowCenterAni and the positions stored by realIni.
    /// </summary>
    void Awake(){

    
        index = 0;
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
        realIni();

   }
    /// <summary>
    /// OnEnable has already called ReStart and started gamebegin; stopping all coroutines here and
    /// starting gamebegin again leaves exactly one sequence running.
    /// </summary>
    void Start()
    {
        StopAllCoroutines();
        ini();
        myline.Clear();
       
        StartCoroutine(gamebegin());



    }

/// <summary>
/// Each enable adds the four step handlers and restarts from the beginning. OnDisable removes them,
/// so re-enabling does not subscribe them twice and run each step twice.
/// </summary>
public void OnEnable()
    {
        trailAni.gameObject.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler += new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani22);
        redArrowDownChild.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler += new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani23);
        redArrowUpChild.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler += new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani24);
        redArrowCenterChild.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler += new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani25);
        ReStart();
    }

    /// <summary>
    /// Removing a newly created delegate works because delegates with the same target and method
    /// compare equal.
    /// </summary>
    private void OnDisable()
    {
        trailAni.gameObject.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler -= new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani22);
        redArrowDownChild.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler -= new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani23);
        redArrowUpChild.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler -= new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani24);
        redArrowCenterChild.GetComponent<AssWuliNew_anim0103_AnimationEventBehaviour>().attackHandler -= new AssWuliNew_anim0103_AnimationEventBehaviour.AttackHandler(ani25);
    }
    /// <summary>
    /// Records the starting transforms that ReStart later restores and derives l from the inspector
    /// speed; this must run before anything moves the ball or the hand.
    /// </summary>
    void realIni()
    {
        yellowArrowRPos = yellowArrowR.transform.localPosition;
        yellowArrowROPos = yellowArrowRO.transform.localPosition;
        handbackup = hand.GetComponent<Transform>().position;
        ballqua = ball.rotation.eulerAngles;
        ballPos= ball.localPosition;
        trailQuaBack = trail.gameObject.transform.localRotation;
        distance = Vector3.Distance(ball.position, shengzimiddle.position);
        l = distance * speed;
    }
    /// <summary>
    /// Full reset: it stops the step chain, hides every arrow and letter through ini, returns the
    /// animator to New State, restores transforms, scales, materials and time scale, and then
    /// starts gamebegin again.
    /// </summary>
    public void ReStart()
    {
        StopAllCoroutines();
        ini();
        alphabetO.SetActive(false);
        myline.Clear();
        myAni.Play("New State");
        StartCoroutine(gamebegin());
        // Clears any pause left by Pauseani0101; with timeScale at 0 the scaled wait in gamebegin
        // would never finish.
        Time.timeScale = 1;
        myAudio.Pause();
        myAudio.clip = null;
        ball.localRotation = Quaternion.identity;
        ball.localPosition = ballPos;
        isballmove = false;
        // These scales equal the result of caculatescale at ratio 1: 30 × 1 = 30 for shengzi and
        // 70 + 30 × (1 − 1) = 70 for shengzimiddle.
        shengzimiddle.localScale = new Vector3(20f, 20f, 70);
        shengzi.localScale = new Vector3(20f, 20f, 30);
        hand.GetComponent<Transform>().position = handbackup;
       redArrowCenterAni.GetComponent<Transform>().localScale = new Vector3(1f,1f,1f);
       others.transform.localPosition = new Vector3(0, 0, 0);
        trail.gameObject.transform.localRotation = trailQuaBack;
        trail.GetComponent<Image>().enabled = true;
        foreach (Renderer child in redArrowCenter.GetComponentsInChildren<Renderer>())
        {
            
            child.material = redMat;

        }
        // ini has just deactivated alphabetF, so includeInactive set to true is needed to find its
        // renderer at all.
        alphabetF.GetComponentInChildren<Renderer>(true).material =FbackMat ;
        yellowArrowR.transform.localPosition = yellowArrowRPos;
        yellowArrowRO.transform.localPosition =  yellowArrowROPos; 
        myAudio.Play();
    }
    /// <summary>
    /// Hides every arrow, letter and concept image so that each step can show its own; Start and
    /// ReStart both use it.
    /// </summary>
    void ini()
    {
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
    /// <summary>
    /// Points shengzi's forward axis along the line from the ball to shengzi every frame, so it
    /// keeps following the ball whatever moves it.
    /// </summary>
    void Update()
    {
       
        if (isballmove) {
        }
        shengzi.transform.rotation = Quaternion.LookRotation(-ball.transform.position + shengzi.transform.position);
    }
    /// <summary>
    /// Turns each letter object to face the main camera's position.
    /// </summary>
    void alphabetLookAtCamera()
    {
        alphabetP.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetN.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetF.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetV0.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetRO.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetR.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetR.GetComponent<Transform>().LookAt(Camera.main.transform.position);
        alphabetV.GetComponent<Transform>().LookAt(Camera.main.transform.position);
    }
    /// <summary>
    /// Toggles pause. Pausing records whether narration was playing and sets timeScale to 0, which
    /// also halts the scaled WaitForSeconds steps. Resuming restores timeScale 1 and plays the
    /// audio again only if it had been playing. If neither control is active, only index changes.
    /// </summary>
    public void Pauseani0101()
    {
        if (myStop[0].activeInHierarchy)
        {
         isPlay= myAudio.isPlaying;
          Time.timeScale = 0;
                myAudio.Pause();
            print("动画暂停");
            myStop[1].SetActive(true);
            myStop[0].SetActive(false);
        }
        else if (myStop[1].activeInHierarchy)
        {
            if (isPlay)
            {
                myAudio.Play();
            }
            Time.timeScale = 1;
            myStop[1].SetActive(false);
            myStop[0].SetActive(true);
            print("动画开始"+ isPlay);
        }
        index += 1;
    }
    /// <summary>
    /// ratio is the current distance over the starting distance. With ratio 0.8, shengzi's z scale
    /// becomes 24, shengzimiddle's becomes 70 + 30 × 0.2 = 76, and hand drops 12 × 0.2 = 2.4 units.
    /// speed becomes l divided by the current distance, so it rises as the ball comes closer, and
    /// the center arrow's y scale is 2 / speed.
    /// </summary>
    void caculatescale() {
        float ratio;
        ratio = Vector3.Distance(ball.position, shengzimiddle.position) / distance ;
        print("ratio=" + ratio);
        shengzi.localScale = new Vector3(20f, 20f, 30f*ratio);
        speed = l / Vector3.Distance(ball.position, shengzimiddle.position);
        shengzimiddle.localScale = new Vector3(20f, 20f, 70+ 30 * (1-ratio));
        hand.GetComponent<Transform>().position= handbackup+new Vector3(0,  12 * (ratio-1), 0);
        speed = l / Vector3.Distance(ball.position, shengzimiddle.position);
        redArrowCenterAni.GetComponent<Transform>().localScale = new Vector3(1,2/speed,1);

    }
    /// <summary>
    /// Advances the ball by one frame. It spins the ball about its local −z axis by speed × 200
    /// degrees per second and moves the ball and others along the ball's local z by 100 × maxspeed
    /// per second, while the two yellow arrows move the opposite way.
    /// </summary>
    void trailrotation()
    {
        ball.Rotate(-Vector3.forward * speed * Time.deltaTime*200, Space.Self);
        ball.transform.Translate(new Vector3(0, 0, 100) * maxspeed * Time.deltaTime, ball.transform);
        others.transform.Translate(new Vector3(0, 0, 100) * maxspeed * Time.deltaTime, ball.transform);
        // This overload takes the first argument as the axis and the second as the angle in
        // degrees, so the trail turns speed degrees per call, whatever the frame time.
        trail.Rotate(Vector3.forward * speed * Time.deltaTime , speed);
        yellowArrowR.transform.Translate(new Vector3(0, 0, -100) * maxspeed * Time.deltaTime, ball.transform);
        yellowArrowRO.transform.Translate(new Vector3(0, 0, -100) * maxspeed * Time.deltaTime, ball.transform);
    }
}
