/*
 * Forwards a click on the first child Button to the action stored by SetBtnEvent, passing this
 * GameObject. The listener reads the field when clicked, so SetBtnEvent works before or after
 * Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DraButtonItemForDORDALIA : MonoBehaviour
{
    private Action<GameObject> btnDo;
    private Button btn;

    void Start()
    {
        btn = GetComponentInChildren<Button>();
        if (btn != null)
        {
            btn.onClick.AddListener(() =>
            {
                if (btnDo != null)
                {
                    btnDo(this.gameObject);
                }
            });
        }
    }

    public void SetBtnEvent(Action<GameObject> toDo)
    {
        this.btnDo = toDo;
    }
}
