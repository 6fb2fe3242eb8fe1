using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//皮肤学-读妆配图
public class AssDuZhuangPeiTu_DrugCtr : MonoBehaviour,IPointerEnterHandler {

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// pointerEnter is the object the pointer entered, which may be a child of this one.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        print(eventData.pointerEnter.name);
    }
}
