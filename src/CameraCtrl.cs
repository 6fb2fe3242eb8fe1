/*
 * Orbits a camera rig: this transform is the pivot and the child Camera supplies the field of
 * view. Each frame, while SetCmeraRoationCanUse allows it, FingerDo turns a one-finger swipe, a
 * two-finger pinch or held keys into callbacks, and MyFingerDo's callbacks step yaw, pitch or
 * field of view by m_FuDu. Yaw and pitch live in static fields written by both the input callbacks
 * and CameraMove, so a tweened move to a preset pose becomes the start for later manual rotation.
 * SaveBasePosition records the Awake pose so InitPosition can tween back to it.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class CameraCtrl : MonoBehaviour
{
    private Camera camera;
    /// <summary>
    /// Current pitch in degrees. The up and down callbacks keep it within 0..m_MaxUp or
    /// m_MixDown..360, so with the defaults it stays within 80 degrees of level either way.
    /// </summary>
    public static float m_UpDownTemp;

    /// <summary>
    /// Current yaw in degrees. It is never wrapped, so it can grow past 360 or below 0.
    /// </summary>
    public static float m_LeftRightTemp = 0;
    /// <summary>
    /// Step applied per frame of input, used both as degrees of rotation and as degrees of field of
    /// view.
    /// </summary>
    public float m_FuDu = 2;
    public float m_MaxUp = 80;
    public float m_MixDown = 280;
    /// <summary>
    /// Field-of-view limits, checked before each zoom step: m_MaxYuan is the upper bound and
    /// m_Mixjin the lower.
    /// </summary>
    public float m_MaxYuan = 80;
    public float m_Mixjin = 10;
    public static float m_YuanJinTemp;

    public static CameraCtrl Intance;
    /// <summary>
    /// Six values: local position x, y and z, local Euler x and y, and field of view.
    /// </summary>
    private float[] basePosition;
    private float x;
    private float y;
    /// <summary>
    /// Touch positions from the previous pinch frame. They start at zero, so the first two-finger
    /// move compares against a zero distance and counts as spreading.
    /// </summary>
    Vector2 oldPosition1;
    Vector2 oldPosition2;

    /// <summary>
    /// 判断相机手势是否可以操作
    /// </summary>
    private bool fingerCanDo =true;
    /// <summary>
    /// Turns the keyboard shortcuts in FingerDo on or off.
    /// </summary>
    public bool keyCtel = true;
    public void Awake()
    {
        // Static handle to the latest instance; a later Awake overwrites it and OnDestroy clears
        // it.
        Intance = this;
        camera = this.GetComponentInChildren<Camera>();
        Vector3 eulerAngles = this.transform.eulerAngles;
        x = eulerAngles.y;
        y = eulerAngles.x;

        m_UpDownTemp = this.transform.eulerAngles.x;
        m_LeftRightTemp = this.transform.eulerAngles.y;
        m_YuanJinTemp = camera.transform.eulerAngles.z;
        WxlDebug.Debu.Log(m_UpDownTemp, m_LeftRightTemp, m_YuanJinTemp);
        // Must run after camera is fetched, because it reads the field of view.
        SaveBasePosition();
    }


    private void Update()
    {
        if(fingerCanDo)
        {
            MyFingerDo();
        }
    }
    /// <summary>
    /// 设置手指操作 可使用或不可使用
    /// </summary>
    /// <param name="canDo"></param>
    public void SetCmeraRoationCanUse(bool canDo)
    {
        fingerCanDo = canDo;
    }
    private void MyFingerDo()
    {
        // Callbacks are positional: left, right, up, down, then m_Max (narrows the field of view,
        // zooming in) and m_Mix (widens it). The end callback is null.
        FingerDo(() =>
        {
            m_LeftRightTemp -= m_FuDu;
            this.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            m_LeftRightTemp += m_FuDu;
            this.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // Up: in the low band (0..m_MaxUp) pitch falls and wraps from 0 to 360; in the high
            // band it falls and is clamped at m_MixDown. With m_FuDu 2, pitch 1 becomes -1, is set
            // to 360, then goes 358, 356 and on down to 280.
            if (m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp -= m_FuDu;
                if (m_UpDownTemp <= 0)
                {
                    m_UpDownTemp = 360;
                }
            }
            else if (m_UpDownTemp >= m_MixDown && m_UpDownTemp <= 360)
            {
                m_UpDownTemp -= m_FuDu;
                if (m_UpDownTemp <= m_MixDown)
                {
                    m_UpDownTemp = m_MixDown;
                }
            }
            this.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            // Down mirrors up: in the high band pitch rises and wraps to 0 at 360; in the low band
            // it rises and is clamped at m_MaxUp. With m_FuDu 2, pitch 359 gives 361, which is
            // reset to 0, then 2, 4 and on up to 80.
            if (m_UpDownTemp >= m_MixDown)
            {
                m_UpDownTemp += m_FuDu;
                if (m_UpDownTemp >= 360)
                {
                    m_UpDownTemp = 0;
                }
            }
            else if (m_UpDownTemp >= 0 && m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp += m_FuDu;
                if (m_UpDownTemp >= m_MaxUp)
                {
                    m_UpDownTemp = m_MaxUp;
                }
            }
            this.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {

            // Zooms in while the field of view is at least m_Mixjin, so the last step can pass
            // that bound by up to m_FuDu: with a bound of 10 and a step of 2, a value of 10 ends
            // at 8.
            if (camera.fieldOfView >= m_Mixjin)
            {
                camera.fieldOfView -= m_FuDu;
            }
        }, () =>
        {
            if (camera.fieldOfView <= m_MaxYuan)
            {
                camera.fieldOfView += m_FuDu;
            }
        }, null);
    }
    private void SaveBasePosition()
    {
        basePosition = new float[6];
        basePosition[0] = this.transform.localPosition.x;
        basePosition[1] = this.transform.localPosition.y;
        basePosition[2] = this.transform.localPosition.z;
        basePosition[3] = this.transform.localEulerAngles.x;
        basePosition[4] = this.transform.localEulerAngles.y;
        basePosition[5] = this.camera.fieldOfView;
    }
    /// <summary>
    /// Tweens back to the pose recorded by SaveBasePosition.
    /// </summary>
    public void InitPosition()
    {
        CameraMove(basePosition[0], basePosition[1], basePosition[2], basePosition[3], basePosition[4], basePosition[5]);
    }
    /// <summary>
    /// Targets obj's local pose. The field of view comes from a Camera on obj's first child if
    /// there is one, otherwise 60.
    /// </summary>
    public void CameraMove(GameObject obj)
    {
        float view = 60;
        if (obj.transform.childCount != 0)
        {
            if (obj.transform.GetChild(0).GetComponent<Camera>() != null)
            {
                view = obj.transform.GetChild(0).GetComponent<Camera>().fieldOfView;
            }
        }
        CameraMove(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z, obj.transform.localEulerAngles.x, obj.transform.localEulerAngles.y, view);
    }
    public void CameraMove(GameObject obj,float View)
    {
        CameraMove(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z, obj.transform.localEulerAngles.x, obj.transform.localEulerAngles.y, View);
    }
    /// <summary>
    /// Tweens position, rotation (roll forced to 0) and field of view over one second, but sets the
    /// static angles to the targets at once, so manual input during the tween steps from the target
    /// pose.
    /// </summary>
    public void CameraMove(float positionX, float positionY, float positionZ, float roationX, float roationY, float View)
    {
        this.transform.DOLocalMove(new Vector3(positionX, positionY, positionZ), 1f);
        this.transform.DOLocalRotate(new Vector3(roationX, roationY, 0), 1f);


        DOTween.To(() => camera.fieldOfView, x => camera.fieldOfView = x, View, 1);

        m_UpDownTemp = roationX;
        m_LeftRightTemp = roationY;
        m_YuanJinTemp = View;
    }
    #region 手势操作
    /// <summary>
    /// Touch and keys are checked separately in the same frame, so a swipe and a held key can both
    /// fire a callback. A one-finger move reads the mouse axes as the swipe delta and SlideCharge
    /// picks the direction, and lifting the finger calls m_End.
    /// </summary>
    private void FingerDo(Action m_Left = null, Action m_Right = null, Action m_Up = null, Action m_Down = null, Action m_Max = null, Action m_Mix = null, Action m_End = null)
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
                        if (m_Left != null)
                        {
                            m_Left();
                        }
                        break;
                    case "right":
                        if (m_Right != null)
                        {
                            m_Right();
                        }
                        break;
                    case "up":
                        if (m_Up != null)
                        {
                            m_Up();
                        }
                        break;
                    case "down":
                        if (m_Down != null)
                        {
                            m_Down();
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (m_End != null)
                {
                    m_End();
                }
            }
        }
        // Pinch compares the finger distance with the previous frame's; touches beyond the second
        // are ignored.
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                var tempPosition1 = Input.GetTouch(0).position;
                var tempPosition2 = Input.GetTouch(1).position;
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == -1)
                {
                    if (m_Mix != null)
                    {
                        m_Mix();
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2) == 1)
                {
                    if (m_Max != null)
                    {
                        m_Max();
                    }
                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
        // Else-if chain: only the first held key in the order W, S, A, D, Q, E, Z acts each frame.
        if (keyCtel)
        {
            if (Input.GetKey(KeyCode.W))
            {
                if (m_Up != null)
                {
                    m_Up();
                }
            }
            else if (Input.GetKey(KeyCode.S))
            {
                if (m_Down != null)
                {
                    m_Down();
                }
            }
            else if (Input.GetKey(KeyCode.A))
            {
                if (m_Left != null)
                {
                    m_Left();
                }
            }
            else if (Input.GetKey(KeyCode.D))
            {
                if (m_Right != null)
                {
                    m_Right();
                }
            }
            else if (Input.GetKey(KeyCode.Q))
            {
                if (m_Mix != null)
                {
                    m_Mix();
                }
            }
            else if (Input.GetKey(KeyCode.E))
            {
                if (m_Max != null)
                {
                    m_Max();
                }
            }
            else if (Input.GetKey(KeyCode.Z))
            {
                if (m_End != null)
                {
                    m_End();
                }
            }
        }
    }
    /// <summary>
    /// Returns 1 when the two touches moved apart, -1 when they moved closer, and 0 when the
    /// distance is unchanged.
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
            //未缩放
            return 0;
        }
    }
    /// <summary>
    /// Picks the dominant axis: if |x| &gt; |y|, the sign of x gives left or right; otherwise the
    /// sign of y gives up or down. Equal magnitudes, including no movement, return null, which
    /// FingerDo's switch ignores.
    /// </summary>
    string SlideCharge(float x, float y)
    {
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
    private void OnDestroy()
    {
        Intance = null;
    }
    #endregion
}
