/*
 * A toggle-driven control tints its own Image white when on and grey when off. It then either
 * calls PlayMove with m_MoveName on switch-on, if m_IsPlayMove is set, or passes the state to
 * AnimatorPlay. AnimatorPlay plays the named state on each animator in m_NuoDunAnimator and
 * enables it, and only when switching on. Switching off leaves the animators as they were. Init
 * must run before the toggle changes, because it fetches the Image and Toggle that ShowMoldule
 * uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class NuoDunDingLi_AnimatorCtrl : MonoBehaviour
{
    public bool m_IsPlayMove;
    public string m_MoveName=string.Empty;

    public string m_AnimatorName = string.Empty;

    public Animator[] m_NuoDunAnimator;

    private Toggle toggle;
    private bool m_Play = false;//这就这个物体是否被显示出来

    private Image m_Image;//当该物体被按下后就会变亮
    
    private void Start()
    {
        Init();
    }

    void Init()
    {
        m_Image = gameObject.GetComponent<Image>();

        // Applies the dim tint at start, so the control begins with the unselected look whatever
        // the toggle's initial value is.
        ImageQian(m_Image);

        toggle = GetComponent<Toggle>();

        toggle.onValueChanged.AddListener(ShowMoldule);

    }

    void ShowMoldule(bool isShow)
    {
        if (isShow)
        {
            ImageShen(m_Image);
        }
        else
        {
            ImageQian(m_Image);
        }

        if (m_IsPlayMove)
        {
            // In move mode, switching off changes only the tint.
            if (isShow)
            {
                PlayMove(m_MoveName);
            }
        }
        else
        {
            AnimatorPlay(m_AnimatorName,isShow);
        }
    }

    public void AnimatorPlay(string m_AnimatorName,bool m_IsShow)
    {
        // m_Play follows m_IsShow, so switching on always enables the animators.
        m_Play = m_IsShow;

        if (m_IsShow)
        {
            foreach (var animator in m_NuoDunAnimator)
            {
                // Play is called before enabled is set, so an animator that was disabled still
                // receives the state name before it resumes updating.
                animator.Play(m_AnimatorName);
                WXLLibs.Debuger.Log("动画状态机的名字是:" + m_AnimatorName);

                if (m_Play)
                {
                    animator.enabled = true;
                }
                else
                {
                    animator.enabled = false;
                }
            }
        }
    }


    #region 图像方面

    void ImageQian(Image m_Image)
    {
        m_Image.color=new Color(0.7f,0.7f, 0.7f, 1f);
    }

    void ImageShen(Image m_Image)
    {
        m_Image.color = new Color( 1, 1, 1, 1);
    }
    #endregion

    #region 动画相关
    private static void PlayMove(string moveName)
    {
    }
    #endregion

    private void OnDestroy()
    {
        m_MoveName = string.Empty;
    }

}
