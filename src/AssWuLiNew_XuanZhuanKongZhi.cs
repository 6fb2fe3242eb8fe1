/// <summary>
/// 旋转控制：转动偏振片的滚动条，同 AssWuLiNew_YangShiSlader
/// </summary>
public class AssWuLiNew_XuanZhuanKongZhi : AssWuLiNew_YangShiSlader
{
}
