/*
 * KnowledgeShow activates the m_KnowledgeShow object. Start and Update are empty, and
 * m_ShowAnimator is not read in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class NuoDunDingLi : MonoBehaviour
{
    public Toggle m_ShowAnimator;

    public GameObject m_KnowledgeShow;

    private void Start()
    {
    }

    private void Update()
    {
    }

    //知识儿科显示
    void KnowledgeShow()
    {
        if (m_KnowledgeShow.gameObject != null)
        {
            m_KnowledgeShow.gameObject.SetActive(true);
        }
    }
}
