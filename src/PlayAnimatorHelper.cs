/*
 * Controls one animation at a time with a play/pause/replay button, a fill-image progress bar and
 * a list of audio sources, all held in static fields shared by every caller. The nine-argument
 * Init must run first, because the other methods read the button and images it stores. The play
 * button's sprite doubles as state: the replay image means the clip has finished, and PlayAnimator
 * checks it before deciding to resume, pause or restart. SetProgressValue must be called
 * repeatedly to move the bar and detect the end, and SoundCtrl steps through the audio sources in
 * turn.
 */
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
/// <summary>
/// 动画助手，对播放动画的一个抽取，包含进度条，播放和暂停两种按钮状态共两张图片
/// 两个按钮，暂停和重放，两个数据
/// 音频播放 三个数据
/// 动画结束状态的监听 一个状态处理
/// </summary>
public class PlayAnimatorHelper : MonoBehaviour {
    /// <summary>
    /// 动画
    /// </summary>
    static Animator m_ThisTimeAni = null;
    static string m_ThisTimeAniName = string.Empty;
    /// <summary>
    /// 音频播放
    /// </summary>
    static AudioSource[] m_ThisTimeAudio = null;
    static int m_Count = 0;
    static AudioSource m_ThisTimeAudioSource = null;
    /// <summary>
    /// UI图片的处理
    /// </summary>
    static Sprite m_ThisPlayImg = null;
    static Sprite m_ThisPauseImg = null;
    static Sprite m_ThisReplayImg = null;
    static Image m_ThisProgressImg = null;

    static Button m_ThisPlayBtn = null;
    static Button m_ThisRePlayBtn = null;

    public static void Init(Animator m_Ani, string m_AniName, AudioSource[] m_Audio,Sprite m_PlayImg,Sprite m_PauseImg,Sprite m_ReplayImg,Image m_ProgressImg,Button m_PlayBtn,Button m_RePlayBtn)
    {
        
        //初始化
        Clean();
        //动画的数据
        m_ThisTimeAni = m_Ani;
        m_ThisTimeAniName = m_AniName;
        //播放音频的数据，音频要是在子物体中，如需每一个动画的音频的话
        m_ThisTimeAudio = m_Audio;
        //图片UI的数据
        m_ThisPlayImg = m_PlayImg;
        m_ThisPauseImg = m_PauseImg;
        m_ThisReplayImg = m_ReplayImg;
        m_ThisProgressImg = m_ProgressImg;
        //按钮UI的数据
        m_ThisPlayBtn = m_PlayBtn;
        m_ThisRePlayBtn = m_RePlayBtn;

        InitAudio();

    }
    
    /// <summary>
    /// Swaps in a new animator and audio set but keeps the images and buttons from the earlier full
    /// Init. The first RePlay resets the previous animation and audio, and the second starts the
    /// new one frozen at its beginning.
    /// </summary>
    public static void Init(Animator m_Ani, string m_AniName, AudioSource[] m_Audio)
    {
        RePlay();
        //动画的数据
        m_ThisTimeAni = m_Ani;
        m_ThisTimeAniName = m_AniName;
        //播放音频的数据，音频要是在子物体中，如需每一个动画的音频的话
        m_ThisTimeAudio = m_Audio;
       

        RePlay();

    }
    public static void PlayAnimator()
    {

        if (m_ThisTimeAni != null && m_ThisTimeAniName != string.Empty)
        {
            AnimatorStateInfo m_Info = m_ThisTimeAni.GetCurrentAnimatorStateInfo(0);
            // If the animator is not yet in the named state, this branch starts it and shows the
            // pause image. Speeds between 0.1 and 0.9 match no branch and do nothing.
            if (!m_Info.IsName(m_ThisTimeAniName))
            {
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPauseImg;
                m_ThisTimeAni.Play(m_ThisTimeAniName);
            }
            else if (m_Info.IsName(m_ThisTimeAniName) && m_ThisTimeAni.speed < 0.1f && m_ThisPlayBtn.GetComponent<Image>().sprite != m_ThisReplayImg)
            {
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPauseImg;
                m_ThisTimeAni.speed = 1;
                PlaySound();

            }
            else if (m_Info.IsName(m_ThisTimeAniName) && m_ThisTimeAni.speed > 0.9f && m_ThisPlayBtn.GetComponent<Image>().sprite != m_ThisReplayImg)
            {
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPlayImg;
                m_ThisTimeAni.speed = 0;
                PauseSound();
            }
            else if (m_ThisPlayBtn.GetComponent<Image>().sprite == m_ThisReplayImg)
            {
                RePlay();
            }
        }
    }
    /// <summary>
    /// 重放
    /// </summary>
    public static void RePlay()
    {
        InitAudio();
        m_Count = 0;
        m_ThisTimeAni.speed = 0;
        // Rebind returns the animator to its default pose, so Play restarts from the first frame.
        // At speed 0 it stays frozen there, and the play image makes the next PlayAnimator call
        // resume it.
        m_ThisTimeAni.Rebind();
        m_ThisTimeAni.Play(m_ThisTimeAniName);
        m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisPlayImg;
    }

    public static void SetProgressValue()
    {
        AnimatorStateInfo m_Info = m_ThisTimeAni.GetCurrentAnimatorStateInfo(0);
        if (m_Info.IsName(m_ThisTimeAniName))
        {
            m_ThisProgressImg.fillAmount = m_Info.normalizedTime;
            // fillAmount is clamped to 0..1, so anything past 0.999 counts as finished: playback
            // freezes, the button switches to the replay image and all audio is hidden.
            if(  m_ThisProgressImg.fillAmount >0.999f)
            {
                m_ThisPlayBtn.GetComponent<Image>().sprite = m_ThisReplayImg;
                m_ThisTimeAni.speed = 0;
                InitAudio();
            }
        } 
    }
    /// <summary>
    /// 音频播放
    /// </summary>
    public static void SoundCtrl()
    {
        //播放这个的时候 ，先关闭其他的，播放这一个
        InitAudio();
        m_ThisTimeAudio[m_Count].gameObject.SetActive(true);
        Debuger.Log("播放的声音序号："+m_Count);
        if (m_ThisTimeAudio[m_Count] != null)
            InitPlaySound(m_ThisTimeAudio[m_Count]);
        // Round-robin index: with three sources, successive calls play 0, 1 and 2, then wrap back
        // to 0.
        m_Count++;
        if (m_Count == m_ThisTimeAudio.Length)
        {
            m_Count = 0;
        }
    }
    /// <summary>
    /// 关闭所有存储的音频节点
    /// </summary>
    static void InitAudio()
    {
        for (int i = 0; i < m_ThisTimeAudio.Length; i++)
        {
            m_ThisTimeAudio[i].gameObject.SetActive(false);
        }
    }
    public static void InitPlaySound(AudioSource  m_AudioSource)
    {
        //动态的播放声音，念化
        m_ThisTimeAudioSource = m_AudioSource;
        if (m_ThisTimeAudioSource != null)
            m_ThisTimeAudioSource.Play();
    }
    public static void PlaySound()
    {
        if (m_ThisTimeAudioSource != null)
            m_ThisTimeAudioSource.Play();
    }
    public static void PauseSound()
    {
        if (m_ThisTimeAudioSource != null)
            m_ThisTimeAudioSource.Pause();
    }
    /// <summary>
    /// The progress image and both buttons keep their references.
    /// </summary>
    public static void Clean()
    {
        m_ThisTimeAni = null;
        m_ThisTimeAniName = string.Empty;
        m_ThisTimeAudio = null;
        m_Count = 0;
        m_ThisTimeAudioSource = null;

        m_ThisPlayImg = null;
        m_ThisPauseImg = null;
        m_ThisReplayImg = null;
    }
}
