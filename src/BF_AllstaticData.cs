using UnityEngine;

/// <summary>
/// 书架静态变量
/// </summary>
public class BF_AllStaticData
{
    /// <summary> 书架版本 </summary>
    public static string m_BookShelfVersionName = "BookShelf1.5";
    /// <summary> 书架爆炸版本 </summary>
    public static string m_BookShelfBombVersionName = string.Empty;
    /// <summary> 数本是否允许更新 </summary>
    public static string isAllowUpDataBookVerson = string.Empty;

    /// <summary>
    /// Static fields are process-wide, keep their values across scene loads and are shared by every
    /// scene.
    /// </summary>
    public static string m_MainScene = "MainScene";

    /// <summary>
    /// Index of the next lesson's button, starting at 0.
    /// </summary>
    public static int m_NextPanelNumber = 0;//下一课的按钮索引 
    ///<summary>资源包数据表 </summary>
    public static bool IsTableIOS = true;
    /// <summary> 下载课程名称 </summary>
    public static string downName = string.Empty;
    /// <summary>
    /// Starts null, unlike the neighbouring names, which start as string.Empty.
    /// </summary>
    public static string downNameInIOS;
    /// <summary> 下载数据表课程名称 </summary>
    public static string downDataName = string.Empty;

    public static string enterSceneName = string.Empty;
    /// <summary> 下载书本名称 </summary>
    public static string downBookName = string.Empty;

    /// <summary> 爆炸效果显示状态（true：显示）</summary>
    public static bool bookFaceIsActive = false;

    /// <summary>
    /// Written and read by any scene, so it keeps the last value assigned.
    /// </summary>
    public static string bmobId = string.Empty;
    

    //BY4162模块
    /// <summary> BY4162场景名 </summary>
    public static string BY4162_MainScene = "BY4162MainScene";
    /// <summary> BY4162模拟实验场景名 </summary>
    public static string BY4162_XuNiXueXi_MainScene = "BY4162_XuNiXueXi_MainScene";
    /// <summary> BY4162脱展阅读场景名 </summary>
    public static string BY4162_TuoZhanYueDu_MainScene = "BY4162_TuoZhanYueDu_MainScene";
    /// <summary> BY4162细胞增殖场景名 </summary>
    public static string BY4162_ZhiNengXiTi_MainScene = "BY4162_ZhiNengXiTi_MainScene";
    /// <summary> BY4162知识匡图场景名 </summary>
    public static string BY4162_ZhiShiKuangTu_MainScene = "BY4162_ZhiShiKuangTu_MainScene";
    /// <summary> BY4162科学拓展场景名 </summary>
    public static string BY4162_KeXueJuJiang_MainScene = "BY4162_KeXueJuJiang_MainScene";


    //BY4163模块
    /// <summary> BY4163场景名 </summary>
    public static string BY4163_MainScene = "BY4163MainScene";
    /// <summary> BY4163模拟实验场景名 </summary>
    public static string BY4163_XuNiXueXi_MainScene = "BY4163_XuNiXueXi_MainScene";
    /// <summary> BY4163脱展阅读场景名 </summary>
    public static string BY4163_TuoZhanYueDu_MainScene = "BY4163_TuoZhanYueDu_MainScene";
    /// <summary> BY4163细胞增殖场景名 </summary>
    public static string BY4163_ZhiNengXiTi_MainScene = "BY4163_ZhiNengXiTi_MainScene";
    /// <summary> BY4163知识匡图场景名 </summary>
    public static string BY4163_ZhiShiKuangTu_MainScene = "BY4163_ZhiShiKuangTu_MainScene";
    /// <summary> BY4163科学拓展场景名 </summary>
    public static string BY4163_KeXueJuJiang_MainScene = "BY4163_KeXueJuJiang_MainScene";
    /// <summary> BY4163变量场景</summary>
    public static string BY4163_TemporarySceneName = string.Empty;
    /// <summary> 判断BY4163下载场景是否成功</summary>
    public static bool BY4163_DownSuccessLoading = false;

    //新lua更新文件成功标志
    public static bool LuaUpDataSuccess = false;
    /// <summary>
    /// Set alongside LuaUpDataSuccess to mark that a new Lua update file arrived.
    /// </summary>
    public static bool LuaUpDataFile = false;

    public static string m_AssetBudnleName = string.Empty;
    /// <summary>
    /// Computed once when the class initialises, from m_AssetBudnleName's value at that moment.
    /// Later assignments to m_AssetBudnleName do not change it.
    /// </summary>
    public static string m_AssetBudnleSceneName = m_AssetBudnleName.ToUpper() + "MainScene";

    /// <summary> 书架点击换到下个场景 </summary>
    public static string m_BookShelf_ForwardScene = string.Empty;

    /// <summary> 书架点击换到下个场景途中经过场景 </summary>
    public static string m_AppViewLastMessage = string.Empty;

    /// <summary>
    /// 移动端路径
    /// </summary>
    public static string DataPath
    {
        get
        {

            // The trailing slash lets callers append a file name directly, as in DataPath +
            // "a.mp4".
            return Application.persistentDataPath + "/";
        }
    }
}
