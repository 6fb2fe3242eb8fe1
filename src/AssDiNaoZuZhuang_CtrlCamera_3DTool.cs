/*
 * Turns mouse drags and scroll-wheel input into rotations of target2 and uniform scaling of
 * RotateObj. It also offers public methods that orbit target around target2 or step RotateObj's
 * scale. In Update, the drag check first spins target2 by a fixed angle on any frame the held
 * pointer has moved. Then the scroll wheel moves CamFieldOfViewBase by 0.1 and applies the clamped
 * sum fov as the scale. Resh runs on every enable and resets that scale. XIAO and DA keep their
 * own factor, ratio, which the scroll guards also read.
 */
using DG.Tweening;
using UnityEngine;

public class AssDiNaoZuZhuang_CtrlCamera_3DTool : MonoBehaviour
{
    public Transform target;
    public Transform target2;
    public Camera m_MainCamera;
    private float x;
    private float y;
    private Vector3 targettf;
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    public float height;
    public float moveradio;
    private Vector3 angles;
    private Vector3 planescale;
    public float m_Left = 5.0f;
    public float m_Right = 5.0f;
    public float m_Up = 5.0f;
    public float m_Down = 5.0f;
    public GameObject RotateObj;
    private float fov;
    private float CamFieldOfViewTemp;
    private float CamFieldOfViewBase = 1;
    public float m_MaxDown = 50;
    public float m_MinDown = 25;
    public float m_MaxRatio = 2f;
    public float m_MinRatio = 0.6f;
    private float ratio = 1f;
    private bool mMouseCtrlFaMa;
    private Vector2 firstTouch = Vector2.zero;
    private Vector2 secondTouch = Vector2.zero;

    /// <summary>
    /// Caches target's start position and Euler angles, splitting yaw into x and pitch into y. A
    /// Rigidbody on this object, if present, has its rotation frozen so physics does not turn it.
    /// </summary>
    void Start()
    {
        targettf = target.transform.position;
        angles = target.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    /// <summary>
    /// Compares the pointer with where it was on the previous frame while button 0 is held. It
    /// fires one rotation toward the dominant axis, and the angle per frame does not grow with drag
    /// distance. A tie goes to left or right because those tests come first, so a move of (-4, 4)
    /// calls FaMaLeft. A frame with no movement matches no branch. Moving firstTouch each frame
    /// makes the next test see only that frame's motion.
    /// </summary>
    void CheakMouseSliding()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstTouch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButton(0))
        {
            secondTouch = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            float sliderDistanceX = Mathf.Abs(secondTouch.x - firstTouch.x);
            float sliderDistanceY = Mathf.Abs(secondTouch.y - firstTouch.y);
            if (secondTouch.x < firstTouch.x && sliderDistanceX >= sliderDistanceY)
            {
                FaMaLeft();
            }
            else
            if (secondTouch.x > firstTouch.x && sliderDistanceX >= sliderDistanceY)
            {
                FaMaRight();
            }
            else
            if (secondTouch.y > firstTouch.y && sliderDistanceX <= sliderDistanceY)
            {
                FaMaUp();
            }
            else
            if (secondTouch.y < firstTouch.y && sliderDistanceX <= sliderDistanceY)
            {
                FaMaDown();
            }
            firstTouch = secondTouch;
        }
    }

    void FaMaLeft()
    {
        // Rotating about target2's own position spins it in place. The axes are in world space:
        // left and right turn about vertical, up and down about world X.
        target2.RotateAround(target2.position, Vector3.up, m_Left);
    }

    void FaMaRight()
    {
       target2.RotateAround(target2.position, Vector3.up, -m_Right);
    }

    void FaMaUp()
    {
        target2.RotateAround(target2.position, Vector3.left, -m_Up);
    }

    void FaMaDown()
    {
        target2.RotateAround(target2.position, Vector3.left, m_Down);
    }

    void Update()
    {
            CheakMouseSliding();

            // Each notch moves the base by 0.1, and the applied scale is base plus
            // CamFieldOfViewTemp, clamped to m_MinRatio..m_MaxRatio. With Temp at 0 and default
            // limits, base 1.0 becomes 1.1 with scale 1.1. Base 2.0 becomes 2.1, fov clamps to 2
            // and the base is pulled back to 2.
            if (Input.GetAxis("Mouse ScrollWheel") > 0)// 滑轮向上滚动
            {
                // This guard tests ratio, the factor XIAO and DA step, not fov; the clamps below
                // are what bound the scroll result.
                if (ratio < m_MaxRatio)
                {
                    CamFieldOfViewBase += 0.1f;
                    fov = CamFieldOfViewBase + CamFieldOfViewTemp;
                    // Clamping the base by the limits minus Temp keeps base plus Temp inside fov's
                    // range, so opposite notches take effect at once.
                    CamFieldOfViewBase = Mathf.Clamp(CamFieldOfViewBase, m_MinRatio - CamFieldOfViewTemp, m_MaxRatio - CamFieldOfViewTemp);
                    fov = Mathf.Clamp(fov, m_MinRatio, m_MaxRatio);
                    if (RotateObj)
                    {
                        RotateObj.transform.localScale = new Vector3(fov, fov, fov);
                    }
                }
            }

            if (Input.GetAxis("Mouse ScrollWheel") < 0)// 滑轮向下滚动
            {
                if (ratio > m_MinRatio)
                {
                    CamFieldOfViewBase -= 0.1f;
                    fov = CamFieldOfViewBase + CamFieldOfViewTemp;
                    CamFieldOfViewBase = Mathf.Clamp(CamFieldOfViewBase, m_MinRatio - CamFieldOfViewTemp, m_MaxRatio - CamFieldOfViewTemp);
                    fov = Mathf.Clamp(fov, m_MinRatio, m_MaxRatio);
                    if (RotateObj)
                    {
                        RotateObj.transform.localScale = new Vector3(fov, fov, fov);
                    }
                }
            }
    }

    public void OnEnable()
    {
        Resh();
    }

    /// <summary>
    /// Sets the base to 1 and Temp to 0, then reapplies the clamped scale, so each enable restarts
    /// from size 1 when 1 lies within the limits.
    /// </summary>
    public void Resh()
    {
        CamFieldOfViewBase = 1f;
        CamFieldOfViewTemp = 0f;
        fov = CamFieldOfViewBase + CamFieldOfViewTemp;
        CamFieldOfViewBase = Mathf.Clamp(CamFieldOfViewBase, m_MinRatio - CamFieldOfViewTemp, m_MaxRatio - CamFieldOfViewTemp);
        fov = Mathf.Clamp(fov, m_MinRatio, m_MaxRatio);
        if (RotateObj)
        {
            RotateObj.transform.localScale = new Vector3(fov, fov, fov);
        }
    }

    /// <summary>
    /// Returns 1 when two pointer positions moved apart, -1 when they moved closer and 0 when the
    /// spacing is unchanged. For example, old points (0,0) and (3,4) are 5 apart and new points
    /// (0,0) and (6,8) are 10 apart, which gives 1.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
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
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Classifies a movement by its larger component. Only equal magnitudes, such as (0,0) or
    /// (3,-3), return null.
    /// </summary>
    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        { //左右滑动  
            if (x < 0)
            {
                return "left"; //左滑  
            }
            if (x > 0)
            {
                return "right"; //右滑  
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        { //上下滑动  
            if (y < 0)
            {
                return "down"; //下滑  
            }
            if (y > 0)
            {
                return "up"; //上滑  
            }
        }
        return null;
    }
  
    /// <summary>
    /// Orbits target around target2 about world X by m_Left degrees, the same direction as down but
    /// with the left step size.
    /// </summary>
    public void turnup()
    {
        target.RotateAround(target2.position, Vector3.left, m_Left);
    }

    /// <summary>
    /// These orbit target around target2, whereas the drag methods spin target2 itself. Matching
    /// signs make left turn the same way as FaMaLeft.
    /// </summary>
    public void left()
    {
        target.RotateAround(target2.position, Vector3.up, m_Left);
    }

    public void right()
    {
        target.RotateAround(target2.position, Vector3.up, -m_Right);
    }

    public void up()
    {
        target.RotateAround(target2.position, Vector3.left, -m_Up);
    }

    public void down()
    {
        target.RotateAround(target2.position, Vector3.left, m_Down);
    }

    /// <summary>
    /// The bound test runs before the 0.1 step, so with the default minimum, 0.6 still passes and
    /// drops to 0.5 before stopping.
    /// </summary>
    public void XIAO()
    {
        if (ratio >= m_MinRatio)
        {
            ratio -= 0.1f;
            if (RotateObj)
            {
                RotateObj.transform.localScale = new Vector3(ratio, ratio, ratio);
            }
        }

    }

    /// <summary>
    /// Mirrors XIAO upward: any ratio at or below m_MaxRatio takes the step, so ratio can end up to
    /// 0.1 above the limit. This scale replaces whatever the scroll wheel last set.
    /// </summary>
    public void DA()
    {
        if (ratio <= m_MaxRatio)
        {
            ratio += 0.1f;
            if (RotateObj)
            {
                RotateObj.transform.localScale = new Vector3(ratio, ratio, ratio);
            }
        }

    }
}
