/*
 * Runs an interactive scene in which a vertical one-finger drag moves hand within a band of local
 * y. caculatescale2 turns the hand's distance from shengzimiddle into the lengths of the two rope
 * pieces, the ball's offset and the spin speed. Start records the starting positions and distances
 * that every later ratio is measured against, so it must run before the first Update. Other public
 * methods load scenes, play the legacy clip, restore the time scale, or swap this object for the
 * concept panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMain_GameControl : MonoBehaviour
{
    public GameObject zhishijiantou;
    AudioSource myaudio;

    Animation myani;
    public bool ani0101;

    public Image trail;

    float time;
    public float speed;
    public float maxspeed;
    public Transform ball;
    public Transform cirtf;//原心
    bool isapproach;

    public Transform shengzimiddle;
    public Transform shengzi;
    public Transform bendshengzi;

    public GameObject hand;
    Vector3 handbackup;
    Vector3 ballf;


    Transform bolloriginal;

    float anglehor;
    float anglever;
    float distance;
    float distance2;
    float distancehand;
    float ratio;
    float ratiohand;
    float ratioback;
    float l;

    TrailRenderer trender;
    bool ballrotate;
    bool isvaildmove;

    public Transform concept;

    private void Awake()
    {
       
        index = 0;
        myaudio = GetComponent<AudioSource>();
        myani = GetComponent<Animation>();
        concept.gameObject.SetActive(false);
    }

    public void timeScale()
    {
        Time.timeScale = 1;
    }

    private void Start()
    {

        // These local positions are the zero points for the offsets added in caculatescale2.
        mytrailbackup = mytrail.transform.localPosition;
        ballbackup = ball.transform.localPosition;
        ballrotate = false;
        ani0101 = false;
        isvaildmove = true;
        handbackup = hand.GetComponent<Transform>().position;
        distance = Vector3.Distance(ball.position, shengzimiddle.position);
        distancehand = Vector3.Distance(hand.GetComponent<Transform>().position, shengzimiddle.position);
        // l is the starting ball distance times the starting speed; later speed is recomputed as l
        // divided by the current distance.
        l = distance * speed;
        time = 0;
        bolloriginal = ball;
        isapproach = false;
        ballf = cirtf.position + new Vector3(0, 3.8f, 0);
        ratioback = ratio = ratiohand = 1;
        trender = ball.GetComponent<TrailRenderer>();

        trail.GetComponent<Image>().enabled = false;
    }
    private void Update()
    {
        distance2 = Vector3.Distance(ball.position, shengzimiddle.position);
        time   += Time.deltaTime;
        // The trail image turns speed degrees per frame, not scaled by deltaTime, while the ball's
        // spin below is per second.
        trail.GetComponent<RectTransform>().Rotate(Vector3.forward, speed);
        ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.Self);
        inputcontrol();
  caculatescale2();


    }
       

    void rotatctr()
    {
        ball.LookAt(ballf);
        shengzi.rotation = Quaternion.LookRotation(-ball.transform.position + shengzimiddle.position);


        bendshengzi.RotateAround(cirtf.position, Vector3.up, -speed);
        ball.transform.RotateAround(cirtf.position, Vector3.up, -speed);

    }
    void inputcontrol()
    {


        if (Input.touchCount > 0)//检测是否已经触控
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)// 拖动
            {
                Vector2 offest = Input.GetTouch(0).deltaPosition;
                // The hand moves freely only while local y is strictly between -36 and -21.
                // Outside that band a drag is applied only when it points back inside. For
                // example, at y -20 a drag of +5 is ignored, while -2 moves it by -2 * maxspeed *
                // 10. One step can still carry it past a bound.
                if (hand.transform.localPosition.y > -36f && hand.transform.localPosition.y<-21.0f)
                {
                    hand.transform.localPosition += new Vector3(0f, offest.y, 0f) * maxspeed*10;
                }
                else
                {
                    if (hand.transform.localPosition.y >-36.0f && offest.y < 0.0f)
                    {
                        hand.transform.localPosition += new Vector3(0f, offest.y, 0f) * maxspeed * 10;
                    }
                    else if (hand.transform.localPosition.y <-21f  && offest.y > 0.0f)
                    {
                        hand.transform.localPosition += new Vector3(0f, offest.y, 0f) * maxspeed * 10;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Works in the reverse direction from caculatescale2: the ratio comes from the ball's distance
    /// and sets the hand's position. At ratio 0.5 the hand sits 6 units below its start.
    /// </summary>
    void caculatescale()
    {
       
        float ratioo = 0;

        ratioo = (Vector3.Distance(ball.position, shengzimiddle.position) / distance);
       
        shengzi.localScale = new Vector3(8, 8, 30 * ratioo);
        speed = l / Vector3.Distance(ball.position, shengzimiddle.position);
        shengzimiddle.localScale = new Vector3(8, 8, 70 + 30 * (1 - ratioo));

        hand.GetComponent<Transform>().position = handbackup+new Vector3(0,12*(ratioo-1), 0);
    }
    void caculatescale2()
    {
        
        float ratioo = 0;

        // distancehand must be non-zero. For example, with the hand at 80% of its starting
        // distance, ratioo 0.8 gives shengzi z 44, shengzimiddle z 56, and ball and mytrail
        // shifted 0.2 * distancehand along local x. At ratio 1 everything is back to 30, 70 and no
        // offset.
        ratioo = (Vector3.Distance(hand.GetComponent<Transform>().position, shengzimiddle.position) / distancehand);

        shengzi.localScale = new Vector3(8, 8, 30 +70 * (1  - ratioo));
        // If the ball ends twice as far out, speed halves, keeping speed * distance equal to l.
        speed = l / Vector3.Distance(ball.position, shengzimiddle.position);
        shengzimiddle.localScale = new Vector3(8, 8, 70 - 70* (1 - ratioo)) ;
        ball.GetComponent<Transform>().localPosition = ballbackup+ new Vector3(( 1- ratioo) * distancehand, 0, 0);
        mytrail.GetComponent<Transform>().localPosition = mytrailbackup + new Vector3((1 - ratioo) * distancehand, 0, 0);

    }

    public void playanim0101()
    {
        trail.GetComponent<Image>().enabled = true;

        myani.Play("jiaodongliangshouheng");
        // Gives the ball one extra spin step at the moment the clip starts.
        ball.Rotate(-Vector3.forward * speed * Time.deltaTime * 200, Space.Self);
    } 
    public void loadanim0102()
    {
        // Scene names must match scenes added to the build.
        SceneManager.LoadScene("anim0102");
    }
    public void loadanalyze()
    {
        SceneManager.LoadScene("analyze");
    }
    public void loadshow()
    {
        SceneManager.LoadScene("show");
    }
    int index;

    /// <summary>
    /// index counts calls. An odd call shows concept, hides the arrow and deactivates this
    /// GameObject, which halts its Update; an even call restores all three.
    /// </summary>
    public void setconcepttrue()
    {
        index += 1;
        if ((index % 2) == 1)
        {
            zhishijiantou.SetActive(false);
            concept.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            zhishijiantou.SetActive(true);
            concept.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }
    }
   
    public void loadapply()
    {
        SceneManager.LoadScene("apply");
    }

    public void button()
    {

    }
   public GameObject mytrail;
   float maxdistence;
   Vector3 ballbackup;
   Vector3 mytrailbackup;


}
