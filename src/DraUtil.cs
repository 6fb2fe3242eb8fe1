/*
 * Screen helpers: AutoLeft locks the display to landscape-left by turning off rotation to every
 * other orientation, and ChackLog turns on Debu's console logging with file saving off.
 */
using UnityEngine;
using WxlDebug;

/// <summary>
/// 工具类
/// </summary>
public static class DraUtil
{
    /// <summary>
    /// 固定左横屏
    /// </summary>
    public static void AutoLeft()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }

    /// <summary>
    /// 开启日志输出
    /// </summary>
    public static void ChackLog()
    {
        Debu.EnableLog();
    }
}
