using System;
using UnityEngine;

/// <summary>
/// Component version of the touch handling, meant to be called each frame: FingerDo turns a
/// single-finger drag into a left, right, up or down callback, calls m_End when that finger lifts,
/// and turns two-finger spreading or pinching into m_Max or m_Mix. A one-shot flag, m_DoOnce, lets
/// DoOnce run its action once per gesture. Init and the lifted finger both clear that flag. The
/// members are virtual so subclasses can replace them.
/// </summary>
public class FingerCtrlHelper_Static : MonoBehaviour
{
    public bool m_DoOnce = false;
    private float x;
    private float y;
    Vector2 oldPosition1;
    Vector2 oldPosition2;

    /// <summary>
    /// Clears m_DoOnce so DoOnce can fire again.
    /// </summary>
    public virtual void Init()
    {
        Vector3 TempAng = transform.eulerAngles;
        x = TempAng.y;
        y = TempAng.x;
        m_DoOnce = false;
    }
    public virtual void DoOnce(Action m_Do)
    {
        // Runs the action only while m_DoOnce is false and then blocks it until Init or a lifted
        // single finger clears the flag.
        if (!m_DoOnce) { m_Do(); m_DoOnce = true; }
    }
    public virtual void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // x and y are overwritten with the Mouse X and Mouse Y axes on every single-finger
                // move.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                string _tempstring = SlideCharge(x, y);
                switch (_tempstring)
                {
                    case "left":
                        m_Left();
                        break;
                    case "right":
                        m_Right();
                        break;
                    case "up":
                        m_Up();
                        break;
                    case "down":
                        m_Down();
                        break;
                    default:
                        break;
                }
            }else if(Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Cleared before m_End runs, so m_End may call DoOnce and have it run. A finger
                // lifting while two are down does not reach this branch.
                m_DoOnce = false;
                m_End();
            }
        }
        // Uses touchCount > 1 against the == 1 above, so at most one of the two branches runs in a
        // frame.
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // Here a return of 1 (fingers moved apart) calls m_Max and -1 (closer) calls
                // m_Mix. The old pair starts at (0,0), so the first pinch frame reports spreading.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    m_Mix();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    m_Max();
                }
                // Updated only on moved frames, so the stored pair carries over into the next
                // two-finger gesture.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }

    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置，与本次触摸两点的位置计算出用户的手势 
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // For example old points 10 apart and new points 6 apart return -1.
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

        if (leng1 < leng2)
        {
            return 1;
            //放大手势
        }
        else if (leng1 > leng2)
        {
            return -1;
            //缩小手势
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Same rule as in FingerCtrlHelper: the larger absolute axis decides, and a tie returns null,
    /// which fires no callback.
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
        }
        return null;
    }
}
