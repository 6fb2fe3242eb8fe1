/*
 * Exposes the image target JSON from Resources and the list of its picName values. Both are
 * properties that load the text asset again on every read, and the name list also reparses it
 * through JosnHelper each time. A missing asset is logged and yields an empty string, which in
 * turn gives an empty name list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 识别图数据：Resources/ImageTargetData.json，
/// 格式 {"ImageTarget":[{"picName":识别图名,"sceneName":进入的场景名}, ...]}
/// </summary>
public class JsonDataManager
{
    /// <summary> Resources里识别图数据的路径 </summary>
    static string m_DataPath = "ImageTargetData";

    /// <summary>
    /// 识别图数据的json文本；没有数据文件时为空字符串
    /// </summary>
    public static string m_ImageTargetData
    {
        get
        {
            TextAsset m_Text = Resources.Load<TextAsset>(m_DataPath);
            if (m_Text == null)
            {
                Debug.Log("没有找到识别图数据：" + m_DataPath);
                return string.Empty;
            }
            return m_Text.text;
        }
    }

    /// <summary>
    /// 所有识别图的名字（picName）
    /// </summary>
    public static List<string> m_ImageTargetName
    {
        get
        {
            return JosnHelper.GetDataByName(m_ImageTargetData, "picName");
        }
    }
}
