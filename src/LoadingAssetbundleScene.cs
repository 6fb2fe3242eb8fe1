/*
 * Drives a loading screen for a scene stored in an asset bundle. LoadAssetbundle stores the path
 * and scene name in statics and switches to LoadingScene. This component then shows the Android or
 * PC panel and fetches the bundle through the WWW cache keyed by ArPcApkCtrl.AssetbundleVorson. It
 * starts the scene load with activation held back, while Update raises a 0 to 100 percent figure
 * that releases activation at 100. A black panel and the loader object survive the switch and are
 * destroyed two seconds after a new scene is detected.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class LoadingAssetbundleScene : MonoBehaviour {

	AsyncOperation m_Asy;
	AssetBundleCreateRequest m_BundleTemp;
	int m_ShowProgress = 0;
	bool m_Flag;
	private static string m_SceneName=string.Empty;
	private static string m_AssetbundlePath=string.Empty;
	private Text m_ProgressText;
	private Slider m_ProgressScrollbar;
	
	private Text m_PcProgressText;	
	private Scrollbar m_PcProgressScrollbar;

	private Text m_PcV1ProgressText;	
	private Slider m_PcV1ProgressScrollbar;

	private static WWW tempWWW;

	private AssetBundleCreateRequest www;


	void Awake(){

		// AutoUp is skipped only for the Windows state, 3.
		if (!ArPcApkCtrl.State.Equals (3)) {
			WxlHelper.AutoUp();
		} 

		m_ProgressText = GameObject.Find ("CanvasLaod/BG/Android/ProgressText").GetComponent<Text> ();
		m_ProgressScrollbar = GameObject.Find ("CanvasLaod/BG/Android/Slider").GetComponent<Slider> ();
		
		m_PcProgressText = GameObject.Find ("CanvasLaod/BG/PC/ProgressText").GetComponent<Text> ();
		m_PcProgressScrollbar = GameObject.Find ("CanvasLaod/BG/PC/ProgerssBar").GetComponent<Scrollbar> ();

		m_PcV1ProgressText = GameObject.Find ("CanvasLaod/BG/PCSceneV1/Di/Text").GetComponent<Text> ();
		m_PcV1ProgressScrollbar = GameObject.Find ("CanvasLaod/BG/PCSceneV1/Di/Slider").GetComponent<Slider> ();


		black = GameObject.Find ("CanvasLaod/Black");

		scriptsLoading = GameObject.Find ("_LoadingAssetbundleScene1");

		sceneName = "LoadingAssetbundleScene";
	}

	void Start(){
		ChangeTable ();
		black.SetActive (false);
	
		// Both objects outlive the scene switch, so the black panel can cover the new scene until
		// CloseBlack destroys them.
		DontDestroyOnLoad (black);
		DontDestroyOnLoad (scriptsLoading);


		m_ShowProgress = 0;

		m_Flag = false;
		
		m_BundleTemp=null;
		
		m_Asy=null;

		tempWWW = null;
		
		StartCoroutine(LoadAssetbundleScene(m_AssetbundlePath,m_SceneName));
	}


	void Update(){

		Progress ();
		ShowProgress ();

		ShowBlack ();
	}


	private void ChangeTable(){
		GameObject PCGame = GameObject.Find ("CanvasLaod/BG/PC");
		GameObject ANGame = GameObject.Find ("CanvasLaod/BG/Android");
		GameObject PCV1 = GameObject.Find ("CanvasLaod/BG/PCSceneV1");

		PCGame.SetActive (false);
		ANGame.SetActive (false);
		PCV1.SetActive (false);

		if (ArPcApkCtrl.State.Equals (3)) {
			PCV1.SetActive(true);
		} else {
			ANGame.SetActive(true);
		}
	}

	/// <summary>
	/// While loading, the figure is 5 + progress*85; for example, 0.5 gives 47. With activation
	/// held back, Unity stops progress at 0.9, so from 0.88 (figure 79) m_Flag takes over and adds
	/// one per frame. After 21 more frames it reaches 100, and activation is allowed.
	/// </summary>
	private void Progress(){
		if(m_Asy!=null && !m_Flag){
			m_ShowProgress=5+(int)(m_Asy.progress*85);
			if(m_Asy.progress>=0.88f)
				m_Flag=true;
		}
		if(m_Flag){
			m_ShowProgress++;
			if(m_ShowProgress>=100){
				m_ShowProgress=100;
				m_Asy.allowSceneActivation=true;
			}
		}
	}
	private void ShowProgress(){
		m_ProgressText.text = "正在加载：" + m_ShowProgress + "%";
		m_PcProgressText.text = "正在加载：" + m_ShowProgress + "%";
		m_PcV1ProgressText.text = "正在加载：" + m_ShowProgress + "%";
		// The bars only move once the figure reaches 2.
		if (m_ShowProgress > 1.5f) {
			m_ProgressScrollbar.value=m_ShowProgress/100f;
			m_PcProgressScrollbar.size = m_ShowProgress/100f;
			m_PcV1ProgressScrollbar.value = m_ShowProgress/100f;
		}

		
	}

	public static void LoadAssetbundle(string _Path,string _Name){
		m_SceneName = _Name;
		m_AssetbundlePath = _Path;
		Application.LoadLevel ("LoadingScene");
	}

	IEnumerator LoadAssetbundleScene(string m_Path,string n_Name){
		// These five frames count the figure from 0 to 5, which is the base that Progress adds to
		// the load progress.
		for (int i = 0; i <5; i++) {
			m_ShowProgress++;
			yield return null;
		}

		WxlDebug.Debu.Log (string.Format ("进入场景使用的场景名：{0}，地址{1}", n_Name,m_Path));

		while (!Caching.ready) {
			yield return null;
		}
		// This check only logs; the download is attempted either way.
		if(!System.IO.File.Exists(m_Path)){
			WxlDebug.Debu.Log("文件不存在");
		}else{
			WxlDebug.Debu.Log("文件存在");
		}

		// A cached bundle for this path is reused until AssetbundleVorson changes.
		WWW www = WWW.LoadFromCacheOrDownload (m_Path, ArPcApkCtrl.AssetbundleVorson);

		yield return www;

		// On error the coroutine stops and m_Asy stays null, so Progress never moves and the
		// figure stays at 5.
		if (!string.IsNullOrEmpty (www.error)) {
			WxlDebug.Debu.Log ("错误", www.error);
			yield break;
		}

		tempWWW = www;
		WxlDebug.Debu.Log ("正常运行没有错误");

		WxlDebug.Debu.Log("加载完成");
		
		
		
		m_Asy = SceneManager.LoadSceneAsync (n_Name);
		
		m_Asy.allowSceneActivation = false;
		
		// This completes only after Progress sets allowSceneActivation at 100.
		yield return m_Asy; 

		WxlDebug.Debu.Log ("进入场景成功");
		

		// Unload(false) keeps the objects of the loaded scene. tempWWW is cleared so Clean has
		// nothing left to unload.
		if (www != null) {
			www.assetBundle.Unload(false);
			www.Dispose();
			tempWWW = null;
		}
	}


	/// <summary>
	/// Called from AssetbundleRestScene. If a bundle is still held, it is unloaded together with
	/// every object loaded from it.
	/// </summary>
	public static void Clean(){
		if (tempWWW != null) {
			tempWWW.assetBundle.Unload(true);
		}
	}

	private GameObject black;
	private static string sceneName = string.Empty;
	private GameObject scriptsLoading;
	/// <summary>
	/// From 98 percent the black panel covers the screen. On the first frame the loaded level name
	/// differs from the stored one (set in Awake), the name is recorded, so CloseBlack starts only
	/// once.
	/// </summary>
	void ShowBlack(){
		if (m_ShowProgress >= 98) {
			black.SetActive(true);

			if(sceneName!=Application.loadedLevelName){
				sceneName = Application.loadedLevelName;
				WxlDebug.Debu.Log("得到加载场景名字",sceneName,"关闭黑色面板");
				StartCoroutine(CloseBlack());
			}
		}
	}

	IEnumerator CloseBlack(){
		yield return new WaitForSeconds(2f);
		Destroy (black);
		Destroy (scriptsLoading);
	}
}
