/*
 * Turns finger gestures into orbit and zoom of a camera rig: while input is enabled, Update passes
 * callbacks to the inherited FingerDo every frame, and they step m_LeftRight's yaw and pitch and
 * m_Camera's field of view by m_FuDu. All state is static, so every instance and the static
 * setters share one pose. Homing takes two calls: SetGuiWei stores a pose and CameraHoming flags
 * it for the next Update. Start overwrites the stored pose.
 */
using System;
using UnityEngine;

public class AssWuLiNew_LookObjHelper : BaseFingerHelper
{
    public GameObject m_LeftRight;
    public GameObject m_UpDown;
    public GameObject m_Camera;
    /// <summary>
    /// Step size for both angles and field of view. Each limit below is checked before the step is
    /// taken, so a value can pass its limit by at most one step.
    /// </summary>
    public float m_FuDu;
    public float m_MaxUp;
    public float m_MixDown;
    public float m_MaxYuan;
    public float m_Mixjin;



  
    /// <summary>
    /// Current yaw and pitch. Every callback rebuilds the whole rotation from these two values, so
    /// a change made elsewhere shows on the next gesture or homing.
    /// </summary>
    public static float m_LeftRightTemp=0;
    public static float m_UpDownTemp=0;
    private static bool m_CtrlCameraGuiWei=false;
    private static bool m_CtrlCanDo = true;
    private static float[] m_GuiWei = new float[3]; // 集合顺序为 摄像机y轴偏移量--摄像机x轴偏移量--摄像机视口大小
    private static bool m_CanGuiWei = false;


    private void Start()
    {
        m_GuiWei[0] = m_LeftRight.transform.localEulerAngles.y;
        // DeltaAngle turns the 0 to 360 Euler x into a signed pitch, e.g. 350 becomes -10, so the
        // pitch limits compare against small signed values.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, m_LeftRight.transform.localEulerAngles.x);
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        Debug.Log(m_LeftRight.transform.eulerAngles);
    }

    private void Update()
    {
        if (m_CanGuiWei)
        {
            m_CanGuiWei = false;
            m_LeftRightTemp = m_GuiWei[0];
            m_UpDownTemp = Mathf.DeltaAngle(0f, m_GuiWei[1]);
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];

            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
            Debug.Log("pos is =" + m_LeftRight.transform.eulerAngles);
        }
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            // Set by SetIndex; applies a fixed 18-degree field of view once.
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18f;
        }
        

        if (m_CtrlCanDo)
        {
            MyFingerDo();
        }

    }


    public static void SetGuiWei(float m_V,float m_V001,float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
    }

    public static void CameraHoming()
    {
        
        m_CanGuiWei = true;
    }


    private void MyFingerDo()

    {
        FingerDo(()=> // 左
        {
            m_LeftRightTemp-=m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
        }, () => // 右
        {
            m_LeftRightTemp+=m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
        }, () => // 上
        {
            // Decreases the pitch value. Example: m_MixDown -30, m_FuDu 2, pitch -29 passes the
            // check and becomes -31, then stops.
            if (m_UpDownTemp>=m_MixDown)
            {
                m_UpDownTemp-=m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
        }, () => // 下
        {
            if (m_UpDownTemp<=m_MaxUp)
            {
                m_UpDownTemp+=m_FuDu;
            }
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp,m_LeftRightTemp,0);
        }, () => // 变大
        {
            // Zooms in by narrowing the field of view toward m_Mixjin; the next callback widens it
            // toward m_MaxYuan.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView-=m_FuDu;
            }
        }, () => // 变小
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView+=m_FuDu;
            }
        }, () => // 点击事件
        {
            
            
        });
    }

    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix,
        Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);


    }

    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }



    private static Action acy;

    /// <summary>
    /// Takes the world yaw from the first object and the signed world pitch from the second. The
    /// rig is not rotated here, only on the next gesture or homing.
    /// </summary>
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);
        m_CtrlCameraGuiWei = true;

    }

    /// <summary>
    /// The static switch outlives this object, so it is turned back on for the next instance.
    /// </summary>
    private void OnDestroy()
    {
        m_CtrlCanDo = true;

    }
}
