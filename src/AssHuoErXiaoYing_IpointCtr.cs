/*
 * A click on this object turns off the camera control script core and starts both animators on
 * named states.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.UI;
public class AssHuoErXiaoYing_IpointCtr : MonoBehaviour, IPointerClickHandler {
	public Animator myDianLiuManager,myDianLiuManager2;
	public AssHuoErXiaoYing_CtrMove core;
	void Start ()
	{
		
	}
	public void OnPointerClick (PointerEventData eventData){
		if (core) {
			core.enabled = false;

		}
		myDianLiuManager.enabled = true;
		myDianLiuManager2.enabled = true;
		// pointerEnter is the object under the pointer when the click arrived.
		print ("_" + eventData.pointerEnter.name);
		if (myDianLiuManager) {
			myDianLiuManager.Play("kaiguanbihe");
		}
		if (myDianLiuManager2) {
			myDianLiuManager2.Play("HuoErDingLi");
		}
	}
	void Update () {
 
	}

}
