/*
 * Moves the object along the waypoint list built by AssWuLiNew_EarthEllipseGenerate and spins it
 * about the world z axis. It holds still for WaitTime at four chosen arrival counts. PlayAni
 * compares the waypoint index with the same stop values. At those points it starts the reveal
 * coroutines for the ShanXing1 and ShanXing2 children, or shows S1, S2 and S12. GetBuTonUse pauses
 * and resumes through Time.timeScale. Restart resets the flags and coroutines and puts the object
 * back on the first waypoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssWuLiNew_earthCtr : MonoBehaviour
{
    List<Transform> wayPoints;

    //地球行走的速度
    public float moveSpeed = 1f;

    //地球自转速度
    public float moveEarthSpeed = 1f;
    AudioSource myaudio;
    public AudioClip clip1;

    //控制协程时间和顶端物体等待的时间
    public float WaitTime;
    //每个停止位置
    public int StopOne;
    public int StopTwo;
    public int StopThree;
    public int StopFour;

    //控制母物体时打断的信息
    bool CanMove;
    private float timeClock;
    //数组获得顶端物体数
    Transform[] LineObj1;
    Transform[] LineObj2;

    //获得audio
    AudioSource myAudio;
    //顶端物体的显示时间
    public float time1 = 0.03f;
    public float time2 = 0.07f;

    //控制开启时间的变量
    public int index;
    public int index2;

    //暂停调取的变量
    public int pauseindex;
    //顶端控制开启
    public bool AniOne;
    public bool AniTwo;

    public GameObject S1;
    public GameObject S2;
    public GameObject S12;
    public int indexSc = 40;
    public float ratio;
    public int indexSc2 = 70;
    public GameObject[] btn;
    void Awake()
    {
        myAudio = GetComponent<AudioSource>();
        // GetComponentsInChildren includes the parent itself at index 0, so the hide loops in ini
        // start at 1 and leave the parent active.
        LineObj1 = GameObject.Find("ShanXing1").GetComponentsInChildren<Transform>();
        LineObj2 = GameObject.Find("ShanXing2").GetComponentsInChildren<Transform>();
        myaudio = GetComponent<AudioSource>();

        // This holds the generator's list object itself, so the waypoints are whatever that list
        // contains when it is read.
        wayPoints = FindObjectOfType<AssWuLiNew_EarthEllipseGenerate>().pointList;
    }

    void Start()
    {
        ini();

    }
    void ini()
    {

        myAudio.Play();
        index = 0;
        AniTwo = false;
        index2 = 0;
        AniOne = false;
        Time.timeScale = 1;
        StopAllCoroutines();

        for (int i = 1; i < LineObj1.Length; i++)
        {
            LineObj1[i].gameObject.SetActive(false);
        }
        for (int i = 1; i < LineObj2.Length; i++)
        {
            LineObj2[i].gameObject.SetActive(false);
        }
        CanMove = true;
        timeClock = 0;
        S1.SetActive(false);
        S2.SetActive(false);
        S12.SetActive(false);

    }
    public void Restart()
    {
        ini();
        transform.position = wayPoints[0].position;
        // An odd pauseindex means paused; toggling once more makes it even, so the buttons match
        // the running state that ini already set with timeScale 1.
        if (pauseindex %2 ==1)
        {
            GetBuTonUse();
        }
    }



    void Update()
    {
        earthmove();
        PlayAni();
        //地球自转
        transform.Rotate(-Vector3.forward * Time.deltaTime * moveEarthSpeed, Space.World);
    }
    void moveCotrol()
    {
        // A squared distance under 0.1 means within about 0.32 units. On arrival, index counts all
        // arrivals and never wraps, while index2 wraps to the next target; with 11 waypoints,
        // index2 goes from 10 to 0.
        if (Vector3.SqrMagnitude(transform.position - wayPoints[index2].position) < 0.1f)
        {
            index = index + 1;
            index2 = (++index2) % wayPoints.Count;
            CanMove = false;
        }
        Movement(wayPoints[index2].position);
    }
    void Movement(Vector3 targetPos)
    {
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * moveSpeed);
    }
    //顶端物体1的协程方法
    IEnumerator StartSheXianOne()
    {
        LineObj1[LineObj1.Length - 1].gameObject.SetActive(true);
        yield return new WaitForSeconds(WaitTime);
        // Children are revealed from the end back to index 0, which is the ShanXing1 object
        // itself. With indexSc 40, indexSc2 70, time1 0.03 and ratio 2, children 40 to 69 wait
        // 0.06 s each and the rest wait 0.03 s.
        for (int i = LineObj1.Length - 2; i > -1; i--)
        {
            if (i < indexSc)
            {
                yield return new WaitForSeconds(time1);

            }
            else if (i < indexSc2)
            {
                yield return new WaitForSeconds(TiaoSu(ratio));

            }
            else
            {
                yield return new WaitForSeconds(time1);
            }
            LineObj1[i].gameObject.SetActive(true);
        }
    }

    float TiaoSu(float ratio)
    {
        return time1  * ratio;
    }

    //顶端物体2的协程方法
    IEnumerator StartSheXianTwo()
    {
        LineObj2[LineObj2.Length - 1].gameObject.SetActive(true);
        yield return new WaitForSeconds(WaitTime);
        for (int i = LineObj2.Length - 2; i > -1; i--)
        {
            yield return new WaitForSeconds(time2);
            LineObj2[i].gameObject.SetActive(true);
        }

    }
    void earthmove()
    {
        // At a stop index the arrival check is skipped and timeClock counts up. After WaitTime,
        // CanMove lets moveCotrol run again until the next arrival raises index past the stop
        // value and clears CanMove.
        if (index != StopOne && index != StopTwo && index != StopThree && index != StopFour)
        {
            moveCotrol();
        }
        else
        {
            timeClock += Time.deltaTime;
            if (timeClock > WaitTime)
            {
                CanMove = true;
                timeClock = 0;
            }
        }
        if (CanMove)
        {
            moveCotrol();
        }
        //地球自转
        transform.Rotate(-Vector3.forward * Time.deltaTime * moveEarthSpeed, Space.World);
    }
    //控制顶端物体何时开始执行动画
    void PlayAni()
    {
        // On the first lap index2 equals index, so these checks match the stops in earthmove. The
        // flags are cleared as their coroutines start.
        if (index2 == StopOne)
        {

            AniOne = true;
        }
        if (index2 == StopTwo)
        {
            S1.SetActive(true);
        }
        if (index2 == StopThree)
        {
            AniTwo = true;
        }
        if (index2 == StopFour)
        {
            S2.SetActive(true);
        }
        if (index == 120)
        {
            S12.SetActive(true);
        }
        if (AniOne)
        {
            AniOne = false;
            StartCoroutine(StartSheXianOne());
        }
        if (AniTwo)
        {
            AniTwo = false;
            StartCoroutine(StartSheXianTwo());
        }
    }
    public void GetBuTonUse()
    {
        pauseindex++;
        // Odd counts pause. timeScale 0 makes deltaTime zero, so movement and spin halt, and
        // WaitForSeconds waits on scaled time, so the reveals halt too.
        if (pauseindex % 2 == 1)
        {
            Time.timeScale = 0;
            Debug.Log("暂停了");
            if (myaudio)
            {
                myaudio.Pause();
            }

            btn[0].SetActive(true);
            btn[1].SetActive(false);
        }
        else
        {
            btn[1].SetActive(true);
            btn[0].SetActive(false);
            Time.timeScale = 1;
            Debug.Log("开始了");
            if (myaudio)
            {
                myaudio.Play();
            }
        }

    }
}
