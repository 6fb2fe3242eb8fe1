/*
 * Remembers the ScrollRect content position at first enable and restores it on every later enable,
 * undoing any scrolling done before the object was disabled. It needs a ScrollRect on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 当播放动画时，ui被遮挡，动画执行完毕时，重置ui
/// </summary>
public class ScrollRectHelper : MonoBehaviour {

    ScrollRect m_Scroll;

    private bool m_Once = true;
    Vector3 m_TempPox = new Vector3();
	void OnEnable () {
	    if(m_Once)
        {
            m_Once = false;

            m_Scroll = GetComponent<ScrollRect>();
            m_TempPox = m_Scroll.content.anchoredPosition3D;
        }
        else
        {
            m_Scroll.content.anchoredPosition3D = m_TempPox;
        }
	}
	

}
