/*
 * Turns touch gestures and keyboard keys into seven callbacks that a subclass passes to FingerDo
 * each frame. A single moving touch reads the Mouse X and Mouse Y axes and picks a direction from
 * the larger axis. Two touches compare the squared distance between them with the previous one,
 * calling m_Max when they spread apart and m_Mix when they pinch together. The end of a single
 * touch clears m_DoOnce and calls m_End. W, S, A, D, Q, E and Z fire the same callbacks from the
 * keyboard, at most one key per frame.
 */
using System;
using UnityEngine;



/// <summary>
/// 物体控制脚本，控制物体，并控制移动本身
/// </summary>
public class BaseFingerHelper_DianGong : MonoBehaviour {
   

    /// <summary>
    /// 控制具备数据
    /// </summary>
    private bool m_CtrlShowDebug;                              //是否激活debug日志


    /// <summary>
    /// Set by DoOnce after its action runs; cleared by Init and when a single touch ends, which
    /// lets DoOnce run again.
    /// </summary>
    public bool m_DoOnce = false;                              //官方

    /// <summary>
    /// Init seeds these from the object's Euler angles, but FingerDo overwrites them with axis
    /// values on every single-touch move.
    /// </summary>
    private float x;                                           //鼠标X
    private float y;                                           //鼠标Y

    //双点的位置
    private Vector2 oldPosition1;                              //老位置1
    /// <summary>
    /// Hold the two touch positions from the last two-finger move. On the first move of a new
    /// gesture they still hold the previous gesture's values, or zero.
    /// </summary>
    private Vector2 oldPosition2;                              //老位置2



    /// <summary>
    /// 官方初始化
    /// </summary>
    public  virtual  void  Init()
    {
        // Reads world Euler angles: yaw (the Y angle) goes to x and pitch (the X angle) goes to y.
        var m_V= gameObject.transform.eulerAngles;

        x = m_V.y;
        y = m_V.x;

        m_DoOnce = false;
    }


    /// <summary>
    /// 只执行一次
    /// </summary>
    public  virtual void DoOnce(Action m_Do)
    {
        if (m_DoOnce==false)
        {
            // The action runs before the flag is set, so if it throws, m_DoOnce stays false and
            // the next call tries again.
            m_Do();
            m_DoOnce = true;
        }
    }





    /// <summary>
    /// 手指控制模块
    /// </summary>
    public virtual void FingerDo(Action m_Left,Action m_Right,Action m_Up, Action m_Down, Action m_Max, Action m_Mix,Action m_End)
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The swipe direction comes from the Mouse X and Mouse Y axes, not from the
                // touch's own delta.
                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");


                // A null result (equal magnitudes, including no movement) matches no case, so
                // nothing is called.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        m_Left.Invoke();                                 //向左滑动
                        break;
                    case "right":
                        m_Right.Invoke();                                //向右滑动
                        break;
                    case "up":
                        m_Up.Invoke();                                   //向上滑动
                        break;
                    case "down":
                        m_Down.Invoke();                                 //向下滑动
                        break;
                    default:
                        break;
                }

              
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                m_DoOnce = false;                                   //结束
                m_End.Invoke();

            }
        }
        else if (Input.touchCount > 1)
        {
            // Runs when either of the first two touches moved; a third or later touch is ignored.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {

                var m_VP1 = Input.GetTouch(0).position;
                var m_VP2 = Input.GetTouch(1).position;

                //判断是否为缩小倍率时
                if (isEnlarge(oldPosition1, oldPosition2, m_VP1, m_VP2) == -1)
                {
                    m_Mix.Invoke();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, m_VP1, m_VP2) == 1)
                {
                    m_Max.Invoke();
                }


                // Stored after every move so the next frame compares against this one.
                oldPosition1 = m_VP1;
                oldPosition2 = m_VP2;

            }
        }



        //------------------------------
        if (Input.GetKey(KeyCode.W)) // 上
        {
            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下W键");
            }

            m_Up.Invoke();
        }
        else if (Input.GetKey(KeyCode.S))//下
        {
            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下S键");
            }
            m_Down.Invoke();
        }
        else if (Input.GetKey(KeyCode.A))//左
        {
            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下A键");
            }
            m_Left.Invoke();
        }
        else if (Input.GetKey(KeyCode.D)) //右
        {
            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下D键");
            }
            m_Right.Invoke();
        }
        else if (Input.GetKey(KeyCode.Q))//模拟缩小倍率
        {

            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下Q键");
            }
            m_Mix.Invoke();
        }
        else if (Input.GetKey(KeyCode.E)) //模拟放大倍率
        {

            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下E键");
            }
            m_Max.Invoke();
        }
        else if (Input.GetKey(KeyCode.Z)) //模拟结束
        {

            if (m_CtrlShowDebug == true)
            {
                Debug.Log("手指控制按下Z键");
            }
            m_End.Invoke();
        }


    }


    /// <summary>
    /// 判断是放大还是缩小
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        // Squared distances skip the square root and keep the same order: points 3 apart and then
        // 5 apart give 9 < 25, so the result is 1 (spread).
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
    /// 判断滑动多方向
    /// </summary>
    private String SlideCharge(float x, float y)
    {
        // Ties such as x = y = 0, or x = 0.5 with y = -0.5, fall through to null.
        if (Mathf.Abs(x) > Mathf.Abs(y))		//左右移动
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
        else if (Mathf.Abs(x) < Mathf.Abs(y))  //上下移动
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
