/*
 * Turns a held pointer into a per-frame callback: pointer down and pointer up toggle isPress, and
 * Update raises LongPress once in every frame while isPress is true and a handler is attached.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 方向按钮：按住时每帧发出一次 LongPress，松开后停止
/// </summary>
public class AssWuLiNew_MoveDirectionCtr : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    //长按事件
    public event System.Action LongPress;

    //是否按住
    bool isPress;

    public void OnPointerDown(PointerEventData eventData)
    {
        isPress = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPress = false;
    }

    void Update()
    {
        if (isPress && LongPress != null)
        {
            LongPress();
        }
    }
}
