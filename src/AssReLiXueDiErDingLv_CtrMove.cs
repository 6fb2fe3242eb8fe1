/*
 * Drives a touch-controlled orthographic camera. A one-finger drag is sorted by SlideCharge into a
 * direction. Sideways swipes orbit the camera around RotateObj and turn one and one2 by the same
 * step. Vertical swipes nudge the camera along its own y axis within local-y limits. A two-finger
 * drag is compared with the last stored finger spacing by isEnlarge to grow or shrink size, which
 * Update writes into orthographicSize at the end of every frame. The public rotate methods apply
 * fixed-size versions of these moves.
 */
using UnityEngine;

public class AssReLiXueDiErDingLv_CtrMove : MonoBehaviour
{

    public Animator CoreAni;
    /// <summary>
    /// 相机Tag
    /// </summary> 
    public Transform target;
    public Camera m_MainCamera;
    public GameObject CameraParent;
    public GameObject RotateObj;

    public GameObject one;
    public GameObject one2;
    // 相机初始位置初始化坐标 x,y
    private float x, y;
    // 缩放前 两指的初始位置
    private Vector2 oldPosition1, oldPosition2;
    //光标漂移时间
    public float sizeTime = 0.03f;
    // 摄像机默认视野大小
    public float size = 1.5f;
    // 最大视野值 备用
    public float maxSize = 1.3f;
    //最小视野值
    public float minSize = 2f;


    /// <summary>
    /// 相机左移
    /// </summary>
    public float m_Left = 5f;

    /// <summary>
    /// 相机右移
    /// </summary>
    public float m_Right = 5f;

    /// <summary>
    /// 上移最大距离
    /// </summary>
    public float m_UpMax = 6;

    /// <summary>
    /// 下移最小距离
    /// </summary>
    public float m_DownMax = 4;

    /// <summary>
    /// 相机复位大小
    /// </summary>
    public float normalSize = 49.1f;

    // Use this for initialization
    void Start()
    {

        // The Animator is switched off at start, so CoreAni plays nothing until something enables
        // it again.
        CoreAni.enabled = false;


        // x and y are seeded from this object's rotation, but Update overwrites both with axis
        // deltas before reading them.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;
        }
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }


    }
    /// <summary>
    /// This is a plain private method, not a Unity message, so it runs only when called. It
    /// disables CoreAni and resets size to normalSize, which the next Update pushes into
    /// orthographicSize.
    /// </summary>
    private void Enable()
    {
        CoreAni.enabled = false;
        size = normalSize;
    }

    // Update is called once per frame
    void Update()
    {

        // With exactly one finger this swipe block runs; with two or more only the pinch block
        // below runs.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");

                // SlideCharge returns null when both deltas have equal size, including both zero,
                // so the switch falls to default and nothing moves that frame.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        // 以y轴为轴去旋转
                        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, -1 * m_Left);
                        // one and one2 spin about their own up axis by the same angle the camera
                        // orbits: m_Left degrees per frame, 5 by default.
                        one.transform.Rotate(Vector3.up, -1 * m_Left);
                        one2.transform.Rotate(Vector3.up, -1 * m_Left);
                       
                        break;
                    case "right":
                        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, 1 * m_Right);
                        one.transform.Rotate(Vector3.up, 1 * m_Right);
                        one2.transform.Rotate(Vector3.up, 1 * m_Right);
                        break;
                    case "up":
                        // "up" lowers the camera by 0.03 per frame while its local y is above
                        // m_DownMax. The check runs before the step, so y can end up to one step
                        // past the limit.
                        if (m_MainCamera.transform.localPosition.y > m_DownMax)
                        {
                                m_MainCamera.transform.Translate(new Vector3(0, -0.03f, 0));
                            print(m_MainCamera.transform.localPosition.y);
                        }
                        break;
                    case "down":
                        // "down" raises it by only 0.003 per frame, a tenth of the "up" step,
                        // while local y is below m_UpMax.
                        if (m_MainCamera.transform.localPosition.y < m_UpMax)
                        {
                                m_MainCamera.transform.Translate(new Vector3(0, 0.003f, 0));
                            print(m_MainCamera.transform.localPosition.y);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                // Fingers closing (-1) grow size toward minSize, which zooms out; spreading (1)
                // shrinks it toward maxSize, which zooms in. With size 1.5 and sizeTime 0.03, one
                // pinch frame gives 1.53 and one spread frame gives 1.47. The bound is checked
                // before the step, so size can pass it by up to one step.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (size < minSize)
                    {
                        size = size + sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (size > maxSize)
                    {
                        size = size - sizeTime;
                    }
                }
                // The old positions are stored only while two fingers move. The first frame of a
                // new pinch therefore compares against the positions left by the previous pinch,
                // or against zero on the very first one.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;

            }
        }
        if (m_MainCamera != null)
        {
            // size is written to orthographicSize every frame, as in Start.
            m_MainCamera.orthographicSize = size;
        }
    }

    /// <summary>
    /// Returns 1 if the new pair of points is farther apart, -1 if closer, and 0 if equal. For
    /// example, old (0,0),(3,4) has spacing 5 and new (0,0),(6,8) has spacing 10, so the result is
    /// 1.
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


    /// <summary>  
    /// 滑动方向判断  
    /// </summary>  
    /// <returns>滑动方向</returns>  
    /// <param name="x">The x coordinate.</param>  
    /// <param name="y">The y coordinate.</param>  
    private string SlideCharge(float x, float y)
    {
        // The axis with the larger absolute delta wins. For example, x=-0.4, y=0.1 gives "left",
        // and a negative y on the vertical axis gives "down".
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
    /// Each call raises the camera 0.1 along its own y while local y is below a fixed 6,
    /// independent of m_UpMax.
    /// </summary>
    public void rotate()
    {
        if (m_MainCamera.transform.localPosition.y < 6)
        {
            m_MainCamera.transform.Translate(new Vector3(0, 0.1f, 0));
           

            print(m_MainCamera.transform.localPosition.y);
        }
    }
    /// <summary>
    /// Each call lowers the camera 0.1 while local y is above a fixed 4, independent of m_DownMax.
    /// </summary>
    public void rotate3()
    {
        if (m_MainCamera.transform.localPosition.y > 4)
        {
            m_MainCamera.transform.Translate(new Vector3(0, -0.1f, 0));


            print(m_MainCamera.transform.localPosition.y);
        }
    }

    /// <summary>
    /// The camera always orbits -10 degrees, while one and one2 turn -2 * m_Left degrees. The two
    /// match only while m_Left is 5.
    /// </summary>
    public void rotate2()
    {

        m_MainCamera.transform.RotateAround(RotateObj.transform.position, Vector3.up, -10);
        one.transform.Rotate(Vector3.up, -2 * m_Left);
        one2.transform.Rotate(Vector3.up, -2 * m_Left);

    }
}
