/*
 * Helpers for the camera viewport, a version string and full-screen movie playback.
 */
using UnityEngine;
using Whales.Game.Systems;

public class CommonHelper : MonoBehaviour
{
    /// <summary>
    /// 按照默认的UI宽高比调整相机的显示区域
    /// </summary>
    public static void SetScreenAdjust(Camera uiCam, Camera worldCam)
    {
        if (GeneralDefine.m_bNeedScreenAdjust)
        {
            if (GeneralDefine.m_ScreenAdjustT == EnumDefine.ScreenAdjustT.Rect)
            {
                // Rect mode letterboxes: with a 16:9 default and a 1280x1024 screen, height =
                // 1280/1.778/1024 ≈ 0.703 and y ≈ 0.148, leaving bands above and below. A screen
                // wider than the default gives a height above 1 and a negative y.
                float m_DefaultAspect = (float)GeneralDefine.m_UIDefaultW / (float)GeneralDefine.m_UIDefaultH;
                float m_Height = Screen.width / m_DefaultAspect / Screen.height;
                float m_Y = (1f - m_Height) / 2f;
                if (uiCam != null)
                {
                    uiCam.rect = new Rect(0f, m_Y, 1f, m_Height);
                }
                if (worldCam != null)
                {
                    worldCam.rect = new Rect(0f, m_Y, 1f, m_Height);
                }
            }
            else if (GeneralDefine.m_ScreenAdjustT == EnumDefine.ScreenAdjustT.Scale && uiCam != null)
            {
                // Scale mode changes only the UI camera's aspect; worldCam is ignored.
                uiCam.aspect = (float)GeneralDefine.m_UIDefaultW / (float)GeneralDefine.m_UIDefaultH;
            }
        }
    }

    public static string GetVersionStr()
    {
        // Clears the shared StringBuilder before reuse; the result reads "sssDev Ver:" followed by
        // m_DisplayMajorVer, ".2.3".
        GeneralDefine.m_SB.Length = 0;
        GeneralDefine.m_SB.AppendFormat("{0}Dev Ver:{1}.{2}.{3}", "sss", GeneralDefine.m_DisplayMajorVer, "2", "3");
        return GeneralDefine.m_SB.ToString();
    }

    public static void PlayFullScreenMovie(string movieName)
    {
        Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Hidden);
    }
}
