/// <summary>
/// 播放、暂停、重播按钮，即 AssHuaFaJiHe_AnimatorPlayBtn（同一个类，isMusicPause 共用）
/// </summary>
public class AnimatorPlayBtn : AssHuaFaJiHe_AnimatorPlayBtn
{
}
