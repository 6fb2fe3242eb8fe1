/// <summary>
/// 测试用的计时：记录启动、扫描各步骤的时间点（Time.realtimeSinceStartup），用于打印耗时
/// </summary>
public class textTimerMangeger
{
    /// <summary> 开始添加AR识别的时间 </summary>
    public static float time = 0;
    /// <summary> 得到服务器信息的时间 </summary>
    public static float time2 = 0;
    /// <summary> 扫描开启的时间 </summary>
    public static float time3 = 0;
}
