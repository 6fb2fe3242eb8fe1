/// <summary>
/// 电子演示的栏目：分析、应用、概念，None 为都不选
/// </summary>
public enum TYPE
{
    Analyse,//分析
    Apply,//应用
    Concerpt,//概念
    None,//无
}
