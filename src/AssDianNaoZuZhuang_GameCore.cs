/*
 * Collects small actions that UI events call on one scene controller. It plays one of two clips on
 * the attached AudioSource and turns GameMain on or off. It shows the video Panel when
 * namepiantou's .mp4 exists in StreamingAssets and forwards a call to bombdata2's
 * BombDownMoveTool. openVideo restarts avproMedia by switching it off for 0.3 seconds. The audio
 * methods rely on Start having fetched the AudioSource.
 */
using UnityEngine;
using System.Collections;

using RenderHeads.Media.AVProVideo;

using System.IO;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cn.bmob;
using cn.bmob.api;//和数据库有关
using cn.bmob.io;//和文件有关
using LitJson;
using cn.bmob.json;
using cn.bmob.http;
using cn.bmob.response;

public class AssDianNaoZuZhuang_GameCore : MonoBehaviour {
    public GameObject GameMain;
    public bool Mainbool = false;
    AudioSource myaydio;
    public AudioClip clip1;
    public AudioClip clip2;
    public GameObject bombdata1;
    public GameObject bombdata2;
    public string namepiantou = null;
    string filepath;
    private string extensions = ".mp4";
    public GameObject Panel;
    public GameObject hintwindows;
    public float t ;
    BaseMediaPlayer m_Control;
    public GameObject avproMedia;
    // Use this for initialization
    void Start ()
    {
        myaydio = GetComponent<AudioSource>();
    }
    public void PlayMove()
    {
        // namepiantou starts as null, and Trim on null throws, so it must be set before PlayMove
        // is called. Example: "Intro" gives streamingAssetsPath + "/Intro.mp4".
        filepath = Application.streamingAssetsPath + "/" + namepiantou.Trim() + extensions;
        FileInfo fileInfo = new FileInfo(filepath);
        if (fileInfo.Exists)//文件存在
        {
            Debug.Log("检测到影片播放：" + filepath);
            Debug.Log("播放的影片的位置的是：" + filepath);
            if (Panel != null)
            {
                Panel.gameObject.SetActive(true);//开启Panel视频框架
                Debug.Log("ANDROID!");
            }

        }
        else
        {
            // A missing file is only logged; no download starts here.
            Debug.Log("下载");

        }
    }
    public void PlaySourceInCorrectPos()
    {
      
        // Both clip methods share one AudioSource, so each call replaces and restarts whichever
        // clip was playing.
        myaydio.clip = clip1;
        myaydio.Play();
        
    }
    public void PlaySourceInCorrectIndex()
    {
       
        myaydio.clip = clip2;
        myaydio.Play();

    }
    public void SetGameMainActive ( bool mybool)
    {
        GameMain.SetActive(mybool);

    }
    public void playzhengji ()
    {
        // The Unity object test is false for an unassigned or destroyed reference. The object must
        // carry AssDianNaoZuZhuang_BombDownMoveTool, or GetComponent returns null and the call
        // throws.
        if (bombdata2)
        {
            bombdata2.gameObject.GetComponent<AssDianNaoZuZhuang_BombDownMoveTool>().PlayBombMove();
        }
        
    }
    void Update()
    {

    }
    IEnumerator ouccur()
    {
        // Switching off and back on re-runs the object's OnDisable and OnEnable handlers. Calling
        // openVideo again during the wait starts a second coroutine that also re-enables it.
        avproMedia.SetActive(false);

        yield return new WaitForSeconds(0.3f );
        avproMedia.SetActive(true);
    }
    public void  openVideo()
    {
        StartCoroutine(ouccur());
    }
}
