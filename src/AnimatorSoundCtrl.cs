/*
 * Plays the AudioSources in music one at a time in round-robin order, one per StartMusic call, and
 * pauses or resumes the clip last started by polling the static AnimatorPlayBtn.isMusicPause flag
 * every frame. mount holds the index of the clip the next StartMusic call will play, so the clip
 * last started sits at mount - 1, or at the last element once mount has wrapped to 0. The two
 * once-flags make each pause or resume transition act a single time, until the shared flag changes
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimatorSoundCtrl : MonoBehaviour
{
    private bool isMusicPauseOnce;
    private bool isMusicPlayeOnce;

    public AudioSource[] music;
    /// <summary>
    /// Index of the next clip to start, kept in 0..music.Length-1; a value of 0 means nothing has
    /// started yet or the last element was the one just played.
    /// </summary>
    private int mount;


    private void Start()
    {
        Init();
    }

    private void Update()
    {
        MusicControal();
    }

    void Init()
    {
        isMusicPlayeOnce = false;
        isMusicPlayeOnce = false;

        mount = 0;
        for (int i = 0; i < music.Length; i++)
        {
            music[i].gameObject.SetActive(false);
        }

    }

    public void StartMusic()
    {
        Debug.Log("播放的声音序号："+mount);
        for (int i = 0; i < music.Length; i++)
        {
            music[i].gameObject.SetActive(false);
        }
        // Deactivating every clip first means only the clip being started stays active.
        music[mount].gameObject.SetActive(true);
        if (music[mount] != null)
        {
            
            music[mount].SetScheduledStartTime(0.001);
            music[mount].Play();
        }
            
        mount++;
        // Wraps the index. With three clips, playing index 2 raises mount to 3, and it resets to
        // 0.
        if (mount == music.Length)
        {
            mount = 0;
        }
    }

    private void MusicControal()
    {
        if (AnimatorPlayBtn.isMusicPause)
        {
            if (!isMusicPauseOnce)
            {
                if (mount>0)
                {
                    Debug.Log("暂停的声音序号：" + (mount - 1));
                    music[mount - 1].Pause();
                }
                // The last element is handled separately because after wrapping, mount is 0 and
                // the mount > 0 branch does not reach it.
                if(music[music.Length-1].gameObject.activeSelf)
                {
                    music[music.Length - 1].Pause();
                }
                isMusicPauseOnce = true;
                isMusicPlayeOnce = false;
            }
        }
        else
        {
            if (!isMusicPlayeOnce)
            {
                if (mount>0)
                {
                    Debug.Log("暂停的声音序号：" + (mount - 1));
                    // A clip whose playback position is still 0 has its object deactivated before
                    // Play is called.
                    if (music[mount-1].time==0)
                    {
                        music[mount-1].gameObject.SetActive(false);
                    }
                    music[mount - 1].Play();
                }
                else
                {
                    // With mount at 0, resuming targets the last element as the previous clip.
                    music[music.Length-1].Play();
                }
                isMusicPlayeOnce = true;
                isMusicPauseOnce = false;
            }
        }
    }
}
