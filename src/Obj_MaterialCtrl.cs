/*
 * Hides or restores the mesh renderers of a set of objects as a scrollbar is dragged. A value
 * above 0.9 turns the renderers off, one below 0.1 turns them back on, and values in between
 * change nothing. Each pass covers an object's own MeshRenderer and those of its direct children
 * only.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Obj_MaterialCtrl : MonoBehaviour
{
    public GameObject[] GQ_MD_GameObjShows;
    Scrollbar bar;
    void Start()
    {
        bar = GetComponent<Scrollbar>();
        bar.onValueChanged.AddListener(ShowObj);
    }

    void ShowObj(float a)
    {
        // This check runs on every value change, so dragging within the top band starts the hide
        // pass many times; repeating it leaves the same state.
        if (a > 0.9f)
        {
            StartCoroutine(Show());
        }
        else if (a < 0.1f)
        {
            StartCoroutine(Close());
        }
    }

    IEnumerator Show()
    {
        foreach (GameObject obj in GQ_MD_GameObjShows)
        {
            if (obj.transform.GetComponent<MeshRenderer>() != null)
            {
                obj.transform.GetComponent<MeshRenderer>().enabled = false;
            }

            if (obj.transform.childCount != 0)
            {
                foreach (Transform tr in obj.transform)
                {
                    if (tr.gameObject.GetComponent<MeshRenderer>() != null)
                    {
                        tr.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    }
                }
            }
        }
        yield return null;
    }
    IEnumerator Close()
    {
        foreach (GameObject obj in GQ_MD_GameObjShows)
        {
            if (obj.transform.GetComponent<MeshRenderer>() != null)
            {
                obj.transform.GetComponent<MeshRenderer>().enabled = true;
            }

            if (obj.transform.childCount != 0)
            {
                foreach (Transform tr in obj.transform)
                {
                    if (tr.gameObject.GetComponent<MeshRenderer>() != null)
                    {
                        tr.gameObject.GetComponent<MeshRenderer>().enabled = true;
                    }
                }
            }
        }
        yield return null;
    }
}
