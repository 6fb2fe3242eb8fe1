/*
 * Hooks the Toggle on this object so that switching it on plays the state named m_AnimatorName on
 * m_NuoDunAnimator. Switching it off does nothing.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 开启开关
/// </summary>
public class JingDianPinBi_AnimatorCtrl : MonoBehaviour
{

    public string m_AnimatorName = string.Empty;

    public Animator m_NuoDunAnimator;

    private Toggle toggle;



    private void Start()
    {
        Init();

    }

    void Init()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);


    }

    /// <summary>
    /// 是否显示
    /// </summary>
    /// <param name="isShow"></param>
    private void ShowMoldule(bool isShow)
    {
        AnimatorPlay(m_AnimatorName, isShow);
    }



    /// <summary>
    /// 动画播放(动画名， 动画是否播放)
    /// </summary>
    /// <param name="m_AnimatorName"></param>
    /// <param name="m_IsShow"></param>
    public void AnimatorPlay(string m_AnimatorName, bool m_IsShow)
    {
        if (m_IsShow == true)
        {

            m_NuoDunAnimator.Play(m_AnimatorName);
        }
        
    }
}
