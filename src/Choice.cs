/// <summary>
/// 工程图学按钮对应的面板：一到四、空间、投影
/// </summary>
public enum Choice
{
    One,
    two,
    three,
    four,
    kongjian,//空间
    touying,//投影
}
