/*
 * Runs a three-card video carousel. Arrow buttons or swipes cycle movieIndex through 0 to 2, swap
 * the two background sprites, and update the title and previews before replaying a background
 * animation. PlayMove looks for a cached ShuXueMiDu<index>.mp4 under persistentDataPath and opens
 * the video panel at once if it exists. Otherwise it starts a download through
 * DuanDianXuChuanManager, and Update opens the file once the shown progress reaches 100. Awake
 * must run first because it looks up every child by path.
 */
using System.Text;
using System.IO;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.UI;

public class ar_shuxue_Lxxsjbldglmdyfbhs_v1s1c1 : BaseFingerHelper
{
    private Sprite bg1;
    private Sprite bg2;

    private Image bg1Iamge;
    private Image bg2Iamge;

    private bool isNormalBg;
    private Animator bgAnimator;

    /// <summary>
    /// Kept parallel to moiveName, and movieIndex picks the URL for the current card.
    /// </summary>
    public string[] moivePath = { "http://media.example/lessons/density_1.mp4",
                               "http://media.example/lessons/density_2.mp4",
                               "http://media.example/lessons/density_3.mp4"};
    public string[] moiveName = { "一.概率密度的定义", "二.概率密度的性质", "三.概率密度的理解" };

    private Button play1;
    private Button play2;

    private Image showBg1;
    private Image showBg2;

    /// <summary>
    /// Selects the title, preview, URL and cached file name, and always stays within 0 to 2.
    /// </summary>
    private int movieIndex;

    private Text name;

    private Sprite[] bgShow;
    private int movieWinIndex;

    private Image bg1Show;
    private Image bg2Show;

    private Text progrerss;

    private Button outApp;

    private string baseName;
    private GameObject Panel;
    private VCR vcr;
    private StringBuilder moviePath;
    private Button closePanel;

    private bool isPlayMoive;
    /// <summary>
    /// Holds the path requested when the download began, so the file that opens later is the one
    /// that was asked for even if movieIndex changes meanwhile.
    /// </summary>
    private string downloadPath;

    private Button left;
    private Button right;
    private bool isSliderShow;
    private Button sliderShow;
    private GameObject slider;

    // Use this for initialization
    void Awake()
    {
        Debug.Log("连续型随机变量的概率密度与分布函数");
        AutoRotationHelper.Left();

        bgAnimator = transform.Find("BG").GetComponent<Animator>();

        bg1 = transform.Find("BG/BG (1)").GetComponent<Image>().sprite;
        bg2 = transform.Find("BG/BG (2)").GetComponent<Image>().sprite;

        bg1Iamge = transform.Find("BG/BG (1)").GetComponent<Image>();
        bg2Iamge = transform.Find("BG/BG (2)").GetComponent<Image>();

        isNormalBg = false;
        play1 = transform.Find("BG/BG (1)/Play/PlayBtn/Button").GetComponent<Button>();
        play2 = transform.Find("BG/BG (2)/Play/PlayBtn/Button").GetComponent<Button>();

        movieIndex = 0;

        name = transform.Find("Name").GetComponent<Text>();
        name.text = moiveName[0];

        // One preview sprite per video, taken from scene images.
        bgShow = new Sprite[3];

        bgShow[0] = transform.Find("BG/BgShow/image1").GetComponent<Image>().sprite;
        bgShow[1] = transform.Find("BG/BgShow/image2").GetComponent<Image>().sprite;
        bgShow[2] = transform.Find("BG/BgShow/image3").GetComponent<Image>().sprite;

        movieWinIndex = 0;
        bg1Show = transform.Find("BG/BG (1)/Play/Show").GetComponent<Image>();
        bg2Show = transform.Find("BG/BG (2)/Play/Show").GetComponent<Image>();

        progrerss = transform.Find("Progress").GetComponent<Text>();

        outApp = transform.Find("Back/Button").GetComponent<Button>();

        baseName = "ShuXueMiDu";

        Panel = transform.Find("Panel").gameObject;
        vcr = Panel.transform.Find("VCR").GetComponent<VCR>();
        moviePath = new StringBuilder();
        closePanel = Panel.transform.Find("CloseButton").GetComponent<Button>();

        isPlayMoive = false;

        left = transform.Find("JianTou1/Button").GetComponent<Button>();
        right = transform.Find("JianTou2/Button").GetComponent<Button>();

        sliderShow = transform.Find("Panel/SliderShow").GetComponent<Button>();
        slider = transform.Find("Panel/VideoSeekSlider").gameObject;
        isSliderShow = false;

    }

    void Start()
    {
        // Both play buttons share PlayMove, which uses the current movieIndex.
        play1.onClick.AddListener(PlayMove);
        play2.onClick.AddListener(PlayMove);

        //跳转到移除
        outApp.onClick.AddListener(DuanDianXuChuanManager.Instance.Close);
        closePanel.onClick.AddListener(() =>
        {
            Panel.SetActive(false);
        });

        left.onClick.AddListener(BgLeft);
        right.onClick.AddListener(BgRight);

        sliderShow.onClick.AddListener(SliderCtr);
    }
    void Update()
    {
        MyFingerDo();
        // Progress is polled and displayed every frame.
        progrerss.text = DuanDianXuChuanManager.Instance.GetShowProgress() + "%";
        // When a download started by PlayMove reaches 100%, the downloaded card's file is opened
        // 1 second later. The flag is cleared first so that this fires only once.
        if (isPlayMoive && DuanDianXuChuanManager.Instance.GetShowProgress() >= 100)
        {
            isPlayMoive = false;
            // Copied into a local so that the delayed callback opens the path captured at this
            // moment.
            string path = downloadPath;
            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1, () =>
            {
                if (Panel != null)
                {
                    Panel.SetActive(true);
                    vcr.OnOpenVideoFile(path);
                }
            }));
        }
    }

    void SliderCtr()
    {
        // The slider gets the value from before the flip, so the first press hides it because
        // isSliderShow starts false, and the next press shows it.
        slider.SetActive(isSliderShow);
        isSliderShow = !isSliderShow;
    }

    void BgLeft()
    {
        // Alternates between 0 and 1.
        movieWinIndex++;
        if (movieWinIndex >= 2)
        {
            movieWinIndex = 0;

        }
        // bg1Show gets the current preview before the step and bg2Show gets the next one. For
        // example, from index 2 bg1Show shows image3, the index wraps to 0, bg2Show shows image1
        // and the title becomes moiveName[0].
        bg1Show.sprite = bgShow[movieIndex];
        movieIndex++;
        if (movieIndex >= 3)
        {
            movieIndex = 0;
        }
        bg2Show.sprite = bgShow[movieIndex];

        ShowName(movieIndex);
        ChangeBg();
        AnimatorHelper.RefreshPlayAnimator(bgAnimator, "BG1", "New State");
    }

    void BgRight()
    {
        movieWinIndex--;

        if (movieWinIndex < 0)
        {
            movieWinIndex = 1;
        }
        // This mirrors BgLeft. bg2Show keeps the current preview, the index steps back and bg1Show
        // gets the previous one, so from 0 the index wraps to 2 and bg1Show shows image3.
        bg2Show.sprite = bgShow[movieIndex];

        movieIndex--;
        if (movieIndex < 0)
        {
            movieIndex = 2;
        }

        bg1Show.sprite = bgShow[movieIndex];
        ShowName(movieIndex);
        ChangeBg();
        AnimatorHelper.RefreshPlayAnimator(bgAnimator, "BG2", "New State");
    }

    void ShowName(int index)
    {
        // An index outside 0 to 2 leaves the title unchanged.
        switch (index)
        {
            case 0:
                name.text = moiveName[0];
                break;
            case 1:
                name.text = moiveName[1];
                break;

            case 2:
                name.text = moiveName[2];
                break;
        }
    }

    void ChangeBg()
    {
        // Each call swaps which sprite each background shows. Because isNormalBg starts false, the
        // first call restores the original assignment.
        isNormalBg = !isNormalBg;
        if (isNormalBg)
        {
            bg1Iamge.sprite = bg1;
            bg2Iamge.sprite = bg2;
        }

        else
        {
            bg1Iamge.sprite = bg2;
            bg2Iamge.sprite = bg1;
        }
    }

    /// <summary>
    /// 手势切换
    /// </summary>
    void MyFingerDo()
    {
        // The first two gesture callbacks step the carousel through BgLeft and BgRight, each
        // wrapped in DoOnce. The other five callbacks are empty.
        FingerDo(() =>
        {
            DoOnce(BgLeft);
        }, () =>
        {
            DoOnce(BgRight);
        }, () =>
        {
        }, () =>
        {
        }, () =>
        {
        }, () =>
        {
        }, () =>
        {
        });
    }

    public void PlayMove()
    {

        // The download manager is closed before the cache check, as the back button also does.
        DuanDianXuChuanManager.Instance.Close();
        // Clears the reused builder before the new path is appended.
        moviePath.Length = 0;
        // For example, movieIndex 1 gives persistentDataPath + "/ShuXueMiDu1.mp4".
        moviePath.Append(Application.persistentDataPath + "/" + baseName + movieIndex + ".mp4");
        FileInfo Info = new FileInfo(moviePath.ToString());
        if (Info.Exists)
        {
            Debug.Log("播放动画");
            if (Panel != null)
            {
                Panel.SetActive(true);
                vcr.OnOpenVideoFile(moviePath.ToString());
            }
        }
        else
        {
            Debug.Log("下载");
            // This sets the flag that Update polls to open the video when progress reaches 100.
            isPlayMoive = true;
            downloadPath = moviePath.ToString();
            // Update later opens downloadPath, which is built from the same baseName + movieIndex
            // name passed here.
            switch (movieIndex)
            {
                case 0:
                    DuanDianXuChuanManager.Instance.OnlyDown(moivePath[0], baseName + movieIndex, Application.persistentDataPath, Application.persistentDataPath, "temp", "mp4");
                    break;
                case 1:
                    DuanDianXuChuanManager.Instance.OnlyDown(moivePath[1], baseName + movieIndex, Application.persistentDataPath, Application.persistentDataPath, "temp", "mp4");
                    break;
                case 2:
                    DuanDianXuChuanManager.Instance.OnlyDown(moivePath[2], baseName + movieIndex, Application.persistentDataPath, Application.persistentDataPath, "temp", "mp4");
                    break;
                default:
                    break;
            }
        }
    }
}
