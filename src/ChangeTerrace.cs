using System;
using UnityEngine;
using WXLLibs;
using WXLLibs.Package.MonoPackage;

public class ChangeTerrace : MonoBehaviour
{
    public static void Path(Action n_AndroidDo, Action n_IOSDo)
    {
#if UNITY_ANDROID
        Debuger.Log("我们使用的是Android平台");
        n_AndroidDo();
#elif UNITY_IOS
         Debuger.Log("我们使用的是IOS平台!");
        n_IOSDo();
#elif UNITY_EDITOR
         n_IOSDo();
#endif
    }
    public static string Path(string m_And,string m_IOS)
    {
#if UNITY_ANDROID
        Debuger.Log("我们使用的是Android平台");
        return m_And;
#elif UNITY_IOS
         Debuger.Log("我们使用的是IOS平台!");
        return m_IOS;
#elif UNITY_EDITOR
         return m_And+"的编辑器Debug";
#else
        return m_And;
#endif
    }
    /// <summary>
    /// 加入third的目的打包这个位置的时候好处理其他两个的依赖项！
    /// </summary>
    public static void Path(Action n_AndroidDo, Action n_IOSDo, Action n_OtherDo)
    {
#if UNITY_ANDROID
        Debuger.Log("我们使用的是Android平台");
        n_AndroidDo();
#elif UNITY_IOS
         Debuger.Log("我们使用的是IOS平台!");
        n_IOSDo();
#elif UNITY_EDITOR
          
        n_OtherDo();
#endif
    }
}
