/*
 * Lays out a vertical list of panels for the PC version. Each allPanel entry has a Btn child and a
 * DataPanel child. Clicking Btn opens that entry's DataPanel, closes the others and restacks the
 * list so the open entry has room for its content. The mouse wheel scrolls bg within a fixed
 * range, and the help buttons swap the help panel with the data window. The open index is static,
 * so it survives a reload of the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PcSceneV1 : MonoBehaviour {

	public GameObject[] allPanel;
	float anchoredPosition3Dx = -604;
	float anchoredPosition3Dy = 475;
	float jianJu = 125;

	static int showPanelIndex = 0;

	public RectTransform bg;
	float bgAnchoredPosition3Dy;
	public float fuDu;

	GameObject helpPanel;
	GameObject dataPenrl;

	public Button help;
	public Button helpClose;
	public Button Close;

	void Start(){
		WxlDebug.Debu.EnableLog ();

		ArPcApkCtrl.State = 3;

		helpPanel = GameObject.Find ("Canvas/ALL/BgParent/BG/Help");
		dataPenrl = GameObject.Find ("Canvas/ALL/BgParent/BG/Window");

		bgAnchoredPosition3Dy = bg.anchoredPosition3D.y;

		for (int i = 0; i < allPanel.Length; i++) {
			allPanel[i].transform.Find("Btn").GetComponent<Button>().onClick.AddListener(()=>{
				// The index is parsed from the clicked button's parent name, so entries must be
				// named by their array position, such as 0, 1 or 2; any other name makes int.Parse
				// throw.
				Show(int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name));
			});
		}

		help.onClick.AddListener (() => {
			ShowHelpPanel(true);
		});

		helpClose.onClick.AddListener (() => {
			ShowHelpPanel(false);
		});

		Close.onClick.AddListener (Application.Quit);
		ChangeTable();

		Show (showPanelIndex);
	}

	void Update(){
		MouseScrollWheel ();
	}

	void MouseScrollWheel(){

		// Scrolling up lowers y by fuDu, clamped at -771; scrolling down raises y by fuDu, clamped
		// at -309.
		if (Input.GetAxis ("Mouse ScrollWheel") > 0) {
			bgAnchoredPosition3Dy-=fuDu;

			if(bgAnchoredPosition3Dy<=-771){
				bgAnchoredPosition3Dy=-771;
			}

			bg.anchoredPosition3D = new Vector3(bg.anchoredPosition3D.x,bgAnchoredPosition3Dy,0);
		}
		if (Input.GetAxis ("Mouse ScrollWheel") < 0) {
			bgAnchoredPosition3Dy+=fuDu;

			if(bgAnchoredPosition3Dy>=-309){
				bgAnchoredPosition3Dy=-309;
			}

			bg.anchoredPosition3D = new Vector3(bg.anchoredPosition3D.x,bgAnchoredPosition3Dy,0);
		}

	}

	void ChangeTable(){
		GameObject.Find ("Canvas/ALL/BG").SetActive (false);
		GameObject.Find ("Canvas/ALL/NewBack").SetActive (false);
		GameObject.Find ("Canvas/ALL/BgParent").SetActive (true);

		ShowHelpPanel(false);
	}

	void Show(int panelIndex){
		showPanelIndex = panelIndex;

		ShowPanel (panelIndex);
		PaiBan (panelIndex);
	}
	
	void ShowPanel(int panelIndex){
		if (canUseNumber (panelIndex)) {

			for (int i = 0; i < allPanel.Length; i++) {
				allPanel[i].transform.Find("DataPanel").gameObject.SetActive(false);
			}

			allPanel [panelIndex].transform.Find ("DataPanel").gameObject.SetActive (true);

		}
	}

	/// <summary>
	/// Places entries from y 475 downward. After each entry the next one moves down by 125, or by
	/// the open DataPanel's height plus 200. For example, with entry 1 open and a height of 300,
	/// the entries sit at 475, 350 and -150.
	/// </summary>
	void PaiBan(int panelIndex){
		if (canUseNumber (panelIndex)) {
			anchoredPosition3Dy = 475;


			for (int i = 0; i < allPanel.Length; i++) {
				allPanel [i].GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (anchoredPosition3Dx, anchoredPosition3Dy, 0);

				if (i == panelIndex) {
					anchoredPosition3Dy-=(allPanel[i].transform.Find("DataPanel").GetComponent<RectTransform>().sizeDelta.y+200);
					
				} else {
					anchoredPosition3Dy-=jianJu;
				}
						
			}
		}
	}

	bool canUseNumber(int panelIndex){
		if (panelIndex >= 0 && panelIndex < allPanel.Length) {
			return true;
		} else {
			WxlDebug.Debu.Log("输入的数字不符合条件：",panelIndex);
			return false;
		}
	}

	void ShowHelpPanel(bool show){
		helpPanel.SetActive (show);
		dataPenrl.SetActive (!show);

	}
}
