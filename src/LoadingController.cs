/*
 * Loads the current course's asset bundle from disk, then its scene, and shows the progress on an
 * Image fill. Init builds the bundle path from BF_AllStaticData.DataPath,
 * BmobDataBaseHelper.courseName and the .assetbundle extension, then starts the LoadingScene
 * coroutine. Update reads the bundle request that the coroutine creates and copies its progress
 * into the fill amount until the request finishes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingController : MonoBehaviour
{
    /// <summary>
    /// 进度条图片
    /// </summary>
    Image progressImg;
    /// <summary>
    /// 异步对象
    /// </summary>
    AsyncOperation async;
    /// <summary>
    /// 打包好的AB文件路径
    /// </summary>
    public string filePath;
    /// <summary>
    /// Bundle对象
    /// </summary>
    private WWW www;
    /// <summary>
    /// Bundle对象 异步时
    /// </summary>
    private AssetBundleCreateRequest bundleTemp;

    /// <summary>
    /// 文件扩展名
    /// </summary>
    string extensions = ".assetbundle";


    void Start()
    {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {

        progressImg = GetComponent<Image>();
        //寻找AB文件路径
        filePath = BF_AllStaticData.DataPath + BmobDataBaseHelper.courseName + extensions;
        //开启协程 执行 场景异步加载
        StartCoroutine(LoadingScene());
    }


    void Update()
    {
        // bundleTemp stays null until the coroutine finds the file, so the bar does not move
        // before then. Progress runs from 0 to 1, the same range as fillAmount: a progress of 0.4
        // fills 40 percent of the bar.
        if (bundleTemp != null)
        {
            //如果没加载完
            if (!bundleTemp.isDone)
            {
                //更新进度条显示
                progressImg.fillAmount = bundleTemp.progress;
            }
        }
    }

    /// <summary>
    /// Loading信息
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadingScene()
    {
        FileInfo info = new FileInfo(filePath);
        // When the bundle file is missing, the coroutine ends here: no bundle is loaded, no scene
        // change happens and the bar stays where it was.
        if (info.Exists)
        {
            bundleTemp = AssetBundle.LoadFromFileAsync(filePath);
            GlobalData.theOneCuorseName = BmobDataBaseHelper.courseName;
            Debug.Log("全球课程名字" + BmobDataBaseHelper.courseName);
            if (BmobDataBaseHelper.courseName == GlobalData.MyCourseName.bycj.ToString())
            {
                Debug.Log("BYCJisLoad被加载");
                GlobalData.BYCJisLoad = true;
            }
            else if (BmobDataBaseHelper.courseName == GlobalData.MyCourseName.bymd.ToString())
            {
                Debug.Log("BYMDisLoad被加载");
                GlobalData.BYMDisLoad = true;
            }
            else if (BmobDataBaseHelper.courseName == GlobalData.MyCourseName.bywl.ToString())
            {
                Debug.Log("BYWLisLoad被加载");
                GlobalData.BYWLisLoad = true;
            }


            // Waits for the bundle request to finish before asking for the scene in
            // BmobDataBaseHelper.sceneName.
            yield return bundleTemp;

            async = SceneManager.LoadSceneAsync(BmobDataBaseHelper.sceneName);
            Debug.Log("成功跳转场景");
            yield return async;

        }
    }
}
