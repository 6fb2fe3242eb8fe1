/*
 * Lets touch gestures turn, pan or zoom a view. A one-finger swipe either rotates target in
 * 5-degree steps or, when canMove is set and Camtg exists, moves Camtg by small steps, and a
 * two-finger pinch changes size. Every frame size is applied either as target's uniform scale
 * (isQiuFa) or as the main camera's orthographic size. OnEnable restores preset poses and sizes
 * each time the object is enabled, using the target rotation saved once in Awake.
 */
using UnityEngine;

public class AssHuaFaJiHe_BallValveGesture : MonoBehaviour
{
    Vector3 pos;
    Quaternion Qua;
    /// <summary>
    /// Amount size changes in each frame while a pinch is moving.
    /// </summary>
    public float sizeTime = 0.02f;
    public float size = 1f;
    /// <summary>
    /// By the checks in Update, maxSize is the floor below which size is not decreased and minSize
    /// the ceiling above which it is not increased. With the defaults size stays near 0.8 to 1.5
    /// and may overshoot by one sizeTime step, e.g. 0.81 becomes 0.79. A size set above minSize,
    /// such as 360, can only shrink.
    /// </summary>
    public float maxSize = 0.8f;
    public float minSize = 1.5f;
    public bool canBigger = true;//判断是否放大
    public Transform target; 
    float x;
    float y;
    Vector3 scale;
    public bool canReset;
    public bool canMove;//判断是否可以改变目标的位置与拉伸
    /// <summary>
    /// Touch positions from the previous pinch frame, compared with the current ones to tell
    /// spreading from pinching.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;
    public GameObject Camtg;
    /// <summary>
    /// Flips the sign of every Camtg step, so the same swipe moves the camera the opposite way.
    /// </summary>
    public bool moveDirection;//判断方向
    public bool isQiuFa;
    public bool is813;
    public bool is813scale;
    /// <summary>
    /// Per-direction multipliers on the 0.01 camera step; mleft 2 moves Camtg 0.02 units per frame
    /// on a left swipe.
    /// </summary>
    public float mleft = 1f;
    public float mright = 1f;
    public float mup = 1f;
    public float mdown = 1f;
    public bool isQiu3d = true;
    float sizabackup;
    Quaternion qiufaQua;
    // Use this for initialization
    Quaternion qua8;
    /// <summary>
    /// Awake runs before OnEnable, so qua8 holds target's starting rotation before OnEnable first
    /// restores it.
    /// </summary>
    private void Awake()
    {
        sizabackup = size;
        if (target)
        {
            qua8 = target.transform.rotation;
        }
    }
    private void OnEnable()
    {

        if (canReset)
        {
            // Puts this object back to a fixed pose and a 1.5 scale each time it is enabled.
            transform.position = new Vector3(0.3f, -0.3f, -4f);
            transform.rotation = Quaternion.Euler(16f, 225f, 13f);
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }
        
        //3d
        if (isQiuFa)
        {
            if (isQiu3d)
            {
                // size must be reset together with the scale, because Update writes size back onto
                // target every frame and would otherwise undo the new scale.
                target.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                size = 1.3f;
                target.transform.rotation = qua8;
            }
            else
            {//2d
                if (is813scale)
                {
                    target.transform.localScale = new Vector3(360, 360, 360);
                    size = 360;
                }
                else
                {
                    size = 1f;
                    target.transform.localScale = new Vector3(1f, 1f, 1f);
                    print("2d");
                }

            }
            // Restores the saved rotation whether or not the 3D branch above already did.
            if(is813)
            {
                target.transform.rotation = qua8;
            }
        }
    }
    void Start()
    {
        // x and y are overwritten by axis input before Update reads them.
        x = transform.eulerAngles.y;
        y = transform.eulerAngles.x;
        if (!isQiuFa)
        {
            // Applies the starting size before the first Update so the orthographic camera starts
            // at size.
            Camera.main.orthographicSize = size;
        }
        //设置不让他旋转
        if (GetComponent<Rigidbody>())
        {
            // Keeps physics from rotating this object while gestures drive it.
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1)  //判断单点触控
        {
            // Only frames where the finger moved count; a resting finger neither rotates nor pans.
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // A null result from SlideCharge matches no case, so nothing happens that frame.
                switch (SlideCharge(x, y))
                {

                    case "left":
                        if (canMove && Camtg)//如果存在相机则改变相机位置 达到视角变大
                        {
                            if (moveDirection)
                            {
                                // Translate moves along Camtg's own local axes, 0.01 units per
                                // frame scaled by mleft.
                                Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mleft, 0, 0));
                            }
                        }
                        else
                        {
                            // Turns target 5 degrees per moved frame about the world up axis
                            // through its own position, so it spins in place rather than orbiting.
                            target.RotateAround(target.position, Vector3.up, 5);
                        }
                        break;
                    case "right":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mright, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mright, 0, 0));
                            }

                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.up, -5);
                        }
                        break;
                    case "up":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mup, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mup, 0));
                            }
                        }
                        else
                        {
                            // Vertical swipes rotate about the world left axis, -5 degrees for up
                            // and 5 for down.
                            target.RotateAround(target.position, Vector3.left, -5);
                        }
                        break;
                    case "down":
                        if (canMove && Camtg)
                        {
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mdown, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mdown, 0));
                            }
                        }
                        else
                        {
                            target.RotateAround(target.position, Vector3.left, 5);
                        }
                        break;

                }
            }
        }
        if (Input.touchCount > 1)  //判断多点触控
        {


            // Either finger moving counts, so dragging one finger while the other rests still
            // zooms.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) //判断是否进行了移动
            {
                if (canBigger)
                {
                    var tempPosition1 = Input.GetTouch(0).position;
                    var tempPosition2 = Input.GetTouch(1).position;

                    // -1 means the fingers moved closer: camera mode raises the orthographic size
                    // so more of the scene shows, scale mode shrinks target.
                    if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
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

                    else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                    {
                        // 1 means the fingers spread apart: camera mode lowers the orthographic
                        // size, scale mode enlarges target. Equal distances (0) change nothing.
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

                    // Saved on each moved pinch frame so the next comparison is against this
                    // frame.
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
            }
        }

        if (isQiuFa)
        {//球阀
            // Applied every frame, so while isQiuFa is set size alone decides target's scale and a
            // scale set elsewhere is overwritten.
            target.localScale = new Vector3(size, size, size);
        }
        else if (!isQiuFa)
        {//电磁阀
            Camera.main.orthographicSize = size;
        }

    }

    /// <summary>
    /// Changes size by one sizeTime step without the bounds checks used for pinches.
    /// </summary>
    public void MoveBttest()//测试
    {
        size += sizeTime;
    }
    public void MoveBttest2()
    {
        size -= sizeTime;
    }


    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        // Squared distances keep the same order as real distances, so no square root is needed;
        // old touches (0,0),(3,4) give 25 and new (0,0),(6,8) give 100, so the result is 1.
        float oDistance = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float nDistance = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (oDistance < nDistance)
        {
            return 1;
        }
        else if (oDistance > nDistance)
        {
            return -1;
        }
        else
            return 0;
    }

    //判断滑动方向
    string SlideCharge(float x, float y)
    {
        // Picks the axis with the larger magnitude: x -0.5, y 0.2 gives "left"; equal magnitudes,
        // including both zero, give null.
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
