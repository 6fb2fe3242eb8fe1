/*
 * Attaches a click callback to buttons given as a list, an array, one object or a parent's
 * children. Every form ends in the single-object overload, which skips null objects, reuses or
 * adds a DraButtonItem and sets its callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class DraButtonManager
{
    //添加按钮监听
    public static void AddButton(List<GameObject> allBtn, System.Action<GameObject> btnDo)
    {
        // The list, array or parent argument must not be null, since Count, Length or transform is
        // read before any check.
        if (allBtn.Count != 0)
        {
            for (int i = 0; i < allBtn.Count; i++)
            {
                AddButton(allBtn[i], btnDo);
            }
        }
    }

    //添加按钮监听
    public static void AddButton(GameObject[] allBtn, System.Action<GameObject> btnDo)
    {
        if (allBtn.Length != 0)
        {
            for (int i = 0; i < allBtn.Length; i++)
            {
                AddButton(allBtn[i], btnDo);
            }
        }
    }

    //添加按钮监听
    public static void AddButton(GameObject button, System.Action<GameObject> btnDo)
    {
        if (button != null)
        {
            DraButtonItem btnItem = button.GetComponent<DraButtonItem>();
            // Reusing an existing DraButtonItem means a repeated call replaces the earlier
            // callback instead of adding a second listener.
            if (btnItem == null)
            {
                btnItem = button.AddComponent<DraButtonItem>();
            }
            btnItem.SetBtnEvent(btnDo);
        }
    }

    //添加按钮监听
    public static void AddButtonParent(GameObject allBtn, System.Action<GameObject> btnDo)
    {
        if (allBtn.transform.childCount != 0)
        {
            // Enumerating a Transform yields only direct children, so grandchildren get no
            // callback.
            foreach (Transform i in allBtn.transform)
            {
                AddButton(i.gameObject, btnDo);
            }
        }
    }
}
