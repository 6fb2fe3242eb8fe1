/*
 * Plays one child AudioSource chosen by its GameObject name and stops all the others, or stops
 * them all. Sources are collected once in Awake, so sources added later are left out.
 */
using UnityEngine;

public class SoundManagerFor_DORDALIA : MonoBehaviour
{
    AudioSource[] audioSources;

    private void Awake()
    {
        audioSources = GetComponentsInChildren<AudioSource>();
    }

    public void Play(string audioName)
    {
        if (audioSources.Length == 0)
        {
            return;
        }
        foreach (AudioSource item in audioSources)
        {
            // Every source with a matching name plays, so duplicate names play together; if no
            // name matches, all sources stop.
            if (item.name == audioName)
            {
                item.Play();
            }
            else
            {
                item.Stop();
            }
        }
    }

    public void Stop()
    {
        if (audioSources.Length == 0)
        {
            return;
        }

        foreach (AudioSource item in audioSources)
        {
            item.Stop();
        }

    }

}
