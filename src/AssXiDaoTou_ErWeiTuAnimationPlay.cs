/*
 * Starts or freezes the Animator on this GameObject: start sets speed 1 and plays AniName, and
 * pause sets speed 0 so playback holds; both need Start to have run.
 */
using UnityEngine;

public class AssXiDaoTou_ErWeiTuAnimationPlay : MonoBehaviour {
    Animator myanimator;
    public string AniName;
    void Start () {
        myanimator = GetComponent<Animator>();
    }
    public void ErWeiTuAnimationStart()
    {
        myanimator.speed = 1;
        if (myanimator && AniName != string.Empty)
        {
            myanimator.Play(AniName);
        }
    }
    public void ErWeiTuAnimationPause()
    {
        myanimator.speed = 0;
    }
}
