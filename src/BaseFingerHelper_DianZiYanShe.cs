/*
 * Base class that turns touch and keyboard input into seven caller-supplied actions. FingerDo
 * reads the current frame's input. A one-finger drag maps to left, right, up or down by the
 * dominant axis, and a two-finger move maps to zoom in or out by whether the finger gap grew. A
 * lifted finger maps to the end action, and the W, S, A, D, Q, E and Z keys map to the same
 * actions. DoOnce runs its action only while m_DoOnce is false; Init and a touch end reset it.
 */
using System;
using UnityEngine;

public class BaseFingerHelper_DianZiYanShe : MonoBehaviour
{
    private bool m_CtrlShowDebug = false;//运行的提示文字

    //变量
    public bool m_DoOnce;

    private float x, y;

    Vector2 oldPosition1;
    Vector2 oldPosition2;

    /// <summary>
    /// Static and shared. When true, drags count anywhere; otherwise only touches above y 150 or
    /// right of x 1200 pixels count.
    /// </summary>
    public static bool canTouchBottom;

    public virtual void Init()
    {
        Vector3 n_ModelEuler = transform.eulerAngles;
        x = n_ModelEuler.y;
        y = n_ModelEuler.x;
        // Stores the current yaw in x and pitch in y, though FingerDo later overwrites both with
        // axis input.
        m_DoOnce = false;
    }

    /// <summary>
    /// 单次播放函数
    /// </summary>
    /// <param name="m_Do"></param>
    public virtual void DoOnce(Action m_Do)
    {
        // m_Do runs before the flag is set, so if it throws, the flag stays false and the next
        // call retries.
        if (!m_DoOnce)
        {
            m_Do();
            m_DoOnce = true;
        }
    }

    /// <summary>
    /// 手指按下的时候有延迟值，电脑就不会，所以加入了电脑的相关操作
    /// </summary>
    public virtual void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (canTouchBottom || Input.GetTouch(0).position.y > 150 || Input.GetTouch(0).position.x > 1200)
                {
                    Debug.Log("当前触摸在UI上");
                    // The direction comes from the Mouse X and Mouse Y axes, not from the touch
                    // delta; the touch only gates it.
                    x = Input.GetAxis("Mouse X");
                    y = Input.GetAxis("Mouse Y");
                    switch (SlideCharge(x, y))
                    {
                        case "left": m_Left(); break;
                        case "right": m_Right(); break;
                        case "up": m_Up(); break;
                        case "down": m_Down(); break;
                        default: break;
                    }
                }
                else
                {
                    Debug.Log("当前没有触摸在UI上");
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // A touch end re-arms DoOnce before the end action runs.
                m_DoOnce = false;
                m_End();
            }
        }
        if (Input.touchCount > 1)//多点操作
        {
            // oldPosition1 and oldPosition2 update only on these moved frames and start at zero.
            // The first pinch frame compares against a zero gap and counts as zoom in unless the
            // fingers coincide.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {//都是移动状态下
                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {//缩小
                    m_Mix();
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {//放大
                    m_Max();
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
        //电脑相关的控制
        if (Input.GetKey(KeyCode.W))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下W键");
            }

            m_Up();
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下S键");
            }
            m_Down();
        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下A键");
            }
            m_Left();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下D键");
            }
            m_Right();
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下Q键");
            }
            m_Mix();
        }
        else if (Input.GetKey(KeyCode.E))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下E键");
            }
            m_Max();
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            if (m_CtrlShowDebug)
            {
                Debug.Log("手指控制按下Z键");
            }
            m_End();
        }

    }

    /// <summary>
    /// 判断是否放大操作
    /// </summary>
    /// <param name="oP1"></param>
    /// <param name="oP2"></param>
    /// <param name="nP1"></param>
    /// <param name="nP2"></param>
    /// <returns></returns>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        // Equal gaps return 0, which triggers neither action.
        if (leng1 < leng2)
        {//放大手势
            return 1;
        }
        else if (leng1 > leng2)
        {//缩小手势
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 进行滑动控制的最终解算部分
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private string SlideCharge(float x, float y)
    {
        // A tie between |x| and |y|, including no movement, falls through to null, which matches
        // no case in FingerDo.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {//x轴上发生滑动
            if (x < 0f)
            {//往左滑动
                return "left";
            }
            else if (x > 0f)
            {//往右滑动
                return "right";
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {//y轴上发生滑动
            if (y < 0)
            {//发生了下滑
                return "down";
            }
            else if (y > 0)
            {//发生了上滑
                return "up";
            }
        }
        return null;//什么都没有，屏幕的没有滑动
    }
}
