/*
 * On click, stores m_SceneName in GlobalData.m_SceneName and calls
 * ARScanMainScene.SetIsDownAssetbundle(true); no scene is loaded directly here.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

// 跳转场景
public class ChangeScenes : MonoBehaviour
{
    public AudioSource audio;
    public string m_SceneName;

    Button m_ThisButton;
    void Start()
    {
        m_ThisButton = GetComponent<Button>();
        m_ThisButton.onClick.AddListener(() => {
            StartCoroutine(ARLoadingScene(m_SceneName));
        });
    }

    IEnumerator ARLoadingScene(string sceneName)
    {
        // The name is set before the download flag is raised, so it is already in place when the
        // flag is set.
        GlobalData.m_SceneName = sceneName;
        ARScanMainScene.SetIsDownAssetbundle(true);
        yield return null;
    }

    IEnumerator LoadingScene(string sceneName)
    {
        Application.LoadLevelAsync(sceneName);
        yield return null;
    }
}
