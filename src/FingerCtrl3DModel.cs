/*
 * Turns touch input into model rotation and camera zoom. A one-finger drag is sorted by its
 * stronger axis into left, right, up or down, and the target turns a fixed number of degrees on
 * each frame the touch moves. A two-finger pinch compares the finger spacing with the previous
 * frame and changes the camera's field of view by one degree per frame. Static flags switch off
 * each gesture for every instance. In Start, any instance with the matching inspector bool sets
 * its flag to true, and this class never sets them back to false.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FingerCtrl3DModel : MonoBehaviour
{
    /// <summary>
    /// Static, so the value is shared by all instances. It is only assigned true here.
    /// </summary>
    public static bool m_LeftRightIsNoUse = false;
    public bool m_LeftRightNoUse;
    public bool m_UpDownNoUse;
    public bool m_MaxMinNoUse;
    public static bool m_UpDownIsNoUse;
    public static bool m_MaxMinIsNoUse;

    public Transform target;
    public Camera m_MainCamera;
    float x, y;
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2.0f;
    public float m_Left = 2;
    public float m_Right = 2;
    public float m_Up = 2;
    public float m_Down = 2;
    Vector2 oldPosition1;
    Vector2 oldPosition2;

    public float m_MaxDown = 50;
    public float m_MinDown = 25;

    // Use this for initialization
    void Start()
    {
        if (m_LeftRightNoUse)
        {
            m_LeftRightIsNoUse = true;
        }
        if (m_UpDownNoUse)
        {
            m_UpDownIsNoUse = true;
        }
        if (m_MaxMinNoUse)
        {
            m_MaxMinIsNoUse = true;
        }
        // x and y are seeded from the current angles, but Update overwrites them with axis deltas
        // before using them.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        if (m_MainCamera != null)
        {
            // orthographicSize only affects orthographic cameras, while the pinch below changes
            // fieldOfView, which affects perspective ones.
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
        //单指触摸。
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");//左右 
                y = Input.GetAxis("Mouse Y");//上下

                print(x + "    00000000   " + y);

                if (!m_LeftRightIsNoUse)
                {
                    // SlideCharge returns one of four direction strings or null. Null and the
                    // vertical directions fall through to default here.
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            // RotateAround about the target's own position spins it in place
                            // around the world up axis.
                            target.RotateAround(target.position, Vector3.up, -m_Left);//向左
                            break;
                        case "right":
                            target.RotateAround(target.position, Vector3.up, m_Right) ;//向右
                            break;
                        default:
                            break;
                    }
                }

                if (!m_UpDownIsNoUse)
                {
                    switch (SlideCharge(x, y))
                    {
                        case "up":
                            // Turning about Vector3.left tilts the model forward or back. Up and
                            // down use separate step sizes, m_Up and m_Down.
                            target.RotateAround(target.position, Vector3.left, -m_Up);//向上
                            break;
                        case "down":
                            target.RotateAround(target.position, Vector3.left, m_Down);//向下
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        //双指触摸。
        if (!m_MaxMinIsNoUse)
        {
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 tempPosition1 = Input.GetTouch(0).position;
                    Vector2 tempPosition2 = Input.GetTouch(1).position;
                    // Example: if the fingers were 100 px apart last frame and are 120 px apart
                    // now, the result is 1 and the field of view drops by one degree (zoom in).
                    // Because the check happens before the step, a value of exactly 25 still steps
                    // to 24.
                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                    {
                        if (m_MainCamera.fieldOfView <= m_MaxDown)
                        {
                            m_MainCamera.fieldOfView += 1;
                        }
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {
                        if (m_MainCamera.fieldOfView >= m_MinDown)
                        {
                            m_MainCamera.fieldOfView -= 1;
                        }
                    }
                    //记住最新的触摸点，下次使用  


                    oldPosition1 = tempPosition1;
                    // The positions start as zero vectors and are only stored on frames where a
                    // touch moved. The first pinch therefore compares against a spacing of 0 and
                    // reads as a spread.
                    oldPosition2 = tempPosition2;

                }
            }
        }

        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }

    }


    /// <summary>
    /// Compares the spacing of the old pair with the new pair. It returns 1 if the spacing grew, -1
    /// if it shrank and 0 if it is unchanged.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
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

    string SlideCharge(float x, float y)
    {
        // Example: x=0.3 and y=-0.1 gives "right". Equal magnitudes, including both zero, fall
        // through to null.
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
