/*
 * Runs the AR scan start scene. Start marks the scene state as OnlyLoadARScene and shows or hides
 * the hint text from a static flag. When the send state is 2, it plays the video for the last
 * recognised picture. It then allows recognition again and starts AR through ARScanJson. The
 * static fields outlive scene reloads, so other code sets the picture name, send state and text
 * flag through the static setters before coming back here. OnDestroy closes AR only when
 * ARScanJson.m_AllData is set.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyARSample;

/// <summary>
/// AR扫描启动场景：进入时打开AR识别；记录识别到的图片名，回到本场景时按发送状态处理
/// </summary>
public class ARScanInitScene : MonoBehaviour
{
    /// <summary>
    /// 扫描提示文字
    /// </summary>
    public Text m_ShowText;

    /// <summary> 最近识别到的图片名 </summary>
    static string m_ObjName = string.Empty;
    /// <summary> 回到本场景时是否显示提示文字 </summary>
    static bool m_IsShowText = true;
    /// <summary>
    /// 发送状态：1 识别结果发送出去（加载课程）；2 视频页，不发送，回到本场景后播放这个图片名的视频
    /// </summary>
    static int m_SendState = 1;

    void Start()
    {
        // 从这里进入的课程退出时回到本场景
        EnumDefine.SetSceneState(EnumDefine.SceneState.OnlyLoadARScene);
        if (m_ShowText != null)
        {
            m_ShowText.gameObject.SetActive(m_IsShowText);
        }
        // State 2 is used once: after playing, the state drops back to 1, so the next visit to
        // this scene does not replay the video.
        if (m_SendState == 2)
        {
            PlayMove();
            m_SendState = 1;
        }
        textTimerMangeger.time = Time.realtimeSinceStartup;
        // 重新允许识别，再打开（或第一次添加）AR识别
        DynamicImageTagetBehaviour.SetLoading(true);
        ARScanJson.Instance.TheStart();
        textTimerMangeger.time3 = Time.realtimeSinceStartup;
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

    /// <summary>
    /// 播放视频页的视频：persistentDataPath/图片名.mp4
    /// </summary>
    void PlayMove()
    {
        string m_Path = Application.persistentDataPath + "/" + m_ObjName + ".mp4";
        if (System.IO.File.Exists(m_Path))
        {
            Debug.Log("播放的影片的位置的是：" + m_Path);
            Handheld.PlayFullScreenMovie(m_Path, Color.black, FullScreenMovieControlMode.Minimal);
        }
        else
        {
            Debug.Log("视频不存在：" + m_Path);
        }
    }

    /// <summary>
    /// 记录识别到的图片名
    /// </summary>
    public static void SetObjName(string m_Name)
    {
        m_ObjName = m_Name;
    }

    /// <summary>
    /// Only the value 2 is tested in Start, so any other value behaves like 1.
    /// </summary>
    public static void SetSendState(int m_State)
    {
        m_SendState = m_State;
    }

    /// <summary>
    /// 回到本场景时显示提示文字
    /// </summary>
    public static void OutShowText()
    {
        m_IsShowText = true;
    }

    /// <summary>
    /// 回到本场景时不显示提示文字
    /// </summary>
    public static void Kong()
    {
        m_IsShowText = false;
    }
}
