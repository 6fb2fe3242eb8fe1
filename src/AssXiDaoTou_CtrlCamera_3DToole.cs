/*
 * Lets a user orbit and slide a target object, and zoom a camera, with the mouse or a single
 * touch. Every frame, Update runs CheakMouseSliding, which turns horizontal mouse drags into
 * fixed-step rotations of target around target2. It then runs Scale, which folds the scroll wheel
 * into the camera's field of view. Finally, SlideCharge sorts a single moving touch into left or
 * right rotations or up or down slides. Start captures the target's starting pose, which bounds
 * the slides and is restored by fuwei.
 */
using UnityEngine;
using EasyAR;

public class AssXiDaoTou_CtrlCamera_3DToole : MonoBehaviour {

    public float sizeTime = 0.03f;

    public Transform target;
    public Transform target2;
    public Camera m_MainCamera;

    public float size = 1.5f;
    public float maxSize = 1.3f;
    public float minSize = 2f;

    /// <summary>
    /// Degrees turned per frame while dragging, whatever the pointer's distance; e.g. m_Left 2 held
    /// through 30 frames of leftward motion turns 60 degrees.
    /// </summary>
    public float m_Left = 2f;
    public float m_Right = 2f;
    public float m_Up = 2f;
    public float m_Down = 2f;

    public float m_MaxDown = 50f;
    public float m_MinDown = 25f;

    Vector2 firstTouch = Vector2.zero;
    Vector2 secondTouch = Vector2.zero;

    Vector3 vectionpos;
    Quaternion rota;

    private float x;  // 相机绕着Y轴（左右方向）旋转的角度
    private float y;  // 相机绕着X轴（上下方向）旋转的角度

    Vector3 targettf;
    public float ratioSmoothShangXia = 0.2f;
    public float ratioSmoothZuoYou = 0.2f;

    Vector2 oldPosition1;
    Vector2 oldPosition2;

    public float ScaleSpeed = 5;
    public float height;
    public float moveradio;

    private Vector3 angles;

    public float minShang = -10;
    public float maxXia = 80;


    private bool mMouseCtrlFaMa;

    private static float shangXiaBase;
    private static float shangXiaTemp;

    private static float zuoYouBase = 0;
    private static float zuoYouTemp;

    private static float degreeZuoYou;

    private static float degreeShangXia;

    private static float degreeZuoYouBase;

    private static float degreeShangXiaBase;

    public bool ScaleFanZhuang;
    private float CamFieldOfViewTemp;

    public float CamFieldOfViewBase = 60;
    public float MaxFieldOfField = 50;
    public float MinFieldOfField = 25;

    private float fov;
    public float FovPrime;

    public Vector3 rotateBase;

    public bool CanDO = true;




    void Start ()
    {
        // targettf anchors the slide band used by the up and down cases, while vectionpos and rota
        // are kept for fuwei; all three come from the pose before any input.
        targettf = target.transform.position;
        vectionpos = target.transform.position;

        angles = target.transform.eulerAngles;
        rota = target.transform.rotation;
        // Update overwrites x and y with axis deltas on the first moving touch, so these angles
        // last only until then.
        x = angles.y;
        y = angles.x;
       
        if (m_MainCamera!=null)
        {
            // orthographicSize only matters for an orthographic camera, whereas Scale drives
            // fieldOfView, which only matters for a perspective one.
            m_MainCamera.orthographicSize = size;
        }

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }



    void CheakMouseSliding()
    {
        if (Input.GetMouseButtonDown(0))
        {
            firstTouch =
                new Vector2(Input.mousePosition.x,
                Input.mousePosition.y);
        }

        if (Input.GetMouseButton(0))
        {
            secondTouch =
                new Vector2(Input.mousePosition.x,
                Input.mousePosition.y);

            // Only the sign of the x change since the previous frame picks the step; a frame with
            // no horizontal movement calls none of these methods.
            if (secondTouch.x < firstTouch.x)
            {
                FaMaLeft();
            }
            else if (secondTouch.x > firstTouch.x)
            {
                FaMaRight();
            }
            else if (secondTouch.x > firstTouch.x)
            {
                FaMaUp();
            }
            else if (secondTouch.x > firstTouch.x)
            {
                FaMaDown();
            }
            firstTouch = secondTouch;
        }
    }

    void FaMaLeft()
    {
        target.RotateAround(target2.position, Vector3.up, m_Left);
      
    }

    void FaMaRight()
    {
        target.RotateAround(target2.position, Vector3.up, -m_Right);
    }


    void FaMaUp()
    {
        // Translate moves along the target's own x axis, while the limit is checked on world x;
        // when the two line up, height 1, moveradio 1 and start x 0 keep stepping 0.03 until x
        // reaches 1, so the last step can overshoot by up to 0.03.
        if (target.transform.position.x < (targettf.x + height))
        {
            target.Translate(new Vector3(0.03f * moveradio, 0, 0));
        }
    }

    void FaMaDown()
    {
        if (target.transform.position.x > (targettf.x - height))
        {         
            target.Translate(new Vector3(-0.03f * moveradio, 0, 0));
        }
    }

    void Scale()
    {
        if (m_MainCamera != null)
        {
            if (ScaleFanZhuang)
            {
                CamFieldOfViewTemp += Input.GetAxis("Mouse ScrollWheel") * ScaleSpeed;
            }
            else
            {
                CamFieldOfViewTemp -= Input.GetAxis("Mouse ScrollWheel") * ScaleSpeed;
            }

            // CamFieldOfViewTemp is not clamped itself; with base 60, min 25 and max 50, one 0.1
            // wheel notch at ScaleSpeed 5 with ScaleFanZhuang false makes the offset -0.5, giving
            // 59.5, which is still clamped to 50.
            fov = CamFieldOfViewBase + CamFieldOfViewTemp;
            fov = Mathf.Clamp(fov, MinFieldOfField, MaxFieldOfField);
            m_MainCamera.GetComponent<Camera>().fieldOfView = fov;
        }
    }

    private void Update()
    {
        CheakMouseSliding();

        Scale();

        // Touch input reads the legacy Mouse X and Mouse Y axes rather than the touch's own delta,
        // and only while exactly one finger is down.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) //滑动屏幕
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "left":
                        target.RotateAround(target2.position, Vector3.up, m_Left);
                        break;
                    case "right":
                        target.RotateAround(target2.position, Vector3.up, -m_Right);
                        break;
                    case "up":
                        // Same bounded slide as FaMaUp and FaMaDown, repeated for the touch path.
                        if (target.transform.position.x < (targettf.x + height))
                        {
                            target.Translate(new Vector3(0.03f*moveradio, 0, 0));
                        }
                        break;
                    case "down":
                        if (target.transform.position.x > (targettf.x - height))
                        {
                            target.Translate(new Vector3(-0.03f * moveradio, 0, 0));
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 判断是否是放大
    /// 0前后没变化,-1缩放前大,1放大
    /// 
    /// </summary>
    /// <param name="oP1">Last frame 上一阵第一根手指位置.</param>
    /// <param name="oP2">Last frame 上一阵第二根手指位置.</param>
    /// <param name="nP1">New frame 转变后的第一根手指位置.</param>
    /// <param name="nP2">New fram 转变后的第二根手指位置.</param>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

        // Exact float comparison: fingers 100 px apart last frame and 120 px now give leng1 <
        // leng2 and return 1; only an unchanged distance returns 0.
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
            //此时有两种可能  
            //1、一个手指也没动  
            //2、两个手指同时向外侧移动或同时向相同方向移动，此两种操作不会改变触摸两点间的距离  
            return 0;
        }
    }

    /// <summary>
    /// Picks the dominant axis, then its sign; e.g. x -0.3, y 0.1 gives left, and x 0.1, y 0.4
    /// gives up.
    /// </summary>
    string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0f)
            {
                return "left";
            }
            else if (x > 0f)
            {
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0f)
            {
                return "down";
            }
            else if (y > 0f)
            {
                return "up";
            }
        }
        // Equal magnitudes, including no movement at all, return null, which the switch in Update
        // sends to default and ignores.
        return null;
    }

    public void targetPosClear()
    {
        // Scale rewrites fieldOfView in every Update while m_MainCamera is set, so this one-degree
        // widening holds only until the next frame.
        m_MainCamera.fieldOfView += 1;
    }

    public void fuwei()
    {
        // Restores only the pose captured in Start; the zoom offset in CamFieldOfViewTemp is left
        // as it is.
        target.transform.position = vectionpos;
        target.transform.rotation = rota;
    }
}
