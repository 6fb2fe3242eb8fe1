/*
 * Replays or freezes a model's animation, putting modelone back at the position captured in Start
 * before each replay.
 */
using UnityEngine;

public class AssXiDaoTou_ApplyAnimationCtr : MonoBehaviour {
    public Animator myAni;
    public string AniName;
    public GameObject modelone;
    private Vector3 targettf;
    public GameObject dailun;
	// Use this for initialization
	void Start () {
        // Captured once, so ApplyAnimationStart always snaps modelone back here and turns it 180
        // degrees about Y, whatever a previous run left.
        targettf = modelone.transform.position;
        if (dailun)
        {
            print(dailun.transform.position);
        }
        
    }

    public void ApplyAnimationStart()
    {
        myAni.speed = 1;
        modelone.transform.position = targettf;
        modelone.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        if (myAni&&AniName!=string.Empty)
        {
            myAni.Play(AniName);
        }
    }

    public void ApplyAnimationPause()
    {
        myAni.speed = 0;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
