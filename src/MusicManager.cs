/*
 * On click, deactivates every child of m_Music, then activates the child at m_Indx, so only one
 * music object stays active. m_Indx must be below the child count, or GetChild throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour
{

    public GameObject m_Music;
    Button m_Btn;
    public int m_Indx;
    void InitMusic(GameObject _Music)
    {
        if (_Music != null)
        {
            for (int i = 0; i < m_Music.transform.childCount; i++)
            {
                m_Music.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        m_Btn = GetComponent<Button>();
        m_Btn.onClick.AddListener(() => {

            if (m_Music != null)
            {

                InitMusic(m_Music);
                m_Music.transform.GetChild(m_Indx).gameObject.SetActive(true);
            }
        });

    }

}
