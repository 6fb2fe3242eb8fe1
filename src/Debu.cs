/*
 * A static logging switch: Log writes only after EnableLog has turned it on, while LogError always
 * writes. Both join their arguments with no separator, so Log("a", 1) gives "a1". When EnableLog
 * got isSave true and a non-null path, each line is also appended to that file.
 */
using UnityEngine;
using System.IO;

namespace WxlDebug
{
    /// <summary>
    /// 日志输出：EnableLog 之后才输出，参数依次拼接；可同时写入文件
    /// </summary>
    public static class Debu
    {
        static bool isLog;
        static string savePath;

        public static void EnableLog(bool isShowLog = true, bool isSave = false, string path = null)
        {
            isLog = isShowLog;
            savePath = isSave ? path : null;
        }

        public static void Log(params object[] msg)
        {
            if (isLog) Write(string.Concat(msg), false);
        }

        public static void LogError(params object[] msg)
        {
            Write(string.Concat(msg), true);
        }

        static void Write(string text, bool isError)
        {
            if (isError) Debug.LogError(text); else Debug.Log(text);
            if (savePath != null) File.AppendAllText(savePath, text + "\n");
        }
    }
}
