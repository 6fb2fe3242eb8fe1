/// <summary>
/// 章节
/// </summary>
public enum Chapter
{
    ChapterOne
}
