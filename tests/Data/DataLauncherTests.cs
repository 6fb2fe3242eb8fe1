/*
 * Tests of launcher buttons that load a course bundle's scene behind LoadingScene, and of the APK
 * catalogue that opens one panel at a time. Item builds a button labelled with the bundle name,
 * holding a JianSheZhong child and a LoadAssetbundleBtnItem that carries the bundle name and
 * whether it can be used. Shown reads the Android progress text of whatever loading canvas is
 * current. The timed assertions follow the loading screen from its first percentage to the course
 * scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataLauncherTests : DataTest
{
    /// <summary>
    /// Looked up on every read, so it finds the canvas of the currently loaded scene.
    /// </summary>
    static Text Shown { get { return GameObject.Find("CanvasLaod/BG/Android/ProgressText").GetComponent<Text>(); } }

    static GameObject Item(string bundle, bool usable)
    {
        var item = Button(bundle, Go("List").transform).gameObject;
        Text("Text", item.transform, bundle);
        Go("JianSheZhong", item.transform);
        var btn = Add<LoadAssetbundleBtnItem>(item.gameObject);
        btn.m_AssetbundleName = bundle;
        btn.m_IsCanUse = usable;
        return item;
    }

    [Fact]
    public void A3_04_ALauncherButtonLoadsItsBundleSceneBehindTheLoadingScreen()
    {
        StandInEngine.RegisterScene("LoadingScene", LoadingCanvas);
        CourseScene("BYWLMainScene");
        // The bundle lies under streamingAssets/AN and lists BYWLMainScene.
        Bundle(Path.Combine(Application.streamingAssetsPath, "AN"), "BYWLMainScene.assetbundle", "BYWLMainScene");
        var item = Item("BYWLMainScene", true);
        StandInEngine.Step();
        // A usable item gets the blue label (0.2, 0.3, 0.9) and its JianSheZhong child hidden. An
        // unusable one is grey at 0.6.
        Assert.Equal(new Color(0.2f, 0.3f, 0.9f, 1), item.transform.Find("Text").GetComponent<Text>().color);
        Assert.False(item.transform.Find("JianSheZhong").gameObject.activeSelf);

        StandInEngine.Click(item);
        // Timeline: at 0.12 s the loading scene shows 5%. At 0.16 s it shows 82%, with the slider
        // at 0.82 and the PC panel hidden. At 0.56 s the course scene is active at 100% with Black
        // shown. After a further 2.1 s the loader object is gone.
        StandInEngine.Run(0.12f);
        Assert.Equal("LoadingScene", Scene);
        Assert.Equal("正在加载：5%", Shown.text);
        StandInEngine.Run(0.04f);
        Assert.Equal("正在加载：82%", Shown.text);
        // The xUnit precision argument rounds both values to 3 decimal places.
        Assert.Equal(0.82f, GameObject.Find("CanvasLaod/BG/Android/Slider").GetComponent<Slider>().value, 3);
        Assert.False(GameObject.Find("CanvasLaod/BG").transform.Find("PC").gameObject.activeSelf);
        StandInEngine.Run(0.4f);
        Assert.Equal("BYWLMainScene", Scene);
        Assert.Equal("正在加载：100%", Shown.text);
        Assert.True(GameObject.Find("CanvasLaod/Black").activeSelf);
        StandInEngine.Run(2.1f);
        Assert.Null(GameObject.Find("_LoadingAssetbundleScene1"));
        NoExceptions();
    }

    [Fact]
    public void A3_04_AnUnusableItemOrAMissingBundleGoesNowhere()
    {
        StandInEngine.RegisterScene("LoadingScene", LoadingCanvas);
        var unusable = Item("BYCJMainScene", false);
        var missing = Item("BYMDMainScene", true);
        StandInEngine.Step();
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1), unusable.transform.Find("Text").GetComponent<Text>().color);
        StandInEngine.Click(unusable);
        Assert.Equal("", Scene);

        StandInEngine.Click(missing);
        // With no bundle file on disk, the loading scene stays at 5% even after a full second.
        StandInEngine.Run(1);
        Assert.Equal("LoadingScene", Scene);
        Assert.Equal("正在加载：5%", Shown.text);
        NoExceptions();
    }

    static float Y(GameObject g) { return g.GetComponent<RectTransform>().anchoredPosition3D.y; }

    [Fact]
    public void A0_17_TheApkCatalogueOpensOnePanelAtATimeAndLaysOutTheRest()
    {
        var canvas = Go("Canvas");
        var sprites = new[] { "Fang", "Shou" }.Select(n =>
        {
            var img = Add<Image>(At(canvas, "BG/Jiantou/" + n));
            return img.sprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        }).ToArray();
        var data = At(canvas, "ShowWindow/Data");
        Add<RectTransform>(data);
        var panels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            panels[i] = Go(i.ToString(), data.transform);
            // The panels start at y 0, -400 and -700.
            Add<RectTransform>(panels[i]).anchoredPosition3D = new Vector3(-218, new[] { 0, -400, -700 }[i], 0);
            Go("Data", panels[i].transform);
            Add<Image>(At(panels[i], "Image/Up"));
            Go(i.ToString(), Button("Btn", At(panels[i], "Image/Up").transform).transform);
        }
        var apk = Add<ApkScene>(Go("_ApkScene"));
        apk.m_BackBtn = Button("Back", canvas.transform);
        StandInEngine.Step();

        // After start, only panel 0's data is open, panel 2 moves from -700 to -515, panel 0's
        // header shows the second sprite, and the data area is 720 by 1096.
        Assert.Equal(1, ArPcApkCtrl.State);
        Assert.Equal(new[] { true, false, false }, panels.Select(p => p.transform.Find("Data").gameObject.activeSelf));
        Assert.Equal(new[] { 0f, -400f, -515f }, panels.Select(Y));
        Assert.Same(sprites[1], panels[0].transform.Find("Image/Up").GetComponent<Image>().sprite);
        Assert.Equal(new Vector2(720, 1096), data.GetComponent<RectTransform>().sizeDelta);

        // Opening panel 1 sets runingState to 1, restores the starting positions, and makes the
        // data area 720 by 1100.
        StandInEngine.Click(panels[1].transform.Find("Image/Up/Btn").gameObject);
        Assert.Equal(1, ApkScene.runingState);
        Assert.Equal(new[] { 0f, -400f, -700f }, panels.Select(Y));
        Assert.Equal(new Vector2(720, 1100), data.GetComponent<RectTransform>().sizeDelta);
        // Closing panel 0 hides its data, swaps back to the first sprite, and lifts panels 1 and 2
        // by 285 each: -400 becomes -115 and -700 becomes -415.
        StandInEngine.Click(panels[0].transform.Find("Image/Up/Btn").gameObject);
        Assert.False(panels[0].transform.Find("Data").gameObject.activeSelf);
        Assert.Same(sprites[0], panels[0].transform.Find("Image/Up").GetComponent<Image>().sprite);
        Assert.Equal(new[] { 0f, -115f, -415f }, panels.Select(Y));

        StandInEngine.Click(apk.m_BackBtn.gameObject);
        Assert.True(StandInEngine.QuitRequested);
        NoExceptions();
    }
}
