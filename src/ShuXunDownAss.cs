/*
 * Goes through the names in m_AssName one at a time. For each it checks for a matching .mp4 under
 * the persistent data path and downloads the file when it is missing. InitAssName picks the next
 * name after a short wait. PlayMove either moves on or asks BmobHelper for a URL. Update starts
 * DownLoad once BmobHelper reports a download for that name, and DownLoad saves the bytes and
 * calls InitAssName again. The static m_IsDownNextStart lets Update start the chain once, and the
 * www field lets DownLoadProgress show the live percentage.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using cn.bmob.api;

public class ShuXunDownAss : MonoBehaviour {

    public string[] m_AssName;
    private bool m_IsDownNext = false;
    public static bool m_IsDownNextStart = true;
    private int m_Mount;
    private string m_Name;
    public Image downLoadProgressImg;
    public Text downLoadProgressNumber;
    public BmobUnity myBmobUnity;
    private Button courseBtn;
    private string filePath;
    private string extensions = ".mp4";

    private bool isExitAsset;//资源是否存在
    public GameObject Panel;

    private IEnumerator InitAssName()
    {
        yield return new WaitForSeconds(0.1f);
        // When every name has been handled, the chain stops and m_Mount is reset; an empty
        // m_AssName ends it on the first call.
        if (m_Mount >= m_AssName.Length)
        {
            m_IsDownNextStart = false;
            m_Mount = 0;

        }
        else
        {
            // For example, with three names, m_Mount goes 0, 1, 2 across calls, and the fourth
            // call sees 3 >= 3 and stops.
            m_Name = m_AssName[m_Mount];
            m_Mount++;
            PlayBombMove();
        }

    }

    private void UpDataAssName()
    {
        if (m_IsDownNextStart && !BmobHelper.IsDownload)
        {
            StartCoroutine(InitAssName());
            // Clearing the static flag right after starting means only one chain starts, even
            // though Update calls this every frame.
            m_IsDownNextStart = false;
        }
    }

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        PthInit();

    }

    //点击播放
    public void PlayBombMove()
    {
        // A name " a1 " becomes persistentDataPath + "/a1.mp4"; the trim matches the trimmed name
        // given to BmobHelper.DownCourse.
        filePath = Application.persistentDataPath + "/" + m_Name.Trim() + extensions;
        Debug.Log("我的地址是：" + filePath);
        PlayMove();
    }

    //初始化引导
    private void PthInit()
    {
        downLoadProgressNumber.gameObject.SetActive(false);  
    }

    private void Update()
    {
        UpDataAssName();
        DownLoadProgress();

        if (BmobHelper.IsDownload && m_Name != null && BmobHelper.DownCourse.Equals(m_Name.Trim()))
        {
            StartCoroutine(LoadAssetBundleForLocation());
            // IsDownload is cleared at once, so the matching download starts a single time.
            BmobHelper.IsDownload = false;
        }
    }

    /// <summary>
    /// 检查资源是否存在
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private bool ChargeFileExit(string filePath)
    {
        if (SystemCtrl.GetDebug())
        {
            Debug.Log("ChargeFileExit-->>：" + filePath);
        }

        FileInfo info = new FileInfo(filePath);
        // When the file exists, both progress widgets are hidden. Otherwise the image is shown at
        // fillAmount 1.
        if (info.Exists)
        {
            downLoadProgressNumber.gameObject.SetActive(false);
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(false);
            }

            return true;

        }
        else
        {
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(true);
                downLoadProgressImg.fillAmount = 1;
            }
            return false;

        }

    }

    /// <summary>
    /// 进度文字
    /// </summary>
    private void DownLoadProgress()
    {
        // www is non-null only while DownLoad runs, so this updates the label only during a
        // download.
        if (www != null)
        {
            if (www.progress > 0.01f && www.progress < 0.1f)
            {
                downLoadProgressNumber.gameObject.SetActive(true);
            }

            if (downLoadProgressNumber != null)
            {
                // A progress of 0.456 is shown as (int)45.6 = 45%.
                downLoadProgressNumber.text = m_Name + "正在下载资源，请稍等:" + ((int)(www.progress * 100)) + "%";
            }
            // Above 0.99 the label is hidden and BmobHelper.IsDownload is cleared.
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

    WWW www;

    private IEnumerator DownLoad()
    {
        // The field, not a local, holds the request so DownLoadProgress can read its progress each
        // frame.
        using (www = new WWW(BmobHelper.URL))
        {

            yield return www;

            if (www.error == null)
            {
                byte[] ab = www.bytes;
                FileInfo info = new FileInfo(filePath);
                Stream sw = info.Create();
                sw.Write(ab, 0, ab.Length);
                Debug.Log("下载Move1成功");
                //关闭流  
                sw.Close();
                sw.Dispose();
                www.Dispose();
                // Setting www to null stops DownLoadProgress once the saved file is complete.
                www = null;
                BmobDataBaseHelper.isDownload = false;
                if (hintWindow != null)
                {
                    hintWindow.gameObject.SetActive(false);
                }
                StartCoroutine(InitAssName());


            }
            else
            {
                // On error the name is logged and skipped, and the chain moves on to the next one.
                Debug.LogError("下载失败：" + m_Name + " " + www.error);
                www.Dispose();
                www = null;
                BmobDataBaseHelper.isDownload = false;
                StartCoroutine(InitAssName());
            }

        }
    }
    /// <summary>
    /// 这是自己写的,如有问题知会开发人员
    /// </summary>
    public void PlayMove()
    {
        FileInfo info = new FileInfo(filePath);

        // An existing file skips the download and goes straight to the next name.
        if (info.Exists)
        {
            //资源存在了
            StartCoroutine(InitAssName());
        }
        else
        {
            Debug.Log("下载");
            if (hintWindow != null)
            {
                Debug.Log("当前的选择是：" + m_Name);
                hintWindow.gameObject.SetActive(true);
            }
            //资源不存在了,下载
            HintMakeSure();

        }
    }

    /// <summary>
    /// 下载确定
    /// </summary>
    public void HintMakeSure()
    {
        // Sets the course name that Update compares with m_Name before starting the download.
        BmobHelper.DownCourse = m_Name.Trim();
        BmobHelper.Instance.SetURL(myBmobUnity);
    }

    public GameObject hintWindow;

    //根据地址加载
    private IEnumerator LoadAssetBundleForLocation()
    {

        FileInfo info = new FileInfo(filePath);

        // The download runs only when the file is still missing at this point.
        if (!info.Exists)
        {
            yield return StartCoroutine(DownLoad());
        }

    }


}
