/*
 * Plays a per-object .mp4 from persistent storage and downloads it first when it is missing. The
 * file path is built from this GameObject's trimmed name. When the file exists, PlayMove plays it
 * full screen. Otherwise it shows the hint window and asks BmobHelper for a download URL. Every
 * frame, Update checks the static BmobHelper.IsDownload and DownCourse values; only the instance
 * whose name matches DownCourse starts the download coroutine, which writes the bytes to the path
 * and calls PlayMove again. Update also shows the progress of the active request as a percentage.
 * filePath must be built, in Start or PlayBombMove, before PlayMove runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using RENVOZALibs;
using cn.bmob.api;
using cn.bmob.io;

public class BombDownMoveTool : MonoBehaviour {

    /// <summary>
    /// 提示窗口
    /// </summary>
    public GameObject hintWindow;

    /// <summary>
    /// Appended to the trimmed object name; for example, an object named "Lesson1 " maps to
    /// persistentDataPath + "/Lesson1.mp4".
    /// </summary>
    string extensions = ".mp4";

    private string m_Name;
    public Image downLoadProgressImg;   //进度条
    public Text downLoadProgressNumber; //进度度数
    public BmobUnity myBmobUnity;
    Button courseBtn;
    string filePath;
    bool isExitAsset;   //检查资源本地是否存在
    public GameObject Panel;
    /// <summary>
    /// Current download request; it is non-null only while DownLoad runs, and DownLoadProgress
    /// reads it every frame.
    /// </summary>
    WWW www;

    void Start()
    {
        Init();
    }

    void Init()
    {
        PthInit();
    }    

    /// <summary>
    /// Rebuilds the path from the object's current name before playing, so a renamed object plays
    /// the file that matches its new name.
    /// </summary>
    public void PlayBombMove() {      
        m_Name = this.gameObject.name.ToString();
        filePath = Application.persistentDataPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        this.PlayMove();
    }

    /// <summary>
    /// Hides the percentage text, builds the path, and wires PlayMove to the click only when a
    /// Button sits on the same object.
    /// </summary>
    void PthInit()
    {
        downLoadProgressNumber.gameObject.SetActive(false);
        m_Name = this.gameObject.name.ToString();
        courseBtn = this.GetComponent<Button>();       
        filePath = Application.persistentDataPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        if (courseBtn != null)
        {
            courseBtn.onClick.AddListener(delegate {
                this.PlayMove();
            });
        }
    }

    void Update()
    {
        //进度条显示     
       DownLoadProgress();               
        // Clearing IsDownload right after starting the coroutine keeps the next frame from
        // starting a second download.
        if (BmobHelper.IsDownload && BmobHelper.DownCourse.Equals(this.gameObject.name.Trim()))
        {
            StartCoroutine(LoadAssetBundleForLocation());
            BmobHelper.IsDownload = false;
        }
    }

    /// <summary>
    /// 检查资源本地是否存在
    /// </summary>
    /// <returns></returns>
    bool ChargeFileExit(string filePath)
    {
        if (SystemCtrl.GetDebug()){
             Debug.Log("ChargeFileExit-->>：" + filePath);
        }                              
        FileInfo f = new FileInfo(filePath);
        if (f.Exists)
        {
            downLoadProgressNumber.gameObject.SetActive(false);
            if(downLoadProgressImg != null){
                downLoadProgressImg.gameObject.SetActive(false);
            }           
            return true;
        }else{
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(true);
                downLoadProgressImg.fillAmount = 1;
            }
        }
        return false;
    }
    /// <summary>
    /// 百分比显示
    /// </summary>
    void DownLoadProgress()
    {
        // The text is turned on only while progress is between 0.01 and 0.1, but it is rewritten
        // every frame; for example, progress 0.456 shows 45%.
        if(www != null){
            if (www.progress > 0.01f && www.progress <0.1f)
            {
                downLoadProgressNumber.gameObject.SetActive(true);
            }

            if (downLoadProgressNumber != null){
                downLoadProgressNumber.text = "正在下载资源，请稍等:" + ((int)(www.progress * 100)).ToString()  + "%";
            }

            // Above 0.99 the text is hidden and IsDownload is cleared, even though the bytes are
            // written only after the request finishes.
            if (www.progress > 0.99f)
            {
                if (downLoadProgressNumber != null)
                {
                    downLoadProgressNumber.gameObject.SetActive(false);
                }                                                                
                Debug.Log("进度条下载完成");
                BmobHelper.IsDownload = false;
            }
        }          
    }

    /// <summary>
    /// 检查是否下载 ,待测试
    /// </summary>
    /// <returns></returns>
    IEnumerator DownLoad(){      
        // The using block disposes the request when the block ends; www is also set to null inside
        // it so that DownLoadProgress stops reading it.
        using (www = new WWW(BmobHelper.URL))
        {
            yield return www;
            if (www.error == null)
            {
                // FileInfo.Create creates the file or overwrites it, so the written file holds
                // exactly the downloaded bytes; PlayMove then finds the file and plays it.
                byte[] bytes = www.bytes;               
                FileInfo f = new FileInfo(filePath);
                Stream sw = f.Create();
                sw.Write(bytes, 0, bytes.Length);
                Debug.Log("下载Move1成功");
                sw.Close();
                sw.Dispose();
                www.Dispose();
                www = null;
                BmobDataBaseHelper.isDownload = false;
                if (hintWindow != null)                
               {
                   hintWindow.gameObject.SetActive(false);
               }               
                this.PlayMove();           }
            else//加载下载资源需要重新请求数据
            {
                www.Dispose();             
                www = null;
                BmobDataBaseHelper.isDownload = false;
            }
        }      
    }

    /// <summary>
    /// An existing file plays at once; a missing file shows the hint and requests the URL, and
    /// playback follows only after Update sees the download flag.
    /// </summary>
    public void PlayMove()
    {
            FileInfo f = new FileInfo(filePath);
        if (f.Exists)
        {
            Debug.Log("播放的影片的位置的是：" + filePath);
            Handheld.PlayFullScreenMovie(filePath, Color.black, FullScreenMovieControlMode.Minimal);
        }else{
            Debug.Log("下载");
            if (hintWindow != null)
            {
                Debug.Log("当前的选择是：" + m_Name);
                hintWindow.gameObject.SetActive(true);
            }
            HintMakeSure();
        }          
    }

    public void HintMakeSure(){
        // Records in static state which course is wanted, so that only the instance with this name
        // reacts in Update once the URL is set.
        BmobHelper.DownCourse = this.m_Name.Trim();
        BmobHelper.Instance.SetURL(myBmobUnity);
    }

    /// <summary>
    /// Checks again before downloading, so a repeated trigger does not fetch a file that already
    /// exists.
    /// </summary>
    IEnumerator LoadAssetBundleForLocation()
    {
        FileInfo info = new FileInfo(filePath);
        if (!info.Exists){
            yield return StartCoroutine(DownLoad());
        }
    }
}
