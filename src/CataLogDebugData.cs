/*
 * Keeps the server's catalogue data in static fields for the whole run: the book list as one JSON
 * string behind a getter and setter, and each textbook's JSON in a public dictionary keyed by id.
 */
using System.Collections.Generic;

/// <summary>
/// 目录数据：服务器返回的课本列表，和每本课本（textbookId）的资源数据
/// </summary>
public class CataLogDebugData
{
    /// <summary> 课本id对应的课本资源数据（json） </summary>
    public static Dictionary<string, string> m_IdVsData = new Dictionary<string, string>();

    /// <summary> 课本列表（json） </summary>
    static string m_BookList = string.Empty;

    public static string GetBookList()
    {
        return m_BookList;
    }

    public static void SetBookList(string m_Data)
    {
        m_BookList = m_Data;
    }
}
