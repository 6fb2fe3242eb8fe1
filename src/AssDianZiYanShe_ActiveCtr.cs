/*
 * Turns touch input into two counters and redraws an instrument from them every frame. A
 * one-finger vertical drag or the text/text2 buttons step degree and i by one, a horizontal drag
 * orbits the camera around obj, and a pinch steps size. Update then applies size to the camera and
 * calls CaculteI, which turns the dial to degree, derives the current reading from it and maps i
 * onto the particle cone. OnEnable resets the counters, so each time ToggleCtr re-enables this
 * component the readings start over.
 */
using UnityEngine;

/// <summary>
/// One-finger drags orbit the camera horizontally or turn the dial vertically; two-finger pinches
/// change the orthographic size; each frame the dial, the meter readings and the particle cone are
/// redrawn from degree and i.
/// </summary>
public class AssDianZiYanShe_ActiveCtr : MonoBehaviour
{

    public Camera m_MainCamera;
    /// <summary>
    /// Holds the Mouse X/Y axis deltas read during a one-finger move; the euler angles stored in
    /// Start are overwritten before they are ever used.
    /// </summary>
    private float x;
    private float y;


    /// <summary>
    /// Touch positions from the last pinch frame; they change only while two touches move, so a new
    /// pinch is first compared with where the previous one ended, or with zero.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    public float sizeTime = 0.03f;
    public float size = 1.5f;//自定义的比例系数
    /// <summary>
    /// Despite the names, size stays between maxSize (1.3) and minSize (2) and is also written to
    /// orthographicSize.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2f;

    public float m_Left = 5;
    public float m_Right = 5;
    public float m_Up = 5;
    public float m_Down = 5;

    public GameObject obj;//位移物体

    //控制的主要对象
    public ParticleSystem angleSys;
    public ParticleSystem my;
    ParticleSystem.ShapeModule shape;

    public GameObject caozuopan;//检测Z轴的数值

    float Myangle;//粒子系统的 X 轴的角度

    //UI显示用来显示粒子系统的 顺时针倍率
    //ui显示用
    public TextMesh dianya;
    public TextMesh dianliu;
    //2017、4、14增加变量
    float i;//当前的角度--存在数据量
    public UnityEngine.UI.Image change;//心的显示用来显示

    //中间的写读数！！！！-----------------------------------------
    private float degree;//浮点角度
    private float I;
    // Use this for initialization
    void Start()
    {
        my.Play();
        angleSys.Play();
        // ShapeModule is a handle into angleSys, so assigning shape.angle later changes the cone
        // of that particle system.
        shape = angleSys.shape;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount == 1)//单指 移动
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))
                {
                    case "left":
                        m_MainCamera.transform.RotateAround(obj.transform.position, new Vector3(0, -1, 0), 40 * Time.deltaTime);
                        break;
                    case "right":

                        m_MainCamera.transform.RotateAround(obj.transform.position, new Vector3(0, 1, 0), 40 * Time.deltaTime);
                        break;
                    case "up":
                        // Steps down only while the dial's z angle, set from degree in the last
                        // CaculteI, is above 1, so upward drags stop near zero instead of
                        // wrapping; the down case has no guard, and a degree of 109 plus one wraps
                        // to 0.
                        if (caozuopan.transform.localRotation.eulerAngles.z > 1)
                        {
                            i--;


                            degree--;
                            degree %= 110;//图像范围为110；

                            i = i % 360;//控制角度
                        }
                        break;
                    case "down":
                        i++;
                        i = i % 360;//控制角度

                        degree++;
                        degree %= 110;//图像范围为110；
                        break;
                    default:
                        break;
                }
            }
        }

        if (Input.touchCount > 1)
        {//多指 缩放
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {

                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // A pinch in (-1) grows size toward minSize and a spread (1) shrinks it toward
                // maxSize, one sizeTime per frame; the check runs before the step, so from 1.5 the
                // value goes 1.98 then 2.01, overshooting by up to one step.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (size < minSize)
                    {
                        size += sizeTime;

                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (size > maxSize)
                    {
                        size -= sizeTime;

                    }
                }

                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;

            }
        }
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        CaculteI();
    }
    /// <summary>
    /// 2017-05-05
    /// </summary>
    private void CaculteI()
    {
        if (caozuopan)
        {
            caozuopan.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, degree));
        }
        // Square root of the folded degree, so temp runs from 0 to just under 10.49.
        float temp = Mathf.Sqrt(getNum2(degree));
        // Piecewise-linear reading over temp: 4 at 0, up to 10 at 3, down to 4 at 4.5, up to 8.5
        // at 6, down to 4 at 7.5, up to 7 at 9, then falling. From the start value degree 50, temp
        // is 7.07 and I = 8.5 - 3 * 1.07 = 5.29.
        if (temp < 3)
        {
            I = 4 + 2 * temp;
        }
        else if (temp < 4.5)
        {
            I = 10 - 4 * (temp - 3);
        }
        else if (temp < 6)
        {
            I = 4 + 3 * (temp - 4.5f);
        }
        else if (temp < 7.5)
        {
            I = 8.5f - 3 * (temp - 6);
        }
        else if (temp < 9)
        {
            I = 4 + 2 * (temp - 7.5f);
        }
        else {
            I = 7 - 2 * (temp - 9f);
        }
        dianliu.text = I.ToString("f2");

        dianya.text = getNum2(degree).ToString("f2");

        // An i in [0, 360) gives a cone angle from 0 up to just under 12 degrees.
        Myangle = getNum(i) / 30f;
        shape.angle = Myangle;


        // Uses the same square root scaled by 110, so degree 50 fills about 0.67.
        change.fillAmount = Mathf.Sqrt(getNum2(degree) / 110f); 
    }

    /// <summary>
    /// 【设计读数计算规则】2017、4、11
    /// </summary>
    private void CaculteShapeAngle()
    {

        Myangle = getNum(i) / 10f;
    }
    /// <summary>
    /// Compares finger spacing between the stored and new positions: 1 when it grew, -1 when it
    /// shrank, 0 when equal.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

        if (leng1 < leng2)
        {
            //放大手势
            return 1;
        }
        else if (leng1 > leng2)
        {

            //缩小手势
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Picks the dominant axis; ties, including no movement, return null and fall to the switch's
    /// default. A negative y means down, which increases degree.
    /// </summary>
    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0)
            {
                return "left";
            }

            else if (x > 0)
            {
                return "right";
            }
            return null;
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0)
            {
                return "down";
            }

            else if (y > 0)
            {
                return "up";
            }
            return null;
        }
        else
            return null;
    }
    #region 按钮控制
    /// <summary>
    /// 正向走角度
    /// </summary>
    public void text()
    {
        // Same step as an upward drag but without the dial guard; the printed z is the dial angle
        // from the last frame, not the new degree.
        i -= 1;

        degree -= 1;
        degree %= 110;//图像范围为110；

        i = i % 360;//控制角度
        print("z " + caozuopan.transform.localRotation.eulerAngles.z);
    }
    /// <summary>
    /// 反向走角度
    /// </summary>
    public void text2()
    {
        i += 1;
        i = i % 360;

        degree += 1;
        degree %= 110;//图像范围为110；
        print("z " + caozuopan.transform.localRotation.eulerAngles.z);
    }
    #endregion
    /// <summary>
    /// Recurses adding 360 until the value is non-negative, so -30 becomes 330.
    /// </summary>
    private float getNum(float i)
    {
        if (i < 0)
        {
            i += 360;
            i = i % 360;
            return getNum(i);
        }
        i %= 360;
        return i;

    }

    private float getNum2(float i)
    {
        if (i < 0)
        {
            i += 110;
            i = i % 110;
            return getNum2(i);
        }

        i %= 110;
        return i;
    }
    /// <summary>
    /// 初始化me
    /// </summary>
    void OnEnable()
    {
        // Runs before Start on the first enable and again on each later enable.
        print("enable");
        i = 0;
        degree = 50f;
    }

}
