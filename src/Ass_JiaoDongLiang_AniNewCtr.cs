/*
 * Switches between two views and three animations of one scene. Btn1 to Btn3 show the first view,
 * allow camera control through LookObjHelper, clear the trail and play ani1, ani2 or ani3.
 * PlayAniTwo shows the second view, fixes the camera orientation through SetGuiWei and shows a
 * hint. SetActive marks the chosen tab among the four images in spr.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Ass_JiaoDongLiang_AniNewCtr : MonoBehaviour {
    Animator myAni;
    public GameObject[] objtwo;
    public Sprite spriteUnclick, spriteClick;
    public Image[] spr;
    public GameObject hint;
    public TrailRenderer mytr;
	// Use this for initialization
	void Start () {
        myAni = GetComponent<Animator>();
	}
    public void Btn1()
    {
        objtwo[0].SetActive(true);
        objtwo[1].SetActive(false);
        LookObjHelper.SetCanDo(true);
        StartCoroutine(play("ani1"));
        SetActive(0);
        mytr.Clear();
    }
    public void Btn2()
    {
        objtwo[0].SetActive(true);
        objtwo[1].SetActive(false);
        LookObjHelper.SetCanDo(true);
        mytr.Clear();
        StartCoroutine(play("ani2"));
        SetActive(1);
    }

    public void Btn3()
    {
        objtwo[0].SetActive(true);
        objtwo[1].SetActive(false);
        LookObjHelper.SetCanDo(true);
        mytr.Clear();
        StartCoroutine(play("ani3"));
        SetActive(2);
    }
    /// <summary>
    /// Waits for the next fixed-update step before playing; the myAni check skips the call if Start
    /// found no Animator.
    /// </summary>
    IEnumerator play(string name)
    {
      
        yield return new WaitForFixedUpdate();
        if (myAni)
        {
            myAni.Play(name);
        }
    }
    public void PlayAniTwo()
    {
        objtwo[1].SetActive(true);
        objtwo[0].SetActive(false);
        LookObjHelper.SetCanDo(false);
        LookObjHelper.SetGuiWei(0, 30, 50);
        AssWuliNew_GameMain_GameControl.CanActive = true;
        SetActive(3);
        hint.SetActive(true);
    }
    public void CloseHtn()
    {
        objtwo[1].SetActive(true);
        objtwo[0].SetActive(false);
        hint.SetActive(false);
        for (int a = 0; a < 4; a++)
        {
            spr[a].sprite = spriteUnclick;
        }
    }
    /// <summary>
    /// spr needs at least four entries; every one is reset to the unclicked sprite and only the
    /// entry at index gets the clicked one.
    /// </summary>
    void SetActive(int index)
    {
        for (int a = 0; a < 4; a++)
        {
            spr[a].sprite = spriteUnclick;
        }
        spr[index].sprite = spriteClick;
        
        
    }
    // Update is called once per frame
    void Update () {
		
	}
}
