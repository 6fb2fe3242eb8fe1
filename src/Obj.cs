/// <summary>
/// 双击的物体：硬币、滑块
/// </summary>
public enum Obj
{
    yinbi,//硬币
    huakuai,//滑块
}
