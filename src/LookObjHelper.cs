/*
 * Drives a camera rig from finger gestures. Horizontal gestures turn m_LeftRight left or right,
 * vertical gestures tilt it up or down within limits, and two more gestures change the camera's
 * field of view, each by m_FuDu per call. Yaw, pitch, the home values and the flags are static, so
 * every instance and the static setters share them. Static callers only store values or raise
 * flags, and the next Update applies them: it restores the home pose, forces the field of view to
 * 18, and runs gesture input only while m_CtrlCanDo is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class LookObjHelper : BaseFingerHelper
{
    public static  float m_LeftRightTemp = 0;
    public static float m_UpDownTemp = 0;

    public GameObject m_LeftRight;
    public GameObject m_UpDown;
    public GameObject m_Camera;

    public float m_FuDu;
    public float m_MaxUp;
    public float m_MixDown;
    public float m_MaxYuan;
    public float m_Mixjin;
    static bool m_CtrlCameraGuiWei = false;

    //设置归位数据
    static bool m_CtrlCanDo = true;
    //这个数组用来存储取得的三个数据1,2,3 左右转动，向上的转动，相机拉近对应的数值
    static float[] m_GuiWei = new float[3];
    //设置归位的开关
    static bool m_CanGuiWei = false;

    void Start()
    {
        m_GuiWei[0] = transform.localEulerAngles.y;
        // DeltaAngle maps the 0..360 Euler value into -180..180, so a pitch of 350 is stored as
        // -10 and compares sensibly with m_MixDown and m_MaxUp.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, transform.localEulerAngles.x);
        // Expects a child named CameraCtr(UPDown) that holds a Main Camera with a Camera
        // component; if either is missing, Find returns null and Start throws.
        m_GuiWei[2] = transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;

        ReshGuiWei();
    }

    void Update()
    {   //开关
        if (m_CanGuiWei)
        {
            // The flag is cleared first, so one request restores the home pose only once.
            m_CanGuiWei = false;
            ReshGuiWei();
        }
        //开关
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }

        //是否可以可以编辑机器
        if (m_CtrlCanDo)
            MyFingerDo();
    }

    void ReshGuiWei()
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
        // Euler x carries pitch and y carries yaw, and roll is always zero.
        m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
    }

    public static void SetGuiWei(float m_V, float m_V001, float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        // Only raises the flag; the stored values take effect on the next Update of an instance.
        CameraHoming();
    }
    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }

    void MyFingerDo()
    {
        FingerDo(
            () =>
            {
                m_LeftRightTemp -= m_FuDu;
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {
                m_LeftRightTemp += m_FuDu;
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {
                // The limit is tested before the step, so pitch can end one step past it: with
                // m_MixDown -10 and m_FuDu 2, -10 passes the test and becomes -12.
                if (m_UpDownTemp >= m_MixDown)
                    m_UpDownTemp -= m_FuDu;
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
            () =>
            {//19 - 70
                if (m_UpDownTemp <= m_MaxUp)
                    m_UpDownTemp += m_FuDu;
                m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
            },
             () =>
             {    //拉进镜头(1,23)
                 // Same test-then-step rule as pitch, so the field of view can drop one m_FuDu
                 // below m_Mixjin.
                 if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin)
                     m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
             },
             () =>
             {    //推开镜头(30,70)
                 if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan)
                     m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
             },
            () =>
            {
                return;
            }

            );

    }
    public override void FingerDo(System.Action m_Left, System.Action m_Right, System.Action m_Up, System.Action m_Down, System.Action m_Max, System.Action m_Mix, System.Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        // Copies yaw and pitch from two external objects without moving the rig; they take effect
        // on the next gesture, and the raised flag resets the field of view to 18 on the next
        // Update.
        m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        m_UpDownTemp = Mathf.DeltaAngle(0f, n_Obj_002.gameObject.transform.eulerAngles.x);
        m_CtrlCameraGuiWei = true;
    }

    void WritePosion()
    {

    }


    void OnDestroy()
    {
         // Input is re-enabled for whatever comes next, since the static flag would otherwise stay
         // false after this object is gone.
         m_CtrlCanDo = true;
    }
}
