/*
 * Drives an Animator from single-finger swipes. Enabling the object turns the Animator on for 0.01
 * s. A downward swipe turns it on and sets FingerCtrl3DModel.m_LeftRightIsNoUse, an upward swipe
 * turns it off, and lifting the finger turns it off and clears that flag. SlideCharge finds the
 * swipe direction by comparing the magnitudes of the two mouse axes.
 */
using UnityEngine;
using System.Collections;

public class CtrlAnmatorFingerPlay : MonoBehaviour
{
    private float m_Time = 0;
    private float x;
    private float y;
    public Animator m_Animator;

    #region 功能函数
    private void OnEnable()
    {
        m_Animator.enabled = true;
        // The Animator stays on only until this coroutine switches it off 0.01 s later, so it runs
        // briefly each time the object is enabled.
        StartCoroutine(WaiteTime(0.01f));
    }

    IEnumerator WaiteTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        m_Animator.enabled = false;
    }
    #endregion
    #region UnityFun

    #region 功能函数
    // Use this for initialization

    void Start()
    {
        m_Animator.enabled = false;
        // These start values are overwritten by the axis deltas on the first moving touch.
        x = transform.eulerAngles.y;
        y = transform.eulerAngles.x;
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
                // Left and right swipes change nothing here.
                switch (SlideCharge(x, y))
                {
                    case "left":

                        break;
                    case "right":

                        break;
                    case "up":
                        m_Animator.enabled = false;
                        break;
                    case "down":
                        m_Animator.enabled = true;
                        FingerCtrl3DModel.m_LeftRightIsNoUse = true;
                        break;
                    default: break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                m_Animator.enabled = false;
                FingerCtrl3DModel.m_LeftRightIsNoUse = false;
            }
        }
    }
    /// <summary>
    /// 滑动方向
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    string SlideCharge(float x, float y)
    {
        // The larger magnitude picks the axis. For example, x=-0.3 and y=0.1 gives "left", and
        // x=0.1 and y=-0.5 gives "down". Equal magnitudes, including both zero, return null, which
        // falls to the default case.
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
    #endregion

    #endregion



}
