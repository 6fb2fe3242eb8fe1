/************************************************
 * 声音管理器
 * 在使用之前需要把所有声音资源at这个脚本下面
 * 继续播放和暂停只有在已经暂停或继续的情况下可以，
 * 停止不管在什么时候调用都会停止
 * ********************************************/

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps every child AudioSource by GameObject name, plays one effect at a time, and ducks the
/// child named BG. Update pauses the background while an effect plays. After both have been silent
/// for a second, it runs the finish callback or resumes the background.
/// </summary>
public class WxlSoundManager : MonoBehaviour
{
    //运行状态
    private enum RuningAudioState
    {
        Empty,      //无
        Play,       //播放
        Pause,      //暂停
        Stop        //停止
    }
    

    //声音是否能播放
    private bool m_SoundPlayBool = true;
    //私有变量
    private RuningAudioState m_RuningAudioState;
    //记录所有声音源
    private static Dictionary<string, AudioSource> allAudio;
    //正在运行的声音源
    private static AudioSource runingAudio;
    //背景声音
    private static AudioSource BgAudio;
    //计时器
    private float m_Timer = 0f;
    //声音结束做的工作
    private System.Action m_ToDo;
   

    //debug是否打印
    private bool m_DebugIsShow = true;

    /// <summary>
    /// The first Awake claims Instance. A later instance does not replace it, yet its Awake still
    /// clears and refills the shared tables.
    /// </summary>
    public static WxlSoundManager Instance = null;

    public void Awake()
    {
        if (m_DebugIsShow)
        {
            WxlDebug.Debu.Log("声音管理器初始化");
        }
        if (Instance == null)
        {
            Instance = this;
        }
        //检查数据
        if (allAudio == null)
        {
            allAudio = new Dictionary<string, AudioSource>();
        }
        allAudio.Clear();
        AddSound(this.gameObject); //添加声音

        BgSoundPlay();
    }

    private void Update()
    {
        // Nothing is managed until an effect has been played and a BG source exists.
        if ((runingAudio != null) && (BgAudio != null))
        {
            if (m_SoundPlayBool)
            {//声音能播放
                if (runingAudio.isPlaying && BgAudio.isPlaying)
                {//运行声音播放，背景声音暂停
                    // Pausing rather than stopping lets BgSoundPlay resume the background from the
                    // same point.
                    BgAudio.Pause();           //背景声音暂停
                    if (m_DebugIsShow)
                    {
                        WxlDebug.Debu.Log("背景音乐停止");
                    }
                }

                if ((!runingAudio.isPlaying) && (!BgAudio.isPlaying))
                {//运行声音和背景声音停止
                    // The timer grows only in frames where both sources are silent and is not
                    // cleared by frames in between, so separate silent gaps add up. Each Play
                    // resets it.
                    m_Timer += Time.deltaTime;
                    if (m_Timer >= 1f)
                    {//延迟1秒
                        m_Timer = 0f;
                        if (m_DebugIsShow)
                        {
                            WxlDebug.Debu.Log("一秒之后 播放背景音乐", m_RuningAudioState);
                        }
                        // After an effect ends on its own, the state is still Play, so m_ToDo
                        // runs. The callback is kept afterwards, so while both stay silent it runs
                        // again every second. In the Stop state the background resumes instead.
                        if (m_ToDo != null)
                        {
                            if (m_RuningAudioState != RuningAudioState.Stop)
                            {//排除停止状态
                                m_ToDo();
                            }
                            else
                            {
                                BgSoundPlay();         //背景声音播放
                            }
                        }
                        else
                        {
                            BgSoundPlay();         //背景声音播放
                        }
                    }
                }
            }
        }

    }

   


    //当应用进入和退出的时候判断执行
    private void OnApplicationFocus()
    {
        // Outside the editor this turns ducking off, pauses the background and stops the effect.
        // Clearing runingAudio then makes Update do nothing until the next named Play.
        if (!Application.isEditor)
        {
            m_SoundPlayBool = false;
            if (m_DebugIsShow)
            {
                WxlDebug.Debu.Log("WxlSoundManagerMuen按钮事件监听", m_SoundPlayBool);
            }
            BgSoundPause();             //背景声音暂停
            Stop();                     //运行声音停止
            runingAudio = null;
        }
    }

    public void Play(string name, System.Action _ToDo = null)
    {
        if (allAudio.ContainsKey(name))
        {
            // Starting a named sound re-enables playback and stops the previous effect before
            // switching to the new one. Unknown names are ignored, leaving the current sound and
            // callback as they were.
            m_Timer = 0f;
            m_SoundPlayBool = true;

            Stop();
            runingAudio = allAudio[name];
            runingAudio.Play();
            if (m_DebugIsShow)
            {
                WxlDebug.Debu.Log("播放声音：", name);
            }
            m_RuningAudioState = RuningAudioState.Play;

            m_ToDo = _ToDo;
        }
    }

    /// <summary>
    /// Only a paused effect is resumed. From the Play or Stop state this only resets the timer and
    /// re-enables playback.
    /// </summary>
    public void Play()
    {
        m_Timer = 0f;
        m_SoundPlayBool = true;

        if ((runingAudio != null) && (m_RuningAudioState == RuningAudioState.Pause))
        {
            runingAudio.Play();
            m_RuningAudioState = RuningAudioState.Play;
            if (m_DebugIsShow)
            {
                WxlDebug.Debu.Log("继续播放声音：", runingAudio.name);
            }
        }
    }

    public void Pause()
    {
        if ((runingAudio != null))
        {
            if (runingAudio.isPlaying)
            {
                runingAudio.Pause();
                m_RuningAudioState = RuningAudioState.Pause;
                if (m_DebugIsShow)
                {
                    WxlDebug.Debu.Log("暂停声音：", runingAudio.name);
                }
            }
        }
    }

    public void Stop()
    {
        // Stop sets the Stop state even when the effect had already finished, which makes Update
        // resume the background instead of calling m_ToDo.
        if ((runingAudio != null))
        {
            runingAudio.Stop();
            m_RuningAudioState = RuningAudioState.Stop;
            if (m_DebugIsShow)
            {
                WxlDebug.Debu.Log("停止声音：", runingAudio.name);
            }
        }
    }

    private void BgSoundPlay()
    { //背景声音播放
        if (BgAudio != null)
        {
            if (BgAudio.isPlaying == false)
            {
                BgAudio.Play();

                if (m_DebugIsShow)
                {
                    WxlDebug.Debu.Log("背景声音继续播放");
                }
            }
        }

    }

    private void BgSoundPause()
    { //背景声音暂停
        if ((BgAudio != null))
        {
            if (BgAudio.isPlaying)
            {
                BgAudio.Pause();

                if (m_DebugIsShow)
                {
                    WxlDebug.Debu.Log("背景声音暂停");
                }
            }
        }
    }


    /// <summary>
    /// Walks the whole hierarchy depth first, including children of objects that have no
    /// AudioSource. A duplicate name keeps the first source found, and the first source named BG
    /// becomes the background while also remaining playable by name.
    /// </summary>
    private void AddSound(GameObject obj)
    {
        foreach (Transform go in obj.transform)
        {
            if (go.GetComponent<AudioSource>() != null)
            {
                if (allAudio.ContainsKey(go.name))
                {
                    if (m_DebugIsShow)
                    {
                        Debug.Log("已经有音效：" + go.name);
                    }
                }
                else
                {

                    AudioSource tempAudio = go.GetComponent<AudioSource>();
                    //只有激活才能播放，一激活就会播放!
                    //所以声音源要关闭播放，所有声音源要一直激活
                    tempAudio.gameObject.SetActive(true);           
                    // With playOnAwake off, activating the source does not start it sounding.
                    tempAudio.playOnAwake = false;
                    allAudio.Add(go.name, tempAudio);
                    if (go.name == "BG")
                    {
                        BgAudio = tempAudio;            //背景声音添加
                    }
                }
            }

            if (go.childCount != 0)
            {
                AddSound(go.gameObject);
            }
        }
    }

    private void OnDestroy()
    {
        Instance = null;
    }
}
