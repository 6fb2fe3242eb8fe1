/*
 * Touch controls for a target and camera: a one-finger drag rotates target about its own position,
 * and a two-finger pinch changes the camera's field of view by one degree per moved frame. The
 * three static flags switch off left/right rotation, up/down rotation or pinch zoom for every
 * instance at once. Every frame, the camera's orthographic size is reset to size.
 */
using UnityEngine;

public class CtrlCamera_3DToole : MonoBehaviour
{

    public static bool m_UpDownIsNoUse;
    public static bool m_MaxMinIsNoUse;
    public static bool m_LeftRightIsNoUse=false;

    public Transform target;
    public Camera m_MainCamera;
    public float sizeTime = 0.03f;
    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2f;

    public float m_Left = 2f;
    public float m_Right = 2f;
    public float m_Up = 2f;
    public float m_Down = 2f;

    public float m_MaxDown = 50f;
    public float m_MinDown = 25f;


    float x, y;

    /// <summary>
    /// Finger positions from the last pinch frame in which a finger moved. Both start at (0,0), so
    /// the first pinch compares against a distance of 0 and reads as spreading.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    void Start()
    {

        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
            m_MainCamera.orthographicSize = size;

        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;

    }
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");


                if (m_LeftRightIsNoUse == false)
                {
                    switch (SlideCharge(x, y))
                    {
                        case "left":
                            // A left drag turns by -m_Left degrees about world up and a right drag
                            // by +m_Right; with the default of 2, each moved frame turns 2
                            // degrees.
                            target.RotateAround(target.position, Vector3.up, -m_Left);
                            break;
                        case "right":
                            target.RotateAround(target.position, Vector3.up, m_Right);
                            break;
                    }
                }



                // SlideCharge is evaluated again here. A drag yields only one direction, so at
                // most one of the two switches rotates in a given frame.
                if (m_UpDownIsNoUse == false)
                {

                    switch (SlideCharge(x, y))
                    {

                        case "up":
                            target.RotateAround(target.position, Vector3.left, -m_Up);
                            break;

                        case "down":
                            target.RotateAround(target.position, Vector3.left, m_Down);
                            break;
                    }
                }
            }

        }


        if (m_MaxMinIsNoUse == false)
        {

            //多个手指实现放大缩小
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 newPosition1 = Input.GetTouch(0).position;
                    Vector2 newPosition2 = Input.GetTouch(1).position;
                    // Growing finger distance returns 1 and narrows the view; shrinking distance
                    // returns -1 and widens it. Each bound is checked before the step, so with
                    // m_MaxDown 50 the view can reach 51, and with m_MinDown 25 it can reach 24.
                    if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == -1)
                    {
                        if (m_MainCamera.fieldOfView <= m_MaxDown)
                            m_MainCamera.fieldOfView++;
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1)
                    {
                        if (m_MainCamera.fieldOfView >= m_MinDown)
                            m_MainCamera.fieldOfView--;
                    }
                    // Positions are stored only on frames where a finger moved, so the next
                    // comparison is against the last moving pair.
                    @oldPosition1 = newPosition1; oldPosition2 = newPosition2;
                }
            }
        }


        if (m_MainCamera != null)
            m_MainCamera.orthographicSize = size;
    }

    /// <summary>
    /// Compares squared distances, since only which one is larger matters. Equal distances return
    /// 0, which causes no zoom.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {//传入4个xy坐标，前两个是旧的位置，后两个是新的位置
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {
            //放大手势
            return 1;
        }
        else
        {
            if (leng1 > leng2)
            {
                //缩小手势
                return -1;
            }
            else
            {
                //不成立
                return 0;
            }
        }
    }


    /// <summary>
    /// Returns null when |x| equals |y|, including when both are zero, so no case in the callers'
    /// switches matches and nothing rotates.
    /// </summary>
    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {//左右

            if (x < 0)
            {
                return "left";//左
            }
            else if (x > 0)
            {
                return "right";//右
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {

            if (y < 0)
            {
                return "down";//下
            }
            else if (y > 0)
            {
                return "up";//上
            }
        }
        return null;
    }
}
