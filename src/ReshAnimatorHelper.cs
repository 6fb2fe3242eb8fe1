/*
 * Rebinds the Animator on this GameObject every time the object is enabled, so its animation
 * restarts from the default state.
 */
using UnityEngine;

//动画重刷数据助手
public class ReshAnimatorHelper : MonoBehaviour
{
    /// <summary>
    ///  使用OnEbable助手而不在update中使用，原因：
    /// Awake也是在物体初始化（无论是Awake还是，Update）的时候执行一次，
    /// 在Update中使用的话会影响性能(测试发现Update中特效抖动会比OnEnable的厉害)
    /// </summary>
    void OnEnable()
    {
        gameObject.GetComponent<Animator>().Rebind();
    }

}
