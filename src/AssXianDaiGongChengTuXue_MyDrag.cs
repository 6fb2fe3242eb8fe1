/*
 * Lets a UI panel be dragged around a canvas and pauses swipe rotation of a ball valve gesture in
 * its children while the drag lasts. Pointer down records the offset between the panel's anchored
 * position and the pointer in canvas space, and zeroes the gesture's swipe steps. Drag moves the
 * panel by that offset, end drag clamps the panel into range, and both pointer up and end drag
 * restore steps of 5.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;
using UnityEngine.UI;

public class AssXianDaiGongChengTuXue_MyDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler
{
    public RectTransform Obj;
    public RectTransform canvas;
   RectTransform imgRect;
    private Vector2 offset = new Vector3();
    Vector3 imgReduceScale = new Vector3(1, 1, 1);
    Vector3 imgNormalScale = new Vector3(1, 1, 1);
    AssQiuZuoYuanZhu_BallValveGesture myG;
    float xDis;
    float yDis;
    Vector2 Dis;
    Vector2 ms;
    // Use this for initialization
    void Start()
    {
        imgRect = GetComponent<RectTransform>();
        // Searches this object and its children; the pointer handlers need one to exist.
        myG = GetComponentInChildren<AssQiuZuoYuanZhu_BallValveGesture>();
    }

    void OnDisable()
    {
        // Disabling puts the panel back at a fixed local position.
        transform.localPosition = new Vector3(-83, 244, 0);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 pPoint = eventData.position;//屏幕坐标
        Vector2 tPoint = new Vector2();
        // Converts the screen point into canvas-local coordinates; if that fails, the press is
        // ignored and the swipe steps stay as they were.
        bool ispoint = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, pPoint, eventData.enterEventCamera, out tPoint);
        if (ispoint)
        {
            // Keeping this offset stops the panel from jumping to put its anchor under the finger.
            offset = this.Obj.anchoredPosition - tPoint;
            // Zeroing the steps makes single-finger swipes over the panel leave the model still.
            myG.mleft = 0;
            myG.mright = 0;
            myG.mup = 0;
            myG.mdown = 0;
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 pPoint = eventData.position;//屏幕坐标
        Vector2 tPoint = new Vector2();
        bool ispoint = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, pPoint, eventData.enterEventCamera, out tPoint);
        if (ispoint)
        {
            ms = offset + tPoint;
            xDis = Mathf.Clamp(ms.x, -600, 600);
            yDis = Mathf.Clamp(ms.y, 20, 390);
            Dis = new Vector2(xDis, yDis);
            // The panel follows the pointer without limits while dragging; the clamped position is
            // applied in OnEndDrag.
            this.Obj.anchoredPosition = offset + tPoint;
        }
    }
    IEnumerator moveTo(Vector2 ab,Vector2 cd)
    {
        
        if (Vector2.Distance(ab, cd) < 0.1f)
        {
            ab = Vector2.Lerp(ab, cd, 0.5f); 
                yield return null;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        offset = Vector3.zero;
        // Restores the swipe steps to 5 when the finger lifts, even with no drag.
        myG.mleft = 5;
        myG.mright = 5;
        myG.mup = 5;
        myG.mdown = 5;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Limits x to −600..600 and y to 20..390; e.g. a drop at (700, 10) lands at (600, 20).
        xDis = Mathf.Clamp(this.Obj.anchoredPosition.x,-600,600);
        yDis = Mathf.Clamp(this.Obj.anchoredPosition.y,20,390);
        Dis = new Vector2(xDis, yDis);
        this.Obj.anchoredPosition = Dis;
        offset = Vector3.zero;
        myG.mleft = 5;
        myG.mright = 5;
        myG.mup = 5;
        myG.mdown = 5;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        imgRect.localScale = imgReduceScale;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        imgRect.localScale = imgNormalScale;
    }
}
