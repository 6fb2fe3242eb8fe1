/*
 * Passes Unity's pointer click, down and up events on this object to three delegate fields, each
 * called with the object itself, so one handler can serve many objects; an unset delegate is
 * skipped. Get returns the object's existing listener or adds one, so repeated Get calls on one
 * object share the same fields, and assigning onClick replaces any earlier handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 事件监听：挂在物体上，把事件系统的按下、抬起、点击转给委托
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary> 点击 </summary>
    public VoidDelegate onClick;
    /// <summary> 按下 </summary>
    public VoidDelegate onDown;
    /// <summary> 抬起 </summary>
    public VoidDelegate onUp;

    /// <summary>
    /// 取得物体上的监听，没有就添加一个
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }
}
