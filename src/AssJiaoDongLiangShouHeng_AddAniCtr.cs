/*
 * Plays one of two Animator states from the start and toggles a pause by switching the Animator
 * speed between 1 and 0. Start caches the Animator, so the other methods rely on it having run.
 * The pause toggle picks the state to resume from mychioce, not from the state last played.
 */
using UnityEngine;

public class AssJiaoDongLiangShouHeng_AddAniCtr : MonoBehaviour {

    public string AniName1; // 动画名
    public string AniName2; // 动画名
    private Animator myANi; // 锚点动画
    public AniChoice mychioce = AniChoice.ani01;

    void Start () {
        myANi = GetComponent<Animator>();
    }
    /// <summary>
    /// 播放动画1
    /// </summary>
    public void PlayAnimationOne()
    {
        // Rebind resets the Animator to its default pose and parameters so the state restarts from
        // its first frame.
        myANi.Rebind();
        myANi.Play(AniName1);
        myANi.speed = 1f;
    }
    /// <summary>
    /// 播放动画2
    /// </summary>
    public void PlayAnimationTwo()
    {
        myANi.Rebind();
        myANi.Play(AniName2);
        myANi.speed = 1f;
    }
    /// <summary>
    /// 暂停
    /// </summary>
    public void PauseAnimation ()
    {
        
        AnimatorStateInfo currentState = myANi.GetCurrentAnimatorStateInfo(0);
        switch (mychioce)
        {
            case AniChoice.ani01:
                // Only a speed of exactly 1 counts as playing; any other value resumes by
                // replaying the chosen state at speed 1.
                if (myANi.speed == 1)
                {
                    myANi.speed = 0;
                }
                else
                {
                    myANi.speed = 1;
                    myANi.Play(AniName1);
                }
                break;
            case AniChoice.ani02:
                if (myANi.speed == 1)
                {
                    myANi.speed = 0;
                }
                else
                {
                    myANi.speed = 1;
                    myANi.Play(AniName2);
                }
                break;
            default:
                break;
        }
    }
    void Update () {
	}
}
