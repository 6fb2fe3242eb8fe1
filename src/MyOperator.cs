/// <summary>
/// 查询条件的比较方式：等于、大于等于、小于等于
/// </summary>
public enum MyOperator
{
    Equal,//等于
    MaxAndEqual,//大于等于
    MinAndEqual,//小于等于
}
