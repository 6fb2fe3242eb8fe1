/*
 * When the Button on this GameObject is clicked, a coroutine starts an asynchronous load of
 * m_SceneName and then waits one frame in ARLoadingScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeScenesInAsync : MonoBehaviour
{
    public AudioSource audio;
    public string m_SceneName;

    private Button m_ThisButton;

    void Start()
    {
        m_ThisButton = GetComponent<Button>();
        // This needs a Button on the same GameObject. The listener reads m_SceneName at click
        // time, so changes made after Start still take effect.
        m_ThisButton.onClick.AddListener(() =>
        {
            StartCoroutine(LoadingScene(m_SceneName));
        });
    }

    private IEnumerator ARLoadingScene(string sceneName)
    {
        yield return null;
    }

    private IEnumerator LoadingScene(string sceneName)
    {
        //异步加载场景
        SceneManager.LoadSceneAsync(sceneName);

        // The AsyncOperation returned above is not kept, so the scene switches on its own when
        // loading finishes.
        yield return StartCoroutine(ARLoadingScene(m_SceneName));
    }


}
