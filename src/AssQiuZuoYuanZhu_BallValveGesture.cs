/*
 * Turns one-finger swipes and two-finger pinches into view changes for a target object. Each frame
 * Update sorts a single moving touch into one of four directions with SlideCharge. It then either
 * rotates target about its own position or, when canMove is set and Camtg exists, slides Camtg
 * sideways or up and down. A pinch compares finger spacing with the previous frame through
 * isEnlarge and nudges size by sizeTime. Size is then written either to target's scale (isQiuFa)
 * or to the main camera's orthographic size, and OnEnable and OnDisable put size back to 1.5 so
 * each activation starts from the same zoom.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssQiuZuoYuanZhu_BallValveGesture : MonoBehaviour
{
    Vector3 pos;
    Quaternion Qua;
    Vector3 scale;
    public Transform target;
    public float sizeTime = 0.02f;
    public float size = 1.0f;
    /// <summary>
    /// Size only grows while below minSize and only shrinks while above maxSize, so minSize acts as
    /// the upper bound and maxSize as the lower one; a step can pass a bound once, e.g. 0.81 − 0.02
    /// = 0.79.
    /// </summary>
    public float maxSize = 0.8f;
    public float minSize = 1.5f;
    public bool canBigger = true;
    /// <summary>
    /// Per-frame swipe steps: degrees of rotation for target, or multiplied by 0.003 for the Camtg
    /// translation, so 5 gives 0.015 units per moved frame.
    /// </summary>
    public float mleft = 5f;
    public float mright = 5f;
    public float mup = 5f;
    public float mdown = 5f;
    public bool isQiu3d = true;
    float x;
    float y;
    /// <summary>
    /// Finger positions from the last processed pinch frame; both start at zero, so the first pinch
    /// compares against a spacing of 0 and counts as spreading.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    public bool canReset = false;
    public bool canMove = false;
    public GameObject Camtg;
    public bool moveDirection = false;
    public bool isQiuFa = false;
    float sizabackup;
    Quaternion qiufaQua;
    // Use this for initialization
    void Awake()
    {
        sizabackup = size;
    }

    void OnEnable()
    {
        // The target's scale here uses size as it was before the reset to 1.5 below.
        if (canReset)
        {
            transform.localPosition = new Vector3(0.34f, 0.022f, -0.28f);
            transform.localRotation = Quaternion.identity;
            transform.localScale = new Vector3(1, 1, 1);
            target.transform.localScale = new Vector3(size, size, size);
        }
        else
        {
            transform.position = Vector3.zero;
        }
        // Set after the pose reset, so the next Update applies 1.5 to the camera or to target.
        size = 1.5f;
    }

    void OnDisable()
    {
        print("dis");
        size = 1.5f;
        // Written to the main camera whichever mode is set.
        Camera.main.orthographicSize = size;
        print(size);
    }

    void Start()
    {
        // x and y take the starting angles here but are replaced by axis readings on the first
        // swipe.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            // Freezing rotation stops physics contacts from turning this object.
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    void Update()
    {
        // Exactly one finger: a swipe, whose direction comes from the larger of the two axis
        // readings.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                switch (SlideCharge(x, y))
                {
                    case "left":
                        // Camtg is only moved when it is assigned; otherwise the swipe falls back
                        // to rotating target.
                        if (canMove && Camtg)
                        {
                            // moveDirection flips the sign, e.g. mleft 5 gives −0.015 or +0.015
                            // along Camtg's local x.
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(-0.003f * mleft, 0f, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.003f * mleft, 0f, 0f));
                            }
                        }
                        else
                        {
                            // Rotates target in place about world up by mleft degrees each moved
                            // frame.
                            target.RotateAround(target.position, Vector3.up, mleft);
                        }
                        break;
                    case "right":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.003f * mright, 0f, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.003f * mright, 0f, 0f));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.up, -mright);
                        }


                        break;
                    case "up":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0f, 0.003f * mup, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0f, -0.003f * mup, 0f));
                            }
                        }
                        else
                        {
                            // Up and down spin about world left, up by −mup and down by +mdown, so
                            // they turn opposite ways.
                            target.RotateAround(target.position, Vector3.left, -mup);
                        }

                        break;
                    case "down":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0f, -0.003f * mdown, 0f));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0f, 0.003f * mdown, 0f));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, mdown);
                        }

                        break;
                    default:
                        break;
                }
            }
        }
        // Two or more fingers: only the first two are read, and only when one of them moved this
        // frame.
        if (Input.touchCount > 1)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (canBigger)
                {
                    Vector2 nP1 = Input.GetTouch(0).position;
                    Vector2 nP2 = Input.GetTouch(1).position;
                    // -1 means the fingers drew together. Without isQiuFa this raises the
                    // orthographic size (a wider view); with isQiuFa it lowers target's scale;
                    // both make the object look smaller.
                    if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == -1)
                    {
                        if (!isQiuFa)
                        {
                            if (size < minSize)
                            {
                                size += sizeTime;
                            }

                        }
                        else
                        {
                            if (size > maxSize)
                            {
                                size -= sizeTime;
                            }
                        }
                    }
                    else if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == 1)
                    {
                        if (!isQiuFa)
                        {
                            if (size > maxSize)
                            {
                                size -= sizeTime;
                            }

                        }
                        else
                        {
                            if (size < minSize)
                            {
                                size += sizeTime;
                            }

                        }

                    }
                    // Stored only when canBigger is set, so the next pinch frame is compared with
                    // this frame's positions.
                    oldPosition1 = nP1;
                    oldPosition2 = nP2;
                }

            }

        }
        // Size is pushed out every frame, so changes from pinches or MoveBttest take effect here.
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }
        else if (!isQiuFa)
        {
            Camera.main.orthographicSize = size;
        }

    }

    /// <summary>
    /// One zoom step from outside: size rises by sizeTime while under minSize; in isQiuFa mode the
    /// scale is applied at once, otherwise the camera picks it up in Update.
    /// </summary>
    public void MoveBttest()
    {
        if (size < minSize)
        {
            size += sizeTime;
        }
        if (isQiuFa)
        {
            target.transform.localScale = new Vector3(size, size, size);
        }

    }
    public void MoveBttest2()
    {
        // Same turn as one up swipe with mup at 5.
        target.RotateAround(target.position, Vector3.left, -5f);


    }
    /// <summary>
    /// Compares squared spacings, which order the same as real distances without a square root;
    /// e.g. old (0,0),(3,4) gives 25, new (0,0),(6,8) gives 100, so the result is 1.
    /// </summary>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
    {
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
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
    /// Returns null when both readings are equal in size, including both zero, so Update's switch
    /// falls to default and nothing moves.
    /// </summary>
    string SlideCharge(float x, float y)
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
