/*
 * Links one button-like object to a video file in StreamingAssets named after the object plus
 * ".mp4", and downloads that file on request. The object shows its video panel when clicked, and
 * the static flags in BmobHelper and BmobDataBaseHelper decide when a download runs. HintMakeSure
 * puts this object's name in BmobHelper.DownCourse and passes myBmobUnity to
 * BmobHelper.Instance.SetURL. Each Update then checks for a pending download addressed to this
 * name and starts a coroutine that fetches BmobHelper.URL only if the file is missing. While the
 * request exists, DownLoadProgress mirrors its progress into the optional texts every frame.
 */
using UnityEngine;
using System.Collections;
using cn.bmob.api;
using System.IO;
using UnityEngine.UI;
using cn.bmob.io;

/// <summary>
/// 名称:下载爆炸动画工具
/// 描述：下载任意爆炸动画+播放
/// 怎样使用:该模块挂在爆炸拆分按钮上面。把生成的拆分|爆炸动画（有名称）放在StreamingAssets的根目录下面，把建好的该组件设置到Image的OnClick里面，PlayBombMove()播放。
/// 功能描述:1.若有下载任务，会下载爆炸动画。2.加载位置在根目录
/// 使用注意：1.生成的拆分|爆炸动画（有名称）放在StreamingAssets的根目录下面,如果是下载目录路径，则直接下载。2.与BombDownMoveTool组件的BombDownMoveTool函数一起使用
/// 会自动修改爆炸名称来源，通过挂接组件的（BombDownMoveTool函数）来获取。
/// </summary>
public class AssDianNaoZuZhuang_BombDownMoveTool : MonoBehaviour
{
    public GameObject hintWindow;//卡车爆炸模型所属的Panel视频框架提示窗口
    /// <summary>
    /// Appended to the trimmed object name to form filePath.
    /// </summary>
    private string extensions = ".mp4";
    private string m_Name;
    public Image downLoadProgressImg;//下载进度条，有缺省
    public Text downLoadProgressNumber;//下载进度百分比，有缺省
    public BmobUnity myBmobUnity;
    private Button courseBtn;

    private string filePath;
    private bool isExitAsset = false;

    public GameObject Panel;
    public Text piantoutext;
    public Text bujiantext;
    /// <summary>
    /// Counts seconds from the first Update, not from the start of a download, and DownLoadProgress
    /// reports it as the download time.
    /// </summary>
    private float t;
    /// <summary>
    /// Shared between DownLoad, which creates the request and sets this back to null, and
    /// DownLoadProgress, which reads progress only while it is non-null.
    /// </summary>
    private WWW www;
    void Start()
    {
        Init();
    }
    void Init()
    {

        PthInit();

    }
    public void PlayBombMove()
    {
        m_Name = this.gameObject.name.ToString();
        // Example: an object named " Intro " gives streamingAssetsPath + "/Intro.mp4".
        filePath = Application.streamingAssetsPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        this.PlayMove();
    }
    void PthInit()
    {
        //播放模型动画(拆分|爆炸)
        if (downLoadProgressNumber != null)
        {
            downLoadProgressNumber.gameObject.SetActive(false);
        }
        m_Name = this.gameObject.name.ToString();
        courseBtn = GetComponent<Button>();
        filePath = Application.streamingAssetsPath + "/" + m_Name.Trim().ToString() + extensions;
        Debug.Log("我的地址是：" + filePath);
        if (courseBtn != null)
        {

            // A click only shows the panel through PlayMove; it neither checks for the file nor
            // starts a download.
            courseBtn.onClick.AddListener(() =>
            {
                this.PlayMove();

            });
        }
    }

    void Update()
    {
        DownLoadProgress();
        // Several instances can read the same static flag, but only the one whose trimmed name
        // equals DownCourse reacts. It clears IsDownload in the same frame, so the coroutine
        // starts once per request.
        if (BmobHelper.IsDownload && BmobHelper.DownCourse.Equals(this.gameObject.name.Trim()))
        {
            StartCoroutine(LoadAssetBundleForLocation());
            BmobHelper.IsDownload = false;
        }
    }
    /// <summary>
    /// Returns whether the file exists and sets the progress UI to match: both hidden when the file
    /// exists, the bar shown and full when it does not.
    /// </summary>
    bool ChargeFileExit(string filePath)
    {

        if (SystemCtrl.m_Debug)
        {
            Debug.Log("ChargeFileExit-->>：" + filePath);
        }
        FileInfo fileInfo = new FileInfo(filePath);
        if (fileInfo.Exists)//文件存在
        {
            downLoadProgressNumber.gameObject.SetActive(false);//文件存在则隐藏下载进度文字提示
            if (downLoadProgressImg != null)
            {
                downLoadProgressImg.gameObject.SetActive(false);//文件存在则隐藏下载进度条
            }

            return true;
        }
        if (downLoadProgressImg != null)
        {
            downLoadProgressImg.gameObject.SetActive(true);//文件不存在则显示下载进度条
            downLoadProgressImg.fillAmount = 1;
        }
        return false;
    }
    private void DownLoadProgress()
    {
        t += Time.deltaTime;
        if (www != null)
        {
            // The percentage text is switched on only while progress is inside the 0.01–0.1 band;
            // a first reading above 0.1 leaves it hidden by PthInit.
            if (www.progress > 0.01f && www.progress < 0.1f && downLoadProgressNumber != null)
            {
                // Skipped when the optional text object is missing.
                downLoadProgressNumber.gameObject.SetActive(true);//开始下载则显示下载进度文字提示
            }
            if (downLoadProgressNumber != null)
            {

                // Example: progress 0.456 gives (int)45.6 = 45, shown as "45%".
                downLoadProgressNumber.text = "正在下载资源，请稍等:" + ((int)(www.progress * 100)) + "%";


            }
            if (bujiantext != null)//在部件说明里面显示下载进度
            {
                bujiantext.text = "正在下载资源，请稍等:" + ((int)(www.progress * 100)) + "%";
            }
            // This branch repeats on every frame while www is non-null and past 0.99, until
            // DownLoad sets www back to null.
            if (www.progress > 0.99f)
            {

                if (downLoadProgressNumber != null)//部件说明要显示该部件的下载时间
                {
                    downLoadProgressNumber.gameObject.SetActive(false);
                    if (bujiantext != null)
                    {
                        bujiantext.text = this.gameObject.name + "的下载时间为:" + t.ToString();
                    }
                }
               
                Debug.Log("进度条下载完成");
                BmobHelper.IsDownload = false;//下载完成则取消循环执行
           
           
            }

        }
    }
    IEnumerator DownLoad()
    {
        using (www = new WWW(BmobHelper.URL))
        {
            yield return www;
            // On success the bytes are written to filePath and www is cleared, which stops
            // DownLoadProgress. The hint window then closes and the panel is shown. On error only
            // the flags and the request are cleared, and nothing retries.
            if (www.error == null)
            {
                byte[] data = www.bytes;
                //一下代码用于将数据保存到本地
                FileInfo fileInfo = new FileInfo(filePath);
                // FileInfo.Create creates the file or truncates an existing one.
                Stream sw = fileInfo.Create();
                sw.Write(data, 0, data.Length);
                Debug.Log("下载" + m_Name + "成功");
                sw.Close();
                sw.Dispose();
                www.Dispose();
                www = null;
                BmobDataBaseHelper.isDownload = false;
                if (hintWindow != null)
                {
                    hintWindow.gameObject.SetActive(false);//关闭窗口
                }
                this.PlayMove();
            }
            else
            {
                www.Dispose();
                www = null;
                BmobDataBaseHelper.isDownload = false;
            }
        }
    }

    /// <summary>
    /// 播放影片
    /// </summary>
    public void PlayMove()
    {
        if (Panel != null)
        {
            Panel.gameObject.SetActive(true);//开启Panel视频框架
        }
        Debug.Log("播放的影片的位置的是：" + filePath);
    }

    #region 点击下载提示框中的确定Btn
    /// <summary>
    /// 点击下载提示框中的确定Btn
    /// </summary>
    public void HintMakeSure()
    {
        //由于无法访问对象，所以只能重新定义名称
        m_Name = this.gameObject.name.ToString();//显示模型名称
        // Trimmed so that it matches the trimmed name compared in Update.
        BmobHelper.DownCourse = m_Name.Trim();
        BmobHelper.Instance.SetURL(myBmobUnity);
    }
    #endregion
    IEnumerator LoadAssetBundleForLocation()
    {
        // When the file already exists the coroutine does nothing, so the panel is not opened from
        // this path.
        FileInfo fileInfo = new FileInfo(filePath);
        if (!fileInfo.Exists)
        {
            yield return StartCoroutine(DownLoad());
        }
    }

}
