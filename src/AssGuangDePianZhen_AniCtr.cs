/*
 * Helpers for the Animator on this object: setBoolFalse clears a named bool, playEmpty jumps to
 * the state "newstate", and setGameObjectActive waits waittime seconds and then activates the
 * objects tied to the first of line1 to line4 that is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssGuangDePianZhen_AniCtr : MonoBehaviour {
    public GameObject xianpianzhenguang;//control the one who need show or not
    public GameObject bufenpianzhenguang;
    public GameObject ziranguang;
    public GameObject quxian;
    public GameObject fenxiguangban;
    public GameObject line1;
    public GameObject line2;
    public GameObject line3;
    public GameObject line4;
    public float waittime;
    //control the objs to active or not 
    // Use this for initialization
    void Start () {
		
	}
    public void setBoolFalse(string name)
    {

        if (name != null)
        { 
            GetComponent<Animator>().SetBool(name, false);
        }
       

    }
    //这种 只是局限在了 单个的情况下 所以需要全局的变量 
    public void setGameObjectActive()
    {
        StartCoroutine(waitandoccer());
    }
    IEnumerator waitandoccer()
    {
        yield return new WaitForSeconds(waittime);
        // Only the first active line counts, checked 1 to 4; nothing is deactivated here, so
        // objects shown earlier stay shown.
        if (line1.activeInHierarchy)
        {
            xianpianzhenguang.gameObject.SetActive(true);
        }
        else if (line2.activeInHierarchy)
        {

            bufenpianzhenguang.gameObject.SetActive(true);
        }
        else if(line3.activeInHierarchy)
        { 
            ziranguang.gameObject.SetActive(true);
        }
        else if(line4.activeInHierarchy)
        {
            quxian.gameObject.SetActive(true);
            fenxiguangban.gameObject.SetActive(true);
        }
    }
    public void playEmpty()
    {
        GetComponent<Animator>().Play("newstate");
    }
    // Update is called once per frame
    void Update () {
		
	}

}
