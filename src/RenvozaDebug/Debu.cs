namespace RenvozaDebug
{
    /// <summary>
    /// 日志输出，即 WxlDebug.Debu（Renvoza 是 Wxl 库的旧名）
    /// </summary>
    public static class Debu
    {
        public static void Log(params object[] msg)
        {
            WxlDebug.Debu.Log(msg);
        }
    }
}
