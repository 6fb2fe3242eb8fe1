/*
 * Exposes parameterless public methods that drive the Animator on this GameObject, play a
 * configured audio clip and switch the canmove flag on a linked AssXiDaoTou_RotateCtr, so other
 * objects or events can trigger each action by name.
 */
using UnityEngine;

public class AssXiDaoTou_Aniplay : MonoBehaviour {
    Animator myani;
    public string ani01;
    public string ani02;
    public GameObject lizi;
    public AssXiDaoTou_RotateCtr myrctr;
    public AudioSource mysource;
    public AudioClip myclips;

    void Start () {
        // This is the only assignment of myani, so Playstop, Playani01 and Playani02 need Start to
        // have run first.
        myani = GetComponent<Animator>();
	}

    public void Playvideo()
    {
        if (mysource&&myclips)
        {
            mysource.clip = myclips;
        }
       
        mysource.Play();
    }

    public void CanRotate()
    {
        if (myrctr)
        {
            myrctr.canmove = true;
        }
       
    }

    public void StopRotate()
    {
        if (myrctr)
        {
            myrctr.canmove = false;
        }
       
    }

    public void Playstop()
    {
        myani.Play("New State");
    }

    public void Playani01()
    {
        if (ani01!=null)
        {
            myani.Play(ani01);
        }
       
    }

    public void Playani02()
    {
        if (ani02 != null)
        {
            myani.Play(ani02);
        }
      
    }

    // Update is called once per frame
    void Update () {
		
	}
}
