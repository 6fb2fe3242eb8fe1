/*
 * Stores and reads strings in PlayerPrefs by key; a key that was never saved reads back as
 * PlayerPrefs' default empty string.
 */
using UnityEngine;

/// <summary>
/// 存取助手类
/// </summary>
public class SaveHelper : MonoBehaviour
{
    public static void SaveString(string m_Name, string m_Data)
    {
        PlayerPrefs.SetString(m_Name, m_Data);
    }
    public static string GetString(string m_Name)
    {
        if (PlayerPrefs.GetString(m_Name)!= null)
            return PlayerPrefs.GetString(m_Name);
        else
            return string.Empty;

    }
}
