/*
 * Stays idle until the static CanActive is set true. From then on, each frame moves the hand from
 * touch or arrow keys and sets the rope's length and tilt from the hand's distance to
 * shengzimiddle. It also sets the trail's spin from the ball's distance to shengzimiddle. ini
 * records the starting positions and the product l of the ball's starting distance and speed.
 * caculatescale2 divides l by the current distance to get the spin speed. setconcepttrue swaps
 * this object with the concept view, and playanim0101 shows the trail image and plays its clip.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AssWuliNew_GameMain_GameControl : MonoBehaviour {
    public GameObject zhishijiantou;
    AudioSource myaudio;
    Animation myani;
    public bool ani0101;
    //声明一个静态类，主要用于判断是否是引导 
    //如果是则运行，不是则不运行
    //不要做删减
    public Image trail;
    public static bool CanActive = false;
    float time;
    public float speed;
    public float maxspeed;
    public Transform ball;
    public Transform cirtf;
    bool isapproach;            //如果到达更改层次后关闭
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
    public float shengziKuang = 20;
    TrailRenderer trender;
    bool ballrotate;

    bool isvaildmove;
    public Transform concept;
    int index;

    //设定公转
    public GameObject mytrail;
    public Transform ballpos;
    public float ballPosY;
    Quaternion ss = Quaternion.identity;

    public float speedha = 10;
    public float min = 1;
    public float max = 4;
    public float tempy;
    //测量最大距离
    float maxdistence;

    Vector3 ballbackup;
    Vector3 mytrailbackup;
    void Awake()
    {
        index = 0;
        myaudio = GetComponent<AudioSource>();
        myani = GetComponent<Animation>();
    }
    public void timeScale()
    {
        Time.timeScale = 1.0f;
    }

    void Start()
    {
        // The rope's starting rotation is captured once, before any frame changes it, and serves
        // as the base for the tilt in caculatescale2.
        ss = shengzi.localRotation;
        ini();
        print(ball.position);

    }
    void ini()
    {
        mytrailbackup = mytrail.transform.localPosition;
        ballbackup = ball.transform.localPosition;
        ballrotate = false;
        ani0101 = false;
        isvaildmove = true;
        handbackup = hand.GetComponent<Transform>().position;
        distance = Vector3.Distance(ball.position, shengzimiddle.position);
        distancehand = Vector3.Distance(hand.GetComponent<Transform>().position, shengzimiddle.position);
        // Keeping distance times speed fixed makes speed inversely proportional to distance: with
        // distance 10 and speed 2, l is 20, and at distance 5 speed becomes 4.
        l = distance * speed;
        time = 0;
        // Static, so every instance shares it; after this reset nothing in Update's branch runs
        // until other code sets it true.
        CanActive = false;
        bolloriginal = ball;
        isapproach = false;
        ballf = cirtf.position + new Vector3(0, 3.8f, 0);                   //设置电子最后时候的位置  在两个电子中间

        ratioback = ratio = ratiohand = 1.0f;           //设置幅值为1，便于最开始大小设置不变
        trender = ball.GetComponent<TrailRenderer>();       //获取尾迹
        trail.GetComponent<Image>().enabled = false;             //关闭磁场，在得到结论后在打开
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;             //设置时间增量
        if (CanActive)                    //当引导完成时
        {
            inputcontrol();                 //检测控制是否有效
            caculatescale2();               //慢慢生成第二枚电子直到触碰

            if (Input.GetKey(KeyCode.UpArrow))
            {
                Add();
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                Jian();
            }

        }
    }

    void rotatctr()
    {
        ball.position = new Vector3(ballpos.position.x, ballPosY, ballpos.position.z);
    }
    //输入控制，判断第二枚电子到达的时间
    void inputcontrol()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                // Inside the band from -36 to -21, any drag moves the hand. Outside it, only drags
                // back toward the band apply: above the band only downward drags, below it only
                // upward ones. Each drag is scaled by maxspeed times 10.
                if (hand.transform.localPosition.y > -36 && hand.transform.localPosition.y < -21)
                {
                    hand.transform.localPosition += new Vector3(0, touchDeltaPosition.y, 0) * maxspeed * 10;
                }
                else if (hand.transform.localPosition.y > -36 && touchDeltaPosition.y < 0)
                {
                    hand.transform.localPosition += new Vector3(0, touchDeltaPosition.y, 0) * maxspeed * 10;
                }
                else if (hand.transform.localPosition.y < -21 && touchDeltaPosition.y > 0)
                {
                    hand.transform.localPosition += new Vector3(0, touchDeltaPosition.y, 0) * maxspeed * 10;
                }

            }
        }

    }

    void Add()
    {

        // tempy stays within min and max, and each call also sets the hand's local x and z to 0.
        tempy += speedha * Time.deltaTime;
        tempy = Mathf.Clamp(tempy, min, max);
        hand.transform.localPosition = new Vector3(0, tempy, 0);

    }
    void Jian()
    {
        tempy -= speedha * Time.deltaTime;
        tempy = Mathf.Clamp(tempy, min, max);
        hand.transform.localPosition = new Vector3(0, tempy, 0);

    }

    public void text()
    {
        hand.transform.localPosition += new Vector3(0f, 0.6f, 0);
    } 


    public void HandBack()
    {
        hand.transform.position = handbackup;
    }
    //计算第二枚电子的大小变化，位置变化，由于电子只需要在z轴方向上发生变化
    //因此只需要修改z轴的方向
    void caculatescale2()
    {
        //有必要计算电子的变动情况,计算位置信
        //第一步计算第二枚电子距离
        //第二步计算第二枚电子运动的速度
        //距离法进行计算
        //固定圆心，改变速度达到目的
        distance2 = Vector3.Distance(ball.position, shengzimiddle.position);            //第二枚电子距离
        // temp is 1 at the hand's starting distance and falls toward 0 as the hand nears
        // shengzimiddle.
        float temp = Vector3.Distance(hand.GetComponent<Transform>().position, shengzimiddle.position) / distancehand;   //幅值转换到0-1
        //计算生子的比例大小
        shengzi.localScale = new Vector3(shengziKuang, shengziKuang, 30 + (100 - 30) * (1 - temp));
        // This lowers the raw y component of the stored rotation, not an angle, by up to 0.2 as
        // temp falls.
        shengzi.localRotation = new Quaternion(ss.x, ss.y - 0.2f * (1 - temp), ss.z,ss.w);
        speed = l / Vector3.Distance(ball.position, shengzimiddle.position);                //计算第二枚电子的角速度

        // The turn in degrees per second grows with the square of speed: speed 2 turns the trail
        // 40 degrees each second.
        trail.GetComponent<RectTransform>().Rotate(Vector3.forward, speed*speed*10 * Time.deltaTime);        //改变磁场的位置
        rotatctr();
    }

    //变大
    public void playanim0101()
    {
        trail.GetComponent<Image>().enabled = true;
        myani.Play("jiaodongliangshouheng");
    }
    //改编设置
    //显示
    public void setconcepttrue()
    {
        index++;
        // Odd counts hide this object, which stops its Update until a later even call shows it
        // again.
        if (index % 2 == 1)
        {
            zhishijiantou.SetActive(false);
            concept.gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {
            zhishijiantou.SetActive(true);
            concept.gameObject.SetActive(false);
            this.gameObject.SetActive(true);
        }

    }

}
