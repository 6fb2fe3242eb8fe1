/*
 * Whenever its Toggle changes, the camera rig is reset to a reference pose and the toggle state is
 * copied into FingerCtrl3DModel.m_LeftRightIsNoUse.
 */
using UnityEngine;
using UnityEngine.UI;

public class QieXingDeJieQu_CameraCtrl : MonoBehaviour
{

    public GameObject m_Camera;
    public GameObject m_CameraTransform;
    private Toggle toggle;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// 写入初始化方法
    /// </summary>
    private void Init()
    {
        // Up-down finger control is switched off as soon as this component starts.
        FingerCtrl3DModel.m_UpDownIsNoUse = true;
        toggle = this.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);
    }

    /// <summary>
    /// 显示控制方法
    /// </summary>
    /// <param name="isShow"></param>
    private void ShowMoldule(bool isShow)
    {
        // If either reference is missing, only the flag at the end is updated.
        if (m_Camera != null && m_CameraTransform != null)
        {
            m_Camera.gameObject.transform.rotation = m_CameraTransform.transform.rotation;
            m_Camera.gameObject.transform.position = m_CameraTransform.transform.position;
            if (isShow)
            {
                // Expects a child named "Main" with a Camera, and both branches set a 40 degree
                // field of view.
                m_Camera.gameObject.transform.Find("Main").gameObject.GetComponent<Camera>().fieldOfView = 40;
            }
            else
            {
                m_Camera.gameObject.transform.Find("Main").gameObject.GetComponent<Camera>().fieldOfView = 40;
            }
        }
        FingerCtrl3DModel.m_LeftRightIsNoUse = isShow;
    }
}
