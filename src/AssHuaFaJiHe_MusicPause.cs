/*
 * Each frame, mirrors a shared static pause flag onto this object's AudioSource, calling Pause or
 * Play only when the flag changes.
 */
using UnityEngine;

public class AssHuaFaJiHe_MusicPause : MonoBehaviour
{
    AudioSource myAudio;
    bool isMusicPauseOnce;
    bool isMusicPlayeOnce;
    // Start is called before the first frame update
    void Start()
    {
        myAudio = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        if (AssHuaFaJiHe_AnimatorPlayBtn.isMusicPause)
        {
            if (!isMusicPauseOnce)
            {
                myAudio.Pause();
                // Setting one once-flag and clearing the other makes each call fire once per
                // change; both start false, so the first frame with the flag off calls Play.
                isMusicPauseOnce = true;
                isMusicPlayeOnce = false;
            }
        }
        else
        {
            if (!isMusicPlayeOnce)
            {
                myAudio.Play();
                isMusicPlayeOnce = true;
                isMusicPauseOnce = false;
            }
        }
    }
}
