/*
 * Plays or stops the AudioSource on a given object. PlaySoudDo also waits for the clip's full
 * length before running a callback.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 声音助手：物体上的 AudioSource
/// </summary>
public static class SoundHelper
{
    /// <summary> 播放物体上的声音 </summary>
    public static void PlaySound(GameObject soundObj)
    {
        soundObj.GetComponent<AudioSource>().Play();
    }

    /// <summary> 停止物体上的声音 </summary>
    public static void StopSound(GameObject soundObj)
    {
        soundObj.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// 播放声音，放完后做事；没有声音时直接做事
    /// </summary>
    public static IEnumerator PlaySoudDo(GameObject soundObj, Action toDo)
    {
        if (soundObj != null)
        {
            AudioSource audio = soundObj.GetComponent<AudioSource>();
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
        }
        if (toDo != null) toDo();
    }
}
