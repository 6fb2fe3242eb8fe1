/*
 * A BaseInput whose Awake, Start and Update do nothing; the gesture work happens only when a
 * caller invokes FingerDo. Each call reads the input once. A moving single touch is mapped to a
 * direction callback, a lifted single touch ends the gesture, and two touches fire zoom callbacks
 * by comparing their spacing with the last saved spacing. Held keys repeat the same callbacks. The
 * private m_DoOnce can only be reached through DoOnce, Init and the touch-end path of FingerDo.
 */
using UnityEngine;
/// <summary> 定位手势控制 </summary>
public class PositionInput : BaseInput
{
    /// <summary> 显示debug log </summary>
    private bool m_CtrlShowDebug = false;
    /// <summary> 只做一次的开关 </summary>
    private bool m_DoOnce = false;
    /// <summary> 保存手指触屏距离X </summary>
    private float x;
    /// <summary> 保存手指触屏距离Y </summary>
    private float y;

    /// <summary>
    /// 用于存储之前的触摸点1（两点触控放大判断）
    /// </summary>
    private Vector2 oldPosition1;
    /// <summary>
    /// 用于存储之前的触摸点2（两点触控放大判断）
    /// </summary>
    private Vector2 oldPosition2;

    public override void Awake() { }

    public override void Start() { }

    public override void Update() { }

    /// <summary> 初始化 </summary>
    public virtual void Init()
    {
        Vector3 _Rotation = transform.eulerAngles;
        // Init is not an override here, since BaseInput declares none. It copies yaw into x and
        // pitch into y, and clears the once-only flag.
        x = _Rotation.y; y = _Rotation.x; m_DoOnce = false;
    }

    /// <summary> 只执行一次 </summary>
    /// <param name="m_Do"></param>
    public virtual void DoOnce(System.Action m_Do)
    {
        // Runs m_Do only while the flag is false, so within one gesture it fires once, until a
        // touch end or Init resets it.
        if (!m_DoOnce)
        {
            m_Do();
            m_DoOnce = true;
        }
    }

    /// <summary> 手指监听 </summary>
    /// <param name="m_Left">左</param>
    /// <param name="m_Right">右</param>
    /// <param name="m_Up">上</param>
    /// <param name="m_Down">下</param>
    /// <param name="m_Max">手指放大</param>
    /// <param name="m_Mix">手指缩小</param>
    /// <param name="m_End">已做事情</param>
    public virtual void FingerDo(System.Action m_Left,
            System.Action m_Right, System.Action m_Up
            , System.Action m_Down, System.Action m_Max
            , System.Action m_Mix, System.Action m_End)
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // For example, x = 0.1 and y = -0.7 gives |y| > |x| with y < 0, so SlideCharge
                // returns "down" and m_Down fires.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                string Charge = SlideCharge(x, y);
                switch (Charge)
                {
                    case "left":
                        m_Left(); break;
                    case "right":
                        m_Right(); break;
                    case "up":
                        m_Up(); break;
                    case "down":
                        m_Down(); break;
                    default: break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Clearing before m_End lets the end callback itself call DoOnce for the next
                // gesture.
                m_DoOnce = false;
                m_End();
            }

        }

        if (Input.touchCount > 1)
        {
            // The two saved positions update only on frames where a finger moved. The first pinch
            // frame compares against the last saved pair, which starts at (0, 0).
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                //当有两个手指按下的时候准备开始执行缩放 
                //move事件的时候判断当前手指是否在移动，如果有一个手指在移动 则开始计算 
                //记录当前两个手指的位置 
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;

                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    m_Mix();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    m_Max();
                }
                // Storing this frame's pair makes the next comparison per frame rather than
                // against the start of the gesture.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }

        //PC控制
        if (Input.GetKey(KeyCode.W))
        {
            // Only the first held key in W, S, A, D, Q, E, Z order fires each frame, on top of any
            // touch callbacks; Z ends without resetting m_DoOnce.
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下W键"); }
            m_Up();
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下S键"); }
            m_Down();
        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下A键"); }
            m_Left();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下D键"); }
            m_Right();
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下Q键"); }
            m_Mix();
        }
        else if (Input.GetKey(KeyCode.E))
        {
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下E键"); }
            m_Max();
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            if (m_CtrlShowDebug) { Debug.Log("手指控制按下Z键"); }
            m_End();
        }
    }

    /// <summary> 判断是否放大,缩小 </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用于判断缩放的定值 
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        // Squared lengths are compared directly. Old (0,0),(0,10) gives 100 and new (0,0),(0,5)
        // gives 25, so 100 > 25 returns -1 and m_Mix is called.
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //放大手势    (而且两个手指都有移动)
            return 1;
        }
        else if (leng1 > leng2)
        {
            //缩小手势
            return -1;
        }
        else
        {
            //如果返回值为0 则不进行缩放 
            return 0;
        }
    }

    /// <summary> 判断手指滑动方向 </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private string SlideCharge(float x, float y)
    {
        // Equal magnitudes, including a frame with no movement, return null, which the caller's
        // switch ignores.
        if (Mathf.Abs(x) > Mathf.Abs(y))    //说明是左右
        {
            if (x < 0)
            {
                return "left";
            }
            else if (x > 0)
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))//是上下
        {
            if (y < 0)
            {
                return "down";
            }
            else if (y > 0)
            {
                return "up";
            }
        }
        return null;
    }
}
