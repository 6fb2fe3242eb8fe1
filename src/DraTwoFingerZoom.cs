/*
 * Turns two-finger pinches and the Q and E keys into calls to the public max (spread) and mix
 * (pinch) callbacks. Update compares, through isEnlarge, the distance between the first two
 * touches with the distance stored from the previous moving frame; key polling runs afterwards
 * and, unlike touch, is not gated by Use.
 */
using UnityEngine;

public class DraTwoFingerZoom : MonoBehaviour
{
    private bool use, usePc, useDebug, once;
    /// <summary>
    /// Finger positions from the last frame in which either finger moved; they start at zero and
    /// are not cleared between gestures.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    public System.Action max, mix;

    void Awake()
    {
        use = true;
        usePc = true;
        useDebug = false;
        once = false;
    }

    void Update()
    {
        if (use)
        {
            #region 手机操作start
            // Runs when at least two touches exist and either of the first two moved; touches
            // beyond the second are ignored.
            if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
            {
                var tempPosition1 = Input.GetTouch(0).position;
                var tempPosition2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {//线变小了，进行缩小
                 //进行缩小
                    if (mix != null)
                    {
                        mix();
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {//线变大了，进行放大
                 //进行放大
                    if (max != null)
                    {
                        max();
                    }
                }
                // Saving the positions makes the next frame compare against this one, so each
                // callback reflects one frame of movement. On the first moving frame both stored
                // points are zero, so any finger separation counts as spreading.
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
            #endregion
        }

        #region 电脑操作start
        if (usePc)
        {
            // One key is handled per frame, Q before E, and its callback fires on every frame the
            // key is held.
            if (Input.GetKey(KeyCode.Q))
            {
                if (useDebug)
                {
                    WxlDebug.Debu.Log(gameObject.name, "Q");
                }

                if (mix != null)
                {
                    mix();
                }
            }
            else if (Input.GetKey(KeyCode.E))
            {
                if (useDebug)
                {
                    WxlDebug.Debu.Log(gameObject.name, "E");
                }

                if (max != null)
                {
                    max();
                }
            }
        }
        #endregion//电脑操作end
    }

    public void Use(bool isDo = true)
    {
        use = isDo;
    }

    public void PC(bool isDo = true)
    {
        usePc = isDo;
    }

    public void Debug(bool isDo = false)
    {
        useDebug = isDo;
    }

    public void FingerDoOnce(System.Action m_Do)
    {
        if (!once)
        {
            m_Do();
            once = true;
        }
    }

    /// <summary>
    /// Compares Euclidean distances: old points (0,0) and (3,4) give 5, new points (0,0) and (6,8)
    /// give 10, so the result is 1. Equal distances return 0, which fires neither callback.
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
            //无效手势
            return 0;
        }
    }
}
