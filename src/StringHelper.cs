/// <summary>
/// 字符串辅助
/// </summary>
public static class StringHelper
{
    /// <summary>
    /// 取第一个分隔符之前的部分，没有分隔符时返回整串
    /// </summary>
    public static string GetFistString(string data, char separator)
    {
        int index = data.IndexOf(separator);
        if (index < 0)
        {
            return data;
        }
        return data.Substring(0, index);
    }

    /// <summary>
    /// 去掉 count 个字符：isEnd 为 true 从末尾去，否则从开头去
    /// </summary>
    public static string GetStringByDe(string data, bool isEnd, int count)
    {
        if (isEnd)
        {
            return data.Substring(0, data.Length - count);
        }
        return data.Substring(count);
    }
}
