/*
 * Abstract component that declares Init, Play, Pause and RePlay for animators.
 */
using UnityEngine;


public abstract class AnimatorBase : MonoBehaviour 
{
    public abstract void Init();

    public abstract void Play();

    public abstract void Pause();

    public abstract void RePlay();
}
