/*
 * Handles clicks on a child of an AssXiDaoTou_MyGameCtr. Each click records the clicked object's
 * name in the parent's myList and asks the parent whether the list is a match. It then pulses the
 * clicked object's scale to 1.2 and back with iTween over 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 皮肤学 - 连连看 - 连连看委属物体的控制脚本

public class AssXiDaoTou_OnPointClickGameCtr : MonoBehaviour,IPointerClickHandler,IPointerDownHandler {

    private AssXiDaoTou_MyGameCtr core;
    
	// Use this for initialization
	void Start () {
        core = this.GetComponentInParent<AssXiDaoTou_MyGameCtr>();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    public void OnPointerClick(PointerEventData eventData)
    {
        core.myList.Add(eventData.pointerEnter.name);
        Debug.Log("点击的长度是="+core.myList.Count);
        if (core.checkNum())
        {
            core.Desappear();
        }
           else if (     core.myList.Count != 1 && core.myList.Count>1 && core.myList[core.myList.Count - 1] != core.myList[core.myList.Count - 2])
        {
           // Reached when the last two names differ and checkNum failed; the error runs only on
           // even counts, so [A,B] triggers it while [A,B,C] does not.
           if(core.myList.Count % 2 == 0)
            {
                core.DesappearError();
                Debug.Log("点击的物体不同");
            }
              

        }
        StartCoroutine(itweenmove(eventData.pointerEnter.gameObject));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
   
    }
    
    IEnumerator itweenmove(GameObject obj)
    {
        iTween.ScaleTo(obj, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj, new Vector3(1f, 1f, 1f), 0.3f);
    }
}
