/*
 * Static helpers that play Animator states, either on an Animator reference or on a GameObject's
 * Animator, and snap an Animator to a base state before playing another.
 */
using UnityEngine;
using System.Collections;

public class AnimatorHelper : MonoBehaviour
{
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="m_Animator"></param>
    /// <param name="m_Name"></param>
    public static void PlayAnimatorOnce(Animator m_Animator,string m_Name)
    {
        // Enables the Animator first, since a disabled Animator does not play; layer 0 is then
        // checked and, if it reports this state at normalizedTime 1 or more, the Animator is
        // rebound and disabled again.
        m_Animator.enabled = true;
        m_Animator.Play(m_Name);
        AnimatorStateInfo animatorInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
        if (animatorInfo.normalizedTime >= 1f && animatorInfo.IsName(m_Name))
        {
            m_Animator.Rebind();
            m_Animator.enabled = false;
        }
    }
    /// <summary>
    /// 给按钮播放动画
    /// </summary>
    /// <param name="m_Animator"></param>
    /// <param name="m_AniMatorName"></param>
    /// <returns></returns>
    public static IEnumerator BtnAnimator(GameObject m_Animator,string m_AniMatorName)
    {
        // Throws if the object has no Animator; the coroutine ends one frame after starting the
        // state.
        m_Animator.GetComponent<Animator>().Play(m_AniMatorName);
        yield return null;
    }

    public static IEnumerator BtnBig(GameObject m_Animator)
    {
        m_Animator.GetComponent<Animator>().Play("Big");
        yield return null;
    }

    public static IEnumerator BtnSmall(GameObject m_Animator)
    {
        m_Animator.GetComponent<Animator>().Play("Small");
        yield return null;
    }
    /// <summary>
    /// 初始化动画
    /// </summary>
    /// <param name="_Ani"></param>
    /// <param name="_Name"></param>
    /// <param name="_BaseName"></param>
    public static void RefreshPlayAnimator(Animator _Ani, string _Name, string _BaseName = null)
    {
        InitAni(_Ani, _BaseName);
        _Ani.Play(_Name);
    }
    /// <summary>
    /// 初始化动画
    /// </summary>
    /// <param name="_Ani"></param>
    /// <param name="_Name"></param>
    public static void InitAni(Animator _Ani,string _Name = null)
    {
        if (_Name==null)
        {
            // With no name given, it falls back to "New State", the default state name in Unity's
            // animator.
            _Ani.Play("New State");
        }
        else
        {
            _Ani.Play(_Name);
        }
       
        // Update(0) applies the Play immediately without advancing time, so RefreshPlayAnimator
        // starts its state from the base pose.
        _Ani.Update(0);
    }
    
}
