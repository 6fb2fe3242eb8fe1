/*
 * Turns this object's Button into a play, pause and replay control for one Animator state, showing
 * the mode through the Button's Image sprite and a fill-amount progress bar updated every frame. A
 * click is sorted by whether the state is running, by the animator speed and by whether the replay
 * sprite is showing. The static isMusicPause flag records the pause state.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 播放、暂停、重播控制
/// </summary>
public class AssHuaFaJiHe_AnimatorPlayBtn : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one flag, and each instance's Init resets it to false.
    /// </summary>
    public static bool isMusicPause;
    public GameObject[] obj;
    public Animator ani;
    public string AniName;
    public Sprite playImg;
    public Sprite pauseImg;
    public Sprite replayImg;
    public Image progressImg;
    Button btn;
    Image img;
    // Use this for initialization
    void Start ()
    {
        Init();
	}

    private void Init()
    {
        isMusicPause = false;
        btn = GetComponent<Button>();
        img = GetComponent<Image>();
        btn.onClick.AddListener(AniPlay);
    }

    private void AniPlay()
    {
        // Only layer 0 is inspected, so AniName must be a state on the base layer.
        var aniInfo = ani.GetCurrentAnimatorStateInfo(0);
        // Not yet in the target state: hide the listed objects and start the animation from its
        // beginning.
        if(!aniInfo.IsName(AniName))
        {
            if (obj != null)
            {
                for (int i = 0; i < obj.Length; i++)
                {
                    obj[i].gameObject.SetActive(false);
                }
            }
            ani.Play(AniName);
            img.sprite = playImg;
        }
        else  if(aniInfo.IsName(AniName) && ani.speed < 0.1f && img.sprite!=replayImg)
        {
            // Speed near 0 and not finished: resume. A speed between 0.1 and 0.9 matches neither
            // this nor the pause branch, so such a click does nothing.
            img.sprite = playImg;
            ani.speed = 1;
            isMusicPause = false;
        }
        else if (aniInfo.IsName(AniName) && ani.speed > 0.9f && img.sprite != replayImg)
        {
            // Speed near 1: pause by freezing the animator, so the state and its current time are
            // kept.
            img.sprite = pauseImg;
            ani.speed = 0;
            isMusicPause = true;
        }
        else if(img.sprite == replayImg)
        {
            // The replay sprite is set once progress passes 0.999; Rebind returns the animator to
            // its default state and speed 1 runs it again.
            ani.Rebind();
            img.sprite = pauseImg;
            ani.speed = 1;
        }
    }

    /// <summary>
    /// 重放：动画回到开头并停住，等待点击播放
    /// </summary>
    public void RePlay()
    {
        // Speed 0 before Rebind and Play leaves the state at its first frame, so the next click
        // takes the resume branch.
        ani.speed = 0;
        ani.Rebind();
        ani.Play(AniName);
        GetComponent<Image>().sprite = pauseImg;
        isMusicPause = true;
    }

    void AniResume()
    {
        var aniInfo = ani.GetCurrentAnimatorStateInfo(0);
        // Acts only when speed is exactly 0, as AniPause only when exactly 1, unlike the click
        // handler's thresholds.
        if (aniInfo.IsName(AniName) && ani.speed == 0)
        {
            img.sprite = playImg;
            ani.speed = 1;
        }
    }

    void AniPause()
    {
        var aniInfo = ani.GetCurrentAnimatorStateInfo(0);
        if (aniInfo.IsName(AniName) && ani.speed == 1)
        {
            img.sprite = pauseImg;
            ani.speed = 0;
        }
    }

    private void SetProgressValue()
    {
        var aniInfo = ani.GetCurrentAnimatorStateInfo(0);
        if (aniInfo.IsName(AniName))
        {
            // normalizedTime is 0 at the start and 1 at the end of one pass, so 0.5 half-fills the
            // bar; fillAmount keeps the value within 0 to 1.
            progressImg.fillAmount = aniInfo.normalizedTime;
            // Past 0.999 the pass counts as finished: the button switches to replay mode and the
            // animator is frozen at the end.
            if (progressImg.fillAmount > 0.999f)
            {
                img.sprite = replayImg;
                ani.speed = 0;
            }
        }
    }
	// Update is called once per frame
	void Update ()
    {
        SetProgressValue();
	}
}
