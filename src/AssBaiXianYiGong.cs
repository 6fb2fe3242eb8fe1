/*
 * When either of the first two toggles changes value, whether it turns on or off, this waits 2.01
 * seconds and then calls RePlay on each m_Resh entry whose GameObject is active at that moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WXLLibs;
public class AssBaiXianYiGong : MonoBehaviour
{
    public AnimatorPlayBtn[] m_Resh;

    public Toggle[] m_Btn;
    
    private void Start()
    {
        m_Btn[0].onValueChanged.AddListener((m)=> {
            RsshMvoe();
        });
        m_Btn[1].onValueChanged.AddListener((m) =>
        {
            RsshMvoe();
        });
    }
    
    void RsshMvoe()
    {
        // The active check runs after the delay, so it sees the objects as they are then, not as
        // they were at the click.
        StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2.01f, () =>
        {
            for (int i = 0; i < m_Resh.Count(); i++)
            {
                if (m_Resh[i].gameObject.active)
                {
                    m_Resh[i].RePlay();
                }
            }
        }));
    }
}
