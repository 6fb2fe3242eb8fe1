/*
 * Orbits a camera rig around a scene using one-finger drags, two-finger pinches and the
 * T/G/F/H/Q/E keys, and can tween it back to the pose captured in Awake. Each frame, Update calls
 * MyFingerDo while fingerCanDo is set. MyFingerDo hands six handlers to FingerDo, which classifies
 * the input with SlideCharge and isEnlarge and runs the matching handler. The root transform
 * carries yaw and the child camera carries pitch, both rebuilt from the static m_LeftRightTemp and
 * m_UpDownTemp, which CameraMove also overwrites. A touch over UI while an object is selected
 * switches rotation off until that finger lifts or moves off UI.
 */
using UnityEngine;
using System;
using DG.Tweening;

/// <summary>
/// 相机漫游 场景漫游
/// </summary>
public class CameraCtrlTwo : MonoBehaviour
{
    /// <summary>
    /// 相机
    /// </summary>
    private Camera camera;
    /// <summary>
    /// 上下角度
    /// </summary>
    public static float m_UpDownTemp;
    /// <summary>
    /// 左右角度
    /// </summary>
    public static float m_LeftRightTemp = 0;
    /// <summary>
    /// 远近
    /// </summary>
    public static float m_YuanJinTemp = 0;
    /// <summary>
    /// 幅度
    /// </summary>
    public float m_FuDu = 2;
    /// <summary>
    /// 最大上角度值
    /// </summary>
    public float m_MaxUp = 80;
    /// <summary>
    /// 最小下角度值
    /// </summary>
    public float m_MixDown = 280;
    /// <summary>
    /// 最大视野
    /// </summary>
    public float m_MaxYuan = 80;
    /// <summary>
    /// 最小视野
    /// </summary>
    public float m_Mixjin = 10;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. If several instances wake, the last one to run Awake
    /// is the one kept here.
    /// </summary>
    public static CameraCtrlTwo Intance = null;

    /// <summary>
    /// Nine values in the order SaveBasePosition writes them: root local position x, y, z; root
    /// local Euler x, y; field of view; camera local Euler x, y, z. InitPosition passes them to
    /// CameraMove in the same order.
    /// </summary>
    float[] basePosition;
    // Input
    float x = 0;
    /// <summary>
    /// Seeded with the starting pitch in Awake, but FingerDo overwrites x and y with the Mouse X/Y
    /// axis deltas on every single-finger move.
    /// </summary>
    float y = 0;
    /// <summary>
    /// These hold the previous-frame pinch positions. They start at (0,0), so on the first pinch
    /// the old distance is 0 and isEnlarge returns 1 unless the two fingers coincide.
    /// </summary>
    Vector2 oldPosition1 = new Vector2();
    Vector2 oldPosition2 = new Vector2();

    /// <summary>
    /// 相机变换
    /// </summary>
    public Transform transCam;

    RaycastHit ObjHit;
    Ray CustomRay;

    /// <summary>
    /// Gates MyFingerDo in Update. The touch-phase handlers and StopUse are what change it.
    /// </summary>
    private bool fingerCanDo = true;
    /// <summary>
    /// Set by CheckOverSelfUI. It is true only when the selected UI object's tag equals TagName.
    /// </summary>
    public bool isOverSelfUI;
    public string TagName;

    /// <summary>
    /// When false, FingerDo skips the keyboard block entirely.
    /// </summary>
    public bool keyCtel = true;
    public void Awake()
    {
        Intance = this;
        // Includes this GameObject itself. If no Camera is found, the next line throws.
        camera = GetComponentInChildren<Camera>();
        transCam = camera.transform;
        Vector3 _rot = transform.eulerAngles;
        x = _rot.y;
        y = transCam.eulerAngles.x;
        m_UpDownTemp = transCam.eulerAngles.x;
        m_LeftRightTemp = transform.eulerAngles.y;
        // Seeded from the camera's z Euler angle; nothing in this class reads m_YuanJinTemp back.
        m_YuanJinTemp = camera.transform.eulerAngles.z;
        WxlDebug.Debu.Log(m_UpDownTemp, m_LeftRightTemp, m_YuanJinTemp);

        // Must run after camera and transCam are assigned, since it reads both.
        SaveBasePosition();
    }
    private void Update()
    {
        if (fingerCanDo)
        {
            // Runs before the touch-phase checks below, so a change to fingerCanDo made there
            // takes effect from the next frame.
            MyFingerDo();
        }

        if (Input.touchCount > 0)
        {
            // Lifting the first finger re-enables rotation.
            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                OnHandOver();
                Debug.Log("hand Leave");
            }
            else if (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)
            {         //当用户选中了UGUI物体，就可以判断

                // True whenever the touch is over UI and the EventSystem has any selected object,
                // whatever its tag.
                if (CheckOverSelfUI())
                {
                    OnHandMoveSelf();
                    Debug.Log("hand Began or Moved Self");
                }
                else
                {
                    OnHandMoveOther();
                    Debug.Log("hand Began or Moved Other");

                }
                // Calls CheckOverSelfUI a second time, which logs again and rewrites isOverSelfUI.
                Debug.Log("result is =" + CheckOverSelfUI());
            }
        }
    }


    void OnHandOver()
    {
        SetCmeraRoationCanUse(true);
    }
    void OnHandMoveOther()
    {
        SetCmeraRoationCanUse(true);

    }
    void OnHandMoveSelf()
    {
        SetCmeraRoationCanUse(false);
    }

    public void SetCmeraRoationCanUse(bool canDo)
    {
        fingerCanDo = canDo;

    }



    /// <summary>
    /// vec is ignored. Rotation stays off until a touch ends or begins/moves off UI.
    /// </summary>
    public void StopUse(Vector2 vec)
    {
        fingerCanDo = false;
    }

    private void MyFingerDo()
    {
        // FingerDo's parameters are Left, Right, Up, Down, Max, Mix, End, so the first delegate
        // here serves "left" swipes and F, the fifth (narrowing view) serves spreading fingers and
        // E, and the sixth serves pinching and Q. End is null, so Z and finger lifts do nothing.
        FingerDo(
            // 向右
            delegate
            {
                // Yaw is not wrapped. Each frame adds or subtracts m_FuDu (2 by default), so it
                // can grow past 360 or below 0.
                m_LeftRightTemp -= m_FuDu;
                // Both rotations are rebuilt from the statics, so any roll or other axis set
                // elsewhere is discarded.
                transform.localEulerAngles = new Vector3(0, m_LeftRightTemp, 0);
                transCam.localEulerAngles = new Vector3(m_UpDownTemp, 0, 0);
            },
            //向左 
            delegate
            {
                m_LeftRightTemp += m_FuDu;
                transform.localEulerAngles = new Vector3(0, m_LeftRightTemp, 0);
                transCam.localEulerAngles = new Vector3(m_UpDownTemp, 0, 0);
            },
            // 向上
            delegate
            {
                // Pitch uses Unity's 0–360 range: 0..m_MaxUp looks down and m_MixDown..360 looks
                // up. Going up from 2 with step 2 gives 0, which wraps to 360; then 358 and so on,
                // clamped at m_MixDown (280). A value between the bands, such as 150, matches
                // neither branch and stays put.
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
                transform.localEulerAngles = new Vector3(0, m_LeftRightTemp, 0);
                transCam.localEulerAngles = new Vector3(m_UpDownTemp, 0, 0);
            },
            // 向下
            delegate
            {
                // Mirrors the up handler. From 358, adding 2 gives 360, which wraps to 0; from
                // there it climbs and clamps at m_MaxUp (80). A value between the bands is left
                // unchanged.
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
                transform.localEulerAngles = new Vector3(0, m_LeftRightTemp, 0);
                transCam.localEulerAngles = new Vector3(m_UpDownTemp, 0, 0);
            },
            // 缩小
            delegate
            {

                // The check comes before the subtraction, so at 10 the view drops to 8 and then
                // stops. The limit can be overshot by up to m_FuDu, just as 80 rises to 82 below.
                if (camera.fieldOfView >= m_Mixjin)
                {
                    camera.fieldOfView -= m_FuDu;
                }
            },
            //放大 
            delegate
            {

                if (camera.fieldOfView <= m_MaxYuan)
                {
                    camera.fieldOfView += m_FuDu;
                }
            },
            null
            );
    }


    private void SaveBasePosition()
    {
        basePosition = new float[9];
        basePosition[0] = transform.localPosition.x;
        basePosition[1] = transform.localPosition.y;
        basePosition[2] = transform.localPosition.z;
        basePosition[3] = transform.localEulerAngles.x;
        basePosition[4] = transform.localEulerAngles.y;
        basePosition[5] = camera.fieldOfView;
        basePosition[6] = transCam.localEulerAngles.x;
        basePosition[7] = transCam.localEulerAngles.y;
        basePosition[8] = transCam.localEulerAngles.z;

    }


    #region 视点回归


    /// <summary>
    /// 视点回归
    /// </summary>
    public void InitPosition()
    {
        // Throws if called before Awake has filled basePosition.
        CameraMove(basePosition[0], basePosition[1], basePosition[2], basePosition[3], basePosition[4],
            basePosition[5], basePosition[6], basePosition[7], basePosition[8]);
    }
    #endregion

    #region 相机动画
    /// <summary>
    /// 相机动画 
    /// </summary>
    /// <param name="positionX">位置X</param>
    /// <param name="positionY">位置Y</param>
    /// <param name="positionZ">位置Z</param>
    /// <param name="roationX">角度X</param>
    /// <param name="roationY">角度Y</param>
    /// <param name="View">缩放</param>
    public void CameraMove(float positionX, float positionY, float positionZ, float roationX, float roationY,
        float View, float roationX2, float roationY2, float roationZ2)
    {

        // All four tweens last one second and start together.
        transform.DOLocalMove(new Vector3(positionX, positionY, positionZ), 1, false);
        transform.DOLocalRotate(new Vector3(roationX, roationY, 0), 1, RotateMode.Fast);
        transCam.DOLocalRotate(new Vector3(roationX2, roationY2, roationZ2), 1, RotateMode.Fast);
        DOTween.To(() => camera.fieldOfView, x => camera.fieldOfView = x, View, 1);

        // The statics take the target values at call time, not when the tweens finish. Yaw comes
        // from roationY and pitch from roationX2; roationX, roationY2 and roationZ2 are not
        // stored.
        m_UpDownTemp = roationX2;
        m_LeftRightTemp = roationY;
        m_YuanJinTemp = View;
    }


    /// <summary>
    /// 相机动画 
    /// </summary>
    public void CameraFildMove(float endView, float t)
    {
        // Tweens only the field of view over t seconds and leaves the rotation statics untouched.
        DOTween.To(() => camera.fieldOfView, x => camera.fieldOfView = x, endView, t);
        m_YuanJinTemp = t;
    }


    #endregion

    #region 手势监听

    /// <summary>
    /// The touch blocks and the key block are independent, so a touch and a key can both fire
    /// handlers in the same frame. Within the key block, only the first held key in the order T, G,
    /// F, H, Q, E, Z acts.
    /// </summary>
    void FingerDo(Action m_Left = null, Action m_Right = null, Action m_Up = null, Action m_Down = null, Action m_Max = null, Action m_Mix = null, Action m_End = null)
    {
        //移动，旋转

        if (Input.touchCount == 1)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {

                x = Input.GetAxis("Mouse X");
                y = Input.GetAxis("Mouse Y");
                // SlideCharge returns null for ties or zero movement, which falls to default and
                // does nothing.
                switch (SlideCharge(x, y))
                {
                    case "left":
                        //如果左方向有方法。执行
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
                    //结束
                    m_End();

                }
            }
        }

        //触摸数是二，缩放
        if (Input.touchCount > 1)
        {
            //移动，缩放
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                //存储两个手指的位置
                Vector2 nP1 = Input.GetTouch(0).position;
                Vector2 nP2 = Input.GetTouch(1).position;
                //手指缩放变化
                if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == -1)
                {
                    if (m_Mix != null)
                    {
                        m_Mix();
                    }
                }
                else if (isEnlarge(oldPosition1, oldPosition2, nP1, nP2) == 1)
                {
                    if (m_Max != null)
                    {
                        m_Max();
                    }

                }

                // Updated only on frames where a finger moves, so a new pinch is first compared
                // against where the previous pinch ended.
                oldPosition1 = nP1;
                oldPosition2 = nP2;

            }
        }

        if (keyCtel)
        {
            if (Input.GetKey(KeyCode.T))
            {
                if (m_Up != null)
                {
                    m_Up();
                }
            }
            else if (Input.GetKey(KeyCode.G))
            {
                if (m_Down != null)
                {
                    m_Down();
                }
            }
            else if (Input.GetKey(KeyCode.F))
            {
                if (m_Left != null)
                {
                    m_Left();
                }
            }
            else if (Input.GetKey(KeyCode.H))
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
    /// 手指缩放

    /// </summary>
    /// <param name="oP1"></param>
    /// <param name="oP2"></param>
    /// <param name="nP1"></param>
    /// <param name="nP2"></param>
    /// <returns></returns>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触屏点1(oP1)，触屏点2(oP2)和当前触屏点1(nP1)，触屏点2(nP2)

        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // Euclidean distances between the two fingers. For example, old (0,0)-(3,4) gives 5 and
        // new (0,0)-(6,8) gives 10, so the result is 1.
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));


        if (leng1 < leng2)
        {

            //放大手势

            return 1;

        }

        else if (leng1 > leng2)
        {

            //缩小状态
            return -1;

        }

        return 0;

    }
    //手指移动滑动判断
    private string SlideCharge(float x, float y)
    {

        // The dominant axis decides the direction. x=-0.5, y=0.2 gives "left". Equal magnitudes,
        // such as 0.3 and 0.3, reach the final return null.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            //x为横向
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
            //y为纵向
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

    private void OnDestroy()
    {
        // Clears the static so Intance is left null after this object is destroyed.
        Intance = null;
    }

    bool CheckOverSelfUI()
    {
        if (Input.touchCount > 0)
        {         //当用户选中了UGUI物体，就可以判断
            // Uses touch 0's fingerId. currentSelectedGameObject is the EventSystem's current
            // selection, which can remain set from an earlier click.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
                {
                    if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag == TagName)
                    {
                        isOverSelfUI = true;
                        return true;
                    }
                    else
                    {
                        isOverSelfUI = false;
                        return true;
                    }
                }
                else
                {
                    isOverSelfUI = false;
                    Debug.Log("没有点击到UI");
                    return false;
                }
            }
            else
            {
                isOverSelfUI = false;
                Debug.Log("没有点击到UI");

                return false;
            }
        }
        else
        {
            isOverSelfUI = false;
            Debug.Log("没有点击到UI");

            return false;
        }
    }
}
