/*
 * Forwards clicks of the Button on this object or its children to a callback set by SetBtnEvent;
 * the listener reads the field at click time, so a later SetBtnEvent replaces the handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class DraButtonItem : MonoBehaviour
{
    private System.Action<GameObject> btnDo;
    private Button btn;

    void Start()
    {
        btn = gameObject.GetComponentInChildren<Button>();
        if (btn != null)
        {
            btn.onClick.AddListener(() =>
            {
                if (btnDo != null)
                {
                    btnDo(gameObject);
                }
            });
        }
    }

    public void SetBtnEvent(System.Action<GameObject> toDo)
    {
        btnDo = toDo;
    }
}
