using UnityEngine;

/// <summary>
/// Exactly one of the two cameras is active at a time: myCamera while this component is enabled,
/// and myCamera1 once it is disabled or destroyed.
/// </summary>
public class MyCameraAnimator : MonoBehaviour
{

    /// <summary>
    /// 开启状态的摄像机
    /// </summary>
    public GameObject myCamera;

    /// <summary>
    /// 关闭状态的摄像机
    /// </summary>
    public GameObject myCamera1;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        Debug.Log("摄像机动画开启");
        myCamera.gameObject.SetActive(true);
        myCamera1.gameObject.SetActive(false);
    }
    void OnDisable()
    {
        Debug.Log("摄像机动画关闭");
        myCamera.gameObject.SetActive(false);
        myCamera1.gameObject.SetActive(true);
    }

}
