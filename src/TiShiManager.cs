/*
 * Hides the prompt object m_TiShiLan and stops this object's Animator as soon as the static flag
 * m_IsCloseTiShiKuang becomes true. Update checks the flag every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TiShiManager : MonoBehaviour {
    public GameObject m_TiShiLan;
    public static bool m_IsCloseTiShiKuang = false;
	// Use this for initialization
	void Start () {
        // The flag is cleared on each Start, so a newly started scene shows the prompt again.
        m_IsCloseTiShiKuang = false;
    }
	
	// Update is called once per frame
	void Update () {
        CloseTiShiLan();
    }

    public void CloseTiShiLan()
    {
        if (m_IsCloseTiShiKuang && m_TiShiLan != null)
        {
            if (m_TiShiLan.gameObject.activeSelf)
            {
                gameObject.GetComponent<Animator>().enabled = false;
                m_TiShiLan.gameObject.SetActive(false);
            }
        }
    }
}
