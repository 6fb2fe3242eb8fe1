// Stand-in for the Unity engine: Debug, writing to the host's log.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        internal static void Write(LogType type, object message)
        {
            string s = message == null ? "Null" : message.ToString();
            StandInEngine.Logs.Add(type == LogType.Log ? s : type + ": " + s);
            Application.RaiseLog(s, type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        /// <summary>
        /// The context object is ignored in this stub, whereas Unity uses it to link the message to
        /// that object.
        /// </summary>
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }
}
