using System;
using System.Collections;

/// <summary>
/// WXL 拼写的助手，与 WxlHelper 同一套
/// </summary>
public static class WXLHelper
{
    /// <summary>
    /// 等待 time 秒后做事
    /// </summary>
    public static IEnumerator WaitTimeDo(float time, Action toDo)
    {
        return WxlHelper.WaitTimeDo(time, toDo);
    }
}
