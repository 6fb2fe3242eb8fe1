/*
 * On a pointer click, logs the name of the object under the pointer and activates the assigned
 * Panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AssDianGongDianZi_WhenClick3dUI : MonoBehaviour,IPointerClickHandler {
    public GameObject Panel;
	// Use this for initialization
	void Start () {
		
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        print(eventData.pointerEnter.name);
        Panel.SetActive(true);
    }
}
