using Junfine.Debuger;
using UnityEngine;

/// <summary>
/// Turns a scanned picture name into the download name, asset-bundle name and scene name kept in
/// GlobalData, and then chooses the next step. DataDo applies StringHelper.GetFistString with '#'
/// to the name and trims the result, then passes it through the three getters. The full, uncut name
/// goes to JosnHelper.GetImageTargetName and to TheGlobalDataManager.PicName.
/// </summary>
public class EnterUnityHelper : MonoBehaviour
{
    /// <summary>
    /// 数据处理，将传来的图片名字对应的下载名字、AB包名字和场景名字备用
    /// </summary>
    /// <param name="m_PicName"></param>
    public static void DataDo(string m_PicName)
    {
        string m_RealyName = StringHelper.GetFistString(m_PicName, '#');
        GlobalData.m_DownName = GetDownName(m_RealyName.Trim());
        // The bundle name is lower-cased; the download and scene names keep their case.
        GlobalData.m_DownDataName = GetAssetbundleName(m_RealyName.Trim()).ToLower();
        GlobalData.m_SceneName = GetEnterSceneName(m_RealyName.Trim());
        JosnHelper.GetImageTargetName(m_PicName);
        TheGlobalDataManager.PicName = m_PicName;
        Debuger.Log(string.Format("进入场景数据处理之后的数据为：{0}--{1}--{2}", GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName));
        // Names shorter than three characters make Substring throw. The test ignores case, so both
        // MP4 and mp4 match; those names take the ResetSceneButton path, and all other names set
        // the asset-bundle download flag.
        if (m_PicName.Substring(0, 3).ToLower().Trim() == "mp4")
        {
            ResetSceneButton.CloseToMoveNoSendOut();
        }
        else
        {
            ARScanMainScene.SetIsDownAssetbundle(true);
        }
    }
    /// <summary>
    /// 拿到下载的数据名字
    /// </summary>
    /// <param name="m_PicName"></param>
    /// <returns></returns>
    public static string GetDownName(string m_PicName)
    {
        return m_PicName;
    }
    /// <summary>
    /// 拿到AB包的名字
    /// </summary>
    /// <param name="m_PicName"></param>
    /// <returns></returns>
    public static string GetAssetbundleName(string m_PicName)
    {
        string _Str = string.Empty;
        // Both branches return m_PicName unchanged; GetEnterSceneName follows the same pattern.
        if ("AssZhongCai" == StringHelper.GetFistString(m_PicName, '_'))
        {
            return m_PicName;
        }
        _Str = m_PicName;
        return _Str;
    }

    /// <summary>
    /// 拿到相关的场景名字
    /// </summary>
    /// <param name="m_PicName"></param>
    /// <returns></returns>
    public static string GetEnterSceneName(string m_PicName)
    {
        string _Str = string.Empty;
        if ("AssZhongCai" == StringHelper.GetFistString(m_PicName, '_'))
        {
            return m_PicName;
        }
        _Str = m_PicName;
        return _Str;
    }

    private void CameraDo()
    {
    }
}
