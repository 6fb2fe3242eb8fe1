using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers for string dictionaries.
/// </summary>
public class DictionaryHelper : MonoBehaviour
{
    /// <summary>
    /// Returns the first key in enumeration order, or string.Empty when the dictionary is empty;
    /// GetValues works the same for values.
    /// </summary>
    public static string GetKey(Dictionary<string,string> m_Data)
    {
        foreach (var temp in m_Data.Keys)
        {
            return temp;
        }
        return string.Empty;
    }
    public static string GetValues(Dictionary<string, string> m_Data)
    {
        foreach (var temp in m_Data.Values)
        {
            return temp;
        }
        return string.Empty;
    }
    public static void HaveKeyDo(Dictionary<string, string> m_Dic, string m_Key, Action<string> m_Do)
    {
        // The action runs only when the key exists; otherwise nothing happens.
        if (m_Dic.ContainsKey(m_Key))
        {
            m_Do(m_Dic[m_Key]);
        }
    }
}
