// The program's start: plays Unity's part for the PC launcher scene (its objects built with the
// real classes), runs frames, clicks the entry named on the command line and prints what is shown.
// With --scan it begins at the AR scan screen and stops at EasyAR's licence check; with --apk <panel>
// it runs the APK launcher catalogue.
using System;
using System.IO;
using System.Linq;
using EasyAR;
using EasyARSample;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The four numbered panel names. BuildLauncher makes each one twice: as a button under
    /// MainPanel/AllBtn and as a panel with a Title text directly under BG. A name clicked in Main
    /// therefore finds the button, and the "panel shown" list reports the panel.
    /// </summary>
    static readonly string[] Panels = { "ChildPanel_1", "ChildPanel_2", "ChildPanel_3", "ChildPanel_4" };

    /// <summary>
    /// Every object gets a RectTransform so that anchoredPosition3D can be set and read later.
    /// SetParent with false keeps local values rather than world ones. A null parent leaves the
    /// object at the scene root, which is why lookups can start at "Canvas/".
    /// </summary>
    static GameObject Go(string name, Transform parent)
    {
        var g = new GameObject(name);
        g.AddComponent<RectTransform>();
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    /// <summary>
    /// The caption sits on a child named Text, so FindObjectsOfType&lt;Text&gt; also lists button
    /// captions.
    /// </summary>
    static GameObject Button(string name, Transform parent, string label)
    {
        var b = Go(name, parent);
        b.AddComponent<Button>();
        Go("Text", b.transform).AddComponent<Text>().text = label;
        return b;
    }

    // the launcher scene: Canvas/ALL with the main panel's buttons, the numbered panels and the paging arrows
    static void BuildLauncher()
    {
        var canvas = Go("Canvas", null);
        canvas.AddComponent<Canvas>();
        var all = Go("ALL", canvas.transform);
        var bg = Go("BG", all.transform);
        Go("BgParent", all.transform);
        var main = Go("MainPanel", bg.transform);
        var allBtn = Go("AllBtn", main.transform);
        for (int i = 0; i < Panels.Length; i++)
        {
            Button(Panels[i], allBtn.transform, Panels[i]);
            Go("Title", Go(Panels[i], bg.transform).transform).AddComponent<Text>().text = Panels[i];
        }
        Button("Tip", main.transform, "Tip");
        Go("TipBG", bg.transform);
        // Left and Right sit under ChangeBtn, which the third lookup in Main reaches.
        var change = Go("ChangeBtn", all.transform);
        Button("Left", change.transform, "<");
        Button("Right", change.transform, ">");
        // This button is named Button, so Main reaches it only through the entry "NewBack/Button"
        // on the Canvas/ALL/ path.
        Button("Button", Go("NewBack", all.transform).transform, "Back");
        // PcScene sits on its own root object outside Canvas, so it is never among BG's children
        // that Main reports.
        new GameObject("PcScene").AddComponent<PcScene>();
    }

    // the assets the scan screen loads from Resources: the AR camera, the image target, the image-target data
    static void ScanAssets()
    {
        var startup = new GameObject("EasyAR_Startup");
        StandInEngine.AddResource("EasyAR_Startup", startup);
        startup.AddComponent<EasyARBehaviour>();
        Go("ImageTracker", startup.transform).AddComponent<ImageTrackerBehaviour>();
        Go("CameraDevice", startup.transform).AddComponent<CameraDeviceBehaviour>();
        var target = new GameObject("Target");
        StandInEngine.AddResource("AR/Target", target);
        target.AddComponent<DynamicImageTagetBehaviour>();
        // ImageTargetData.json must sit in the program's base directory; File.ReadAllText throws
        // if it is missing, which ends Scan before any scene loads.
        StandInEngine.AddResource("ImageTargetData", new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ImageTargetData.json"))));
    }

    // the scan scenes: the main one with its success sound and loading screen, the init one, the reset one
    static void ScanScenes()
    {
        // These lambdas build each scene under its name. Only ARScanMainScene is loaded here; the
        // other two load only if code in the scene loads them by name.
        StandInEngine.RegisterScene("ARScanMainScene", () =>
        {
            new GameObject("ARScanMainScene").AddComponent<ARScanMainScene>();
            // With playOnAwake off, the sound plays only when ARScanMainScene.ScanSuccessSound
            // finds this object by name.
            new GameObject("ScanSuccessSound").AddComponent<AudioSource>().playOnAwake = false;
            var canvas = Go("Canvas", null);
            var load = new GameObject("OnlyLoadAss").AddComponent<OnlyLoadAss>();
            load.downLoadProgressNumber = Go("Progress", canvas.transform).AddComponent<Text>();
            load.hintTextNoWifi = Go("Hint", canvas.transform);
            load.hintTextNoWifi.AddComponent<Text>();
        });
        StandInEngine.RegisterScene("ARScanInitScene", () => new GameObject("ARScanInitScene").AddComponent<ARScanInitScene>());
        StandInEngine.RegisterScene("AssetbundleRestScene", () => new GameObject("AssetbundleRestScene").AddComponent<AssetbundleRestScene>());
    }

    // begins at the AR scan screen; EasyAR's licence check fails as it does without a key, so no page is seen
    static int Scan()
    {
        StandInEngine.SetDataRoot(Path.Combine(Path.GetTempPath(), "ar-teaching-start"));
        // Assets and scenes are registered before LoadScene, which needs the scene name to be
        // known already.
        ScanAssets();
        ScanScenes();
        TheGlobalDataManager.jieShouShuJu = "start";
        TheGlobalDataManager.m_PicNames.AddRange(JsonDataManager.m_ImageTargetName);
        SceneManager.LoadScene("ARScanMainScene");
        StandInEngine.Run(0.4f);
        // Only log lines starting with Error or Exception are printed.
        foreach (var l in StandInEngine.Logs.Where(l => l.StartsWith("Error") || l.StartsWith("Exception"))) Console.WriteLine("log: " + l);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Lists every Text in the scene, including the progress and hint texts built for
        // OnlyLoadAss.
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine("text: " + t.text);
        return 0;
    }

    // the APK launcher catalogue: a list of panels that open and close, and the back button
    static void BuildApk()
    {
        var canvas = Go("Canvas", null);
        foreach (var n in new[] { "Fang", "Shou" })
            Go(n, Go("Jiantou", Go("BG", canvas.transform).transform).transform).AddComponent<Image>().sprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        var data = Go("Data", Go("ShowWindow", canvas.transform).transform);
        // Three panels named 0, 1 and 2 start 300 apart: y is 0, -300 and -600, and x is fixed at
        // -218. Apk prints y after the clicks to show how opening a panel moved the others.
        for (int i = 0; i < 3; i++)
        {
            var panel = Go(i.ToString(), data.transform);
            panel.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-218, -300 * i, 0);
            Go("Title", panel.transform).AddComponent<Text>().text = "Catalogue " + i;
            Go("Data", panel.transform);
            var up = Go("Up", Go("Image", panel.transform).transform);
            up.AddComponent<Image>();
            var btn = Go("Btn", up.transform);
            btn.AddComponent<Button>();
            Go(i.ToString(), btn.transform);
        }
        // The Back button is a direct child of Canvas, so the entry "Back" reaches it through the
        // second lookup in Apk.
        new GameObject("_ApkScene").AddComponent<ApkScene>().m_BackBtn = Button("Back", canvas.transform, "Back").GetComponent<Button>();
    }

    static int Apk(string[] entries)
    {
        StandInEngine.RegisterScene("ApkScene", BuildApk);
        SceneManager.LoadScene("ApkScene");
        StandInEngine.Run(0.1f);
        foreach (var entry in entries)
        {
            // An entry is first tried as a panel number, so "1" reaches
            // Canvas/ShowWindow/Data/1/Image/Up/Btn; otherwise it is tried as a path under Canvas,
            // such as "Back".
            var target = GameObject.Find("Canvas/ShowWindow/Data/" + entry + "/Image/Up/Btn") ?? GameObject.Find("Canvas/" + entry);
            // The first unknown entry exits with code 1, so later entries are not clicked and no
            // state is printed.
            if (target == null) { Console.WriteLine("no entry named " + entry); return 1; }
            StandInEngine.Click(target);
            StandInEngine.Run(0.1f);
        }
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // A panel counts as open when its Data child's own active flag is set.
        foreach (Transform p in GameObject.Find("Canvas/ShowWindow/Data").transform)
            Console.WriteLine("panel " + p.name + (p.Find("Data").gameObject.activeSelf ? " open" : " closed") + " at y " + p.GetComponent<RectTransform>().anchoredPosition3D.y);
        if (StandInEngine.QuitRequested) Console.WriteLine("application quit");
        return 0;
    }

    /// <summary>
    /// Clears engine state first. "--scan" on its own runs Scan, and "--apk" first runs Apk with
    /// the remaining arguments. Anything else, including "--scan" with more arguments, is a list of
    /// launcher entries clicked in order.
    /// </summary>
    static int Main(string[] args)
    {
        StandInEngine.Reset();
        if (args.Length == 1 && args[0] == "--scan") return Scan();
        if (args.Length > 0 && args[0] == "--apk") return Apk(args.Skip(1).ToArray());
        StandInEngine.RegisterScene("PcScene", BuildLauncher);
        SceneManager.LoadScene("PcScene");
        StandInEngine.Run(0.1f);
        foreach (var entry in args)
        {
            // Lookups are tried in order: main panel button, any path under ALL, the ChangeBtn
            // arrows, then MainPanel children such as Tip. The first match wins, so "ChildPanel_1"
            // hits the button, not the panel of the same name under BG.
            var target = GameObject.Find("Canvas/ALL/BG/MainPanel/AllBtn/" + entry) ?? GameObject.Find("Canvas/ALL/" + entry)
                ?? GameObject.Find("Canvas/ALL/ChangeBtn/" + entry) ?? GameObject.Find("Canvas/ALL/BG/MainPanel/" + entry);
            if (target == null) { Console.WriteLine("no entry named " + entry); return 1; }
            StandInEngine.Click(target);
            StandInEngine.Run(0.1f);
        }
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Names BG's direct children whose own active flag is set, in hierarchy order.
        var shown = GameObject.Find("Canvas/ALL/BG").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
        Console.WriteLine("panel shown: " + string.Join(", ", shown));
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine("text: " + t.text);
        if (StandInEngine.QuitRequested) Console.WriteLine("application quit");
        return 0;
    }
}
