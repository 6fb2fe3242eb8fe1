using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 协程辅助
/// </summary>
public static class IEnumeratorHelper
{
    /// <summary>
    /// 等待 time 秒后执行 toDo，交给 StartCoroutine 使用
    /// </summary>
    public static IEnumerator WaitForDoSomeThing(float time, Action toDo)
    {
        yield return new WaitForSeconds(time);
        toDo();
    }
}
