/*
 * Shows every object in m_ObjShow and hides every object in m_ObjShowNot, either on a pointer
 * click or when another script calls Close.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianWeiDeDuoZhiXing_OnCloseClick : MonoBehaviour,IPointerClickHandler  {
    public GameObject[] m_ObjShow;
    public GameObject[] m_ObjShowNot;
    // Use this for initialization
	void Start () {
		
	}

    void M_ObjShow(bool bo, GameObject[] Objs)
    {
        for (int i = 0; i < Objs.Length; i++)
        {
            Objs[i].gameObject.SetActive(bo);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        print("点击成功了");
        Close();
    }
    public void Close()
    {
        // Shows run before hides, so an object listed in both arrays ends hidden.
        M_ObjShow(true, m_ObjShow);
        M_ObjShow(false, m_ObjShowNot);
    }
}
