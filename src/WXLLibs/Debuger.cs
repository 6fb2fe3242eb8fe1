/*
 * Forwards log messages to WxlDebug.Debu. The second overload appends labelled scene name, object
 * and method name as separate arguments.
 */
using UnityEngine;
using WxlDebug;

namespace WXLLibs
{
    /// <summary>
    /// 日志输出，交给 WxlDebug.Debu
    /// </summary>
    public static class Debuger
    {
        public static void Log(string msg)
        {
            Debu.Log(msg);
        }

        /// <summary>
        /// 带场景名、物体和方法名的日志
        /// </summary>
        public static void Log(string msg, string sceneName, Object obj, string methodName)
        {
            Debu.Log(msg, "  场景：", sceneName, "  物体：", obj, "  方法：", methodName);
        }
    }
}
