/*
 * Provides text helpers. Tab prefixes the text with full-width spaces. ShowTextOneByOne is a
 * coroutine that types text into a UI Text one character per wait and adds a line break once a
 * line reaches the given length.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字助手
/// </summary>
public static class TextHelper
{
    /// <summary>
    /// 文字前空 count 格（全角空格）
    /// </summary>
    public static string Tab(string text, int count)
    {
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < count; i++)
        {
            stringBuilder.Append("　");
        }
        stringBuilder.Append(text);
        return stringBuilder.ToString();
    }

    /// <summary>
    /// 文字一个一个显示：每隔 time 秒一个字，每行 hang 个字，显示完做 toDo
    /// </summary>
    public static IEnumerator ShowTextOneByOne(string text, float time, GameObject textObj, int hang, Action toDo = null)
    {
        Text showText = textObj.GetComponent<Text>();
        StringBuilder stringBuilder = new StringBuilder();
        showText.text = string.Empty;
        int lineCount = 0;
        foreach (char item in text)
        {
            // An existing newline resets the count, and the inserted break goes before the
            // character that would overflow the line. With hang 3, "abcde" shows as "abc" and then
            // "de" on the next line. A newline still takes one wait step.
            if (item == '\n')
            {
                lineCount = 0;
            }
            else if (lineCount >= hang)
            {
                stringBuilder.Append("\n");
                lineCount = 0;
            }
            stringBuilder.Append(item);
            if (item != '\n') lineCount++;
            showText.text = stringBuilder.ToString();
            yield return new WaitForSeconds(time);
        }
        if (toDo != null) toDo();
    }
}
