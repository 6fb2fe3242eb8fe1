/*
 * Drives a play/pause button for an Animator animation and a zoom toggle for a panel. PlayBtn
 * counts presses in index2. Odd counts start the "start" state and show the Stop sprite. Even
 * counts pause it and show the On sprite, unless "start" has nearly finished, in which case it
 * rewinds and plays again. ScaleEvents keeps its own counter and alternates the panel between two
 * scales.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssDianDongDianZi_New_OneGaiCtr : MonoBehaviour {

    Animator myAni;
    AnimatorStateInfo info;
    public Sprite On, Stop;
    public Image mbt;
    public Transform PanelMianBan;
    public Animator MainAni;
    int index, index2;
    bool play;
	void Start () {
    }
    public void PlayBtn()
    {
       
            // The state is read before the counter changes, so the check below sees the animation
            // as it was when the button was pressed.
            info = MainAni.GetCurrentAnimatorStateInfo(0);
            index2++;
            if (index2 % 2 == 1)
            {
                mbt.sprite = Stop;
                StartAni();
            }
            else if (index2 % 2 == 0)
            {
                // normalizedTime above 0.95 means the current loop of "start" is more than 95%
                // done.
                if (info.IsName("start") && info.normalizedTime > 0.95f)
                {
                    ReStartAni();
                    mbt.sprite = Stop;
                    StartAni();
                    // The extra increment keeps the count odd. For example, on press 2 with a
                    // finished clip the count becomes 3, so press 4 pauses.
                    index2++;
                }
                else
                {
                    mbt.sprite = On;
                    AniPause();
                }
            }
        


    }

    void ReStartAni()
    {
        MainAni.speed = 1f;
        MainAni.Rebind();
    }
    void StartAni()
    {
        MainAni.speed = 1f;
        if (MainAni)
        {
            MainAni.Play("start");
        }
    }

    void AniPause()
    {
        if (MainAni)
        {
            // Speed 0 freezes the Animator on its current frame, and StartAni sets it back to 1.
            MainAni.speed = 0f;
        }
    }

    public void ScaleEvents()
    {
        index++;
        if (index % 2 == 1)
        {
            // Odd calls grow the panel to 1.15 over 3 seconds, and even calls return it to 1.
            iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1.15f,1.15f,1.15f), "time", 3));
        }
        else
        {
            iTween.ScaleTo(PanelMianBan.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 3));
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
