/*
 * Loads the scene named by m_SceneName asynchronously when the Button on this object is clicked;
 * Start adds the click listener, so that Button must be on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class ChangeScenesInAsy : MonoBehaviour
{
	//书架特殊效果
	public AudioSource audio;
	public string m_SceneName; //场景名
	private Button m_ThisButton; //按钮组件
	void Start()
	{
		m_ThisButton = GetComponent<Button>();
		m_ThisButton.onClick.AddListener(() =>
		{
			//编辑器的时候使用 
			StartCoroutine(ARLoadingScene(m_SceneName));//只需要启动一次就可以执行
			StartCoroutine(LoadingScene(m_SceneName));



		});

	}
	IEnumerator ARLoadingScene(string sceneName)
    {
		yield return null;
    }
	IEnumerator LoadingScene(string sceneName)
	{
		// The returned load operation is not kept, so the coroutine ends after one frame while
		// loading carries on.
		Application.LoadLevelAsync(sceneName);
		yield return null;
	}
}
