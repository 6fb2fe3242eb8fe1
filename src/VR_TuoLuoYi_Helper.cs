/*
 * Rotates m_Camera to follow the device gyroscope, smoothing each frame toward a target
 * orientation. Start enables the gyro and calls AttachGyro. AttachGyro resets the base
 * orientation, takes a horizontal calibration from the current attitude and camera heading, and
 * then combines them into referanceRotation. Update applies that reference to the live attitude.
 * OnGUI offers a debug panel only when debug is true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 脱落仪用VR资源便利
/// </summary>
public class VR_TuoLuoYi_Helper: BaseFingerHelper
{
    /// <summary> 在上(AnimatorPlayBtn)开始控制 </summary>
    public UnityEngine.UI.Text m_Text;
    public GameObject m_Camera;
    private const float lowPassFilterFactor = 0.2f;
    private readonly Quaternion baseIdentity = Quaternion.Euler(90, 0, 0);
    private readonly Quaternion landscapeRight = Quaternion.Euler(0, 0, 90);
    private readonly Quaternion landscapeLeft = Quaternion.Euler(0, 0, -90);
    private readonly Quaternion upsideDown = Quaternion.Euler(0, 0, 180);
    private Quaternion cameraBase = Quaternion.identity;
    private Quaternion calibration = Quaternion.identity;
    private Quaternion baseOrientation = Quaternion.Euler(90, 0, 0);
    private Quaternion baseOrientationRotationFix = Quaternion.identity;
    private Quaternion referanceRotation = Quaternion.identity;
    private bool debug;
    private bool gyroEnabled = true;

    protected void Start()
    {
        // Keeps the camera in a static field so RestCamera can reset it without an instance; the
        // last instance to start wins.
        m_TempCamera = m_Camera;
        // The gyro is enabled before AttachGyro reads its attitude for the calibration.
        Init();
        // The order of calls inside AttachGyro matters, because RecalculateReferenceRotation reads
        // the calibration and base orientation set just before it.
        AttachGyro();
    }

    static GameObject m_TempCamera = null;
    /// <summary>
    /// 归位
    /// </summary>
    /// <param name="_Obj"></param>
    public static void RestCamera(GameObject _Obj)
    {
        // Throws if no instance has run Start yet, because m_TempCamera is still null.
        m_TempCamera.transform.rotation = Quaternion.identity;
    }

    protected void Update()
    {
        if (!gyroEnabled)
            return;
        // A slerp factor of 0.2 covers 20% of the remaining angle each frame, so 0.8^10 ≈ 0.11 of
        // the angle is left after 10 frames.
        m_Camera.transform.rotation = Quaternion.Slerp(m_Camera.transform.rotation, cameraBase * (ConvertRotation(referanceRotation * Input.gyro.attitude) * GetRotFix()), lowPassFilterFactor);
    }

    /// <summary> 初始化 </summary>
    private void Init()
    {
        // This private Init hides the base class Init, so Start's call enables the gyro without
        // resetting the base class's fields.
        Input.gyro.enabled = true;
    }

    protected void OnGUI()
    {
        if (!debug)
            return;

        GUILayout.Label("Calibration: " + calibration);
        GUILayout.Label("Camera base: " + cameraBase);
        GUILayout.Label("input.gyro.attitude: " + Input.gyro.attitude);
        GUILayout.Label("transform.rotation: " + m_Camera.transform.rotation);

        if (GUILayout.Button("On/off gyro: " + Input.gyro.enabled, GUILayout.Height(100)))
        {
            Input.gyro.enabled = !Input.gyro.enabled;
        }

        if (GUILayout.Button("On/off gyro controller: " + gyroEnabled, GUILayout.Height(100)))
        {
            if (gyroEnabled)
            {
                DetachGyro();
            }
            else
            {
                AttachGyro();
            }
        }

        if (GUILayout.Button("Update gyro calibration (Horizontal only)", GUILayout.Height(80)))
        {
            // The new calibration only reaches Update after RecalculateReferenceRotation runs,
            // which happens in AttachGyro.
            UpdateCalibration(true);
        }

        if (GUILayout.Button("Update camera base rotation (Horizontal only)", GUILayout.Height(80)))
        {
            UpdateCameraBaseRotation(true);
        }

        if (GUILayout.Button("Reset base orientation", GUILayout.Height(80)))
        {
            ResetBaseOrientation();
        }

        if (GUILayout.Button("Reset camera rotation", GUILayout.Height(80)))
        {
            m_Camera.transform.rotation = Quaternion.identity;
        }
    }

    private void AttachGyro()
    {
        gyroEnabled = true;
        ResetBaseOrientation();
        UpdateCalibration(true);
        UpdateCameraBaseRotation(true);
        RecalculateReferenceRotation();
    }

    private void DetachGyro()
    {
        gyroEnabled = false;
    }

    private void UpdateCalibration(bool onlyHorizontal)
    {
        if (onlyHorizontal)
        {
            // The device's backward direction is flattened onto the XY plane. If it points
            // straight along z it becomes zero, and identity is used.
            var fw = (Input.gyro.attitude) * (-Vector3.forward);
            fw.z = 0;
            if (fw == Vector3.zero)
            {
                calibration = Quaternion.identity;
            }
            else
            {
                calibration = (Quaternion.FromToRotation(baseOrientationRotationFix * Vector3.up, fw));
            }
        }
        else
        {
            calibration = Input.gyro.attitude;
        }
    }

    private void UpdateCameraBaseRotation(bool onlyHorizontal)
    {
        if (onlyHorizontal)
        {
            // Only the camera's horizontal heading is kept. Looking straight up or down leaves a
            // zero vector, and identity is used.
            var fw = m_Camera.transform.forward;
            fw.y = 0;
            if (fw == Vector3.zero)
            {
                cameraBase = Quaternion.identity;
            }
            else
            {
                cameraBase = Quaternion.FromToRotation(Vector3.forward, fw);
            }
        }
        else
        {
            cameraBase = m_Camera.transform.rotation;
        }
    }

    private static Quaternion ConvertRotation(Quaternion q)
    {
        // Since q and -q are the same rotation, this equals negating x and y instead.
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    }

    private Quaternion GetRotFix()
    {
        return Quaternion.identity;
    }

    private void ResetBaseOrientation()
    {
        baseOrientationRotationFix = GetRotFix();
        // GetRotFix returns identity, so baseOrientation is always Euler(90, 0, 0) here.
        baseOrientation = baseOrientationRotationFix * baseIdentity;
    }

    private void RecalculateReferenceRotation()
    {
        // This equals the inverse of calibration * baseOrientation, which undoes the calibrated
        // starting attitude.
        referanceRotation = Quaternion.Inverse(baseOrientation) * Quaternion.Inverse(calibration);
    }

    void TextShow(Text n_Text, GameObject n_Obj)
    {
        // The values shown are the rotation quaternion's x, y and z components, each formatted to
        // two decimals.
        n_Text.text = string.Format("摄像机的三个旋转值：{0}--{1}--{2}"
            , n_Obj.transform.rotation.x.ToString("0.00")
            , n_Obj.transform.rotation.y.ToString("0.00")
            , n_Obj.transform.rotation.z.ToString("0.00"));
    }
}
