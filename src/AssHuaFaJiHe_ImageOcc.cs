/*
 * Shows image for t seconds and hides it again each time thisevent is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 图片隐藏
/// </summary>
public class AssHuaFaJiHe_ImageOcc : MonoBehaviour
{
    public GameObject image;
    public float t;
    // Use this for initialization
    void Start ()
    {
		
	}

    IEnumerator occur()
    {
        image.SetActive(true);
        // Calls overlap: with t 2, calls at 0 s and 1 s both run, so the first hides image at 2 s
        // while the second is still waiting. Disabling this object stops the wait and leaves image
        // shown.
        yield return new WaitForSeconds(t);
        image.SetActive(false);
    }


    public void thisevent()
    {
        StartCoroutine(occur());
    }
}
