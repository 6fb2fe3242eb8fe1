/*
 * Forwards pointer down and pointer up on this UI object to two assignable callbacks. An unset
 * callback is skipped, and assigning with = replaces any earlier one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 播放控制条：按下时调用 onDown，松开时调用 onUp
/// </summary>
public class Dra_AnimatorCtrl_001 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public System.Action onDown, onUp;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp();
        }
    }
}
