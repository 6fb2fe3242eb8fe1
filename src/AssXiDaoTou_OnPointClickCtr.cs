/*
 * Shows a selected part on click. The clicked object's name becomes a label through the
 * AssXiDaoTou_NameManager on the object named Directional Light, and the parent Animator is
 * switched off. A timed iTween sequence then moves, enlarges and spins the object, puts it back
 * and re-enables the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
public class AssXiDaoTou_OnPointClickCtr : MonoBehaviour, IPointerClickHandler {
    AssXiDaoTou_NameManager myname;
    DateTime OnClickTime;
    Vector3 pos;
    Quaternion qua;
    public Text mytext;
    public GameObject ima;
    Animator myani;
    public float ratio;
    private float rotatetime = 1;
    // Use this for initialization
    void Start () {
        myani = GetComponentInParent<Animator>();
        // pos and qua are this object's pose at Start, while the tweens act on pointerEnter, so
        // the return steps put the clicked object at this component's pose.
        pos = transform.position;
        qua = transform.rotation;
        myname = GameObject.Find("Directional Light").GetComponent<AssXiDaoTou_NameManager>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        print(Time.deltaTime + "_" + eventData.pointerEnter.name);

        if (mytext)
        {
            mytext.text = myname.SetName(eventData.pointerEnter.name);
            myani.enabled = false;
            // A sequence starts only when no iTween is running, so clicks during one still update
            // the text and disable the Animator but start nothing new.
            if (iTween.Count()==0)
            {
                StartCoroutine(itweenmove(eventData.pointerEnter.gameObject, ratio));
            }
           
        }

    }

    IEnumerator itweenmove(GameObject obj,float ratio)
    {

        yield return new WaitForSeconds(0.3f);

        iTween.MoveTo(obj, new Vector3(-0.1f, 0.1f,-0.3f), 1f);

        yield return new WaitForSeconds(0.3f);

        ima.gameObject.SetActive(true);

        iTween.ScaleTo(obj, new Vector3(ratio, ratio, ratio), 1);

        yield return new WaitForSeconds(0.3f);

        iTween.RotateTo(obj, new Vector3(0, 90, 0),rotatetime);

        yield return new WaitForSeconds(rotatetime);

        iTween.RotateTo(obj, new Vector3(0, 180, 0), rotatetime);

        yield return new WaitForSeconds(rotatetime);

        iTween.RotateTo(obj, new Vector3(0, 270, 0),rotatetime);

        // This wait is 0.5 s against a 1 s rotatetime, so the turn to 360 starts before the turn
        // to 270 ends; the move back begins 5.7 s after the coroutine starts.
        yield return new WaitForSeconds(0.5f);

        iTween.RotateTo(obj, new Vector3(0, 360, 0), rotatetime);

        yield return new WaitForSeconds(rotatetime);

        iTween.RotateTo(obj,qua.eulerAngles, 2f);

        ima.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(obj, new Vector3(1, 1, 1), 0.5f);

        yield return new WaitForSeconds(1f);

        iTween.MoveTo(obj, pos,0.5f);
        myani.enabled = true;

        print("itween");
    }
}
