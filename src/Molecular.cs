/*
 * Starts or stops a fixed list of particle systems as a group; PlayParticle and PauseParticle are
 * public for other components or UI events to call.
 */
using UnityEngine;

public class Molecular : MonoBehaviour {
    public ParticleSystem[] parts;

    void Start()
    {
        Init();
    }

    void Init()
    {

    }

    public void PlayParticle()
    {
        Debug.Log(parts.Length);
        foreach (var p in parts)
        {
            if (!p.isPlaying)
            {
                p.Play();
            }
        }
    }

    public void PauseParticle()
    {
        foreach (var p in parts)
        {
            if (p.isPlaying)
            {
                // Clearing before pausing removes the live particles, so a paused system shows
                // nothing rather than a frozen cloud.
                p.Clear();
                p.Pause();
            }
        }
    }
}
