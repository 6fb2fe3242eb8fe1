/*
 * Static lookup helpers for scene objects that log through WxlDebug.Debu and return null instead
 * of throwing when nothing matches. They find an object by scene name, a descendant by name, or
 * the list of direct children.
 */
using UnityEngine;
using System.Collections.Generic;

public class DraUnityTool
{
    /*
    找到场景中的GameObject
    參數：
    @name:GameObject的名字
    */
    public static GameObject FindGameObj(string name)
    {
        // GameObject.Find searches only active objects, so an inactive one counts as not found.
        GameObject tObj = GameObject.Find(name);
        if (tObj == null)
        {
            WxlDebug.Debu.Log("场景中找不到GameObj：", name);
            return null;
        }
        else
        {
            return tObj;
        }
    }

    /*
        查找子物体
        參數：
        @container:父物体
        @childName：子物体名字
    */
    public static GameObject FindChindGameObject(GameObject container, string childName)
    {
        if (container == null)
        {
            WxlDebug.Debu.Log("DraUnityTool.FindChaildGameObject:container = null");
            return null;
        }

        Transform rsTanformp = null;
        if (container.name == childName)
        {
            rsTanformp = container.transform;
        }
        else
        {
            // GetComponentsInChildren includes the container itself and, by default, skips
            // inactive descendants; the first match in this order is kept and any later match with
            // the same name is only logged.
            Transform[] allChilds = container.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChilds)
            {
                if (child.name == childName)
                {
                    if (rsTanformp == null)
                    {
                        rsTanformp = child;
                    }
                    else
                    {
                        WxlDebug.Debu.Log(container.name, "下找到重复的原件名：", childName);
                    }
                }
            }
        }

        if (rsTanformp == null)
        {
            WxlDebug.Debu.Log(container.name, "下找不到原件名：", childName);
            return null;
        }

        return rsTanformp.gameObject;
    }

    /*
        获取所有子物体
        參數：
        @container:父物体
    */
    public static List<GameObject> AllChildGameObject(GameObject container)
    {
        int childCount = container.transform.childCount;
        List<GameObject> allObj = new List<GameObject>();
        // With no children this returns null rather than an empty list, so callers must check for
        // null; otherwise only direct children are listed, in sibling order.
        if (childCount == 0)
        {
            WxlDebug.Debu.Log(container, "下没有子物体");
            return null;
        }

        foreach (Transform childTf in container.transform)
        {
            allObj.Add(childTf.gameObject);
        }

        return allObj;
    }
}
