/*
 * Turns one-finger swipes into rotations of target about its own position, and two-finger pinches
 * into field-of-view changes on m_MainCamera, once per frame in Update. SlideCharge reduces a
 * swipe to its main direction. isEnlarge compares the finger spread in this frame with the
 * positions saved from the last pinch frame. Sideways rotation is gated by the target's yaw and by
 * the left and right flags, which the end of each Update works out for the next frame. Three
 * static flags, shared by every instance, switch whole gestures off.
 */
using UnityEngine;

public class AssYangShiShuangFengGanShe_FingerCtrl3DModel : MonoBehaviour
{
    /// <summary>
    /// This is static, so once any instance sets it, every instance skips left/right swipes. Start
    /// only ever turns these flags on, copying them from the paired inspector fields.
    /// </summary>
    public static bool m_LeftRightIsNoUse = false;
    public bool m_LeftRightNoUse = false;
    public static bool m_UpDownIsNoUse = false;
    public bool m_UpDownNoUse = false;
    public static bool m_MaxMinIsNoUse = false;
    public bool m_MaxMinNoUse = false;

    /// <summary>
    /// Half-width of a yaw band centred on 50 degrees. With 40 the ends are 10 and 90, the same
    /// limits the swipe checks use.
    /// </summary>
    public float rotateRange = 40;

    #region use
    public Transform target;
    /// <summary>
    /// Each touch frame overwrites these with the raw axis deltas, so the angles Start stores here
    /// are not used for rotation.
    /// </summary>
    private float x = 0.0f;
    private float y = 0.0f;
    #endregion

    public Camera m_MainCamera;
    public float sizeTime = 0.03f;

    /// <summary>
    /// Finger positions from the previous pinch frame. They start at zero, so the first pinch frame
    /// is compared against zero spread and counts as spreading.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    /// <summary>
    /// Update sets left when yaw is within 5 degrees of the band's low end and right when it is
    /// near the high end. These flags let a swipe keep rotating where the fixed 90/10 checks would
    /// stop it.
    /// </summary>
    private bool left;
    private bool right;

    /// <summary>
    /// Start and every Update apply this as orthographicSize. Nothing in this class changes it, and
    /// it only has an effect on an orthographic camera.
    /// </summary>
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2;

    public float m_Left = 2;
    public float m_Right = 2;
    public float m_Up = 2;
    public float m_Down = 2;

    public float m_MaxDown = 50;
    public float m_MinDown = 25;


    void Start()
    {
        if (m_LeftRightNoUse) m_LeftRightIsNoUse = true;
        if (m_UpDownNoUse) m_UpDownIsNoUse = true;
        if (m_MaxMinNoUse) m_MaxMinIsNoUse = true;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

        // Make the rigid body not change rotation   
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }

    private void Update()
    {
        #region 单点触控
        // Only exactly one finger counts here; two or more fall through to the pinch block.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                if (!m_LeftRightIsNoUse)
                {
                    // SlideCharge returns null when both axes are equal, which matches no case, so
                    // that frame does nothing.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            // A left swipe turns by +m_Right about world up while yaw is under 90.
                            // eulerAngles reports 0 to 360, so a yaw just below 0 reads near 360
                            // and blocks the turn unless left is set.
                            if (target.transform.rotation.eulerAngles.y < 90 || left)
                            {
                                target.RotateAround(target.position, Vector3.up, m_Right);
                            }
                            break;
                        case "right":
                            if (target.transform.eulerAngles.y > 10 || right)
                            {
                                target.RotateAround(target.position, Vector3.up, -m_Left);
                            }
                            break;
                        default: break;
                    }
                }

                if (!m_UpDownIsNoUse)
                {
                    switch (SlideCharge(x, y))
                    {
                        case "up":
                            // Pitch turns about Vector3.left with no limit, so an up swipe with
                            // m_Up 2 turns 2 degrees every frame.
                            target.RotateAround(target.position, Vector3.left, -m_Up);
                            break;
                        case "down":
                            target.RotateAround(target.position, Vector3.left, m_Down);
                            break;
                        default: break;
                    }
                }

            }
        }
        #endregion

        #region 多点触控

        if (!m_MaxMinIsNoUse)
        {
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 tempPosition1 = Input.GetTouch(0).position;
                    Vector2 tempPosition2 = Input.GetTouch(1).position;
                    // -1 means the fingers moved closer, and the field of view then grows one
                    // degree per frame. Because the check is <=, a value of 50 can still step to
                    // 51.
                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                    {
                        if (m_MainCamera.fieldOfView <= m_MaxDown)
                        {
                            m_MainCamera.fieldOfView++;
                        }
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {
                        // Spreading the fingers narrows the view. With m_MinDown 25 the value can
                        // step from 25 down to 24 before it stops.
                        if (m_MainCamera.fieldOfView >= m_MinDown)
                        {
                            m_MainCamera.fieldOfView--;
                        }
                    }
                    // These are saved only on frames where a finger moved, so the next comparison
                    // uses the last moving frame.
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
            }
        }

        #endregion


        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

        // These flags are worked out after this frame's rotation and read on the next frame. With
        // rotateRange 40, a yaw of 12 gives |12-10| = 2 < 5, so left becomes true.
        if (Mathf.Abs(target.transform.eulerAngles.y - (50 - rotateRange)) < 5.0f)
        {
            left = true;
        }
        else
        {
            left = false;
        }
        if (Mathf.Abs(target.transform.eulerAngles.y - (50 + rotateRange)) < 5.0f)
        {
            right = true;
        }
        else
        {
            right = false;
        }
    }

    /// <summary>
    /// Compares squared distances, since only which one is larger matters. Returns 1 when the gap
    /// grew, -1 when it shrank and 0 when it is unchanged.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        var length1 =
             (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        var length2 =
         (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (length1 < length2)
        {
            //放大手势  
            return 1;
        }
        if (length1 > length2)
        {
            //缩小手势  
            return -1;
        }
        return 0;
    }


    /// <summary>  
    /// 触摸滑动方向判断  
    /// </summary>  
    private string SlideCharge(float x, float y)
    {
        // The axis with the larger magnitude decides the direction. Winning means that value is
        // nonzero, so one of the inner branches always returns.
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

    /// <summary>
    /// Button step that turns by -m_Left while yaw is above 50-rotateRange (10 by default) or the
    /// right flag is set.
    /// </summary>
    public void big()
    {
        if (target.transform.eulerAngles.y > 50 - rotateRange || right)
        {
            target.RotateAround(target.position, Vector3.up, -m_Left);
        }
    }
    /// <summary>
    /// The opposite step: turns by +m_Right while yaw is below 50+rotateRange (90 by default) or
    /// the left flag is set.
    /// </summary>
    public void small()
    {
        if (target.transform.rotation.eulerAngles.y < 50 + rotateRange || left)
        {
            target.RotateAround(target.position, Vector3.up, m_Right);
        }
    }
}
