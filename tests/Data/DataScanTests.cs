/*
 * Scan-screen scenarios. StandInTracker finds or loses printed pages, and the tests check which
 * course or video follows, how bundles on disk are entered, and where the exit and back buttons
 * lead. Bundle files are written before the action that needs them, so each test can check the
 * missing case first and then the present one. The reset scene and the loading counter are covered
 * as well. Every test starts from the statics that DataTest's constructor resets.
 */
using System.IO;
using System.Linq;
using EasyAR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DataScanTests : DataTest
{
    [Fact]
    public void A3_01_AScannedPageHandsItsCourseOn()
    {
        StartScan("BYWL", "MP4_JiSuanJiZuZhuang_9");
        // Building AR is expected to log an error here, which is why the test checks for
        // exceptions only.
        Assert.True(Logged("Error: fail to build AR"));
        // The two page names produce two children under AllDataPicture.
        Assert.Equal(2, GameObject.Find("AllData/AllDataPicture").transform.childCount);

        Assert.Equal(1, StandInTracker.Found("BYWL"));
        // Finding a course page sets the down name and scene name to the page name, and the data
        // name to its lower-case form.
        Assert.Equal(new[] { "BYWL", "bywl", "BYWL" }, new[] { GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName });
        Assert.Equal("BYWL", TheGlobalDataManager.PicName);
        Assert.True(ARScanMainScene.GetIsDownAssetbundle());
        Assert.True(GameObject.Find("ScanSuccessSound").GetComponent<AudioSource>().isPlaying);
        // A video page found after a course page leaves PicName on the course.
        StandInTracker.Found("MP4_JiSuanJiZuZhuang_9");
        Assert.Equal("BYWL", TheGlobalDataManager.PicName);
        NoExceptions();
    }

    [Fact]
    public void A3_01_AVideoPageGoesBackToTheInitSceneAndPlaysItsVideo()
    {
        StartScan("MP4_JiSuanJiZuZhuang_9");
        StandInTracker.Found("MP4_JiSuanJiZuZhuang_9");
        StandInEngine.Run(0.1f);
        Assert.Equal("ARScanInitScene", Scene);
        // With no video file, a missing-video message is logged and ScanText is hidden.
        Assert.True(Logged("视频不存在："));
        Assert.False(GameObject.Find("Canvas").transform.Find("ScanText").gameObject.activeSelf);

        File.WriteAllText(Path.Combine(Application.persistentDataPath, "MP4_JiSuanJiZuZhuang_9.mp4"), "video");
        // The page is lost and found again so that the video page is handled once more, now with
        // the file present.
        StandInTracker.Lost("MP4_JiSuanJiZuZhuang_9");
        StandInTracker.Found("MP4_JiSuanJiZuZhuang_9");
        StandInEngine.Run(0.1f);
        Assert.True(Logged("播放的影片的位置的是：" + Path.Combine(Application.persistentDataPath, "MP4_JiSuanJiZuZhuang_9.mp4")));
        NoExceptions();
    }

    [Fact]
    public void A3_02_TheLoadingScreenEntersTheScannedCourseFromItsBundle()
    {
        StartScan("BYWL#2");
        CourseScene("BYWLMainScene");
        StandInTracker.Found("BYWL#2");
        StandInEngine.Step();
        // Without bywl.assetbundle the hint shows the missing-resource text, both after one step
        // and after 0.1 s, and the scan scene stays active.
        Assert.Equal("资源不存在！", hint.text);
        StandInEngine.Run(0.1f);
        Assert.Equal("资源不存在！", hint.text);
        Assert.Equal("ARScanMainScene", Scene);

        Bundle(Application.persistentDataPath, "bycj.assetbundle", "BYCJMainScene");
        // This bundle lists BYCJMainScene, which was never registered, so loading it shows the
        // missing-scene hint.
        EnterUnityHelper.DataDo("BYCJ");
        StandInEngine.Run(0.1f);
        Assert.Equal("场景不存在！", hint.text);

        Bundle(Application.persistentDataPath, "bywl.assetbundle", "BYWLMainScene");
        // The page name with its #2 suffix still reaches bywl.assetbundle, and the scene state
        // becomes MainScene.
        EnterUnityHelper.DataDo("BYWL#2");
        StandInEngine.Run(0.1f);
        Assert.Equal("BYWLMainScene", Scene);
        Assert.Equal(EnumDefine.SceneState.MainScene, EnumDefine.GetSceneState());
        NoExceptions();
    }

    [Fact]
    public void A3_03_TheBmobLoaderEntersTheCourseOfItsBundle()
    {
        BmobDataBaseHelper.courseName = "bywl";
        BmobDataBaseHelper.sceneName = "BYWLMainScene";
        CourseScene("BYWLMainScene");
        Add<LoadingController>(Add<Image>(Go("Loading")).gameObject);
        // The first controller runs with no bundle on disk: the course name stays empty and the
        // scene is not entered. The second runs after Bundle writes the file.
        StandInEngine.Run(0.1f);
        Assert.Equal("", GlobalData.theOneCuorseName);
        Assert.NotEqual("BYWLMainScene", Scene);

        Bundle(Application.persistentDataPath, "bywl.assetbundle", "BYWLMainScene");
        Add<LoadingController>(Add<Image>(Go("Loading")).gameObject);
        StandInEngine.Run(0.1f);
        Assert.Equal("bywl", GlobalData.theOneCuorseName);
        Assert.True(GlobalData.BYWLisLoad);
        Assert.Equal("BYWLMainScene", Scene);
        NoExceptions();
    }

    // a course scene with its exit button, as the course's canvas holds it
    static void CourseWithExit(string name)
    {
        StandInEngine.RegisterScene(name, () => Add<ResetSceneButton>(Button("Exit", Go("Canvas").transform).gameObject));
    }

    static void Exit()
    {
        StandInEngine.Step();
        StandInEngine.Click(GameObject.Find("Canvas/Exit"));
    }

    [Fact]
    public void A4_12_TheExitButtonGoesBackToTheScanScreenItCameFrom()
    {
        StartScan("BYWL");
        CourseWithExit("BYWLMainScene");
        Bundle(Application.persistentDataPath, "bywl.assetbundle", "BYWLMainScene");
        StandInTracker.Found("BYWL");
        StandInEngine.Step();
        Assert.Equal("BYWLMainScene", Scene);
        // Leaving a course opened from the scan main scene passes through AssetbundleRestScene and
        // arrives back one step later.
        Exit();
        Assert.Equal("AssetbundleRestScene", Scene);
        StandInEngine.Step();
        Assert.Equal("ARScanMainScene", Scene);

        SceneManager.LoadScene("ARScanInitScene");
        StandInEngine.Step();
        SceneManager.LoadScene("BYWLMainScene");
        // Leaving a course opened from the init scene returns to it with ScanText shown.
        Exit();
        StandInEngine.Run(0.1f);
        Assert.Equal("ARScanInitScene", Scene);
        Assert.True(GameObject.Find("Canvas/ScanText").activeSelf);

        // Once the state is set back to Test, the exit button requests quit instead of loading a
        // scene.
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        SceneManager.LoadScene("BYWLMainScene");
        Exit();
        Assert.True(StandInEngine.QuitRequested);
        NoExceptions();
    }

    [Fact]
    public void A4_12_TheScanScreensBackButtonCoversTheScreenWhileTheInitSceneLoads()
    {
        StartScan("BYWL");
        var overlay = Go("AROverlay");
        // The overlay survives the scene load, so the back button and ZheZhao can still be checked
        // in the init scene. ZheZhao stays shown until 3 s have passed.
        Object.DontDestroyOnLoad(overlay);
        var back = Add<ScanBackBtn>(Button("Back", overlay.transform).gameObject);
        back.m_ZheZhao = Go("ZheZhao", overlay.transform, false);
        StandInEngine.Step();
        StandInEngine.Click(back.gameObject);
        StandInEngine.Step();
        Assert.Equal("ARScanInitScene", Scene);
        Assert.True(back.m_ZheZhao.activeSelf);
        StandInEngine.Run(3);
        Assert.False(back.m_ZheZhao.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A4_13_TheFurtherReadingButtonReturnsToFurtherReading()
    {
        StandInEngine.RegisterScene("FurtherReading", null);
        var button = Add<WEN_WL_TuoZhanYueDu_RetunButton>(Button("Return", Go("Canvas").transform).gameObject);
        StandInEngine.Step();
        StandInEngine.Click(button.gameObject);
        // The return button loads the scene without needing a step.
        Assert.Equal("FurtherReading", Scene);
    }

    [Fact]
    public void A2_19_TheResetSceneCleansThenLoadsTheNextScene()
    {
        ScanScenes();
        CourseScene("BYWLMainScene");
        StandInEngine.RegisterScene("LoadingScene", LoadingCanvas);
        LoadingAssetbundleScene.LoadAssetbundle(Path.Combine(Application.streamingAssetsPath, "AN", "BYCJ.assetbundle"), "BYCJMainScene");
        StandInEngine.Run(0.2f);
        // Passing true routes through AssetbundleRestScene, which reaches the target one step
        // later. Passing false loads the target at once.
        ResetScene.LoadLevel("BYWLMainScene", true);
        Assert.Equal("AssetbundleRestScene", Scene);
        StandInEngine.Step();
        Assert.Equal("BYWLMainScene", Scene);
        ResetScene.LoadLevel("ARScanInitScene", false);
        Assert.Equal("ARScanInitScene", Scene);
        NoExceptions();
    }

    [Fact]
    public void A2_19_TheLoadingCounterCountsUpThenEntersTheThirdScene()
    {
        StandInEngine.RegisterScene("Logo", null);
        StandInEngine.RegisterScene("Loading", () => Add<AsyEnterSceneHelper>(Go("Loading")).m_Text = Text("Number", Go("Canvas").transform));
        CourseScene("ARScanMainScene");
        SceneManager.LoadScene("Loading");
        var number = GameObject.Find("Canvas/Number").GetComponent<Text>();
        var shown = new System.Collections.Generic.List<string>();
        // The loop is capped at 100 steps, so a counter that never finishes fails the test instead
        // of hanging it.
        while (Scene == "Loading" && shown.Count < 100) { StandInEngine.Step(); shown.Add(number.text); }
        // The first sample is skipped. The next ten must show exactly this sequence, including the
        // jump from 9 to 82.
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "9", "82", "83" }, shown.Skip(1).Take(10));
        Assert.Equal("100", shown.Last());
        Assert.Equal("ARScanMainScene", Scene);
    }
}
