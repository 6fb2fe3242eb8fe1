/*
 * Animator whose Init, Play, Pause and RePlay are all empty, so calls do nothing.
 */
using UnityEngine;


public class AnimatorBtn : AnimatorBase 
{
	
   public override void Init()
    {
        
    }

    public override void Play()
    {
        
    }

    public override void Pause()
    {
        
    }

    public override void RePlay()
    {
        
    }
}
