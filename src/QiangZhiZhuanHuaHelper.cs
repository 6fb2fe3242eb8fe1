using UnityEngine;
using System;
using System.Diagnostics;
using System.Reflection;
using WXLLibs;

/// <summary>
/// 强制转化 
/// </summary>
public class QiangZhiZhuanHuaHelper
{
    /// <summary>
    ///  转化为 DOuble
    /// </summary>
    /// <param name="m_Data"></param>
    /// <returns></returns>
    public static double StringZhuanDouble(string m_Data)
    {
        Debuger.Log("强制转化为Double之后为:" + (System.Convert.ToDouble(m_Data)), Application.loadedLevelName, null, new StackTrace().GetFrame(0).GetMethod().Name);
        return System.Convert.ToDouble(m_Data);
    }
    /// <summary>
    /// 取得double的整数
    /// </summary>
    /// <param name="m_Data"></param>
    /// <returns></returns>
    public static int GetInt(string m_Data)
    {
        int m_Value = 0;
        // The cast truncates toward zero, so "-3.7" gives -3.
        m_Value = (int)System.Convert.ToDouble(m_Data);
        Debuger.Log("取得整数:" + m_Value, Application.loadedLevelName, null, new StackTrace().GetFrame(0).GetMethod().Name);
        return m_Value;
    }
    /// <summary>
    /// 取得但呢度小数截取get小数位
    /// </summary>
    /// <param name="m_Data">数据</param>
    /// <param name="m_Count">要保留的小数</param>
    /// <returns></returns>
    public static double GetPointInt(string m_Data,int m_Count)
    {
        double m_TmpValue = 0;
        m_TmpValue = (System.Convert.ToDouble(m_Data) - (int)System.Convert.ToDouble(m_Data));
        // Keeps m_Count digits by truncation: "12.3456" with 2 gives 0.3456, then 34.56 cut to 34,
        // then 0.34. Negative input keeps its sign.
        m_TmpValue = (int)(m_TmpValue * (System.Math.Pow(10, m_Count)));
        m_TmpValue /= (System.Math.Pow(10, m_Count));
        Debuger.Log("取得小数截取" + m_Count + "位:" + m_TmpValue, Application.loadedLevelName, null, new StackTrace().GetFrame(0).GetMethod().Name);

        return m_TmpValue;
    }
}
