/*
 * Chooses how to leave a course: through AssetbundleRestScene.Bcak when cleanup is asked for,
 * otherwise straight to the target scene with the legacy Application.LoadLevel.
 */
using UnityEngine;

/// <summary>
/// 重置场景：退出课程、回到扫描界面时加载场景
/// </summary>
public class ResetScene
{
    /// <summary>
    /// m_IsClean为true（从课程退出）时先经过AssetbundleRestScene场景清理课程的AB包和资源再进入，
    /// false（扫描界面之间）直接进入
    /// </summary>
    public static void LoadLevel(string m_SceneName, bool m_IsClean)
    {
        if (m_IsClean)
        {
            AssetbundleRestScene.Bcak(m_SceneName);
        }
        else
        {
            Application.LoadLevel(m_SceneName);
        }
    }
}
