/*
 * Switches a set of audio sources so only the one at the given index has its GameObject active;
 * InitSound deactivates all first.
 */
using UnityEngine;

/// <summary>
/// 声音播放集合
/// </summary>
public class SoundDoHelper : MonoBehaviour
{
    public static void PlaySound(AudioSource[] _Audio, int _Index)
    {
        InitSound(_Audio);
        _Audio[_Index].gameObject.SetActive(true);
    }

    public static void InitSound(AudioSource[] _Audio)
    {
        for (int i = 0; i < _Audio.Length; i++)
        {
            _Audio[i].gameObject.SetActive(false);
        }
    }
}
