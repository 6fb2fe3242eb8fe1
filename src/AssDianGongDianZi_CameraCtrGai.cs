/*
 * Lets finger gestures orbit and zoom a camera rig. While control is on, each frame MyFingerDo
 * hands seven handlers to the base class's FingerDo: they turn this object 2 degrees per call in
 * yaw or pitch, or change the child camera's field of view, and the seventh does nothing. Start
 * stores the local pose and field of view as home values; Reset restores them and turns gestures
 * off, and CamCtr turns them back on. Yaw and pitch live in fields rather than being read back
 * each frame, so ReadAngle resyncs them whenever the transform is set some other way.
 */
using UnityEngine;

/// <summary>
/// 主相机控制（MainCameraCtr）：手指滑动转动本物体，双指缩放子相机的视野；
/// Reset 归位并停止手指控制，CamCtr 把相机交还给手指控制
/// </summary>
public class AssDianGongDianZi_CameraCtrGai : BaseFingerHelper_DianGong
{
    private Camera m_Camera;                   //子相机
    private float m_FuDu = 2;                  //每帧转动幅度(度)
    private float m_MaxUp = 80;                //俯仰最大值
    private float m_MixDown = -80;             //俯仰最小值
    private float m_MaxYuan = 80;              //视野最大值
    private float m_Mixjin = 10;               //视野最小值

    private float m_LeftRightTemp;             //左右
    private float m_UpDownTemp;                //上下

    //归位值
    private Vector3 m_BasePosition;
    private Quaternion m_BaseRotation;
    private float m_BaseView;

    private bool m_CanCtr = true;              //是否可以手指控制

    void Start()
    {
        // GetComponentInChildren also checks this object itself; without any Camera, m_Camera
        // stays null and the next line throws.
        m_Camera = GetComponentInChildren<Camera>();
        m_BasePosition = transform.localPosition;
        m_BaseRotation = transform.localRotation;
        m_BaseView = m_Camera.fieldOfView;
        ReadAngle();
    }

    void Update()
    {
        if (m_CanCtr)
        {
            MyFingerDo();
        }
    }

    /// <summary>
    /// 相机交给手指控制
    /// </summary>
    public void CamCtr()
    {
        ReadAngle();
        m_CanCtr = true;
    }

    /// <summary>
    /// 相机归位，并停止手指控制
    /// </summary>
    public void Reset()
    {
        m_CanCtr = false;
        transform.localPosition = m_BasePosition;
        transform.localRotation = m_BaseRotation;
        m_Camera.fieldOfView = m_BaseView;
        ReadAngle();
    }

    //读取当前角度(俯仰转成 -180..180)
    private void ReadAngle()
    {
        Vector3 euler = transform.localEulerAngles;
        m_LeftRightTemp = euler.y;
        // Unity reports pitch in 0..360, so 350 becomes -10 here; left at 352, the first upward
        // step would compute Min(354, 80) and snap the pitch to 80.
        m_UpDownTemp = euler.x > 180 ? euler.x - 360 : euler.x;
    }

    //手指处理
    private void MyFingerDo()
    {
        FingerDo(() =>
        {
            m_LeftRightTemp -= m_FuDu;
            transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            m_LeftRightTemp += m_FuDu;
            transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            // Pitch is held in -80..80, while yaw is left unbounded.
            m_UpDownTemp = Mathf.Max(m_UpDownTemp - m_FuDu, m_MixDown);
            transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            m_UpDownTemp = Mathf.Min(m_UpDownTemp + m_FuDu, m_MaxUp);
            transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            // Field of view stays within 10..80, moving 2 per call.
            m_Camera.fieldOfView = Mathf.Max(m_Camera.fieldOfView - m_FuDu, m_Mixjin);
        },
        () =>
        {
            m_Camera.fieldOfView = Mathf.Min(m_Camera.fieldOfView + m_FuDu, m_MaxYuan);
        },
        () =>
        {
        });
    }
}
