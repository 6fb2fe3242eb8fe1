/*
 * Runs one of three callbacks according to Unity's reported reachability: local network (wifi)
 * runs the first, carrier data the second and no network the third. A null callback is simply
 * skipped, and any other reachability value is only logged.
 */
using UnityEngine;
using WXLLibs;
using System;

/// <summary>
/// 检查网络助手
/// </summary>
public class NetHelper : MonoBehaviour
{
    /// <summary>
    /// 检查是否是WIFI或这是流量
    /// </summary>
    /// <param name="n_Do1"></param>
    /// <param name="n_Do2"></param>
    public static void CheckNet( Action n_Do1,Action n_Do2,Action n_Do3)
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Debuger.Log("使用wifi");
            if (n_Do1 != null)
                n_Do1();
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debuger.Log("使用流量");
            if (n_Do2 != null)
                n_Do2();
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debuger.Log("没有网络");
            if (n_Do3 != null)
                n_Do3();
        }
        else
        {
            Debuger.Log("网络异常");
        }
    }
}
