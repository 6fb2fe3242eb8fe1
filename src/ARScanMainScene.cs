/*
 * Runs the AR scan main scene. Start marks the scene state as MainScene, allows recognition again
 * and starts AR through ARScanJson; OnDestroy closes AR when ARScanJson.m_AllData is set. The
 * static download flag stays set across scene loads until it is changed through its setter.
 */
using UnityEngine;
using EasyARSample;

/// <summary>
/// AR扫描主场景：进入时打开AR识别，退出课程回到这里；保存“要加载课程AB包”的标记，播放识别成功的提示音
/// </summary>
public class ARScanMainScene : MonoBehaviour
{
    /// <summary>
    /// 为true时加载界面（OnlyLoadAss）去加载GlobalData里的课程
    /// </summary>
    static bool m_IsDownAssetbundle = false;

    void Start()
    {
        // 从这里进入的课程退出时回到本场景
        EnumDefine.SetSceneState(EnumDefine.SceneState.MainScene);
        // 重新允许识别，再打开（或第一次添加）AR识别
        DynamicImageTagetBehaviour.SetLoading(true);
        ARScanJson.Instance.TheStart();
    }

    /// <summary>
    /// 离开扫描场景（进入课程）时关闭AR相机
    /// </summary>
    void OnDestroy()
    {
        if (ARScanJson.m_AllData != null)
        {
            ARScanJson.Instance.CloseAR();
        }
    }

    public static void SetIsDownAssetbundle(bool m_Is)
    {
        m_IsDownAssetbundle = m_Is;
    }

    public static bool GetIsDownAssetbundle()
    {
        return m_IsDownAssetbundle;
    }

    /// <summary>
    /// 识别成功的提示音：播放场景里"ScanSuccessSound"物体上的声音
    /// </summary>
    public static void ScanSuccessSound()
    {
        // The object is looked up by name on every call; nothing plays when it is missing or has
        // no AudioSource.
        GameObject m_Obj = GameObject.Find("ScanSuccessSound");
        if (m_Obj != null && m_Obj.GetComponent<AudioSource>() != null)
        {
            m_Obj.GetComponent<AudioSource>().Play();
        }
    }
}
