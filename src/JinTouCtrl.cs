/*
 * Turns the AR camera on or off by setting enabled on each CameraDeviceBaseBehaviour that
 * FindObjectsOfType returns. Neither method keeps any state, so every call searches the scene
 * again.
 */
using UnityEngine;
using EasyAR;

/// <summary>
/// 镜头控制：打开、关闭AR的相机设备
/// </summary>
public class JinTouCtrl
{
    /// <summary>
    /// 关闭相机：停用场景里的相机设备组件
    /// </summary>
    public static void CloseCameraDevice()
    {
        foreach (CameraDeviceBaseBehaviour m_Camera in Object.FindObjectsOfType<CameraDeviceBaseBehaviour>())
        {
            m_Camera.enabled = false;
        }
    }

    /// <summary>
    /// 打开相机：重新启用相机设备组件（要在AllData显示之后调用）
    /// </summary>
    public static void OpenCameraDevice()
    {
        foreach (CameraDeviceBaseBehaviour m_Camera in Object.FindObjectsOfType<CameraDeviceBaseBehaviour>())
        {
            m_Camera.enabled = true;
        }
    }
}
