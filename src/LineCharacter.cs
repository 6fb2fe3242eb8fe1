/// <summary>
/// 光的种类：线偏振光、部分偏振光、自然光
/// </summary>
public enum LineCharacter
{
    XianPianZhenGuang,//线偏振光
    PianZhenGuang,//部分偏振光
    ZiRanGuang,//自然光
}
