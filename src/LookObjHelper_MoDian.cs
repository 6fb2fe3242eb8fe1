/*
 * Turns finger gestures from BaseFingerHelper into an orbit view: left and right swipes change the
 * yaw m_LeftRightTemp by m_FuDu, up and down change the pitch m_UpDownTemp, and the two zoom
 * gestures change the camera's field of view. Yaw and pitch are written together to m_LeftRight.
 * The state is static so other scripts can steer it: SetGuiWei stores a home view that the next
 * Update applies, SetCanDo turns gesture input on or off, and OnDestroy turns it back on.
 */
using DG.Tweening;
using UnityEngine;

public class LookObjHelper_MoDian : BaseFingerHelper
{
    #region Fild
    public GameObject m_LeftRight;

    public GameObject m_UpDown;

    public GameObject m_Camera;

    public  float m_FuDu;

    public  float m_MaxUp;

    public  float m_MixDown;

    public  float m_MaxYuan;

    public  float m_Mixjin;

    public static float m_LeftRightTemp = 0;

    public static float m_UpDownTemp = 0;

    private static bool m_CtrlCameraGuiWei = false;

    public static bool m_CtrlCanDo = true;

    /// <summary>
    /// Home view: yaw, pitch and field of view.
    /// </summary>
    private static float[] m_GuiWei = new float[3];

    private static bool m_CanGuiWei = false;

    private static System.Action aao;

    #endregion

    #region Loginc
    void Start()
    {
        m_GuiWei[0] = transform.localEulerAngles.y;
        // DeltaAngle maps the stored 0–360 angle to -180–180, so 350 becomes -10 and compares
        // correctly with the pitch limits.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
        // Needs a child CameraCtr(UPDown) holding a child Main Camera with a Camera component.
        m_GuiWei[2] = transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;
        ReshGuiWei();
    }

    void Update()
    {
        // Static calls only raise flags; this instance applies them on its next Update.
        if (m_CanGuiWei)
        {
            m_CanGuiWei = false;
            ReshGuiWei();
        }
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }
        if (m_CtrlCanDo)
        {
			MyFingerDo();
        }
    }

  
    private void ReshGuiWei()
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
        m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
    }


    /// <summary>
    /// 设置开始视角
    /// </summary>
    /// <param name="m_V"></param>
    public  static void SetGuiWei(float m_V,float m_V001,float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1],m_GuiWei[2]));
        CameraHoming();
    }


    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }
    #endregion
    private void MyFingerDo()
    {
        FingerDo(() =>
        {

            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        }, () =>
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            // The limit is checked before the step, so pitch can pass it by up to one m_FuDu: with
            // m_MixDown 0, m_FuDu 2 and pitch 1 it ends at -1.
            if (m_UpDownTemp >= m_MixDown)
            {
                m_UpDownTemp -= m_FuDu;
            }
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            if (m_UpDownTemp <= m_MaxUp)
            {
                m_UpDownTemp += m_FuDu;
            }
            m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        },
        () =>
        {
            // Field of view follows the same check-then-step rule.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
            }

        },
        () =>
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
            {
                m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
            }
        }
        , () =>
        {
        });
    }

    public override void FingerDo(System.Action m_Left, System.Action m_Right, System.Action m_Up, System.Action m_Down, System.Action m_Max, System.Action m_Mix, System.Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    public  static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }

    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        // Copies yaw and pitch without rotating the rig; the next gesture step writes them, and
        // the next Update sets the field of view to 18.
        LookObjHelper_MoDian.m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;   
        LookObjHelper_MoDian.m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);   
        LookObjHelper_MoDian.m_CtrlCameraGuiWei = true;
    }

    private void WritePosion()
    {
    }

    private void OnDestroy()
    {
        m_CtrlCanDo = true;
    }
}
