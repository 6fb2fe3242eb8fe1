/*
 * Looks up values by key name anywhere in a JSON text. Each public lookup parses the text with
 * ToData, walks the objects depth-first through EachObject, and turns each hit into a string with
 * ToText. The first-match lookups keep a found flag, so later objects are still visited but
 * ignored. The book and scene lookups pass fixed sources, the book list and the image target
 * resource, into GetDataNameById. Empty text, or text that raises JsonException, gives an empty
 * string or an empty list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Json助手：在服务器返回的数据、课本目录数据和识别图数据里按键名取值。
/// 键名在任意层级查找，按文本顺序（先深入再往后）
/// </summary>
public class JosnHelper
{
    /// <summary>
    /// 取第一个名为m_Key的值，例如在 {"code":200,"data":{"res_url":"..."}} 里取 "res_url"；没有时返回空字符串
    /// </summary>
    public static string UseKeyNameGet(string m_Json, string m_Key)
    {
        string m_Value = string.Empty;
        bool m_IsFind = false;
        // The found flag stops later matches from overwriting the first one, but the walk still
        // visits every remaining object.
        EachObject(ToData(m_Json), m_Obj =>
        {
            // A parent is checked before its children. For {"a":{"k":1},"k":2}, the root holds
            // "k", so the result is "2", not "1".
            if (!m_IsFind && m_Obj.ContainsKey(m_Key))
            {
                m_Value = ToText(m_Obj[m_Key]);
                m_IsFind = true;
            }
        });
        return m_Value;
    }

    /// <summary>
    /// 取所有名为m_Key的值，例如课本列表里所有的 "textbookId"
    /// </summary>
    public static List<string> GetDataByName(string m_Json, string m_Key)
    {
        List<string> m_Values = new List<string>();
        EachObject(ToData(m_Json), m_Obj =>
        {
            // Every object holding the key adds one entry, so duplicates are kept and a parent's
            // value comes before its children's values.
            if (m_Obj.ContainsKey(m_Key))
            {
                m_Values.Add(ToText(m_Obj[m_Key]));
            }
        });
        return m_Values;
    }

    /// <summary>
    /// 找到 m_IdKey 等于 m_Id 的那一项，返回它的 m_NameKey 的值，例如
    /// GetDataNameById(课本资源, "BYWL", "picName", "matchPicName") 得到matchPicName为"BYWL"的资源的picName；没有时返回空字符串
    /// </summary>
    public static string GetDataNameById(string m_Json, string m_Id, string m_NameKey, string m_IdKey)
    {
        string m_Value = string.Empty;
        bool m_IsFind = false;
        EachObject(ToData(m_Json), m_Obj =>
        {
            // Ids are compared as text, so a numeric id 28 matches the string "28". If the
            // matching object has no m_NameKey, the result is empty, but the search still stops
            // there.
            if (!m_IsFind && m_Obj.ContainsKey(m_IdKey) && ToText(m_Obj[m_IdKey]) == m_Id)
            {
                m_Value = m_Obj.ContainsKey(m_NameKey) ? ToText(m_Obj[m_NameKey]) : string.Empty;
                m_IsFind = true;
            }
        });
        return m_Value;
    }

    /// <summary>
    /// 用课本id（textbookId）在课本列表里得到课本名（textbookName）
    /// </summary>
    public static string UseBookidGetBookname(string m_BookId)
    {
        return GetDataNameById(CataLogDebugData.GetBookList(), m_BookId, "textbookName", "textbookId");
    }

    /// <summary>
    /// 用图片名在识别图数据里得到要进入的场景名（sceneName）；数据里没有时场景名就是图片名
    /// </summary>
    public static string UsePicNameGetSceneName(string m_PicName)
    {
        // An empty result covers both a missing entry and an entry whose sceneName is absent or
        // empty. In either case the picture name itself is used as the scene name.
        string m_SceneName = GetDataNameById(JsonDataManager.m_ImageTargetData, m_PicName, "sceneName", "picName");
        if (m_SceneName == string.Empty)
        {
            return m_PicName;
        }
        return m_SceneName;
    }

    /// <summary>
    /// 在识别图数据里找这个图片名对应的识别图；没有时返回空字符串
    /// </summary>
    public static string GetImageTargetName(string m_PicName)
    {
        // Each call reloads and reparses the image target resource through JsonDataManager. When
        // the input is among the picName values, the input itself is returned.
        foreach (string m_Name in JsonDataManager.m_ImageTargetName)
        {
            if (m_Name == m_PicName)
            {
                return m_Name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 解析json，空文本或格式错误时返回null
    /// </summary>
    static JsonData ToData(string m_Json)
    {
        // Text made only of whitespace is treated like empty text and never reaches the parser.
        if (string.IsNullOrEmpty(m_Json) || m_Json.Trim() == string.Empty)
        {
            return null;
        }
        try
        {
            return JsonMapper.ToObject(m_Json);
        }
        catch (JsonException e)
        {
            // Only JsonException is caught. It is logged and turned into null, which EachObject
            // treats as nothing to visit.
            Debug.Log("json解析错误：" + e.Message);
            return null;
        }
    }

    /// <summary>
    /// 字符串直接返回，其他值返回它的json文本（数字 28、布尔 true），null返回空字符串
    /// </summary>
    static string ToText(JsonData m_Data)
    {
        if (m_Data == null)
        {
            return string.Empty;
        }
        if (m_Data.IsString)
        {
            return (string)m_Data;
        }
        // Values that are not strings are serialized back to JSON text, so the number 28 gives
        // "28" and a nested object gives its JSON text.
        return m_Data.ToJson();
    }

    /// <summary>
    /// 按文本顺序对每一个json对象执行m_Do
    /// </summary>
    static void EachObject(JsonData m_Data, Action<JsonData> m_Do)
    {
        if (m_Data == null)
        {
            return;
        }
        if (m_Data.IsObject)
        {
            // The callback runs on the object before its children, which is why the first-match
            // lookups prefer outer objects.
            m_Do(m_Data);
            foreach (string m_Key in m_Data.Keys)
            {
                EachObject(m_Data[m_Key], m_Do);
            }
        }
        else if (m_Data.IsArray)
        {
            // Arrays are only descended into. Scalar values are skipped entirely.
            for (int i = 0; i < m_Data.Count; i++)
            {
                EachObject(m_Data[i], m_Do);
            }
        }
    }
}
