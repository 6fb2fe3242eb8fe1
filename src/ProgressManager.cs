/*
 * Loads a course scene from an asset bundle file in a coroutine and exposes a progress value and a
 * status message that a loading screen can poll. The singleton sits under a GameManager object
 * kept across scene loads, so the coroutine can outlive the scene change it starts. LoadScene
 * fills m_BundleRequest first and then m_SceneAsync, and GetShowProgress reads whichever is set.
 * The previous bundle is unloaded before each new load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 课程加载进度：从本地AB包异步加载课程场景，给加载界面提供进度和提示文字
/// </summary>
public class ProgressManager : MonoBehaviour
{
    static ProgressManager m_Instance;
    /// <summary>
    /// 单例，放在不销毁的"GameManager"下，切换场景时加载继续
    /// </summary>
    public static ProgressManager Instance
    {
        get
        {
            // Objects already named GameManager and ProgressManager are reused. Only the missing
            // ones are created, and the component is added if the object lacks it.
            if (m_Instance == null)
            {
                GameObject m_Parent = GameObject.Find("GameManager");
                if (m_Parent == null)
                {
                    m_Parent = new GameObject("GameManager");
                    DontDestroyOnLoad(m_Parent);
                }
                GameObject m_Obj = GameObject.Find("ProgressManager");
                if (m_Obj == null)
                {
                    m_Obj = new GameObject("ProgressManager");
                }
                m_Obj.transform.parent = m_Parent.transform;
                m_Instance = m_Obj.GetComponent<ProgressManager>();
                if (m_Instance == null)
                {
                    m_Instance = m_Obj.AddComponent<ProgressManager>();
                }
                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
        }
    }

    /// <summary> 当前加载的AB包 </summary>
    AssetBundle m_Assetbundle;
    AssetBundleCreateRequest m_BundleRequest;
    AsyncOperation m_SceneAsync;
    string m_TiShi = string.Empty;

    /// <summary>
    /// 进入加载界面时清空进度和提示
    /// </summary>
    public void Init()
    {
        m_BundleRequest = null;
        m_SceneAsync = null;
        m_TiShi = string.Empty;
    }

    /// <summary>
    /// 显示的进度（0-100）：AB包占前50，场景占后50，例如AB包加载完、场景进度0.5时为75
    /// </summary>
    public int GetShowProgress()
    {
        // The scene operation takes priority over the bundle request. Bundle progress 0.6 shows
        // 30, and scene progress 0.9 shows 50 + 45 = 95.
        if (m_SceneAsync != null)
        {
            return 50 + (int)(m_SceneAsync.progress * 50);
        }
        if (m_BundleRequest != null)
        {
            return (int)(m_BundleRequest.progress * 50);
        }
        return 0;
    }

    /// <summary>
    /// 当前的提示文字
    /// </summary>
    public string GetTiShi()
    {
        return m_TiShi;
    }

    /// <summary>
    /// 加载m_Path的AB包，再进入里面的场景m_SceneName
    /// </summary>
    public void LaodSceneAsyAssetbundle(string m_Path, string m_SceneName)
    {
        StartCoroutine(LoadScene(m_Path, m_SceneName));
    }

    IEnumerator LoadScene(string m_Path, string m_SceneName)
    {
        // 同一个AB包不能加载两次，先释放上一次的
        DestroyAssetbundle();
        // Clearing the scene operation makes the shown progress fall back to the new bundle
        // request, which starts again from 0.
        m_SceneAsync = null;
        m_TiShi = "正在加载资源，请稍候";
        m_BundleRequest = AssetBundle.LoadFromFileAsync(m_Path);
        yield return m_BundleRequest;
        m_Assetbundle = m_BundleRequest.assetBundle;
        // When the bundle fails to load, the scene is never requested and only the message reports
        // the failure.
        if (m_Assetbundle == null)
        {
            m_TiShi = "资源加载失败！";
            yield break;
        }
        m_TiShi = "正在进入课程";
        m_SceneAsync = SceneManager.LoadSceneAsync(m_SceneName);
        // A null operation means the scene could not be started, so the coroutine ends with that
        // message.
        if (m_SceneAsync == null)
        {
            m_TiShi = "场景不存在！";
            yield break;
        }
        yield return m_SceneAsync;
        Debug.Log("进入场景成功：" + m_SceneName);
    }

    /// <summary>
    /// 释放AB包（已经进入的场景不受影响）
    /// </summary>
    public void DestroyAssetbundle()
    {
        if (m_Assetbundle != null)
        {
            // Unload(false) frees the bundle's own data but leaves assets already loaded from it
            // alive, so a scene already entered keeps working.
            m_Assetbundle.Unload(false);
            m_Assetbundle = null;
        }
    }
}
