/*
 * Ties a toggle to a set of objects and to one prefab loaded from an asset bundle under
 * StreamingAssets. Turning the toggle on hides showObjs, then shows them again 0.1 s later so they
 * are re-activated. It also loads the prefab if no instance exists. Turning the toggle off hides
 * the objects and destroys the instance. The instance is also destroyed when this component is
 * disabled, and m_InitLoad loads it once at start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using WXLLibs;
using System.IO;
using System.Reflection;
using System.Diagnostics;

public class ChoiceController : MonoBehaviour {

    public GameObject[] showObjs;

    Toggle toggle;

    public string m_Prefabpath = string.Empty;
    public bool m_InitLoad;

    GameObject temp;
    AssetBundleCreateRequest bundleTemp;

    private string BundleURL = string.Empty;
	// Use this for initialization
	void Start () {

        Init();
	}

    private void Init()
    {
           // Example: m_Prefabpath " Car " gives <streamingAssetsPath>/car.assetbundle, but the
           // asset inside the bundle is later looked up by the untrimmed, original-case
           // m_Prefabpath.
           BundleURL = Application.streamingAssetsPath + "/" + m_Prefabpath.Trim().ToLower() + ".assetbundle";
           UnityEngine.Debug.Log(BundleURL);
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(ShowMoldule);

        if (m_InitLoad)
        {
            InitLoad();
        }
    }

    void ShowMoldule(bool isShow)
    {
        if (!isShow)
        {
            foreach (var obj in showObjs)
            {
                obj.SetActive(isShow);
            }
        }
        else
        {
           
            // Deactivating first and re-activating a moment later makes objects that were already
            // active go through activation again.
            StartCoroutine(ShowAniAgain());
        }
       
        CreateObj(isShow);
    }

    IEnumerator ShowAniAgain()
    {
        foreach (var obj in showObjs)
        {
            obj.SetActive(false);
        }

        yield return new WaitForSeconds(0.1f);

        foreach (var obj in showObjs)
            {
                Debuger.Log("物体显示", Application.loadedLevelName, this, new StackTrace().GetFrame(0).GetMethod().Name);
                obj.SetActive(true);
            }
        
    }

    private void InitLoad()
    {
        StartCoroutine(LoadMainGameObject(BundleURL));
    }

    private void CreateObj(bool isCreat)
    {
        if (isCreat)
        {
            if (m_Prefabpath != string.Empty && temp == null)
            {
                StartCoroutine(LoadMainGameObject(BundleURL));
            }
        }
        else
        {
            if (m_Prefabpath != string.Empty)
            {
                Destroy(temp);
            }
        }
    }


    void OnDisable()
    {
        if (m_Prefabpath != string.Empty)
        {
            Destroy(temp);
        }
    }


    IEnumerator LoadMainGameObject(string path)
    {
        FileInfo info = new FileInfo(path);
        // On Android, streaming assets sit inside the application package, so FileInfo cannot see
        // them and the load is attempted anyway. On other platforms a missing file ends the
        // coroutine without doing anything.
        if (Application.platform == RuntimePlatform.Android || info.Exists)
        {
                bundleTemp = AssetBundle.LoadFromFileAsync(path);
                yield return bundleTemp;
                if (bundleTemp.assetBundle == null)
                {
                    yield break;
                }
                temp = Instantiate(bundleTemp.assetBundle.LoadAsset(m_Prefabpath)) as GameObject;
                yield return null;
                // Unload(false) releases the bundle but leaves the instantiated object and the
                // assets it uses in place.
                bundleTemp.assetBundle.Unload(false);
        }
    }
}
