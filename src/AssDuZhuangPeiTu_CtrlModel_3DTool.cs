/*
 * Rotates target with one-finger swipes and zooms m_MainCamera with two-finger pinches. On each
 * frame with a moving single touch, SlideCharge turns the mouse axis deltas into a direction.
 * target is then turned a fixed number of degrees about world up or world left through its own
 * position, either freely when CanRotate is true or only once clock passes 10 seconds after the
 * last enable. Pinches step size by sizeTime between maxSize and minSize, judged by isEnlarge
 * against the previous frame's touch pair, and size is copied to the camera when one is assigned.
 * Awake records the starting angles that OnEnable and Angleback put back.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssDuZhuangPeiTu_CtrlModel_3DTool : MonoBehaviour {

    public Transform target;
    Vector3 angles;

    public float sizeTime = 0.03f;
    public float size = 1.5f;
    /// <summary>
    /// maxSize is the lower bound and minSize the upper bound of size, checked before each step, so
    /// a step can cross the bound: going down from 1.5 by 0.03, 1.32 is still above 1.3 and becomes
    /// 1.29.
    /// </summary>
    public float maxSize = 1.3f;
    public float minSize = 2f;
 
 
    /// <summary>
    /// Degrees turned per frame while a swipe lasts, so 5 at 60 frames per second is 300 degrees
    /// per second.
    /// </summary>
    public float m_Left=5;
    public float m_Right=5;
    public float m_Up=5;
    public float m_Down=5;




    private float x = 0, y = 0;
    private Vector2 oldPosition1, oldPosition2;

    
    //可以旋转
    public bool CanRotate = true;
    /// <summary>
    /// Seconds since the last OnEnable; with CanRotate false, swipes are ignored until it exceeds
    /// 10.
    /// </summary>
    float clock;
   public Camera m_MainCamera;
    
    void Awake()
    {
       // Local Euler angles are recorded before any swipe, and Angleback later assigns them as the
       // world rotation of this transform.
       angles = this.transform.localRotation.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (m_MainCamera != null)
        {
            m_MainCamera.orthographicSize = size;//设置摄像机的视野范围
        }
       
        if (this.GetComponent<Rigidbody>())
        {
            this.GetComponent<Rigidbody>().freezeRotation = true;
        }

    }
    void OnEnable()
    {
        Angleback();
      
        clock = 0;
    }
    void OnDisable()
    {
    }

    /// <summary>
    /// Resets this component's own transform, while swipes turn target, so the two match only when
    /// target is this transform. AssDuZhuangPeiTu_clickmove also calls it when a double click hides
    /// the object.
    /// </summary>
    public void Angleback()
    {
    this.transform.rotation  = Quaternion.Euler(angles);
    }

	// Update is called once per frame
	void Update () {
        
        clock = clock + Time.deltaTime;//计时器
        //单点触摸，水平平移
        if (Input.touchCount == 1)
        {
            //当手指在屏幕上移动

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // A tie or no motion gives null, which falls to default. Left and right turn about
                // world up by +m_Left and -m_Right; up and down turn about world left by -m_Up and
                // +m_Down.
                switch (SlideCharge(x, y))
                {
                  
                        case "left"://往左动
                         if (CanRotate)
                         {
                             target.RotateAround(target.position, Vector3.up, m_Left);
                         }
                         else
                         {
                             if (clock > 10)//10秒后即可更换视角
                             {
                                 target.RotateAround(target.position, Vector3.up, m_Left);
                             }
                         }
                            break;
                        case "right": //往右动
                            if (CanRotate)
                            {
                                target.RotateAround(target.position, Vector3.up, -m_Right);
                            }
                            else
                            {
                                if (clock > 10)//10秒后即可更换视角
                                {    
                                    target.RotateAround(target.position, Vector3.up, -m_Right);
                                }
                            }
                            break;
                        case "up": //往上动
                            if (CanRotate)
                            {
                                target.RotateAround(target.position, Vector3.left, -m_Up);
                            }
                            else
                            {
                                if (clock > 10)//10秒后即可更换视角
                                {
                                    target.RotateAround(target.position, Vector3.left, -m_Up);
                                }
                            }
                            break;

                        case "down": //往下动
                            if (CanRotate)
                            {
                                target.RotateAround(target.position, Vector3.left, m_Down);
                            }
                            else
                            {
                                if (clock > 10)//10秒后即可更换视角
                                {
                                    target.RotateAround(target.position, Vector3.left, m_Down);
                                }
                            }
                            break;

                        default:
                            break;

                   
                }
             
            }

        }
        //多点触摸
        if (Input.touchCount > 1)
        {
            //当两点在屏幕上移动
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                //获得移动后的坐标
                Vector2 newPosition1 = Input.GetTouch(0).position;
                // Pinching has no canBigger-style gate here. The saved pair starts at zero and
                // persists between pinches, so the first moving frame may read as a spread.
                Vector2 newPosition2 = Input.GetTouch(1).position;
                //判断方向
                if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == -1)
                {
                    //远离
                    if (size < minSize)
                    {
                        size = size + sizeTime;
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1 && size >maxSize)
                {
                    //靠近
                    size = size - sizeTime;

                }
                //更新位置，准备进行下次的判断
                oldPosition1 = newPosition1;
                oldPosition2 = newPosition2;

            }
        }
        
        
        // Without a camera, size still changes but nothing displays it.
        if (m_MainCamera!=null)
        {
             m_MainCamera.orthographicSize = size;//设置摄像机的视野范围
        }
      
    }

    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float leng2 = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (leng1 < leng2)
        {    //放大手势
            return 1;
        }
        else if (leng1 > leng2)
        {   //缩小手势
            return -1;
        }
        else
        {   //保持不变
            return 0;
        }
    }

    //根据滑动距离判断拖拽方向
    string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            //x方向滑动大于y方向
            if (x < 0)
            {
                //向左滑动
                return "left";
            }
            else if (x > 0)
            {
                //向右滑动
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            //y方向滑动
            if (y < 0)
            {
                //向下滑动
                return "down";
            }
            else if (y > 0)
            {
                //向上滑动
                return "up";
            }

        }
        return null;
    }
}
