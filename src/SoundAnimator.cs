/*
 * Plays a list of audio clips, each followed by a wait, as one timeline a scrollbar can scrub. The
 * timeline length is the sum of clip lengths and waits; a 0..1 position is mapped to a clip and an
 * offset inside it, that clip plays from there, and a coroutine then plays the remaining clips in
 * order. Pressing the scrollbar stops everything and releasing plays from its value. Only one
 * clip's GameObject is kept active, tracked in m_PlayingSound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;

public class SoundAnimator : MonoBehaviour {

    public AudioSource[] m_AllAudioSource;
    /// <summary>
    /// Needs at least one entry per audio source; wait i follows clip i.
    /// </summary>
    public float[] m_AllWaiteTime;
    GameObject m_PlayingSound;
    public Scrollbar m_SoundScrollbar;

    void Start() {
        ChangeState("AllInit");
        if (m_SoundScrollbar != null) {
            // Press stops playback; release replays from the scrollbar's value read at that
            // moment.
            ClickEvent.Get(m_SoundScrollbar.gameObject).onDown = (GameObject go) => {
                Stop();
            };

            ClickEvent.Get(m_SoundScrollbar.gameObject).onUp = (GameObject go) => {
                PlaySound(m_SoundScrollbar.value);
            };
        }
    }

    void ChangeState(string _StateName) {
        switch (_StateName) {
            case "AllInit":
                Stop();
                break;
        }
    }

    /// <summary>
    /// 播放声音,根据当前进度播放
    /// </summary>
    /// <param name="_Index">动画进度百分比</param>
    /// 音频，然后根据拖拽的进度找到当前对应的播放的时间，然后判断当前属于那个音频文件，得到下一个音要频文件应该延迟playdelaytime秒进行播放，并指定当前音频的进度，
    public void PlaySound(float _Index) {
        // Runs as a coroutine on this component, so Stop cancels it; calling again without Stop
        // starts a second sequence alongside.
        StartCoroutine(PlaySoundIEnumerator(_Index));
    }


    IEnumerator PlaySoundIEnumerator(float _PassTime) {
        WxlDebug.Debu.Log("总时间", GetAllTime());
        int tempIndex = GetAudioSource(_PassTime);
        // 1000 is the "not found" marker from GetAudioSource, returned when the position lies past
        // the end of the last clip.
        if (tempIndex!=1000) {
            ChangePlayAudioSourceObj(m_AllAudioSource[tempIndex]);
            WxlDebug.Debu.Log("得到当前播放的声音序号为", tempIndex);
            // Clips of 3 s and 5 s with waits of 1 s and 2 s give 11 s; a position of 0.5 is 5.5
            // s, which falls in clip 1 (it ends at 9), whose start is 4, leaving an offset of 1.5
            // s and a progress of 0.3.
            float tempPassTime = _PassTime * GetAllTime();
            WxlDebug.Debu.Log("根据总时间，和" + _PassTime, "的进度，得到当前播放的时间", tempPassTime);

            tempPassTime -= GetStartTime(tempIndex);
            // The clamp makes a gap time start the clip from 0.
            tempPassTime = Mathf.Max(0, tempPassTime);
            WxlDebug.Debu.Log("得到声音在本段中播放到了几秒", tempPassTime, "本段时间", m_AllAudioSource[tempIndex].clip.length);

            float tempSoudProgress = tempPassTime / m_AllAudioSource[tempIndex].clip.length;
            WxlDebug.Debu.Log("得到声音在本本段中的百分比", tempSoudProgress);

            m_AllAudioSource[tempIndex].time = tempPassTime;
            m_AllAudioSource[tempIndex].Play();
            // Waits out the rest of the clip, 5 x 0.7 = 3.5 s in the example, then that clip's
            // wait.
            yield return new WaitForSeconds(m_AllAudioSource[tempIndex].clip.length * (1 - tempSoudProgress));
            yield return new WaitForSeconds(m_AllWaiteTime[tempIndex]);
            if (tempIndex + 1 < m_AllAudioSource.Length) {
                // Later clips play from their start, each activating its own object and
                // deactivating the previous one.
                for (int i = tempIndex + 1; i < m_AllAudioSource.Length; i++) {
                    ChangePlayAudioSourceObj(m_AllAudioSource[i]);
                    m_AllAudioSource[i].Play();
                    yield return new WaitForSeconds(m_AllAudioSource[i].clip.length);
                    yield return new WaitForSeconds(m_AllWaiteTime[i]);
                }

            }
        } else {
            WxlDebug.Debu.Log("播放的音频文件不存在");
        }
    }

    public void Stop() {
        WxlDebug.Debu.Log("SoundAnimatorStop");
        StopAllCoroutines();
        // Deactivating the objects stops their sources; m_PlayingSound keeps pointing at the last
        // one, now inactive.
        for (int i = 0; i < m_AllAudioSource.Length; i++) {
            m_AllAudioSource[i].gameObject.SetActive(false);
        }

    }


    void ChangePlayAudioSourceObj(AudioSource _Audio) {
        if (m_PlayingSound != null) {
            // The previous object is stopped and hidden, and the new source is stopped too so the
            // caller's time setting and Play start it fresh.
            m_PlayingSound.GetComponent<AudioSource>().Stop();
            m_PlayingSound.SetActive(false);
        }
        if (_Audio != null) {
            m_PlayingSound = _Audio.gameObject;
            m_PlayingSound.SetActive(true);
            m_PlayingSound.GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// 根据当前时间判断当前播放到了那一个音频文件
    /// </summary>
    /// <param name="_PassTime"></param>
    /// <returns></returns>
    public int GetAudioSource(float _PassTime) {
        float tempCalulatePassTime = _PassTime * GetAllTime();
        for (int i = 0; i < m_AllAudioSource.Length; i++) {
            // A time inside the wait before a clip maps to that clip, which then plays from its start.
            if (tempCalulatePassTime < GetEndTime(i)) {
                return i;
            }
        }
        return 1000;
    }

    /// <summary>
    /// 根据音频文件的序号得到该音频文件的开始时间
    /// </summary>
    /// <param name="_Index">音频文件序号</param>
    /// <returns></returns>
    public float GetStartTime(int _Index) {
        float tempTime = 0;
        // Adds the length and wait of every earlier clip: in the example clip 1 starts at 3 + 1 =
        // 4.
        for (int i = 0; i < _Index ; i++) {
            tempTime += m_AllAudioSource[i].clip.length;
            tempTime += m_AllWaiteTime[i];
        }
        return tempTime;

    }

    /// <summary>
    ///  根据音频文件的序号得到该音频文件的结束时间
    /// </summary>
    /// <param name="_Index">音频文件序号</param>
    /// <returns></returns>
    public float GetEndTime(int _Index) {
        // The next clip's start minus this clip's wait is this clip's start plus its length; for
        // the last index the sum covers every clip, which stays in range.
        return GetStartTime(_Index + 1) - m_AllWaiteTime[_Index];
    }

    /// <summary>
    /// 得到整段音信序的时间
    /// </summary>
    /// <returns></returns>
    public float GetAllTime() {
        float tempTime = 0;
        for (int i = 0; i < m_AllAudioSource.Length; i++) {
            tempTime += m_AllAudioSource[i].clip.length;
            tempTime += m_AllWaiteTime[i];
        }
        return tempTime;
    }

}
