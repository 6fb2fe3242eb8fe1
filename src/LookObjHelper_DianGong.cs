/*
 * Orbits and zooms a camera rig from gestures and keys. It gives FingerDo actions that step the
 * yaw (m_LeftRightTemp) and pitch (m_UpDownTemp) of m_LeftRight by m_FuDu and step the field of
 * view of m_Camera. Static state lets other scripts steer it without a reference. SetGuiWei stores
 * a yaw, pitch and field-of-view target and raises m_CanGuiWei, which the next Update consumes by
 * applying them. SetCanDo pauses or resumes input, and SetIndex copies angles from two objects and
 * makes the next Update set the field of view to 18. All instances share the static fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 管理左右移动的物体控制
/// </summary>
public class LookObjHelper_DianGong : BaseFingerHelper_DianGong
{
    //个人成员-----------------------------------------
    public GameObject m_LeftRight;             //左右移动
    public GameObject m_UpDown;                //上下移动
    public GameObject m_Camera;                //相机倍率

    public float m_FuDu;                       //移动幅度

    public float m_MaxUp = 0;                  //镜头最高值(正数)
    public float m_MixDown = 0;                //镜头最低值(负数)

    public float m_MaxYuan;                     //倍率最大值
    public float m_Mixjin;                      //倍率最小值


    //静态成员
    public static float m_LeftRightTemp = 0;    //左右移动
    public static float m_UpDownTemp=0;         //上下移动

    private static bool m_CtrlCameraGuiWei = false;   //摄像机归位

    /// <summary>
    /// OnDestroy resets this to true, so input comes back even if SetCanDo(false) was still in
    /// effect.
    /// </summary>
    private static bool m_CtrlCanDo = true;        //执行一次(给UI上的执行使用，因为执行多次会导致UI失效)

    /// <summary>
    /// Holds yaw, pitch and field of view in that order. Start overwrites it from this transform
    /// and the child camera, so a SetGuiWei call made before Start is replaced.
    /// </summary>
    private static float[] m_GuiWei = new float[3]; //归位值

    private static bool m_CanGuiWei = false;       //是否开启归位



    /// <summary>
    /// 初始化各参数
    /// </summary>
    void Start()
    {
        m_GuiWei[0] = this.transform.localEulerAngles.y;
        // DeltaAngle maps pitch into -180..180, so 350 becomes -10 and can be compared as a signed
        // value with m_MixDown and m_MaxUp.
        m_GuiWei[1] = Mathf.DeltaAngle(0f, this.transform.localEulerAngles.x);
        // Needs a child "CameraCtr(UPDown)" that has a child "Main Camera" with a Camera; if
        // either is missing, the chained call throws a NullReferenceException.
        m_GuiWei[2] = this.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;

        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "自动取值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));

        ReshGuiWei();
    }

    void Update()
    {
        //刷新归位
        if (m_CanGuiWei==true)
        {
            // Cleared before applying, so each SetGuiWei or CameraHoming request is applied once.
            // With several instances, only the first to update in that frame applies it.
            m_CanGuiWei = false;
            ReshGuiWei();
        }

        //模拟归位操作
        if (m_CtrlCameraGuiWei == true)
        {
            m_CtrlCameraGuiWei = false;
            // Set by SetIndex; uses a fixed 18 rather than m_GuiWei[2].
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18;
        }



        //开启执行
        if (m_CtrlCanDo==true)
        {
            MyFingerDo();
        }
    }


    /// <summary>
    /// 刷新归位
    /// </summary>
    private void ReshGuiWei()
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];

        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];

        // Pitch goes on X and yaw on Y of the world Euler angles; roll is forced to 0.
        m_LeftRight.transform.eulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
    }


    /// <summary>
    /// 设置归位属性
    /// </summary>
    public static void SetGuiWei(float m_V,float m_V001,float m_V002)
    {
        m_GuiWei[0] = m_V;
        m_GuiWei[1] = m_V001;
        m_GuiWei[2] = m_V002;

        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));

        LookObjHelper_DianGong.CameraHoming();
    }


    /// <summary>
    /// 复位摄像机
    /// </summary>
    public static void CameraHoming()
    {
        m_CanGuiWei = true;
    }



    /// <summary>
    /// 我的手指处理
    /// </summary>
    private void MyFingerDo()
    {
        // The arguments follow the order Left, Right, Up, Down, Max, Mix, End: Up lowers pitch
        // toward m_MixDown, Down raises it toward m_MaxUp, Max narrows the field of view, Mix
        // widens it, and End does nothing.
        FingerDo(() =>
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
            // The bound is checked before the step, so pitch can pass it by one m_FuDu: with
            // m_MixDown -30, m_FuDu 2 and pitch -29, it steps to -31 and then stops.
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
            // The field of view shrinks while at or above m_Mixjin and grows while at or below
            // m_MaxYuan, so, like pitch, it can go one m_FuDu past each bound.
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
        },
        () =>
        {


        });

    }


    /// <summary>
    /// 手指控制开
    /// </summary>
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }



    /// <summary>
    /// 设置是否执行一次
    /// </summary>
    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }



    //刷新位置角度
    public static void SetIndex(GameObject n_Obj, GameObject n_Obj_002)
    {
        // Yaw comes from n_Obj and signed pitch from n_Obj_002. They reach m_LeftRight only at the
        // next movement step, because this method doesn't set the rotation itself.
        LookObjHelper_DianGong.m_LeftRightTemp = n_Obj.gameObject.transform.eulerAngles.y;
        LookObjHelper_DianGong.m_UpDownTemp = Mathf.DeltaAngle(0, n_Obj_002.gameObject.transform.eulerAngles.x);

        m_CtrlCameraGuiWei = true;
    }

    private void OnDestroy()
    {
        m_CtrlCanDo = true;
    }

}
