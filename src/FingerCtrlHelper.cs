using UnityEngine;

/// <summary>
/// Plain singleton that turns touch input into callbacks: OneFinger reports the main direction of a
/// single-finger drag, and TwoFinger reports whether two fingers moved apart or together. Both read
/// Input each time they are called, so the caller must call them every frame. TwoFinger keeps the
/// last pair of touch positions in oldPosition1 and oldPosition2 between calls.
/// </summary>
public class FingerCtrlHelper
{
    private float x;
    private float y;
    private static FingerCtrlHelper instance;
    public static FingerCtrlHelper Instance
    {
        get
        {
            // Created on first access and never replaced.
            if (instance == null) instance = new FingerCtrlHelper();
            return instance;
        }
    }

    /// <summary>
    /// Start at (0,0) and are updated only on frames where a finger moved, so they carry over from
    /// the end of the last pinch.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    public delegate void OneFingerLeft();
    public delegate void OneFingerRight();
    public delegate void OneFingerUp();
    public delegate void OneFingerDown();
    public delegate void TwoFingerMax();
    public delegate void TwoFingerMin();
    public void OneFinger(OneFingerLeft m_OneFingerLeft, OneFingerRight m_OneFingerRight, OneFingerUp m_OneFingerUp, OneFingerDown m_OneFingerDown)
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The drag direction comes from the Mouse X and Mouse Y axes, not from the touch's
                // own delta.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                string _tempstring = SlideCharge(x, y);
                switch (_tempstring)
                {
                    case "left":
                        m_OneFingerLeft();
                        break;
                    case "right":
                        m_OneFingerRight();
                        break;
                    case "up":
                        m_OneFingerUp();
                        break;
                    case "down":
                        m_OneFingerDown();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void TwoFinger(TwoFingerMax m_TwoFingerMax, TwoFingerMin m_TwoFingerMin)
    {
        if (Input.touchCount > 1)
        {
            // On the first moved frame the old pair is still (0,0), so the old distance is 0 and
            // any spread returns 1.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // A return of -1 (fingers moved closer) calls m_TwoFingerMax and 1 (fingers moved
                // apart) calls m_TwoFingerMin; 0 calls neither.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    m_TwoFingerMax();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    m_TwoFingerMin();
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置，与本次触摸两点的位置计算出用户的手势 
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // For example an old pair (0,0),(3,4) gives 5 and a new pair (0,0),(6,8) gives 10, so the
        // result is 1.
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
    /// The larger absolute axis wins: x = -0.3, y = 0.1 gives "left"; x = 0.2, y = -0.5 gives
    /// "down". Equal magnitudes, including both zero, return null, and the switch then does
    /// nothing.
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
