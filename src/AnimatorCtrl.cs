/*
 * Forwards Init, Play, Pause and RePlay to the animator set by SetAnimator, which must be called
 * first.
 */
using UnityEngine;


public class AnimatorCtrl
{
    private AnimatorBase m_Animator;

    public void SetAnimator(AnimatorBase _Animator)
    {
        m_Animator = _Animator;
    }

    public void Init() { m_Animator.Init(); }

    public void Play() { m_Animator.Play(); }

    public void Pause() { m_Animator.Pause(); }

    public void RePlay() { m_Animator.RePlay(); }


}
