/*
 * Attaches a value-change callback to toggles given as a list, an array, one object or a parent's
 * children. Every form ends in the single-object overload, which skips null objects, reuses or
 * adds a DraToggleItem and sets its callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class DraToggleManager
{
    //添加按钮监听
    public static void AddToggle(List<GameObject> allToggle, System.Action<GameObject, bool> toggleDo)
    {
        if (allToggle.Count != 0)
        {
            for (int i = 0; i < allToggle.Count; i++)
            {
                AddToggle(allToggle[i], toggleDo);
            }
        }
    }

    //添加按钮监听
    public static void AddToggle(GameObject[] allToggle, System.Action<GameObject, bool> toggleDo)
    {
        if (allToggle.Length != 0)
        {
            for (int i = 0; i < allToggle.Length; i++)
            {
                AddToggle(allToggle[i], toggleDo);
            }
        }
    }

    //添加按钮监听
    public static void AddToggle(GameObject toggle, System.Action<GameObject, bool> toggleDo)
    {
        if (toggle != null)
        {
            // Reusing the component means a repeated call replaces the callback instead of
            // stacking listeners.
            DraToggleItem togItem = toggle.GetComponent<DraToggleItem>();
            if (togItem == null)
            {
                togItem = toggle.AddComponent<DraToggleItem>();
            }
            togItem.SetToggleEvent(toggleDo);
        }
    }

    //添加按钮监听
    public static void AddButtonParent(GameObject allToggle, System.Action<GameObject, bool> toggleDo)
    {
        // Only direct children are visited; the list, array or parent argument must not be null,
        // since Count, Length or transform is read first.
        if (allToggle.transform.childCount != 0)
        {
            foreach (Transform i in allToggle.transform)
            {
                AddToggle(i.gameObject, toggleDo);
            }
        }
    }
}
