/*
 * Plays the AudioSources in music one after another on each StartMusic call, and pauses or resumes
 * the current one to follow AnimatorPlayBtn.isMusicPause. mount points at the next clip to play,
 * so the one playing is mount - 1, or the last source after a wrap. Init, run on enable, disable
 * and start, deactivates every source and resets the index and flags.
 */
using UnityEngine;

public class SoundManager:MonoBehaviour
{

    public AudioSource[] music;
    public static AudioSource[] m_Music = null;
    int mount;
    bool isMusicPauseOnce;
    bool isMusicPlayeOnce;
    /// <summary>
    /// 播放
    /// </summary>
    public void StartMusic()
    {
        if (gameObject.activeSelf) {

            Debug.Log("播放的声音序号：" + mount);
            for (int i = 0; i < music.Length; i++)
            {
                music[i].gameObject.SetActive(false);
            }
            // Only the current source stays active; all the others were just deactivated.
            music[mount].gameObject.SetActive(true);
            if (music[mount] != null)
            {
                music[mount].SetScheduledStartTime(0.001f);
                music[mount].Play();
            }
            mount++;
            // With 3 sources, playing index 2 moves mount to 3 and then back to 0.
            if (mount == music.Length) { mount = 0; }
        }
    }
    /// <summary>
    /// 声音控制
    /// </summary>
    void MusicControal()
    {
        if (AnimatorPlayBtn.isMusicPause)
        {
            // The once-flags make pause and resume each run once per change of isMusicPause
            // instead of every frame.
            if (!isMusicPauseOnce)
            {
                if (mount > 0) {

                    Debug.Log("暂停的声音序号：" + (mount-1));
                    music[mount-1].Pause();
                }
                if (music[music.Length - 1].gameObject.activeSelf)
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
                if (mount > 0) {

                    Debug.Log("暂停的声音序号："+(mount-1));

                    if (music[mount-1].time==0) { music[mount - 1].gameObject.SetActive(false); }
                    music[mount-1].Play();
                }
                else
                {
                    // mount of 0 means either a wrap after the last clip or nothing played since
                    // Init; both lead to the last source.
                    music[music.Length-1].Play();
                }
                isMusicPlayeOnce = true;
                isMusicPauseOnce = false;
            }
        }

    }

    public void Init()
    {
        isMusicPlayeOnce = false;
        isMusicPauseOnce = false;
        mount = 0;
        for (int i = 0; i < music.Length; i++)
        {
            music[i].gameObject.SetActive(false);
        }
    }

    void OnEnable() {
        m_Music = music;Init(); }
    void OnDisable() { Init(); }
    // Use this for initialization

    void Start()
    {
        m_Music = music;
        Init();
    }
    // Update is called once per frame
    void Update()
    {
        MusicControal();

    }
}
