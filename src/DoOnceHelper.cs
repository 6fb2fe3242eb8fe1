using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two static registries keyed by name. m_OnceDic lets a named action run once until SetValue
/// resets its flag to false. m_Bool holds the state of alternating buttons set up by BtnChangeOC.
/// Both live for the whole process and are shared by every caller using the same name.
/// </summary>
public class DoOnceHelper : MonoBehaviour
{
    /// <summary>
    /// The value true means the named action has already run and is blocked.
    /// </summary>
    private static Dictionary<string, bool> m_OnceDic = new Dictionary<string, bool>();
    private static Dictionary<string, bool> m_Bool = new Dictionary<string, bool>();//翻转控制
    /// <summary>
    /// 添加使用一次性的file，id和param都在调用对象身上一次性的是无法保证的！！ 
    /// </summary>
    /// <param name="n_OnceName"></param>
    /// <param name="n_DoThing"></param>
    public static void AddDoOnce(string n_OnceName, Action n_DoThing)
    {
        // On a name's first use the entry is added as false, then the action runs and the flag is
        // set true. The action runs before the flag is set, so if it throws the name stays open
        // and can run again.
        if (!m_OnceDic.ContainsKey(n_OnceName))
        {
            WXLLibs.Debuger.Log(string.Format("没有一次性控制名:{0},可以使用！", n_OnceName));
            m_OnceDic.Add(n_OnceName, false);
            n_DoThing();
            SetValue(n_OnceName, true);
        }
        else if (m_OnceDic[n_OnceName] == false)
        {
            n_DoThing();
            SetValue(n_OnceName, true);
            WXLLibs.Debuger.Log(string.Format("您的控制名：{0}，值为：{1}，已经成功运行一次，可以重置达到再次使用的目的！", n_OnceName, m_OnceDic[n_OnceName]));
        }
    }

    public static void ListenDoOnce(string n_OnceName, Action n_DoThing)
    {
    }


    /// <summary>
    /// 重置，使可以再使用
    /// </summary>
    /// <param name="n_Name"></param>
    /// <param name="n_Value"></param>
    public static void SetValue(string n_Name, bool n_Value)
    {
        // Resetting a name that AddDoOnce has not yet registered only logs; it does not create the
        // entry.
        if (!m_OnceDic.ContainsKey(n_Name))
        {
            WXLLibs.Debuger.Log(string.Format("无法重置，因为您的控制名{0},不存在,请检测控制名是否存在！", n_Name));
        }
        else
        {
            m_OnceDic[n_Name] = n_Value;
        }
    }
    /// <summary>
    /// 获取所有的控制名字
    /// </summary>
    public static void GetOnceName()
    {
        string m_Name = "所有的使用的一次性名字：";
        foreach (var temp in m_OnceDic.Keys)
        {
            m_Name += "--" + temp;
        }
        WXLLibs.Debuger.Log(m_Name);
    }
    /// <summary>
    /// 添加切换
    /// </summary>
    /// <param name="n_BoolName"></param>
    /// <param name="n_Btn"></param>
    /// <param name="n_Do_1"></param>
    /// <param name="n_Do_2"></param>
    public static void BtnChangeOC(string n_BoolName,Button n_Btn, Action n_Do_1, Action n_Do_2)
    {
        // Adds a new listener on each call, and all calls with the same name share one state.
        // Clicks run n_Do_1 (entry added as false), then n_Do_2 (flipped to true), then n_Do_1
        // (false), and so on.
        n_Btn.onClick.AddListener(() =>
        {
            if (!m_Bool.ContainsKey(n_BoolName))
            {
                WXLLibs.Debuger.Log(string.Format("没有切换控制名:{0},可以使用！", n_BoolName));
                m_Bool.Add(n_BoolName,false);
                n_Do_1();
            }
            else
            {
                m_Bool[n_BoolName] = !m_Bool[n_BoolName];
                if (m_Bool[n_BoolName]) { n_Do_2(); } else { n_Do_1(); }
            }
        });
    }
    /// <summary>
    /// 获取所有的切换名字
    /// </summary>
    public static void GetChangeOCName()
    {
        string m_Name = "所有的使用切换名字性名字：";
        foreach (var temp in m_Bool.Keys)
        {
            m_Name += "--" + temp;
        }
        WXLLibs.Debuger.Log(m_Name);
    }
}//end class
