using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于调试状态初始化一个不常见的类对象
/// </summary>
public class CataLogDebugHelper : MonoBehaviour
{

    /// <summary>
    /// Loads the prefab at m_ResName from Resources, places the instance under the Image's
    /// RectTransform, names it m_ObjName and hands it to m_UseParentObjDo. Setting transform.parent
    /// keeps world scale, so local scale is reset to 1. When the instance has children, one direct
    /// child must be named Text; it receives the book title JosnHelper finds for m_ObjName, cut at
    /// '-' by StringHelper.GetFistString, and is then hidden.
    /// </summary>
    public static void InstanteObj(string m_ObjName, string m_ResName, Image m_Obj, string m_Null, Action<GameObject> m_UseParentObjDo)
    {
        GameObject m_CatalogObj = Instantiate(Resources.Load(m_ResName)) as GameObject;
        m_CatalogObj.gameObject.transform.parent = m_Obj.rectTransform;
        m_CatalogObj.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        m_CatalogObj.name = m_ObjName;
        if (m_CatalogObj.gameObject.transform.childCount != 0)
        {
            m_CatalogObj.gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = StringHelper.GetFistString(JosnHelper.UseBookidGetBookname(m_ObjName), '-');//目录重命名为书名//每一项名字
            m_CatalogObj.gameObject.transform.Find("Text").gameObject.SetActive(false);
        }

        m_UseParentObjDo(m_CatalogObj);
    }
    /// <summary>
    /// Same as the other overload but without touching the Text child.
    /// </summary>
    public static void InstanteObj(string m_ObjName, string m_ResName, Image m_Obj, Action<GameObject> m_UseParentObjDo)
    {
        GameObject m_CatalogObj = Instantiate(Resources.Load(m_ResName)) as GameObject;
        m_CatalogObj.gameObject.transform.parent = m_Obj.rectTransform;
        m_CatalogObj.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        m_CatalogObj.name = m_ObjName;
        m_UseParentObjDo(m_CatalogObj);
    }
}
