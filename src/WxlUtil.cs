/*
 * Scene lookups: one gets or creates a named object and a component of type T on it, the other
 * finds a child by path and returns null when it is absent.
 */
using UnityEngine;

/// <summary>
/// 工具类
/// </summary>
public static class WxlUtil
{
    /// <summary>
    /// 取得管理器：找到场景中名为 name 的物体（没有就创建），取它身上的 T，没有就添加；name 为空时挂在 GameLoop 上
    /// </summary>
    public static T ManagerIntance<T>(string name = null) where T : Component
    {
        if (name == null)
        {
            name = "GameLoop";
        }
        // GameObject.Find returns only active objects, so an inactive object with this name leads
        // to a second one being created. Only a null name falls back to GameLoop.
        GameObject obj = GameObject.Find(name);
        if (obj == null)
        {
            obj = new GameObject(name);
        }
        T manager = obj.GetComponent<T>();
        if (manager == null)
        {
            manager = obj.AddComponent<T>();
        }
        return manager;
    }

    /// <summary>
    /// 按路径查找子物体，找不到返回 null
    /// </summary>
    public static GameObject Child(GameObject parent, string path)
    {
        // Transform.Find takes a "/"-separated path relative to parent and searches only below it.
        Transform child = parent.transform.Find(path);
        if (child == null)
        {
            return null;
        }
        return child.gameObject;
    }
}
