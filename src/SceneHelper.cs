/*
 * Keeps a static list of scene names in the order they were saved and uses it to find the scene to
 * go back to; RestScene hands resource teardown to AssbundleMainScene.Close.
 */
using System.Collections.Generic;
using System;
/// <summary>
/// 这个类的主要作用是恒记录当前打开的场景，只有他打开了，我们才进行资源清洗工作
/// </summary>
public class SceneHelper  
{
    public static List<string> m_AllLoadedScene = new List<string>();
     /// <summary>
     /// 获取当前场景的名字用于在 _管理器中使用
     /// </summary>
     /// <param name="m_SceneName"></param>
    public static void SaveSceneName(string m_SceneName, Action m_AfterDo)
    {
            // Duplicates are allowed, and the callback must not be null because it is always
            // invoked.
            m_AllLoadedScene.Add(m_SceneName);
            m_AfterDo();
    }
    /// <summary>
    /// 返回一个场景,分为两种情况，一个是返回目录，另外一种是返回上一个场景，这种情况下要执行删除列表中最后一个元素的操作，
    /// 这种操作要在打开当前场景的时候进行操作，
    /// </summary>
    public static void BackScene(Action<string> m_AfterDo)
    {
        string m_BackScenetName=string.Empty ;
        int m_ItemCount = m_AllLoadedScene.Count;
        if (m_ItemCount > 0)
        {
            //取列表中最后一个场景名用来退回场景
            m_BackScenetName = m_AllLoadedScene[m_ItemCount - 1];
        }
        // The last name is read but not removed, and an empty list passes string.Empty.
        m_AfterDo(m_BackScenetName);

    }
    /// <summary>
    /// 场景加载助手，先保存场景的名字和数字，当返回的时候将 这个列表中最后一个数据返回
    /// </summary>
    public static  void LoadSceneAnsy()
    {
        
    }

    public static void ButtonLoadScene()
    {
    }
 
    public static  void  ButtonLoadSceneAsync()
    {
    }
    /// <summary>
    /// 重新设置场景，包括清除加载的文件资源ab包，ui和具体的场景的单例类，会将这个一切函数重新设置为null，在重新加载的时候重新初始化
    /// </summary>
    public static  void RestScene()
    {
        AssbundleMainScene.Close();
    }
    
}
