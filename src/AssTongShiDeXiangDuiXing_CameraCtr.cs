/*
 * Pans and zooms a perspective camera by touch. A one-finger swipe, classified by SlideCharge,
 * moves the camera along its own x or y axis, kept within height units of its starting world
 * position. A two-finger pinch, judged by isEnlarge against the last stored finger spacing,
 * changes size, which every Update writes into fieldOfView. Start records the starting position
 * that bounds all panning, so it must run before the first swipe.
 */
using UnityEngine;

public class AssTongShiDeXiangDuiXing_CameraCtr : MonoBehaviour
{

    /// <summary>
    /// 相机Tag
    /// </summary> 
    public Transform target;
    public Camera m_MainCamera;
    // 相机初始位置初始化坐标 x,y
    private float x, y;
    private Vector3 camertf;
    // 缩放前 两指的初始位置
    private Vector2 oldPosition1, oldPosition2;
    //光标漂移时间
    public float sizeTime = 0.4f;
    // 摄像机默认视野大小
    public float size = 45;
    // 最大视野值 备用
    public float maxSize = 40;
    //最小视野值
    public float minSize = 50;


    public float movespeed = 1f;

    public float wide = 5;
    public float height = 5;
    public float radio = 0.5f;
    // Use this for initialization
    void Start()
    {
        // m_MainCamera is read here before the null check below, so it must be assigned. camertf
        // keeps the starting world position as the centre of the pan limits.
        camertf = m_MainCamera.transform.position;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            // Start writes orthographicSize, but Update drives fieldOfView, so size acts as a
            // field of view in degrees.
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
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                switch (SlideCharge(x, y))
                {
                    case "left":
                        // A left swipe moves +movespeed along the camera's own x axis, while the
                        // limit is tested on world x. The horizontal checks keep world x near
                        // camertf.x ± height, which is 5 by default.
                        if (m_MainCamera.transform.position.x < camertf.x + height)
                        {
                            m_MainCamera.transform.Translate(new Vector3(movespeed, 0, 0));
                        }
                         
                        break;
                    case "right":

                        if (m_MainCamera.transform.position.x > camertf.x - height)
                        {
                            m_MainCamera.transform.Translate(new Vector3(-movespeed, 0, 0));
                        }
                        
                        break;
                    case "up":
                        // Vertical steps are movespeed * radio, 0.5 with the defaults, and world y
                        // stays near camertf.y ± height. Each check runs before its step, so the
                        // camera may stop one step past the limit.
                        if (m_MainCamera.transform.position.y > camertf.y-height)
                        {
                            m_MainCamera.transform.Translate(new Vector3(0, -movespeed * radio, 0));
                        }
                        break;
                    case "down":
                        if (m_MainCamera.transform.position.y < camertf.y + height)
                        {
                            m_MainCamera.transform.Translate(new Vector3(0, movespeed * radio, 0));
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
                // Closing the fingers raises the field of view toward minSize 50, zooming out.
                // Spreading them lowers it toward maxSize 40, zooming in, by 0.4 degrees per frame
                // with the defaults.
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
                // These are stored only while two fingers move, so a new pinch first compares
                // against the previous pinch's last positions.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;

            }
        }

        if (m_MainCamera != null)
        {
            m_MainCamera.fieldOfView = size;
        }
    }

    /// <summary>
    /// Returns 1 when the new finger pair is farther apart than the old pair, -1 when closer, and 0
    /// when equal.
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
        // Ties, including zero movement, return null, which the switch in Update ignores.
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
