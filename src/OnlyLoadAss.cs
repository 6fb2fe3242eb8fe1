/*
 * Drives a loading screen that loads a scene from a locally stored asset bundle. Update mirrors
 * the ProgressManager progress and hint into the UI. When ARScanMainScene raises its download
 * flag, it reads the global download names, resolves the bundle path and scene name, and hands
 * both to ProgressManager if the file exists. OnDestroy releases the bundle and clears the matched
 * picture name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using WXLLibs;
using System.IO;


public class OnlyLoadAss : MonoBehaviour
{
    public static bool m_IsResetScene = false;

    public Image downLoadProgressImg;
    public Image progressImg;
    public Text downLoadProgressNumber;
  
    public GameObject hintTextNoWifi;

    public AudioSource myAudio;

    private AsyncOperation   async;
    private string downName = string.Empty;
    private string downDataName = string.Empty;
    private string enterSceneName = string.Empty;

    private float m_AllProgress = 0;
    private string m_FilePath = string.Empty;

    // Use this for initialization
    void Start()
    {
        ProgressManager.Instance.Init();
        // A non-empty matchPicName is passed to EnterUnityHelper.DataDo once, at start.
        if (TheGlobalDataManager.matchPicName!=string.Empty)
        {
            EnterUnityHelper.DataDo(TheGlobalDataManager.matchPicName);
        }

    }

    // Update is called once per frame
    void Update()
    {
        downLoadProgressNumber.text = ProgressManager.Instance.GetShowProgress() + "%";

        // An empty hint keeps the text shown, so "资源不存在！" stays up.
        if (ProgressManager.Instance.GetTiShi() != string.Empty)
        {
            hintTextNoWifi.gameObject.GetComponent<Text>().text = ProgressManager.Instance.GetTiShi();
        }

        // Clearing the flag right after InitData keeps one download request from starting the load
        // every frame.
        if (ARScanMainScene. GetIsDownAssetbundle())
        {
            InitData();
            ARScanMainScene.SetIsDownAssetbundle(false);
        }
    }
    void InitData()
    {
        downName = GlobalData.m_DownName;
        BmobHelper.DownCourse = GlobalData.m_DownName;
        downDataName = GlobalData.m_DownDataName;
        enterSceneName = JosnHelper.UsePicNameGetSceneName(GlobalData.m_SceneName);
        m_FilePath = GlobalPathHelper.GetAssetbundlePath(downDataName, true);
        LoadAssetbundle();
    }

    void LoadAssetbundle()
    {
        FileInfo fileInfo = new FileInfo(m_FilePath);
        // Nothing is downloaded here: a missing bundle file only shows a message.
        if (fileInfo.Exists == true)//本地存储已经存在。
        {
            DO();
        }
        else
        {
            hintTextNoWifi.gameObject.GetComponent<Text>().text = "资源不存在！";
        }
    }

    private void DO()
    {
        ProgressManager.Instance.LaodSceneAsyAssetbundle(m_FilePath, enterSceneName);
    }
    //延迟启动函数
    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Retries the existence check and load once the delay has passed.
        LoadAssetbundle();
    }

    public void CloseWWW()
    {
        ResetSceneButton.CloseOnlyAss();//将现场还原     
    }
    private void OnDestroy()
    {
        ProgressManager.Instance.DestroyAssetbundle();
        // Cleared so that a later OnlyLoadAss does not act on the same picture name again in
        // Start.
        TheGlobalDataManager.matchPicName = string.Empty;
    }
}
