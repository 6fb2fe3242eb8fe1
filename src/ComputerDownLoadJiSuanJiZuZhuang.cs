/*
 * Plays one of two computer-assembly videos on the desktop build. It uses the copy under
 * Application.persistentDataPath if one exists, and otherwise passes the download to
 * DuanDianXuChuanManager. PlayVideo stores the index and calls PlayMove, which either opens the
 * local file in the VCR panel or starts a download and sets isPlayMoive. Update shows the
 * manager's progress every frame. Once progress reaches 100 while that flag is set, it clears the
 * flag and, after one second, calls PlayMove again to repeat the file check. Scene objects are
 * looked up by name in Awake, so they must exist by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.Networking;
using System.Text;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine.UI;

/// <summary>
/// 电脑端 计算机组装
/// </summary>
public class ComputerDownLoadJiSuanJiZuZhuang : MonoBehaviour
{
    /// <summary>
    /// Download sources. The same index picks the URL here and the file name in moveiName, so the
    /// two arrays must stay in step.
    /// </summary>
    public string[] moivePath =
    {
        "http://vod.example/videos/v1.mp4",
        "http://vod.example/videos/v2.mp4"
    };

    /// <summary>
    /// Base names of the local copies; for example, index 1 gives persistentDataPath +
    /// "/MP4_JiSuanJiZuZhuang_10.mp4".
    /// </summary>
    public string[] moveiName =
    {
        "MP4_JiSuanJiZuZhuang_9",
        "MP4_JiSuanJiZuZhuang_10"
    };

    //每一个视频播放时，对应的根节点的旋转的欧拉角
    public Vector3[] platFormRotation =
    {
        new Vector3(0f, 180f, 180f),
        new Vector3(0f, 180f, 180f),
        new Vector3(0f, 0f, 0f),
        new Vector3(0f, 180f, 180f)
    };

    //下载路径 文件名 存储路径  
    private StringBuilder moviePath;
    private GameObject Panel;
    private VCR vcr;
    /// <summary>
    /// True only while a download started by PlayMove is pending; Update clears it so that the
    /// replay coroutine starts once per download.
    /// </summary>
    private bool isPlayMoive;
    /// <summary>
    /// Indexes the two-entry arrays, so only 0 and 1 are valid; any other value throws when
    /// PlayMove builds the path.
    /// </summary>
    private int RealVideoIndex;
    private Button ResetBtn;
    private Text progrerss;
    private Transform videoDisplay;
    private string RealPath;
    public Text remind;

    private void Awake()
    {
        Ini();
    }

    // Use this for initialization
    void Ini()
    {
        moviePath = new StringBuilder();
        RealPath = Application.persistentDataPath;

        // GameObject.Find returns only active objects, so Panel, VCR, CloseButton and Progress
        // must be active when Awake runs; the panel is hidden only afterwards.
        Panel = GameObject.Find("Panel");
        vcr = GameObject.Find("VCR").GetComponent<VCR>();
        ResetBtn = GameObject.Find("CloseButton").GetComponent<Button>();
        progrerss = GameObject.Find("Progress").GetComponent<Text>();
        progrerss.text = "加载中：0%";
        videoDisplay = Panel.transform.Find("VideoDisplay").transform;
        Panel.SetActive(false);
        videoDisplay.localEulerAngles = platFormRotation[1];
        RealPath = Application.persistentDataPath;
    }

    private void Start()
    {
        // Closing only hides the panel; it does not touch the manager or the isPlayMoive flag.
        ResetBtn.onClick.AddListener(() => { Panel.SetActive(false); });
    }

    public void PlayVideo(int index)
    {
        RealVideoIndex = index;
        PlayMove();
    }

    private void Update()
    {
        progrerss.text = DuanDianXuChuanManager.Instance.GetShowProgress() + "%";
        // The flag is cleared in the same frame, so later frames that still read 100 do not start
        // more coroutines.
        if (isPlayMoive && DuanDianXuChuanManager.Instance.GetShowProgress() >= 100f)
        {
            isPlayMoive = false;
            StartCoroutine(waitForDoThing());
        }
    }

    IEnumerator waitForDoThing()
    {
        yield return new WaitForSeconds(1);
        PlayMove();
    }

    //播放视频
    public void PlayMove()
    {
        DuanDianXuChuanManager.Instance.Close();

        // Emptying the builder lets it be reused for each call instead of appending to the
        // previous path.
        moviePath.Length = 0;
        moviePath.Append(RealPath + "/" + moveiName[RealVideoIndex] + ".mp4");

        print("视频的路径==" + moviePath);
        remind.text = moviePath.ToString();

        FileInfo isExists = new FileInfo(moviePath.ToString());
        if (isExists.Exists) //判断文件是否存在，如果存在，那么久直接播放
        {
            Debug.Log("播放动画");
            remind.text = RealPath + "播放动画";
            if (Panel != null)
            {
                Panel.SetActive(true);
                vcr.OnOpenVideoFile(moviePath.ToString());
            }
        }
        else //如果不存在，则开始下载
        {
            Debug.Log("下载");
            remind.text = moviePath + "下载";
            // Arms the check in Update that replays once progress reaches 100.
            isPlayMoive = true;

            // Both cases pass the URL and name at the same index, persistentDataPath twice, then
            // "temp" and "mp4".
            switch (RealVideoIndex)
            {
                case 0:
                    DuanDianXuChuanManager.Instance.OnlyDown(moivePath[0], moveiName[0],
                        RealPath, RealPath, "temp", "mp4");

                    break;

                case 1:
                    DuanDianXuChuanManager.Instance.OnlyDown(moivePath[1], moveiName[1],
                        RealPath, RealPath, "temp", "mp4");
                    break;
            }
        }
    }
}
