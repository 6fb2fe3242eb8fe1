/*
 * When the child Toggle turns on, it activates every object in open and deactivates every object
 * in close, and turning it off reverses both; the toggle's initial state is not applied at Start,
 * only later changes.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using PlayMaker;
using DG;
using LitJson;
using WxlLibs;
using WxlDebug;


public class ToggleShowAndCloseObj : MonoBehaviour {

	Toggle toggle;
	public GameObject[] open;
	public GameObject[] close;

	void Start () {

		toggle = GetComponentInChildren<Toggle>();
		toggle.onValueChanged.AddListener((bool m)=>{
			ShowObj(m);
			// CloseObj's argument is true when the toggle turns off, which reactivates the close
			// objects.
			CloseObj(!m);
		});
	}


	void ShowObj(bool isShow){
		for (int i = 0; i < open.Length; i++) {
			open[i].SetActive(isShow);
		}
	}

	void CloseObj(bool isShow){
		for (int i = 0; i < close.Length; i++) {
			close[i].SetActive(isShow);
		}

	}



}
