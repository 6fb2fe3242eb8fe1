/*
 * Forwards value changes of the Toggle on this object or its children, with the new isOn value, to
 * a callback set by SetToggleEvent; the callback is read at each change, so setting it again
 * replaces it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DraToggleItem : MonoBehaviour
{
    private System.Action<GameObject, bool> toggleDo;
    private Toggle toggle;
    
    void Start()
    {
        toggle = gameObject.GetComponentInChildren<Toggle>();
        if (toggle != null)
        {
            toggle.onValueChanged.AddListener((bool m) =>
            {
                if (toggleDo != null)
                {
                    toggleDo(gameObject, m);
                }
            });
        }
    }

    public void SetToggleEvent(System.Action<GameObject, bool> toDo)
    {
        toggleDo = toDo;
    }
}
