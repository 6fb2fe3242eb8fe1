using System.Collections.Generic;

/// <summary>
/// 全局数据管理：外部传入的用户信息、识别图名字、请求服务器用的参数和得到的结果
/// </summary>
public class TheGlobalDataManager
{
    /// <summary> 接收到的数据，不为空时识别图名字用m_PicNames </summary>
    public static string jieShouShuJu = string.Empty;
    /// <summary> 接收到的识别图名字 </summary>
    public static List<string> m_PicNames = new List<string>();

    /// <summary> 当前识别到的图片名 </summary>
    public static string PicName = string.Empty;
    /// <summary> 匹配好的图片名，不为空时加载界面直接进入这个课程 </summary>
    public static string matchPicName = string.Empty;

    /// <summary> 请求服务器的参数 </summary>
    public static string token = string.Empty;
    public static string uid = string.Empty;
    public static string sysModel = string.Empty;
    public static string page = string.Empty;
    public static string pageSize = string.Empty;
    public static string textbookID = string.Empty;
    public static string resModel = string.Empty;

    /// <summary> 服务器返回的资源版本号 </summary>
    public static string m_AssVersion = string.Empty;
}
