/*
 * Lets a 3D object be dragged with the mouse and logs single and double clicks. Awake keeps the
 * starting local pose, which posRet restores and OnEnable reuses when is3dModel is set. Dragging
 * follows the pointer while canMove holds, and stops while two or more touches are down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class AssXiaoMoXing_clickmove : MonoBehaviour, IPointerClickHandler
{
   public float deltatime = 0.5f;
   public bool canMove = true;
    public bool canMove2 = true;
    public bool move = true;
    float t1;
    float t2;
    Vector3 pos;
    Quaternion qua;
    public bool is3dModel = false;
    AssDuZhuangPeiTu_ActiveCtr mac;

    private void Awake()
    {
        // Captured once, so posRet always returns to the pose the object had when it first woke.
        pos = transform.localPosition;
        qua = transform.localRotation;
    }
    void OnEnable()
    {
        if (is3dModel)
        {
            posRet();
        }
        
    }
    public void posRet()
    {
        transform.localPosition = pos;
        transform.localRotation = qua;
    }
    void OnDisable()
    {
      
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("点击");
        t2 = Time.realtimeSinceStartup;
        // Clicks closer together than deltatime seconds (0.5 by default) log a double click; t1
        // starts at zero, so a click in the first half second after startup also counts.
        if (t2 - t1 < deltatime)
        {
            Debug.Log("双击");
        }
        t1 = t2;
        Debug.Log("单击");
    }
    IEnumerator OnMouseUp()
    {
        yield return new WaitForFixedUpdate();
    }
    IEnumerator OnMouseDown()
    {
        Vector3 ScreenSpace = Camera.main.WorldToScreenPoint(transform.position);
        // offset keeps the grab point under the cursor, and the object's screen depth keeps it in
        // the same camera-facing plane.
        Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z));
        // Runs as a coroutine, repeating once per physics step until the left button is released.
        while (Input.GetMouseButton(0))
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);
            Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            // Both flags must hold: canMove from the mode toggle, and move, which Update clears
            // during multi-touch.
            if (canMove && move)
            {
                transform.position = CurPosition;
                if(transform.transform.GetComponent<AssXiaoMoXing_3DTool>())
                {
                }
            }

            yield return new WaitForFixedUpdate();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // More than one touch blocks dragging, so a pinch does not also move the object.
        if (Input.touchCount>1)
        {
            move = false;
        }
        else
        {
            move = true;
        }
    }
}
