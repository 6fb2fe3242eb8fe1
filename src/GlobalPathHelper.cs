/*
 * Builds the path of an asset bundle file by joining either the persistent data folder or the
 * StreamingAssets folder with the name and the ".assetbundle" suffix.
 */
using UnityEngine;

/// <summary>
/// 全局路径助手
/// </summary>
public class GlobalPathHelper
{
    /// <summary>
    /// AB包的文件路径：m_IsDownLoad为true时是下载到本地的（persistentDataPath），否则是包里自带的（StreamingAssets），
    /// 例如 "bywl" -> persistentDataPath/bywl.assetbundle
    /// </summary>
    public static string GetAssetbundlePath(string m_Name, bool m_IsDownLoad)
    {
        string m_Path = m_IsDownLoad ? Application.persistentDataPath : Application.streamingAssetsPath;
        return m_Path + "/" + m_Name + ".assetbundle";
    }
}
