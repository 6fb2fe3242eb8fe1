/*
 * Moves this object along the waypoints built by apply_EarthEllipseGenerate, spinning it while it
 * moves, and drives narration, labels and fill bars from how many waypoints have been reached.
 * index tracks the current target and wraps; index2 only grows and selects the phase in
 * moveCotrol, where some phases wait waittime seconds before moving on. ini resets counters, fills
 * and position and restarts the voice coroutine; Restart just calls ini. Pauseani toggles
 * Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class apply_earthCtr : MonoBehaviour
{
    #region 声明变量
    public Image wenzi;                                                 //地球的自由落体的文字讯息
    public Image trail1;                                               //上图的ui trail，用于控制物体的滑行现象
    bool bool1;                                                         //触发第一个滑行步骤的判断
    public float trailspeed1;                                           //上图trail滑行的快慢程度
    public Image trail2;
    bool bool2;
    public float trailspeed2;
    bool canmove;                                                       //地球是否动起来的判断
    /// <summary>
    /// Holds the generator's own list; moveWithTrail1 reads entry 443, so the list needs at least
    /// 444 points.
    /// </summary>
    List<Transform> wayPoints;                                          //所有路点储存
    float count;                                                        //计算第一个语音播放完的计数
    float count2;                                                        //计算地球停下来，后等待一会，在显示字母的计数
    float count1;                                                        //计算第二个语音播放完的计数
    float count3;                                                       //计算第二个停下来，后等待一会，在显示文字的计数
    AudioSource myaudio;                                                //控制地球音频的组件
    public AudioClip clip1;                                             //播放的语音
    public Image line1;
    public Image line2;
    public float linespeed;
    public Text s1;
    public Text s2;

    public float moveSpeed = 1f;                                         //地球的移动速度
    public float waittime;                                                //地球等待的时长
    public int index;                                                  //计算地球所在的路点位置
    public int index2;                                                      //计算地球从开始到结束后所经过路点的计数，用于控制地球的移动时间以及等待移动时间
    public int pauseindex;                                              //暂停控制
    #endregion 

    #region Unity内置函数执行
    // Use this for initialization
    void Start()
    {
        myaudio = GetComponent<AudioSource>();                          //获得物体的音频组件
        // The generator fills its list in Awake, which runs before this Start.
        wayPoints = FindObjectOfType<apply_EarthEllipseGenerate>().pointList;       //获得物体所经过的所有路点
        ini();                                                                      //初始化函数
    }
    #endregion
    #region 初始化函数
    void ini()
    {
        Time.timeScale = 1;
        wenzi.gameObject.SetActive(false);
        s1.gameObject.SetActive(false);
        s2.gameObject.SetActive(false);
        index = 0;
        index2 = 0;
        count = 0;                                                  //计数初始化
        count1 = 0;
        count2 = 0;                                                  
        count3 = 0;
        bool2 = false;                                              //ui轨迹滑动控制的bool判断
        bool1 = false;
        canmove = false;
        // Stopping first keeps a restart from leaving a second voice coroutine running.
        StopAllCoroutines();
        StartCoroutine(voice());                                    //播放语音
        trail1.fillAmount = 0;
        trail2.fillAmount = 0;
        line1.fillAmount = 0;
        line2.fillAmount = 0;
        line1.gameObject.SetActive(true);
        line2.gameObject.SetActive(true);
        // Fixed start position; with index at 0 the first target is waypoint 0.
        transform.localPosition = new Vector3(-2.142f, 0.025f, 0);
    }
    #endregion

    #region 重新开始
    public void Restart()
    {
        ini();
    }
    #endregion
    // Update is called once per frame
    void Update()
    {

        moveCotrol();
    }
    #region  流程控制的分段控制
    void moveCotrol()
    {

        // Phases by index2: below 221 the earth moves at once; 221–279 fills line1 and moves after
        // waittime; 280–441 shows s1 and moves after waittime; 442–560 fills line2 and moves after
        // waittime; above 560 shows s2, then moves and shows wenzi. The wait counters are reset
        // only in ini (count1 also above 560), so each phase waits once.
        if (index2 < 221)                                            //地球从第一个路点到最高点的过程  
        {
            earthmove();                                             //地球沿着路点移动
            moveWithTrail1();                                        //地球从第一个路点到最高点的过程的ui轨迹进度变化
        }

        else if (index2 > 220 && index2 < 280)                       //地球到最高时候，经过一些列计时，速度增大地球时行移动
        {
            if (line1.fillAmount <= 1)
            {
                // fillAmount is clamped to 1, so the fill stops growing there; linespeed is added
                // per frame, not per second.
                line1.fillAmount += linespeed;
            }
            count+=Time.deltaTime;
            if (count > waittime)
            {
                earthmove();                                            //地球沿着路点移动
                moveWithTrail2();                                       //地球从最高点到开始下落的过程的ui轨迹进度变化
                line1.gameObject.SetActive(false);
                    }
        }
        else if (index2 > 279 && index2 < 442)
        {

            s1.gameObject.SetActive(true);
            count2+=Time.deltaTime;
            if (count2 > waittime)
            {
                earthmove();                                        //地球沿着路点移动
            }
        }
        // A separate if rather than else if, but its ranges do not overlap the branches above, so
        // at most one phase runs per frame.
        if (index2 > 441 && index2 < 561)                           //地球开始下落之后，经过中途一些列的计时，速度调整，最终下落到起始处
        {
            if (line2.fillAmount <= 1)
            {
                line2.fillAmount += linespeed;
            }
            count1 += Time.deltaTime;
            if (count1 > waittime)
            {
                line2.gameObject.SetActive(false);
                earthmove();                                        //地球沿着路点移动
                moveWithTrail1();                                   //地球从开始下落到结束的过程的ui轨迹进度变化
            }
        }
        else if (index2>560)
        {
            count1 = 0;
            s2.gameObject.SetActive(true);
            count3 += Time.deltaTime;
            if (count3> waittime)
            {
                earthmove();
                wenzi.gameObject.SetActive(true);
            }
                
        }
    }
    #endregion
    void Movement(Vector3 targetPos)                                    //地球运行方式
    {
       transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
    }
    #region ui 滑动函数
    void moveWithTrail2()                                                    //UI mask先判断进度开始或者结束，再心数自动运行的函数
    {
        // trail2 starts filling near waypoint 220, stops near 280, and stops growing at about 0.1,
        // though the last step may pass it.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[220].position) < 0.1f)
        {
            bool2 = true;
        }
        if (Vector3.SqrMagnitude(transform.position - wayPoints[280].position) < 0.1f)
        {
            bool2 = false;
        }
        if (bool2&&trail2.fillAmount<.1)
        {
            trail2.fillAmount += trailspeed2;
        }
    }

    void moveWithTrail1()                                                //UI mask先判断进度开始或者结束，再心数自动运行的函数
    {
        // trail1 starts filling near waypoint 443, stops near waypoint 60, and stops growing at
        // about 0.25.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[443].position) < 0.1f)
        {
            bool1 = true;
        }
        if (Vector3.SqrMagnitude(transform.position - wayPoints[60].position) < 0.1f)
        {
            bool1 = false;
        }
        if (bool1&&trail1.fillAmount<.25)
        {
            trail1.fillAmount += trailspeed1;
        }
    }
    #endregion   
    void earthmove()                                                     //地球的移动过程
    {
        // A waypoint counts as reached within about 0.32 units (squared distance 0.1). index wraps
        // with the modulo, while index2 keeps counting across laps.
        if ((Vector3.SqrMagnitude(transform.position - wayPoints[index].position) < 0.1f))
        {

            index = (index + 1) % wayPoints.Count;                      // index 表示当前路点移动方向中所有路点中现在所在的路点位置标记；index2 表示一直增加一直表征的是从头到尾一直存在的路点储存数
            index2 = index2 + 1;                                        // index只是表征哪个路点在储存的路点之中 
        }                                                              //调整不同关键路点的index2的值实现与现实需求的匹配，而index由于伴随着index2,也自然里实现同步控制;

        Movement(wayPoints[index].position);                            //地球沿着路点实现每帧的移动
        // Spins 15 degrees per second about world −Z, only on frames that call earthmove, so the
        // earth stops spinning during waits.
        transform.Rotate(-Vector3.forward * Time.deltaTime * 15, Space.World);          //地球自身的旋转
    }
    IEnumerator voice()                                                 //语音函数
    {
        // WaitForSeconds uses scaled time, so pausing within this first second delays the
        // narration.
        yield return new WaitForSeconds(1);
        myaudio.clip = clip1;
        myaudio.Play();
    }
    public void Pauseani()
    {
        // Odd presses freeze scaled time, even presses resume it; ini also sets the scale back to
        // 1.
        pauseindex++;
        if (pauseindex % 2 == 1)
        {
            Time.timeScale = 0;

        }
        else
        {
            Time.timeScale = 1;

        }
    }

}
