/*
 * Drives a two-part camera rig: the CameraFinger child carries pitch and yaw, and the Main Camera
 * under it carries the field of view. Each frame, while fingerCanDo is set, Update hands six step
 * callbacks to WxlHelper.FingerDo that nudge those values by m_FuDu. The static m_UpDownTemp and
 * m_LeftRightTemp hold the current pitch and yaw, so methods that rotate the rig write them first
 * and then rebuild localEulerAngles from them. m_GuiWei keeps the pose that ReshGuiWei returns to,
 * and the CameraMove, CameraRoation and DoTweenMoveCamera overloads animate the rig to other
 * poses.
 */
using DG.Tweening;
using UnityEngine;

public class WxlCameraManager : MonoBehaviour
{
    /// <summary>
    /// 是否可以操作相机
    /// </summary>
    private bool fingerCanDo = true;

    private GameObject m_LeftRight;//控制相机左右

    private GameObject m_Camera;//控制相机远近，up了

    private GameObject camerBase;//相机初始位置

    /// <summary>
    /// Static, so this yaw is shared by every instance of this manager; steps add to it instead of
    /// reading the angle back from the transform.
    /// </summary>
    public static float m_LeftRightTemp = 0;//相机y轴左右 方便统一

    public static float m_UpDownTemp;//相机x轴上下 方便统一

    private float m_FuDu = 2;//上下左右缩小实参

    private float m_MaxUp = 80f;//限制最大相机位置上

    private float m_MixDown = -10;//限制最大相机位置下

    private float m_MaxYuan = 50;//限制镜头远

    private float m_Mixjin = 20;//限制镜头近

    private float speed;

    /// <summary>
    /// Reset pose: index 0 is pitch, index 1 is yaw, index 2 is field of view. Awake fills it and
    /// SetGuiWei replaces it.
    /// </summary>
    private float[] m_GuiWei = new float[3];//相机显示值中间的几个数 Quaternion受标准的保护

    public void Awake()
    {
        WxlDebug.Debu.Log("摄像机管理器初始化");
        m_LeftRight = transform.Find("CameraFinger").gameObject;
        m_Camera = transform.Find("CameraFinger/Main Camera").gameObject;
        // camerBase is the rig's home: ReshGuiWei moves the rig back to its localPosition, and
        // GetCameraBase hands it out.
        camerBase = WxlHelper.CopyObjPosition(m_LeftRight);
        WxlHelper.FingerInit(m_LeftRight);
        // The reset angles are read from this manager's own transform but are applied to the
        // CameraFinger rig.
        m_GuiWei[0] = this.transform.localEulerAngles.x;
        m_GuiWei[1] = this.transform.localEulerAngles.y;
        m_GuiWei[2] = m_Camera.GetComponent<Camera>().fieldOfView;
        WxlDebug.Debu.Log("设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]);
        ReshGuiWei();//将相机两个物体进行复位
    }

    /// <summary>
    /// Replaces the step size and the four limits, then resets the rig to the stored pose.
    /// </summary>
    public void SetParama(float shang, float xia, float yuan, float jin, float FingerMoveSpeed)
    {
        m_FuDu = FingerMoveSpeed;
        m_MaxUp = shang;
        m_MixDown = xia;
        m_MaxYuan = yuan;
        m_Mixjin = jin;
        ReshGuiWei();
    }

    #region 手指控制摄像机
    private void Update()
    {
        if (fingerCanDo)
        {
            MyFingerDo();//手指移动
        }
    }

    public GameObject GetCameraBase()
    {
        return camerBase;
    }
    public GameObject GetCamera()
    {
        return m_LeftRight;
    }

    /// <summary>
    /// Callback order: the first two change yaw with no limit, the next two change pitch, the next
    /// two change field of view, and the last argument is null.
    /// </summary>
    private void MyFingerDo()
    {
        WxlHelper.FingerDo(() =>
        {
            m_LeftRightTemp -= m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

        }, () =>
        {
            m_LeftRightTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

        }, () =>
        {
            // The limit is tested before the step, so the value can pass it by one step. With
            // m_MixDown -10 and m_FuDu 2, a pitch of -10 still passes the test and becomes -12.
            if (m_UpDownTemp >= m_MixDown) m_UpDownTemp -= m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

        }, () =>
        {
            if (m_UpDownTemp <= m_MaxUp) m_UpDownTemp += m_FuDu;
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

        }, () =>
        {
            // Zoom uses the same test-then-step rule. With m_Mixjin 20 and a step of 2, a field of
            // view of 20 drops to 18.
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= m_Mixjin) m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
        }, () =>
        {
            if (m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= m_MaxYuan) m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
        }, null);
    }
    #endregion

    /// <summary>
    /// 相机升降
    /// </summary>
    /// <param name="endPosition">相机最终位置</param>
    /// <param name="endFieldOfView">视野范围</param>
    /// <param name="Time">过渡时间</param>
    public void CameraMove(GameObject endPosition, float endFieldOfView, float Time)
    {
        // Tweens world position and rotation over Time seconds but leaves m_UpDownTemp and
        // m_LeftRightTemp alone, so the next finger step rebuilds the angles from their old
        // values.
        m_LeftRight.transform.DOMove(endPosition.transform.position, Time);
        m_LeftRight.transform.DORotate(endPosition.transform.rotation.eulerAngles, Time);
        m_Camera.GetComponent<Camera>().DOFieldOfView(endFieldOfView, Time);
    }

    /// <summary>
    /// 复位相机数值到最开始数值
    /// </summary>
    public void ReshGuiWei()
    {
        // m_LeftRight stays null until Awake runs, so SetParama or SetGuiWei called before then
        // only store their values.
        if (m_LeftRight != null)
        {
            m_UpDownTemp = m_GuiWei[0];
            m_LeftRightTemp = m_GuiWei[1];
            // The angles change at once, while the position and the zoom are animated.
            m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);

            WxlHelper.MoveTo(m_LeftRight, 0.5f, new Vector3(0, 0, 0));

            // Sends the rig to camerBase's localPosition, then starts the field of view change
            // toward m_GuiWei[2].
            CameraMove(camerBase);
            CameraMove(m_GuiWei[2]);

            // Also puts the model back at its saved transform when a model manager exists.
            if (WxlManagerCtrl.ModelManager != null)
                WxlManagerCtrl.ModelManager.ModelMoveResh();
        }
    }

    /// <summary>
    /// 相机变焦
    /// </summary>
    /// <param name="end"></param>
    public void CameraMove(float end)
    {
        // Interpolation is left to WxlHelper.ValueChangeInit. It starts from the current field of
        // view, gets 0.5 as its last argument, and the lambda writes each value it produces back
        // into the camera.
        float a = m_Camera.GetComponent<Camera>().fieldOfView;

        StartCoroutine(WxlHelper.ValueChangeInit(a, end, (m) => { m_Camera.GetComponent<Camera>().fieldOfView = m; }, 0.5f));
    }

    public void CameraMove(GameObject endPosition)
    {
        WxlHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition);
    }
    /// <summary>
    /// Resets the model first, then moves the rig. The rotation is applied only in MoveTo's
    /// completion callback.
    /// </summary>
    public void CameraMove(GameObject endPosition, Vector3 roation)
    {
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        WxlHelper.MoveTo(m_LeftRight, 0.5f, endPosition.transform.localPosition, () => { CameraRoation(roation); });
    }
    public void CameraMove(Vector3 _Position, Vector3 _Roation)
    {
        WxlManagerCtrl.ModelManager.ModelMoveResh();
        WxlHelper.MoveTo(m_LeftRight, 0.5f, _Position, () =>
        {
            WxlDebug.Debu.Log("相机移动结束");
            CameraRoation(_Roation);
        });
    }
    /// <summary>
    /// The z component is not a roll angle but the target field of view. For example, (30, 90, 45)
    /// gives pitch 30, yaw 90, no roll, and a field of view animated to 45.
    /// </summary>
    public void CameraRoation(Vector3 roation)
    {
        m_UpDownTemp = roation.x;
        m_LeftRightTemp = roation.y;
        m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0);
        CameraMove(roation.z);
    }
    /// <summary>
    /// 相机平滑移动到指定位置
    /// </summary>
    /// <param name="obj">相机位置物体引用</param>
    public void DoTweenMoveCamera(GameObject obj)
    {
        // The target is 60 unless the first child of obj has a Camera; in that case that camera's
        // field of view is used.
        float view = 60;
        if (obj.transform.childCount != 0)
        {
            if (obj.transform.GetChild(0).GetComponent<Camera>() != null)
                view = obj.transform.GetChild(0).GetComponent<Camera>().fieldOfView;
        }
        DoTweenMoveCamera(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z, obj.transform.localEulerAngles.x, obj.transform.localEulerAngles.y, view);
    }
    public void DoTweenMoveCamera(GameObject obj, float View)
    {
        DoTweenMoveCamera(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z, obj.transform.localEulerAngles.x, obj.transform.localEulerAngles.y, View);
    }
    /// <summary>
    ///  相机平滑移动到指定位置
    /// </summary>
    public void DoTweenMoveCamera(float positionX, float positionY, float positionZ, float roationX, float roationY, float View)
    {
        // This moves this manager's own transform and rotates the CameraFinger rig. It runs for 1 s,
        // while the other moves run for 0.5 s.
        transform.DOLocalMove(new Vector3(positionX, positionY, positionZ), 1);
        m_LeftRight.transform.DOLocalRotate(new Vector3(roationX, roationY, 0), 1);
        DOTween.To
          (
            () => m_Camera.GetComponent<Camera>().fieldOfView,
            (x) => m_Camera.GetComponent<Camera>().fieldOfView = x,
            View, 1
        );
        // The temps take the target angles when the 1-second tween starts, so a finger step during
        // the tween continues from the target and not from the angle on screen.
        m_UpDownTemp = roationX;
        m_LeftRightTemp = roationY;
    }
    /// <summary>
    /// Replaces the reset pose and applies it at once through ReshGuiWei.
    /// </summary>
    public void SetGuiWei(float a, float b, float c)
    {
        m_GuiWei[0] = a;
        m_GuiWei[1] = b;
        m_GuiWei[2] = c;
        WxlDebug.Debu.Log("摄像机设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]);
        ReshGuiWei();
    }

    /// <summary>
    /// Update reads this flag. WxlModelManager clears it while the model is pressed and sets it
    /// again on release.
    /// </summary>
    public void SetCanDo(bool canDo = true)
    {
        fingerCanDo = canDo;
    }
}
