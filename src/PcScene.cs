/*
 * Runs a PC panel menu. Start sets the state to Windows and maps every child of Canvas/ALL/BG by
 * name. Children whose name before the first underscore is ChildPanel are numbered from 1 in
 * hierarchy order. All children are hidden, then MainPanel is shown. Buttons under
 * MainPanel/AllBtn open the panel with their own name, Left and Right cycle through the numbered
 * panels, and Back returns to MainPanel or quits when MainPanel is already shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PcScene : MonoBehaviour {

	//状态切换 暂时写死  自动化流程省略
		
	
	
	GameObject canvasUI;
	Button m_BackBtn;
	GameObject allPanelParentTransform;
	Dictionary<string,GameObject> allPanel;
	Dictionary<int,GameObject> allPanelInt;
	GameObject tempPanel;

	GameObject changeBtn;

	int index;


	Button tipBtn;



	void Start(){

		WxlDebug.Debu.EnableLog ();

		ArPcApkCtrl.State = 3;

		ChangeTable ();

		canvasUI = GameObject.Find ("Canvas");


		m_BackBtn = canvasUI.transform.Find ("ALL/NewBack/Button").GetComponent<Button> ();

		m_BackBtn.onClick.AddListener (OnBackBtnClick);

		allPanel = new Dictionary<string, GameObject> ();
		allPanelInt = new Dictionary<int,GameObject> ();

		allPanelParentTransform = canvasUI.transform.Find ("ALL/BG").gameObject;

		int numIndex = 0;

		// Child names must be unique, because Dictionary.Add throws on a repeated key.
		foreach (Transform temp in allPanelParentTransform.transform) {
			allPanel.Add(temp.name,temp.gameObject);

			string[] textSplit = temp.name.Split('_');

			if(textSplit[0].Equals("ChildPanel")){
				numIndex++;
				allPanelInt.Add(numIndex,temp.gameObject);
			}
			temp.gameObject.SetActive(false);
		}

		DraButtonManager.AddButtonParent (allPanelParentTransform.transform.Find ("MainPanel/AllBtn").gameObject, (GameObject m) => {
			ShowPanel (m.name);
		});


		changeBtn = canvasUI.transform.Find ("ALL/ChangeBtn").gameObject;

		changeBtn.transform.Find ("Left").GetComponent<Button> ().onClick.AddListener (() => {
			index--;
			
			// The index wraps around. Left from 1, or from 0 on an unnumbered panel, goes to the
			// last numbered panel; Right past the count goes back to 1.
			if(index<=0){
				index = allPanelInt.Count;
			}
			
			ShowPanel(index);

		});


		changeBtn.transform.Find ("Right").GetComponent<Button> ().onClick.AddListener (() => {
			index++;

			if(index>allPanelInt.Count){
				index = 1;
			}

			ShowPanel(index);
		});

		ShowPanel ("MainPanel");


		tipBtn = allPanelParentTransform.transform.Find ("MainPanel/Tip").GetComponent<Button> ();
		tipBtn.onClick.AddListener (() => {
			ShowPanel("TipBG");
		});
	}

	void ChangeTable(){
		GameObject.Find ("Canvas/ALL/BG").SetActive (true);
		GameObject.Find ("Canvas/ALL/BgParent").SetActive (false);
	}

	/// <summary>
	/// Returns 0 for unnumbered panels such as MainPanel or TipBG, which ShowPanel(int) treats as
	/// nothing to show.
	/// </summary>
	int GetNumber(string panelName){
		foreach (int temp in allPanelInt.Keys) {
			if(allPanelInt[temp].name.Equals(panelName)){
				return temp;
			}
		}
		WxlDebug.Debu.Log("没有找到：",panelName,"对应的数字 返回");
		return 0;
	}



	/// <summary>
	/// tempPanel is set by the ShowPanel("MainPanel") call in Start, before this can run.
	/// </summary>
	void OnBackBtnClick(){
		if (tempPanel.Equals (allPanel ["MainPanel"])) {
			WxlDebug.Debu.Log("当前为主面板 退出");
			Application.Quit();
		} else {
			WxlDebug.Debu.Log("当前不是主面板 返回主面板");
			ShowPanel("MainPanel");
		}
	}

	void ShowPanel(int index){
		if (index != 0) {
			ShowPanel (allPanelInt [index].name);
		}
	}
	
	/// <summary>
	/// Unknown names are ignored. index is reset to the shown panel's number, so the arrows
	/// continue from it. The arrows are hidden on MainPanel and TipBG.
	/// </summary>
	void ShowPanel(string panelName){
		if (allPanel.ContainsKey (panelName)) {

			index = GetNumber(panelName);

			if(panelName.Equals("MainPanel") || panelName.Equals("TipBG")){
				changeBtn.SetActive(false);
			}else{
				changeBtn.SetActive(true);
			}

			if(tempPanel!=null){
				tempPanel.SetActive(false);
			}

			allPanel[panelName].SetActive(true);
			
			tempPanel = allPanel[panelName];
		}
	}

}
