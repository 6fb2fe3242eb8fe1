/// <summary>
/// 系统控制：调试开关和使用的数据表（服务器平台）
/// </summary>
public class SystemCtrl
{
    /// <summary> 是否打印调试信息 </summary>
    public static bool m_Debug = false;

    /// <summary>
    /// 使用的数据表：0 自己的平台，1 合作平台；其他值不切换域名，使用已经设置好的SetUrlHplper.m_YuMing
    /// </summary>
    public static int m_TableState = 0;

    public static bool GetDebug()
    {
        return m_Debug;
    }

    public static int GetTableState()
    {
        return m_TableState;
    }
}
