/*
 * Reflows a Text component's content once at Start into lines of textCount characters, indenting
 * the first line by kongGe full-width spaces. Punctuation that would begin a new line is pulled
 * back onto the end of the line before it.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;

/// <summary>
/// 排版显示文字
/// </summary>
public class TextPaiBanShow : MonoBehaviour {
    
    Text text;
    public int textCount = 10;

    public int kongGe = 2;

    /// <summary>
    /// Characters that may not start a line; each entry is one character, compared against the
    /// single character after a line's end.
    /// </summary>
    string[] paiBanFu = new string[] { ",", ".", ";", ":","?","!","，","。","；","：","？","！","“","”","[","]" };

    void Start() {
        text = GetComponent<Text>();
        text.text = Text(text.text,textCount,kongGe);
    }

    public string Text(string data,int index ,int kongGe) {

        // kongGe placeholder characters pad the first line so it is measured like the indented lines;
        // they are stripped later by Remove(0, kongGe).
        string strData = new string('x', kongGe) + data;
        int pointIndex = 0;
        int showIndex = 0;

        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Length = 0;
        char[] allChar = strData.ToCharArray();
        // pointIndex can run ahead of i when punctuation is pulled back, so the else branch ends
        // the loop once every character is used.
        for (int i = 0; i < allChar.Length; i++) {
            if (pointIndex < allChar.Length) {
                stringBuilder.Append(allChar[pointIndex]);
                showIndex++;
                pointIndex++;
                // With index 4 and kongGe 2, "abcdef，g" is padded to "xxabcdef，g" and becomes
                // "xxab\ncdef，\ng", the comma joining the longer line; only one punctuation
                // character is pulled back per break.
                if (showIndex >= index) {
                    if (pointIndex < allChar.Length) {
                        for (int j = 0; j < paiBanFu.Length; j++) {
                            if (allChar[pointIndex].ToString() == paiBanFu[j]) {
                                stringBuilder.Append(allChar[pointIndex]);
                                pointIndex++;
                                break;
                            }
                        }
                    }
                    stringBuilder.Append("\n");
                    showIndex = 0;
                }
            } else {
                break;
            }
        }

        stringBuilder.Remove(0, kongGe);

        string kongGeString = string.Empty;
        for (int i = 0; i < kongGe; i++) {
            kongGeString = kongGeString + "　" ;
        }

        stringBuilder.Insert(0, kongGeString);
        return stringBuilder.ToString();
    }

}
