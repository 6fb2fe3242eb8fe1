/*
 * Shows one of three particle objects each time a collider named "Do" enters this trigger, with a
 * 0.2 second lockout between hits. OnTriggerEnter clears m_CanDo before it calls LiZiShow, and
 * Update sets the flag back once 0.2 seconds of frame time have passed.
 */
using UnityEngine;

public class Ar_maikesiwei_ResultShow : MonoBehaviour {

    public GameObject[] m_LiZi;

    private float m_PassTime;

    private bool m_CanDo = true;
    void OnTriggerEnter(Collider collider)
    {
        print(collider.name);
        if (collider.name.Equals("Do"))
        {
            if (m_CanDo)
            {
                m_CanDo = false;
                LiZiShow();
            }
        }

    }

    /// <summary>
    /// Picks the first inactive object among m_LiZi[0], [1] and [2], shows it and passes
    /// IEnumeratorHelper a wait of 2 with a callback that hides it. If all three are already
    /// active, the hit is dropped.
    /// </summary>
    void LiZiShow()
    {
        if (!m_LiZi[0].gameObject.activeSelf)
        {
            m_LiZi[0].gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2, () =>
            {
                m_LiZi[0].gameObject.SetActive(false);
            }));
        }
        else if (!m_LiZi[1].gameObject.activeSelf)
        {
            m_LiZi[1].gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2, () =>
            {
                m_LiZi[1].gameObject.SetActive(false);
            }));
        }
        else if (!m_LiZi[2].gameObject.activeSelf)
        {
            m_LiZi[2].gameObject.SetActive(true);
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(2, () =>
            {
                m_LiZi[2].gameObject.SetActive(false);
            }));
        }
    }

    void Update()
    {
        if (!m_CanDo)
        {
            m_PassTime += Time.deltaTime;
            if (m_PassTime >= 0.2f)
            {
                m_PassTime = 0;
                m_CanDo = true;
            }
        }
    }
}
