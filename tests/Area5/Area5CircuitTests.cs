/*
 * Drives four electrics lesson components and checks the animator states, shown objects, toggle
 * tints and caption text each one is expected to produce over simulated time. The builders give
 * each scene the same layout: a MainCamera-tagged camera at field of view 50 and collider boxes
 * five units along z. Tap presses and releases the mouse over a point on that plane. Toggle tints
 * are read as alpha, 1 for the chosen case and 0.3 for the other.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The electrics pages: motor wiring, worked example 10-1, the PN junction and the RC circuit. The
// switch is a 3D box named "KaiGuan" in front of the main camera, tapped with the mouse.
public class Area5CircuitTests : SceneTest
{
    static bool IsIn(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    internal static Camera MainCamera(Transform parent = null)
    {
        var cam = Go("Main Camera", parent);
        cam.tag = "MainCamera";
        var c = cam.AddComponent<Camera>();
        // The 50 here is the start value that the PN scene is later expected to change to 30.
        c.fieldOfView = 50;
        return c;
    }

    internal static GameObject Box(string name, Transform parent = null, float x = 0)
    {
        var g = Go(name, parent);
        // Position is set in world space, so a box ends at (x, 0, 5) whatever its parent.
        g.transform.position = new Vector3(x, 0, 5);
        g.AddComponent<BoxCollider>();
        return g;
    }

    // a mouse press and release on the screen point in front of the world point
    internal static void Tap(Vector3 at = default(Vector3))
    {
        // The 5 on z puts the tapped point on the box plane, so the default argument taps a box at
        // x = 0. The mouse z is cleared to a plain screen point, and a Step on each edge lets the
        // press and the release be seen in separate frames.
        var p = Camera.main.WorldToScreenPoint(at + new Vector3(0, 0, 5));
        StandInEngine.SetMousePosition(new Vector3(p.x, p.y, 0));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Step();
    }

    static Toggle Toggle(string name, Transform parent, ToggleGroup group, bool on)
    {
        var t = Go(name, parent).AddComponent<Toggle>();
        // An Image is set as targetGraphic so the tests can read the toggle's tint alpha.
        t.targetGraphic = t.gameObject.AddComponent<Image>();
        t.group = group;
        t.isOn = on;
        return t;
    }

    [Fact]
    public void A5_08_MotorSwitchRunsTheWiringChosenByTheToggles()
    {
        MainCamera();
        Box("KaiGuan");
        var group = Go("Canvas").AddComponent<ToggleGroup>();
        var go = Go("FaDongJi", null, false);
        var m = go.AddComponent<ar_fadongjiysanjiaolianjiehanjie_2018_1_29>();
        m.m_DianLiuBiaoTiShi = Go("Hint", null, false);
        m.m_QieHuan = new[] { Toggle("San", group.transform, group, true), Toggle("Y", group.transform, group, false) };
        Area5LessonTests.Auto(m);
        go.SetActive(true);
        StandInEngine.Step();

        // The first tap starts the star wiring chosen by the toggle that is on and shows the
        // current hint.
        Tap();
        Assert.True(m.m_DianLiuBiaoTiShi.activeSelf);
        Assert.True(IsIn(m.m_MainAnimator, "Fadongji_San"));
        Assert.True(IsIn(m.m_FaDongJiZhuan, "FaDongJiZuan"));
        // A second tap right after the first is expected to change nothing.
        Tap();
        Assert.True(m.m_DianLiuBiaoTiShi.activeSelf);
        StandInEngine.Run(1f);
        // A tap one second later stops the motor, hides the hint and returns both animators to
        // their idle states.
        Tap();
        Assert.False(m.m_DianLiuBiaoTiShi.activeSelf);
        Assert.True(IsIn(m.m_MainAnimator, "MainAnimator_FaDongJi"));
        Assert.True(IsIn(m.m_FaDongJiZhuan, "New State"));
        StandInEngine.Run(1f);
        // A tap three units to the side misses the switch, so the motor stays stopped.
        Tap(new Vector3(3, 0, 0));
        Assert.False(m.m_DianLiuBiaoTiShi.activeSelf);

        Tap();
        // Choosing Y while the motor runs switches the state, hides the hint and moves the full
        // tint to the Y toggle.
        StandInEngine.Click(m.m_QieHuan[1].gameObject);
        Assert.Equal(ar_fadongjiysanjiaolianjiehanjie_2018_1_29.State.Y, m.m_State);
        Assert.False(m.m_DianLiuBiaoTiShi.activeSelf);
        Assert.Equal(1f, m.m_QieHuan[1].targetGraphic.color.a);
        Assert.Equal(0.3f, m.m_QieHuan[0].targetGraphic.color.a);
        StandInEngine.Run(1f);
        Tap();
        Assert.True(IsIn(m.m_MainAnimator, "Fadongji_Do"));
        Assert.True(IsIn(m.m_FaDongJiZhuan, "FaDongJiZuan"));
        // Switching back to San while the Y wiring runs returns the main animator to its idle
        // state.
        StandInEngine.Click(m.m_QieHuan[0].gameObject);
        Assert.Equal(ar_fadongjiysanjiaolianjiehanjie_2018_1_29.State.San, m.m_State);
        Assert.True(IsIn(m.m_MainAnimator, "MainAnimator_FaDongJi"));
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_11_ExampleTogglesShowTheirCircuitAndSound()
    {
        var go = Go("LiTi", null, false);
        var l = go.AddComponent<ar_liti10_1_2018_1_30>();
        l.m_ShowObj = new[] { Go("Show0", null, false), Go("Show1", null, false) };
        l.m_Sound = new[] { Go("Sound0", null, false), Go("Sound1", null, false) };
        var p1 = Go("U1").AddComponent<Image>();
        var p2 = Go("U2").AddComponent<Image>();
        l.m_USU0_1 = Go("Toggle", p1.transform).AddComponent<Toggle>();
        l.m_USU0_2 = Go("Toggle", p2.transform).AddComponent<Toggle>();
        l.m_USU0_1.isOn = l.m_USU0_2.isOn = false;
        go.SetActive(true);
        StandInEngine.Step();

        // The toggles share no group, and the tint goes to each toggle's parent Image.
        StandInEngine.Click(l.m_USU0_1.gameObject);
        Assert.True(l.m_ShowObj[0].activeSelf);
        Assert.True(l.m_Sound[0].activeSelf);
        Assert.Equal(1f, p1.color.a);
        StandInEngine.Click(l.m_USU0_2.gameObject);
        Assert.False(l.m_ShowObj[0].activeSelf);
        Assert.True(l.m_ShowObj[1].activeSelf);
        Assert.True(l.m_Sound[1].activeSelf);
        // A second click on the first toggle turns its sound off and dims its parent to 0.3 but
        // leaves Show1 up.
        StandInEngine.Click(l.m_USU0_1.gameObject);
        Assert.False(l.m_Sound[0].activeSelf);
        Assert.Equal(0.3f, p1.color.a);
        Assert.True(l.m_ShowObj[1].activeSelf);
        // The component is also expected to turn the screen to LandscapeLeft.
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }

    static GameObject PnScene()
    {
        var root = Go("PN", null, false);
        // The PN scene is one inactive root holding an Animator for the movies, three image
        // buttons with a child Button each, a caption Text, the switch box and battery with
        // Animators, two tips and a camera under CameraFinger. The component is added last and the
        // root activated once everything exists.
        root.AddComponent<Animator>();
        foreach (var b in new[] { "UI/Canvas/Zheng", "UI/Canvas/Fan", "UI/Canvas/BackState" })
        {
            At(root, b).AddComponent<Image>();
            Button("Button", At(root, b).transform);
        }
        At(root, "UI/Canvas/Back");
        Text("Text", At(root, "UI/Canvas/ShowTextBG").transform);
        var kaiguan = Box("KaiGuan", At(root, "UI/Model").transform);
        kaiguan.AddComponent<Animator>();
        At(root, "UI/Model/DianChi").AddComponent<Animator>();
        At(root, "UI/Model/Tip1");
        At(root, "UI/Canvas/Tip2");
        MainCamera(At(root, "OBJ/CameraFinger").transform);
        At(root, "OBJ/Main Camera");
        // One sound object per movie is placed under SoundManager, which the test reads by name.
        foreach (var s in new[] { "Zheng", "Fu" }) Area5LessonTests.Sound(s, At(root, "SoundManager").transform, 50);
        root.AddComponent<ar_pndanxiangdaodian_2018_1_29>();
        root.SetActive(true);
        return root;
    }

    /// <summary>
    /// Transform.Find returns null for a missing path, so a wrong path fails here with a null
    /// reference.
    /// </summary>
    static GameObject Find(GameObject root, string path) { return root.transform.Find(path).gameObject; }

    [Fact]
    public void A5_16_PnJunctionRunsTheForwardAndReverseMovies()
    {
        var root = PnScene();
        var text = Find(root, "UI/Canvas/ShowTextBG/Text").GetComponent<Text>();
        var main = root.GetComponent<Animator>();
        // After start-up the Zheng choice is expected to be active, with its button at full tint
        // and Tip1 shown.
        StandInEngine.Run(1.2f);
        Assert.True(Find(root, "UI/Model/Tip1").activeSelf);
        Assert.False(Find(root, "UI/Canvas/BackState").activeSelf);
        Assert.Equal(1f, Find(root, "UI/Canvas/Zheng").GetComponent<Image>().color.a);
        Assert.Equal(0.3f, Find(root, "UI/Canvas/Fan").GetComponent<Image>().color.a);

        // Tapping the switch swaps the tips and starts the switch animation.
        Tap();
        Assert.False(Find(root, "UI/Model/Tip1").activeSelf);
        Assert.True(Find(root, "UI/Canvas/Tip2").activeSelf);
        Assert.True(IsIn(Find(root, "UI/Model/KaiGuan").GetComponent<Animator>(), "KaiGuan"));
        StandInEngine.Run(1f);
        Assert.True(Find(root, "UI/Canvas/ShowTextBG").activeSelf);
        // The switch collider is disabled for the running movie, so taps cannot restart it.
        Assert.False(Find(root, "UI/Model/KaiGuan").GetComponent<BoxCollider>().enabled);
        Assert.True(Find(root, "UI/Canvas/BackState").activeSelf);
        Assert.False(Find(root, "UI/Canvas/Back").activeSelf);
        // About two seconds after the tap the camera has zoomed to 30 and the MovieZheng movie,
        // its sound and its first caption have started.
        StandInEngine.Run(1f);
        Assert.Equal(30f, Camera.main.fieldOfView);
        Assert.True(Find(root, "SoundManager/Zheng").activeSelf);
        Assert.True(IsIn(main, "MovieZheng"));
        Assert.StartsWith("PN结外加正向偏置电压", text.text);
        // The captions change at set times from the movie's start: the second after 12.1 s more,
        // the third after a further 33 s.
        StandInEngine.Run(12.1f);
        Assert.StartsWith("电源的负极", text.text);
        StandInEngine.Run(33f);
        Assert.StartsWith("从而形成正向电流", text.text);

        // BackState stops the run: sound off, captions hidden, the switch collider back on and
        // both animators reset.
        StandInEngine.Click(Find(root, "UI/Canvas/BackState/Button"));
        Assert.False(Find(root, "SoundManager/Zheng").activeSelf);
        Assert.False(Find(root, "UI/Canvas/ShowTextBG").activeSelf);
        Assert.True(Find(root, "UI/Model/KaiGuan").GetComponent<BoxCollider>().enabled);
        Assert.True(IsIn(Find(root, "UI/Model/KaiGuan").GetComponent<Animator>(), "StopKaiGuan"));
        Assert.True(Find(root, "UI/Canvas/Back").activeSelf);
        Assert.True(IsIn(main, "New State"));

        var battery = Find(root, "UI/Model/DianChi").GetComponent<Animator>();
        StandInEngine.Click(Find(root, "UI/Canvas/Fan/Button"));
        Assert.True(IsIn(battery, "DianChiFu"));
        Assert.Equal(1f, Find(root, "UI/Canvas/Fan").GetComponent<Image>().color.a);
        StandInEngine.Run(0.5f);
        // A repeat click on the chosen button does not restart the battery animation, which is
        // already past 0.4 of its length.
        StandInEngine.Click(Find(root, "UI/Canvas/Fan/Button"));
        Assert.True(battery.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.4f);
        StandInEngine.Run(0.6f);
        // The tap after choosing Fan runs the MovieFu movie with its own sound and captions in
        // place of the Zheng ones.
        Tap();
        StandInEngine.Run(2f);
        Assert.True(Find(root, "SoundManager/Fu").activeSelf);
        Assert.False(Find(root, "SoundManager/Zheng").activeSelf);
        Assert.True(IsIn(main, "MovieFu"));
        Assert.StartsWith("PN结外加反向偏置电压", text.text);
        StandInEngine.Run(10.1f);
        Assert.StartsWith("外部电源的正极", text.text);

        // Choosing Zheng mid-movie hides the captions and stops their timer, so 20 s later the
        // caption has not moved on.
        StandInEngine.Click(Find(root, "UI/Canvas/Zheng/Button"));
        Assert.True(IsIn(battery, "DianChiZheng"));
        Assert.False(Find(root, "UI/Canvas/ShowTextBG").activeSelf);
        StandInEngine.Run(20f);
        Assert.StartsWith("外部电源的正极", text.text);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_17_RcSwitchPlaysTheMetersForTheChosenCase()
    {
        MainCamera();
        Box("KaiGuan");
        var group = Go("Canvas").AddComponent<ToggleGroup>();
        var go = Go("RC", null, false);
        var r = go.AddComponent<ar_rcdianluquanxiangying_2018_1_29>();
        var p1 = Go("U1", group.transform).AddComponent<Image>();
        var p2 = Go("U2", group.transform).AddComponent<Image>();
        r.m_USU0_1 = Toggle("Toggle", p1.transform, group, true);
        r.m_USU0_2 = Toggle("Toggle", p2.transform, group, false);
        r.m_AllLine = new[] { Go("Line0"), Go("Line1", null, false), Go("Line2") };
        r.m_YaAni = new[] { Go("Ya").AddComponent<Animator>() };
        r.m_LiuAni = new[] { Go("Liu").AddComponent<Animator>() };
        r.m_Sound = new[] { Go("Sound0"), Go("Sound1", null, false) };
        Area5LessonTests.Auto(r);
        go.SetActive(true);
        StandInEngine.Step();

        // Closing the switch starts the meters, and the wiring lines keep their first layout for
        // now.
        Tap();
        Assert.True(IsIn(r.m_KaiGuanAni, "KaiGuan_Open"));
        Assert.True(IsIn(r.m_YaAni[0], "Ya") && IsIn(r.m_LiuAni[0], "Liu"));
        Assert.Equal(new[] { true, false, true }, Array.ConvertAll(r.m_AllLine, l => l.activeSelf));
        // One second later the lines swap and the meters settle into the first case's states.
        StandInEngine.Run(1f);
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(r.m_AllLine, l => l.activeSelf));
        Assert.True(IsIn(r.m_YaAni[0], "Ya_Da"));
        Assert.True(IsIn(r.m_LiuAni[0], "Liu_Xiao"));
        // A second tap opens the switch and resets the meters and lines.
        Tap();
        Assert.True(IsIn(r.m_KaiGuanAni, "New State"));
        Assert.True(IsIn(r.m_YaAni[0], "Ya") && IsIn(r.m_LiuAni[0], "Liu"));
        Assert.Equal(new[] { true, false, true }, Array.ConvertAll(r.m_AllLine, l => l.activeSelf));

        // Choosing the second case swaps the sound objects and the tints.
        StandInEngine.Click(r.m_USU0_2.gameObject);
        Assert.True(r.m_Sound[1].activeSelf);
        Assert.False(r.m_Sound[0].activeSelf);
        Assert.Equal(0.3f, p1.color.a);
        Assert.Equal(1f, p2.color.a);
        StandInEngine.Run(1f);
        Tap();
        StandInEngine.Run(1f);
        // The second case is expected to settle into the opposite states: Ya_Xiao and Liu_Da.
        Assert.True(IsIn(r.m_YaAni[0], "Ya_Xiao"));
        Assert.True(IsIn(r.m_LiuAni[0], "Liu_Da"));
        Assert.False(r.m_Camera.enabled);

        // The open-switch button closes the switch again without a tap, leaving the meters where
        // the case left them.
        StandInEngine.Click(r.m_OpenKaiguan.gameObject);
        Assert.True(IsIn(r.m_KaiGuanAni, "KaiGuan_Open"));
        Assert.True(IsIn(r.m_YaAni[0], "Ya_Xiao"));
        Area5LessonTests.NoErrors();
    }
}
