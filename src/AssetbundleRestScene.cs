/*
 * An intermediate scene that releases memory between scenes. Bcak stores the next scene name in a
 * static field and loads the scene named AssetbundleRestScene. In Awake this component unloads
 * unused assets, forces garbage collection and unloads any bundle LoadingAssetbundleScene still
 * holds. In Start it loads the stored scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class AssetbundleRestScene : MonoBehaviour {
	//清理资源 通常运行方法需要在场景开发之初就请求
	//之后清理资源  方便场景切换





	//Start

	private static string m_SceneName = string.Empty;
	AsyncOperation m_Async;
	void Awake(){
		Clean();
	}

	void Start(){
		StartCoroutine(LoadSceneAsy(m_SceneName));
	}
	IEnumerator LoadSceneAsy(string strSceneName){
		
		m_Async = Application.LoadLevelAsync(strSceneName);
		yield return m_Async;
	}
	
	
	
	public static void Bcak(string nextSceneName){
		m_SceneName = nextSceneName;
		Application.LoadLevel("AssetbundleRestScene");
	}

	void Clean(){
		Object[] temp_Materials = Resources.FindObjectsOfTypeAll(typeof(Material));
		if (temp_Materials != null)
			for (int i = 0; i < temp_Materials.Length; i++)
				temp_Materials[i] = null;
		
		Object[] temp_Textures = Resources.FindObjectsOfTypeAll(typeof(Texture));
		if (temp_Textures != null)
			for (int i = 0; i < temp_Textures.Length; i++)
				temp_Textures[i] = null;
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// Waiting for pending finalizers between the two collections lets the second Collect
		// reclaim objects that were released by finalizers.
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();

		LoadingAssetbundleScene.Clean();





	}



	//End


	
	
}
