/*
 * Five buttons drive one Animator. The first two reset it to Base and enable the control object
 * named AnimatorCtrl_001 or AnimatorCtrl_002. The last three reset it, play state A, B or C and
 * turn off every control object. The extra UI in m_AllShowUiWhenChnge is hidden for the first
 * button and shown for the others, and Start highlights the first button under the parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_erjiehangleishi_2018526 : MonoBehaviour
{
    public GameObject[] allCtrl;
    public GameObject m_ButtonParent;
    public Animator mainAnimator;
    public GameObject[] m_AllShowUiWhenChnge;
    void Start()
    {
        DraButtonManager.AddButtonParent(m_ButtonParent, (GameObject m) => {
            FxManager.BtnClick(m, 0.8f, 0.3f);
            FxManager.ShowBtnColor(m, FxManager.GetAllImageFromParent(m_ButtonParent), 0.6f);

            if (WxlManagerCtrl.SoundManager != null)
            {
                WxlManagerCtrl.SoundManager.Stop();
            }

            switch (m.name)
            {
                case "Btn (1)":
                    InitAnimator();
                    CtrlChange("AnimatorCtrl_001");
                    ShowBaseUI();
                    break;
                case "Btn (2)":
                    InitAnimator();
                    CtrlChange("AnimatorCtrl_002");
                    ShowBaseUI(true);
                    break;
                case "Btn (3)":
                    PlayAnimator("A");
                    // The empty name turns every control object off, unless one of them has an
                    // empty name.
                    CtrlChange("");
                    ShowBaseUI(true);
                    break;
                case "Btn (4)":
                    PlayAnimator("B");
                    CtrlChange("");
                    ShowBaseUI(true);
                    break;
                case "Btn (5)":
                    PlayAnimator("C");
                    CtrlChange("");
                    ShowBaseUI(true);
                    break;
            }

        });
        FxManager.ShowBtnColor(m_ButtonParent.transform.GetChild(0).gameObject, FxManager.GetAllImageFromParent(m_ButtonParent), 0.6f);
    }

    void ShowBaseUI(bool _IsShow = false)
    {
        for (int i = 0; i < m_AllShowUiWhenChnge.Length; i++)
        {
            m_AllShowUiWhenChnge[i].SetActive(_IsShow);
        }
        
    }

    /// <summary>
    /// 播放背景声音
    /// </summary>
    /// <param name="soundName"></param>
    public void PlaySound(string soundName)
    {
        WxlManagerCtrl.SoundManager.Play(soundName, null);
    }

    void PlayAnimator(string aniName)
    {
        InitAnimator();
        mainAnimator.Play(aniName);
    }

    void InitAnimator()
    {
        // Update(0) evaluates the Base state at once, so the model is reset within this frame
        // before any following Play takes over.
        mainAnimator.Play("Base");
        mainAnimator.Update(0);
    }

    /// <summary>
    /// 方法切换
    /// </summary>
    /// <param name="name"></param>
    public void CtrlChange(string name)
    {
        if (allCtrl != null)
        {
            // Every control object is turned off and only those whose name equals name are turned
            // back on. If several share that name, all of them are enabled.
            for (int i = 0; i < allCtrl.Length; i++)
            {
                allCtrl[i].SetActive(false);
                if (allCtrl[i].name == name)
                {
                    allCtrl[i].SetActive(true);
                }
            }
        }
    }
}
