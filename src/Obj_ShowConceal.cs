/*
 * On click, optionally plays a sound and waits for its full length, then shows m_ObjShow and hides
 * m_ObjShowNot. With m_ButtonClickAgain set, clicks alternate between that switch and its reverse,
 * tracked by m_ButtonClickAgainCtrol; without it, every click repeats the forward switch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Obj_ShowConceal : MonoBehaviour
{

    public GameObject[] m_ObjShow;
    public GameObject[] m_ObjShowNot;

    public bool m_ButtonClickAgain;

    private bool m_ButtonClickAgainCtrol;

    Button btn;
    public AudioSource audio;
    // Use this for initialization
    void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() => {
            if (m_ButtonClickAgain)
            {
                if (m_ButtonClickAgainCtrol)
                {
                    StartCoroutine(ObjCtrolBack());
                    // The flag flips at click time, before the coroutine's wait ends. A quick
                    // second click therefore starts the reverse while the first is still waiting,
                    // and whichever coroutine finishes last decides what is visible.
                    m_ButtonClickAgainCtrol = false;
                }
                else
                {
                    StartCoroutine(ObjCtrol());
                    m_ButtonClickAgainCtrol = true;
                }
            }
            else
            {
                StartCoroutine(ObjCtrol());
            }
        });
    }

    IEnumerator ObjCtrol()
    {
        if (audio)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
        }
        M_ObjShow(true);
        M_ObjShowNot(false);

    }


    IEnumerator ObjCtrolBack()
    {
        if (audio)
        {
            audio.Play();
            yield return new WaitForSeconds(audio.clip.length);
        }
        M_ObjShow(false);
        M_ObjShowNot(true);
    }

    void M_ObjShow(bool bo)
    {
        for (int i = 0; i < m_ObjShow.Length; i++)
        {
            m_ObjShow[i].gameObject.SetActive(bo);
        }
    }

    void M_ObjShowNot(bool bo)
    {
        for (int i = 0; i < m_ObjShowNot.Length; i++)
        {
            m_ObjShowNot[i].gameObject.SetActive(bo);
        }
    }
}
