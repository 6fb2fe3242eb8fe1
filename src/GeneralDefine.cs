using System.Text;

/// <summary>
/// 通用定义：屏幕适配参数和版本号
/// </summary>
public class GeneralDefine
{
    /// <summary> 是否按默认UI宽高比适配屏幕 </summary>
    public static bool m_bNeedScreenAdjust = true;
    /// <summary> 适配方式 </summary>
    public static EnumDefine.ScreenAdjustT m_ScreenAdjustT = EnumDefine.ScreenAdjustT.Rect;
    /// <summary> 默认UI宽高（16:9） </summary>
    public static int m_UIDefaultW = 1920;
    public static int m_UIDefaultH = 1080;
    /// <summary> 拼接字符串共用 </summary>
    public static StringBuilder m_SB = new StringBuilder();
    /// <summary> 显示的主版本号 </summary>
    public static int m_DisplayMajorVer = 1;
}
