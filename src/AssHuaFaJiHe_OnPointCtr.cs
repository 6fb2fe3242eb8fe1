/*
 * Handles clicks on one item of a pair-matching game. Each clicked name is appended to the parent
 * AssHuaFaJiHe_MyGameCtr's NameList, and core.checkNum decides whether the core's Desappear runs.
 * Otherwise, each time an even count ends in two different names, DesappearError runs. The clicked
 * object then pops to scale 3 and settles back with iTween.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class AssHuaFaJiHe_OnPointCtr : MonoBehaviour,IPointerClickHandler {

    AudioSource myAudio;

    AssHuaFaJiHe_MyGameCtr core;
    int i = 0;
    public bool isSprite = true;
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        core = GetComponentInParent<AssHuaFaJiHe_MyGameCtr>();

    }


    public void OnPointerClick(PointerEventData eventData)
    {
        // pointerEnter is the object under the pointer, which may be a child rather than this
        // object.
        core.NameList.Add(eventData.pointerEnter.name);
        if (core.checkNum())
        {
            core.Desappear();
            print("xiangtong");
        }
        else
        {
            // An even count means at least two entries, so Count - 2 is valid. Example: [A, B]
            // triggers the error, while [A] does nothing yet.
            if (core.NameList.Count % 2 ==0 && core.NameList[core.NameList.Count-1] != core.NameList[core.NameList.Count - 2])
            {
               
                core.DesappearError();
                print("butong");
            }
        }

        StartCoroutine(itweenmove(eventData.pointerEnter.gameObject));

    }

    IEnumerator  itweenmove(GameObject obj)
    {
       
        iTween.ScaleTo(obj, new Vector3(3.0f, 3.0f, 1), 0.3f);
        // Waits out the 0.3 s first tween before starting the shrink, which ends at 2 for sprites
        // or 2.5 otherwise.
        yield return new WaitForSeconds(0.3f);
        if (isSprite)
        {
            iTween.ScaleTo(obj, new Vector3(2.0f, 2.0f, 1), 0.3f);
        }
        else
        {
            iTween.ScaleTo(obj, new Vector3(2.5f, 2.5f, 1), 0.3f);
        }
       
    }

 

    // Update is called once per frame
    void Update () {
	
	}
}
