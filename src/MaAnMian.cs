/*
 * Hooks a group of toggles so that any change replays the active AnimatorPlayBtn entries after 0.1
 * s. The first toggle clears FingerCtrl3DModel.m_LeftRightIsNoUse, and the second to fourth set
 * it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WXLLibs;

public class MaAnMian : MonoBehaviour
{
    public AnimatorPlayBtn[] m_Resh;
    public Toggle[] m_Btn;
    // Use this for initialization
    void Start()
    {
        NoAutoCamera();
    }

    private void NoAutoCamera()
    {
        m_Btn[0].onValueChanged.AddListener((bool m) =>
        {
            FingerCtrl3DModel.m_LeftRightIsNoUse = false;
            ReshAnimator();
        });
        // The bounds 1 to 3 are fixed, so m_Btn needs at least four entries. The handlers fire on
        // both on and off changes.
        for (int i = 1; i < 4; i++)
        {
            m_Btn[i].onValueChanged.AddListener((bool m) =>
            {
                ReshAnimator();
                Debuger.Log("点击成功");
                FingerCtrl3DModel.m_LeftRightIsNoUse = true;
            });
        }
    }

    private void ReshAnimator()
    {
        StartCoroutine(
                IEnumeratorHelper.WaitForDoSomeThing(0.1f, () =>
                {
                    for (int i = 0; i < m_Resh.Count(); i++)
                    {
                        // Entries on inactive GameObjects are skipped.
                        if (m_Resh[i].gameObject.active)
                        {
                            m_Resh[i].RePlay();
                        }
                    }
                })
            );
    }
}
