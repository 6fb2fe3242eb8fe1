/*
 * Turns a UI button into a launcher for one asset bundle scene. In Start it colours its Text child
 * blue when m_IsCanUse is set and grey otherwise, and hides the JianSheZhong child. On click, with
 * a name set and the button usable, it builds the bundle path and hands it to
 * LoadingAssetbundleScene.LoadAssetbundle.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadAssetbundleBtnItem : MonoBehaviour {


	private Button m_Btn;
	private string m_Suffix = ".assetbundle";
	public string m_AssetbundleName;

	private Text m_Text;
	private GameObject m_ShowObj;
	public bool m_IsCanUse;
	
	void Start () {
		TextSet ();

		m_Btn = GetComponent<Button> ();
		
		m_Btn.onClick.AddListener (()=>{
			if(!string.IsNullOrEmpty(m_AssetbundleName) && m_IsCanUse){
			// For example, State 1 on a device with the name Lab gives streamingAssetsPath +
			// "/AN/Lab.assetbundle"; the same name is also used as the scene to load.
			string pathAssetbundle=BasePath(ArPcApkCtrl.State)+m_AssetbundleName+m_Suffix;
			WxlDebug.Debu.Log(pathAssetbundle);
			LoadingAssetbundleScene.LoadAssetbundle(pathAssetbundle, m_AssetbundleName);
			}

		});
	}
	
	private void TextSet(){
		if (transform.Find ("Text") != null) {
			m_Text = transform.Find("Text").GetComponent<Text>();
			if(m_IsCanUse){
				m_Text.color = new Color(0.2f,0.3f,0.9f,1);
			}else{
				m_Text.color = new Color(0.6f,0.6f,0.6f,1);
			}
		}
		if (transform.Find ("JianSheZhong") != null) {
			m_ShowObj = transform.Find("JianSheZhong").gameObject;
			m_ShowObj.SetActive(false);
		}
	}
	
	string BasePath(int state){
		string tempPath = string.Empty;

		switch (state) {
		case 1:{
			//安卓包
			if (Application.isEditor) {
				tempPath = "file://" +Application.streamingAssetsPath +"/AN/";
			} else {
				tempPath = Application.streamingAssetsPath +"/AN/";
			}
			break;
		}
		case 2:{
			//ios包
			if (Application.isEditor) {
				tempPath = "file://" +Application.streamingAssetsPath+ "/IOS/";
			} else {
				tempPath = Application.streamingAssetsPath + "/IOS/";
			}
			break;
		}
		case 3:{
			//pc exe包
			if (Application.isEditor) {
				tempPath = "file://" +Application.streamingAssetsPath+ "/WIN/";
			} else {
				tempPath = "file://" + Application.streamingAssetsPath + "/WIN/";
			}
			break;
		}
		default:
			break;
		}	
		
		return tempPath;
	}
}
