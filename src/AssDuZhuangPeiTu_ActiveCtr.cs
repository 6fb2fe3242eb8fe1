/*
 * Drives the main camera from touch input: one moving finger pans the Camtg object a fixed step in
 * the swipe's main direction, and two moving fingers change the shared field size, which Start and
 * the end of every Update write to Camera.main.orthographicSize. SlideCharge picks the swipe
 * direction from the frame's mouse axis deltas. isEnlarge judges a pinch by comparing the current
 * touch pair with the pair saved in oldPosition1 and oldPosition2 on the previous pinch frame.
 * MoveBttest and MoveBttest2 step size the same way as a pinch, and panning only runs while
 * click() has been called an even number of times.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssDuZhuangPeiTu_ActiveCtr : MonoBehaviour {

    Vector3 pos;
    Quaternion Qua;
    Vector3 scale;
    public Transform target;
    public float sizeTime = 0.02f;
    public float size = 1f;
    /// <summary>
    /// maxSize acts as the lower bound and minSize as the upper bound of size. A step is taken only
    /// while size is still inside, so the last step can pass the bound by less than sizeTime.
    /// </summary>
    public float maxSize = 0.8f;
    public float minSize = 1.5f;
    private float x = 0, y = 0;
    /// <summary>
    /// The saved pinch positions start at zero and are kept after the fingers lift. So a pinch's
    /// first moving frame compares with the zero pair (distance 0, read as spreading) or with the
    /// last pinch's final positions.
    /// </summary>
    private Vector2 oldPosition1, oldPosition2;
    //是否可以远近缩放
    public bool canBigger = true;
    //能否重置自身
    public bool canReset;
    //UI可以移动
    public bool canMove;

    //往左动移动参数
    public float mleft = 1;
    //往右动移动参数
    public float mright = 1;
    //往上动移动参数
    public float mup = 1;
    //往下动移动参数
    public float mdown = 1;


    public GameObject Camtg;
    //移动方向
    public bool moveDirection;
    //能否开启滑动
    public bool isCanActiveCtr;

    private float sizabackup;
    void Awake()
    {
       
    }
    void OnEnable()
    {
       
    }
    void OnDisable()
    {

    }
	// Use this for initialization
	void Start () {
        Vector3 eulerAngles = this.transform.eulerAngles;
        x = eulerAngles.y;
        y = eulerAngles.x;
        Camera.main.orthographicSize = size;//摄像机的视野范围
        if (this.GetComponent<Rigidbody>())
        {
            this.GetComponent<Rigidbody>().freezeRotation = true;
        }
	}
    private int index;
	// Update is called once per frame
	void Update () {
        //单点触摸，水平平移
        if (Input.touchCount == 1)
        {
            //当手指在屏幕上移动

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                if (index % 2 == 0)
                {
                    // SlideCharge returns null on a tie or no motion, which matches no case and
                    // moves nothing. Translate moves along Camtg's local axes, and moveDirection
                    // flips every sign: a left swipe moves x by -0.01*mleft when true and
                    // +0.01*mleft when false.
                    switch (SlideCharge(x, y))
                    {
                        case "left"://往左动
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mleft, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mleft, 0, 0));
                            }
                            break;
                        case "right": //往右动
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0.01f * mright, 0, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(-0.01f * mright, 0, 0));
                            }
                            break;
                        case "up": //往上动
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mup, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mup, 0));
                            }
                            break;
                        case "down": //往下动
                            if (moveDirection)
                            {
                                Camtg.transform.Translate(new Vector3(0, -0.01f * mdown, 0));
                            }
                            else
                            {
                                Camtg.transform.Translate(new Vector3(0, 0.01f * mdown, 0));
                            }
                            break;
                        default:
                            break;
                    }
                }
      
               
             
            }

        }
        //多点触摸
        if (Input.touchCount > 1)
        {
            isCanActiveCtr = true;
            //当两点在屏幕上移动
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                // Only touches 0 and 1 count. isEnlarge gives 1 when the fingers spread, which
                // lowers size for a closer view, and -1 when they close, which raises it; 0
                // changes nothing.
                if (canBigger == true)
                {
                    //获得移动后的坐标
                    Vector2 newPosition1 = Input.GetTouch(0).position;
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
                    else if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2) == 1 && size > maxSize)
                    {
                        //靠近
                        size = size - sizeTime;

                    }
                    //更新位置，准备进行下次的判断
                    oldPosition1 = newPosition1;
                    oldPosition2 = newPosition2;


                }
            }

        }
        //有多个点触摸时，关闭自身的控制
        if (Input.touchCount > 1)
        {
            // Net effect each frame: isCanActiveCtr is false while two or more touches are down
            // and touch 0 or 1 is moving, and true otherwise.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                isCanActiveCtr = false;
            }
        }
        else
        {
            isCanActiveCtr = true;
        }

        Camera.main.orthographicSize = size;//设置摄像机的视野范围
    }

    /// <summary>
    /// Raises size one step toward minSize, with the same rule as a closing pinch; the camera takes
    /// the new value at the next Update.
    /// </summary>
    public void MoveBttest()
    {
        //远离
        if (size < minSize)
        {
            size = size + sizeTime;
        }
    }
    public void MoveBttest2()
    {
        if (size > maxSize)
        {
            size = size - sizeTime;

        }
    }

    public void click()
    {
        index++;
    }
    /// <summary>
    /// Compares squared distances, which order the same as real distances without needing a square
    /// root. Example: old points (0,0),(3,4) give 25 and new points (0,0),(6,8) give 100, so it
    /// returns 1.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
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
        // Reached when |x| equals |y|, including when both are zero.
        return null;
    }
}
