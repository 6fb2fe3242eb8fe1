/// <summary>
/// 物理互动的声音：用 PhysicalCommon 记下的音效播放
/// </summary>
public static class PhysicalSoundManager
{
    /// <summary> 按名字播放音效 </summary>
    public static void Play(string name)
    {
        PhysicalCommon.Play(name);
    }
}
