/// <summary>
/// 全局数据：当前要下载、加载的课程名字和场景名字，静态保存，切换场景后仍然有效
/// </summary>
public class GlobalData
{
    /// <summary>
    /// 课程名（与AB包文件名、Bmob课程名对应）
    /// </summary>
    public enum MyCourseName
    {
        bycj,
        bymd,
        bywl
    }

    /// <summary> 下载用的名字（图片名'#'前的部分） </summary>
    public static string m_DownName = string.Empty;
    /// <summary> AB包的名字（小写） </summary>
    public static string m_DownDataName = string.Empty;
    /// <summary> 进入场景用的名字 </summary>
    public static string m_SceneName = string.Empty;

    /// <summary> 退出课程后要回到的场景 </summary>
    public static string m_ResetSceneName = string.Empty;
    /// <summary> 目录按钮进入的AR扫描场景 </summary>
    public static string m_ARScanLoadScene = "ARScanMainScene";

    /// <summary> 当前加载的课程名 </summary>
    public static string theOneCuorseName = string.Empty;
    /// <summary> 各课程的AB包是否已经加载 </summary>
    public static bool BYCJisLoad = false;
    public static bool BYMDisLoad = false;
    public static bool BYWLisLoad = false;
}
