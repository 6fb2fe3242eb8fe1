/// <summary>
/// 游标卡尺的提示：硬币、游标移动、滑块移动、模型移动
/// </summary>
public enum ObjChoice
{
    /// <summary>
    /// Values follow declaration order, 0 to 3. Reordering changes any stored numbers.
    /// </summary>
    CoinHint,//硬币提示
    YouBiaoYiDong,//游标移动
    HuaKuaiYiDong,//滑块移动
    MoXingYiDong,//模型移动
}
