/*
 * Base of the course-data tests. Its constructor puts many static fields back to fixed starting
 * values, because statics keep their values from one test to the next. The helpers register scan,
 * reset, loading and course scenes with StandInEngine, add the resources the scan screen loads,
 * and write bundle files that list scene names. StartScan needs the assets and scenes in place,
 * then the data flag and page names, before it loads ARScanMainScene.
 */
using System;
using System.IO;
using System.Linq;
using EasyAR;
using EasyARSample;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scan screen, course scenes and stores that the course-data jobs share; statics of src reset.
public abstract class DataTest : SceneTest
{
    protected DataTest()
    {
        TheGlobalDataManager.jieShouShuJu = "";
        TheGlobalDataManager.m_PicNames.Clear();
        TheGlobalDataManager.PicName = TheGlobalDataManager.matchPicName = "";
        GlobalData.theOneCuorseName = "";
        GlobalData.BYWLisLoad = false;
        ARScanMainScene.SetIsDownAssetbundle(false);
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        ARScanInitScene.SetSendState(1);
        ARScanInitScene.OutShowText();
        DynamicImageTagetBehaviour.SetLoading(true);
        BmobHelper.IsDownload = false;
        BmobHelper.DownCourse = BmobHelper.URL = "";
        // The bmob store folder is placed under the persistent data path.
        cn.bmob.api.BmobUnity.StoreFolder = Path.Combine(Application.persistentDataPath, "bmob");
        ShuXunDownAss.m_IsDownNextStart = true;
        ArPcApkCtrl.State = 1;
        ApkScene.runingState = 0;
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static bool Logged(string start) { return StandInEngine.Logs.Any(l => l.StartsWith(start)); }
    /// <summary>
    /// The failure message lists every exception line, one per row.
    /// </summary>
    protected static void NoExceptions() { var e = StandInEngine.Logs.Where(l => l.StartsWith("Exception")).ToArray(); Assert.True(e.Length == 0, string.Join("\n", e)); }

    protected static string RepoFile(string path)
    {
        // The search walks up from the test binaries' folder through each parent, and throws
        // FileNotFoundException if no folder holds the path.
        for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (File.Exists(Path.Combine(d.FullName, path))) return Path.Combine(d.FullName, path);
        throw new FileNotFoundException(path);
    }

    // the assets the scan screen loads: "EasyAR_Startup" (camera, tracker), "AR/Target", the image-target data
    protected static void ScanAssets()
    {
        var startup = new GameObject("EasyAR_Startup");
        StandInEngine.AddResource("EasyAR_Startup", startup);
        startup.AddComponent<EasyARBehaviour>();
        Go("ImageTracker", startup.transform).AddComponent<ImageTrackerBehaviour>();
        Go("CameraDevice", startup.transform).AddComponent<CameraDeviceBehaviour>();
        var target = new GameObject("Target");
        StandInEngine.AddResource("AR/Target", target);
        target.AddComponent<DynamicImageTagetBehaviour>();
        // The image-target data is read from src/Resources in the repository.
        StandInEngine.AddResource("ImageTargetData", new TextAsset(File.ReadAllText(RepoFile("src/Resources/ImageTargetData.json"))));
    }

    // the scan scenes (the main one holds the loading screen) and the reset scene
    protected static Text hint, progress;
    /// <summary>
    /// hint and progress are reassigned each time ARScanMainScene is built, so they point at the
    /// texts of the latest load.
    /// </summary>
    protected static void ScanScenes()
    {
        StandInEngine.RegisterScene("ARScanMainScene", () =>
        {
            Add<ARScanMainScene>(Go("ARScanMainScene"));
            var sound = Add<AudioSource>(Go("ScanSuccessSound"));
            sound.playOnAwake = false;
            // The clip is 44100 samples at 44100 Hz, so it lasts one second.
            sound.clip = AudioClip.Create("ok", 44100, 1, 44100, false);
            var canvas = Go("Canvas");
            var load = Add<OnlyLoadAss>(Go("OnlyLoadAss"));
            load.downLoadProgressNumber = progress = Text("Progress", canvas.transform);
            hint = Text("HintTextNoWifi", canvas.transform);
            load.hintTextNoWifi = hint.gameObject;
        });
        StandInEngine.RegisterScene("ARScanInitScene", () => Add<ARScanInitScene>(Go("ARScanInitScene")).m_ShowText = Text("ScanText", Go("Canvas").transform, "请扫描"));
        StandInEngine.RegisterScene("AssetbundleRestScene", () => Add<AssetbundleRestScene>(Go("AssetbundleRestScene")));
    }

    // the loading scene's canvas: one panel per platform, and the script object
    protected static void LoadingCanvas()
    {
        var bg = At(Go("CanvasLaod"), "BG");
        foreach (var panel in new[] { "Android", "PC" }) Text("ProgressText", At(bg, panel).transform);
        Add<Slider>(At(bg, "Android/Slider"));
        Add<Scrollbar>(At(bg, "PC/ProgerssBar"));
        Text("Text", At(bg, "PCSceneV1/Di").transform);
        Add<Slider>(At(bg, "PCSceneV1/Di/Slider"));
        // Black is found by name, so it must come after CanvasLaod exists.
        Go("Black", GameObject.Find("CanvasLaod").transform);
        Add<LoadingAssetbundleScene>(Go("_LoadingAssetbundleScene1"));
    }

    // a course scene, as a course bundle holds it: its art is only a placeholder here
    protected static void CourseScene(string name) { StandInEngine.RegisterScene(name, () => Go(name + "Root")); }

    // a course bundle on disk, as a download leaves it: the list of the scene names it holds
    protected static void Bundle(string folder, string file, params string[] scenes)
    {
        Directory.CreateDirectory(folder);
        // One line per scene, with .unity appended: "BYWLMainScene" is written as
        // "BYWLMainScene.unity".
        File.WriteAllLines(Path.Combine(folder, file), scenes.Select(s => s + ".unity"));
    }

    protected static void StartScan(params string[] pages)
    {
        ScanAssets();
        ScanScenes();
        // The data flag and page names must be set before the scene loads.
        TheGlobalDataManager.jieShouShuJu = "1";
        TheGlobalDataManager.m_PicNames.AddRange(pages);
        SceneManager.LoadScene("ARScanMainScene");
        // The 0.1 s run lets the loaded scene start before the test acts.
        StandInEngine.Run(0.1f);
    }
}
