/// <summary>
/// Bmob数据库助手：要加载的课程名和场景名，以及是否正在下载
/// </summary>
public class BmobDataBaseHelper
{
    /// <summary> 课程名，也是AB包的文件名（persistentDataPath/课程名.assetbundle） </summary>
    public static string courseName = string.Empty;
    /// <summary> AB包加载好后进入的场景名 </summary>
    public static string sceneName = string.Empty;
    /// <summary> 是否正在下载（找到下载地址时置true，下载结束置false） </summary>
    public static bool isDownload = false;
}
