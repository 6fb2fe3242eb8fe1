/// <summary>
/// 暂停后继续播放的动画：动画1 或 动画2
/// </summary>
public enum AniChoice
{
    ani01,//动画1
    ani02,//动画2
}
