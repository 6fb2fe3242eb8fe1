/*
 * Forwards a single log message to WxlDebug.Debu from within the RENVOZALibs namespace.
 */
using WxlDebug;

namespace RENVOZALibs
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
    }
}
