/*
 * Pages through a set of subject panels with horizontal drags, keeping one panel active. OnDrag
 * records a direction from each drag event's horizontal delta, and OnEndDrag applies only the last
 * recorded direction. The current page index lives in the static
 * Globel.GQ_PHX_CurrentSubject_Number, so other code reading it sees the same page. Disabling the
 * component sets that index back to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ForwardButtonController : MonoBehaviour, IDragHandler,IEndDragHandler
{
    //标题父物体
    public GameObject[] GQ_PHX_Subjects;

    /// <summary>
    /// Values are -1 (previous page), 1 (next page) or 0 (no change).
    /// </summary>
    private int dir;

    /// <summary>
    /// 获取标题父物体
    /// </summary>
    void GetForwardSubjects()
    {
        // Steps back one page unless already on the first, hiding the old panel before showing the
        // new one.
        if (Globel.GQ_PHX_CurrentSubject_Number>0)
        {
            GQ_PHX_Subjects[Globel.GQ_PHX_CurrentSubject_Number].SetActive(false);
            Globel.GQ_PHX_CurrentSubject_Number--;
            GQ_PHX_Subjects[Globel.GQ_PHX_CurrentSubject_Number].SetActive(true);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Deltas within 4 px either way count as no direction. Dragging right (positive x) pages
        // backward, and dragging left pages forward.
        if (eventData.delta.x > 4.0f)
        {
            dir = -1;
        }
        else if (eventData.delta.x < -4.0f)
        {
            dir = 1;
        }
        else
        {
            dir = 0;
        }
    }

    /// <summary>
    /// 开启底部滚动条
    /// </summary>
    void ScrollbarIsShow()
    {
        if (dir == 1)
        {
            // Keeps the index inside 0 to Length - 1, so dragging past the last or first panel
            // does nothing.
            if (Globel.GQ_PHX_CurrentSubject_Number < GQ_PHX_Subjects.Length - 1)
            {
                GQ_PHX_Subjects[Globel.GQ_PHX_CurrentSubject_Number].SetActive(false);
                Globel.GQ_PHX_CurrentSubject_Number++;
                GQ_PHX_Subjects[Globel.GQ_PHX_CurrentSubject_Number].SetActive(true);
            }
            else
            {
                return;
            }
        }
        else if(dir==-1)
        {
            if (Globel.GQ_PHX_CurrentSubject_Number>0)
            {
                GQ_PHX_Subjects[Globel.GQ_PHX_CurrentSubject_Number].SetActive(false);
                Globel.GQ_PHX_CurrentSubject_Number--;
                GQ_PHX_Subjects[Globel.GQ_PHX_CurrentSubject_Number].SetActive(true);
            }
            else
            {
                return;
            }
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        ScrollbarIsShow();
    }

    void OnDisable()
    {
        // Only the shared index is reset here; the panels' active states are left as they are.
        Globel.GQ_PHX_CurrentSubject_Number = 0;
    }
}
