/*
 * Exercises the AssMoDian and AssMoNiDianZi lesson controllers: a switch demo with back and quit
 * handling, a dial that sets a channel width, a grid of cells hidden where a moving box covers
 * them, and two slider-driven panels. Input comes through StandInEngine mouse, touch, key and
 * pointer calls, with Step or Run between them. Checks read transforms, active flags, animator
 * states, audio and the quit request. Shared static state is set through EnumDefine.SetSceneState
 * or LookObjHelper_MoDian.SetCanDo at the top of the tests that use it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area1aMoDianTests : Area1aScene
{
    /// <summary>
    /// Presses the left button at (960, 540) for one step and releases it on the next, so the press
    /// and the release each fall in their own frame.
    /// </summary>
    static void MouseClick()
    {
        StandInEngine.SetMousePosition(new Vector3(960, 540, 0));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Step();
    }

    [Fact]
    public void A1_19_SwitchTapPlaysTheDemoAndBackReturnsAndLeaves()
    {
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        var rig = Go("CamRig");
        var updown = Go("CameraCtr(UPDown)", rig.transform);
        var cam = Add<Camera>(Go("Main Camera", updown.transform));
        cam.tag = "MainCamera";
        var look = Add<LookObjHelper_MoDian>(rig);
        look.m_LeftRight = rig; look.m_UpDown = updown; look.m_Camera = cam.gameObject;
        var root = Go("AniCtr", null, false);
        var c = Add<AssMoDian_AniCtr>(root);
        Fill(c, null);
        c.AniName = "dianliu";
        c.MainCam = Add<Camera>(Go("AniCamera", null, false));
        // The switch gets a BoxCollider and is hidden; Show turns it back on.
        Add<BoxCollider>(c.kaiguan).gameObject.SetActive(false);
        c.bgSounds = Audio(Go("bg"), 60);
        root.SetActive(true);
        StandInEngine.Step();
        Assert.True(c.bgSounds.isPlaying);
        StandInEngine.SetKey(KeyCode.Escape, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.Escape, false);
        Assert.False(c.bgSounds.isPlaying);

        // Show displays the first switch only, sets the field of view to 50 and turns the rig to
        // (20, 180, 0).
        c.Show();
        StandInEngine.Step();
        Assert.True(c.kaiguan.activeSelf && !c.kaiguan2.activeSelf);
        Assert.Equal(50f, cam.fieldOfView);
        Assert.True(Quaternion.Angle(Quaternion.Euler(20, 180, 0), rig.transform.rotation) < 0.01f);
        // The switch is put five units straight ahead of the camera, on the line a click at (960,
        // 540) is expected to hit. The click turns on the demo camera and hides objs, and the clip
        // starts on the next step.
        c.kaiguan.transform.position = cam.transform.position + cam.transform.forward * 5;
        MouseClick();
        Assert.True(c.MainCam.gameObject.activeSelf && Off(c.objs));
        StandInEngine.Step();
        Assert.True(In(c.myAni, "dianliu"));

        // Back from the demo brings back New State and objs and turns off the demo camera and both
        // switches, without quitting. After a new Show, a click at once does nothing, while one a
        // second later starts the demo. The first Back then leaves the demo and the second
        // requests quit.
        Tap(c.m_Back);
        Assert.True(In(c.myAni, "New State") && !c.MainCam.gameObject.activeSelf && On(c.objs));
        Assert.False(c.kaiguan.activeSelf || c.kaiguan2.activeSelf || StandInEngine.QuitRequested);
        c.Show();
        MouseClick();
        Assert.False(c.MainCam.gameObject.activeSelf);
        StandInEngine.Run(1);
        MouseClick();
        Assert.True(c.MainCam.gameObject.activeSelf);
        Tap(c.m_Back);
        Tap(c.m_Back);
        Assert.True(StandInEngine.QuitRequested);

        // OpenYuliu shows objso; after the closing calls, objso and the demo camera are off and
        // the second switch and objs are on.
        c.OpenYuliu();
        Assert.True(On(c.objso));
        c.CloseYuLiu();
        c.OpenKaiGuan2();
        c.AnimationPlay();
        c.AnimtionClose();
        Assert.True(Off(c.objso) && c.kaiguan2.activeSelf && !c.MainCam.gameObject.activeSelf && On(c.objs));
        NoExceptions();
    }

    [Fact]
    public void A1_20_GateDialSetsTheChannelWidth()
    {
        LookObjHelper_MoDian.SetCanDo(true);
        var c = Add<AssMoDian_CirCleCtr>(Go("xuanzhuan"));
        Fill(c, null);
        StandInEngine.Step();
        void Touch(float x, float y) { StandInEngine.SetTouches(Finger(new Vector2(x, y))); StandInEngine.Step(); StandInEngine.Step(); }
        float Width() { return c.DaoDianGouDao.transform.localScale.x; }

        // Before PointerDown, touches are ignored and the width keeps its start value of 0.01.
        Touch(1820, 100);
        Assert.Equal(0.01f, Width(), 5);
        // PointerDown clears the shared m_CtrlCanDo flag, and PointerUp sets it again.
        StandInEngine.PointerDown(c.gameObject);
        Assert.False(LookObjHelper_MoDian.m_CtrlCanDo);
        Touch(1820, 100);
        Assert.Equal("-1", c.mytext.text);
        Assert.Equal(42.876f, float.Parse(c.mytext2.text), 2);
        Assert.Equal(360 - 42.876f, c.zhizhen.rectTransform.localEulerAngles.z, 2);
        Assert.Equal(0.5002f, c.myCurve.fillAmount, 3);
        // Width fits 0.08 × (1 - fill) + 0.01: fill 0.5002 gives about 0.05, fill 0 gives 0.09,
        // and fill 1 gives 0.01.
        Assert.Equal(0.08f * (1 - 0.5002f) + 0.01f, Width(), 4);

        Touch(1120, 100);
        Assert.True(c.myCurve.fillAmount == 0 && Mathf.Abs(Width() - 0.09f) < 1e-5f);
        Touch(1910, 100);
        Assert.True(c.myCurve.fillAmount == 1 && Mathf.Abs(Width() - 0.01f) < 1e-5f);
        // A touch at x 1920 takes the width below the fill-1 value, to 0.006, and a touch at y 0
        // leaves it there.
        Touch(1920, 100);
        Assert.Equal(0.006f, Width(), 4);
        Touch(1800, 0);
        Assert.Equal(0.006f, Width(), 4);
        StandInEngine.PointerUp(c.gameObject);
        Assert.True(LookObjHelper_MoDian.m_CtrlCanDo);
        // Once released, touches no longer change the width, and re-enabling the dial resets it to
        // 0.01.
        Touch(1820, 100);
        Assert.Equal(0.006f, Width(), 4);
        StandInEngine.SetTouches();

        c.gameObject.SetActive(false);
        c.gameObject.SetActive(true);
        StandInEngine.Step();
        Assert.Equal(0.01f, Width(), 5);
        NoExceptions();
    }

    [Fact]
    public void A1_21_ElectronGridHidesWhatTheMovingBoxCovers()
    {
        var dot = Go("Dianzifu");
        StandInEngine.AddResource("Dianzifu", dot);
        var c = Add<AssMoDian_RmSort>(Go("RmSort"));
        c.Dianzifu = dot;
        Fill(c, null);
        for (int i = 0; i < 40; i++) Add<AssMoDian_None>(Go("slot" + i, c.parentzhenghao)).transform.localPosition = new Vector3(i, 0, 0);
        c.RUP1.position = Vector3.zero;
        c.LDP1.position = new Vector3(4, 4, 3);
        c.LD.position = new Vector3(1.5f, 1.5f, 0);
        c.RU.position = new Vector3(2.5f, 2.5f, 3);
        c.pmove.localScale = new Vector3(0.01f, 1, 1);
        c.LDMOVE.SetParent(c.pmove);
        c.RUMOVE.SetParent(c.pmove);
        // Under pmove's x scale of 0.01, the local x values 50 and 150 become 0.5 and 1.5 if pmove
        // sits at the origin, a span holding the six hidden cells at x 1. At scale 0.014 they
        // become 0.7 and 2.1, and ten cells are hidden.
        c.LDMOVE.localPosition = new Vector3(50, 0.5f, 0.5f);
        c.RUMOVE.localPosition = new Vector3(150, 4, 4);
        StandInEngine.Step();
        int Hidden() { return c.parent.Cast<Transform>().Count(t => !t.gameObject.activeSelf); }

        Assert.Equal(16, c.parent.childCount);
        Assert.DoesNotContain(c.parent.Cast<Transform>(), t => t.position == new Vector3(2, 2, 1));
        Assert.Equal(6, Hidden());
        Assert.All(c.parent.Cast<Transform>().Where(t => !t.gameObject.activeSelf), t => Assert.Equal(1f, t.position.x));
        // The four markers sit at distinct slots, the left pair between 5 and 19 and the right
        // pair between 25 and 39.
        var xs = new[] { c.left1, c.left2, c.right1, c.right2 }.Select(g => (int)g.transform.localPosition.x).ToArray();
        Assert.Equal(4, xs.Distinct().Count());
        Assert.All(xs.Take(2), x => Assert.InRange(x, 5, 19));
        Assert.All(xs.Skip(2), x => Assert.InRange(x, 25, 39));

        // Each b2 adds 0.002 to pmove's x scale, and each b1 or A press removes 0.002, so two b2
        // give 0.014 and b1 plus A return it to 0.01. At scale 0, b1 leaves it at 0.
        c.b2(); c.b2();
        StandInEngine.Run(0.6f);
        Assert.Equal(0.014f, c.pmove.localScale.x, 5);
        Assert.Equal(10, Hidden());
        c.b1();
        StandInEngine.SetKey(KeyCode.A, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.A, false);
        StandInEngine.Run(0.6f);
        Assert.Equal(0.01f, c.pmove.localScale.x, 5);
        Assert.Equal(6, Hidden());
        c.pmove.localScale = new Vector3(0, 1, 1);
        c.b1();
        Assert.Equal(0f, c.pmove.localScale.x);
        NoExceptions();
    }

    static Slider Slider(string name, Transform parent) { return Go(name, parent).AddComponent<Slider>(); }

    [Fact]
    public void A1_22_MosfetSliderTiltsTheChannelAndThePanelPlays()
    {
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        var root = Go("ThreeCtr", null, false);
        var click = Audio(root, 1);
        var c = Add<AssMoNiDianZi_New_ThreeCtr>(root);
        c.ScaleBtn = Button("Scale", Go("ScalePanel", root.transform).transform);
        c.mbt_Play = Button("Play", Go("PlayPanel", root.transform).transform);
        c.CtrSlider = c.SliderAni = Slider("Slider", root.transform);
        Fill(c, root.transform);
        c.Play_ima = Spr("play"); c.Stop_ima = Spr("stop");
        c.RenSource = Audio(Go("voice"), 20);
        var hotspot = Add<AssMoNiDianZi_ClickPointHandle>(Go("hotspot", c.SliderCtrAni.transform));
        hotspot.ctr = c;
        var blink = Add<AssMoNiDianZi_AniHelper>(Go("blink", c.SliderCtrAni.transform));
        blink.Red = Go("red", null, false);
        blink.Black = Go("black");
        root.SetActive(true);
        StandInEngine.Step();
        Assert.False(c.ScaleBtn.transform.parent.gameObject.activeSelf || c.CtrSlider.gameObject.activeSelf || c.SliderCtrAni.activeSelf);

        // Show enters state 2 with the animated panel up; the slider stays hidden until the
        // hotspot is tapped.
        Tap(c.mBtn_Show);
        Assert.True(c.StateID == 2 && c.SliderCtrAni.activeSelf && !c.mBtn_Show.gameObject.activeSelf && !c.CtrSlider.gameObject.activeSelf);
        Assert.True(blink.Red.activeSelf && !blink.Black.activeSelf);
        // The blink stays red through 0.9 seconds, and by 1.1 it has switched to black and hidden
        // itself.
        StandInEngine.Run(0.9f);
        Assert.True(blink.Red.activeSelf);
        StandInEngine.Run(0.2f);
        Assert.True(!blink.Red.activeSelf && blink.Black.activeSelf && !blink.gameObject.activeSelf);
        Tap(hotspot);
        Assert.True(!hotspot.gameObject.activeSelf && c.CtrSlider.gameObject.activeSelf);
        // Slider 1 tilts rotate to 9 degrees and stretches lineRight to 89, and slider 0.5 gives
        // 75.48. With qianxiejiaodu 20, slider 0.9 gives 140.
        c.CtrSlider.value = 1;
        Assert.Equal(9f, c.rotate.transform.localEulerAngles.z, 3);
        Assert.Equal(89.0f, c.lineRight.rectTransform.sizeDelta.y, 1);
        c.CtrSlider.value = 0.5f;
        Assert.Equal(75.48f, c.lineRight.rectTransform.sizeDelta.y, 2);
        c.qianxiejiaodu = 20;
        c.CtrSlider.value = 0.9f;
        Assert.Equal(140f, c.lineRight.rectTransform.sizeDelta.y);

        // ScaleBtn hides the title and grows the panel to 1.3 within 2.1 seconds. A second tap or
        // Close brings it back to 1 with the title, and Close also resets the state, the line
        // height and the tilt.
        Tap(c.ScaleBtn);
        Assert.False(c.title.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.Equal(1.3f, c.PanelMianBan.localScale.x, 3);
        Tap(c.mbt_Close);
        Assert.True(c.StateID == 0 && c.lineRight.rectTransform.sizeDelta.y == 62);
        Assert.Equal(5f, c.rotate.transform.localEulerAngles.z, 3);
        Assert.True(c.mBtn_Show.gameObject.activeSelf && !c.CtrSlider.gameObject.activeSelf && c.CtrSlider.enabled);
        StandInEngine.Run(2.1f);
        Assert.True(c.PanelMianBan.localScale.x == 1 && c.title.activeSelf);
        Tap(c.mBtn_Show);
        Tap(c.ScaleBtn);
        StandInEngine.Run(2.1f);
        Assert.Equal(1.3f, c.PanelMianBan.localScale.x, 3);
        Tap(c.ScaleBtn);
        StandInEngine.Run(2.1f);
        Assert.True(c.PanelMianBan.localScale.x == 1 && c.title.activeSelf);
        Tap(c.mbt_Close);

        // Active enters state 3. Play toggles: the first tap starts the clip at speed 1 with the
        // voice and the stop icon, and the second sets speed 0, stops the voice and plays the
        // root's click source. The first Close leaves playback and the second quits.
        Tap(c.mBtn_Active);
        Assert.True(c.StateID == 3 && c.mbt_Play.transform.parent.gameObject.activeSelf);
        Tap(c.mbt_Play);
        Assert.True(In(c.ManiCtr, "start") && c.ManiCtr.speed == 1 && c.RenSource.isPlaying && c.PlayBtn.sprite == c.Stop_ima);
        Assert.True(c.PanelMianBanAni.gameObject.activeSelf && Off(c.objShow));
        Tap(c.mbt_Play);
        Assert.True(c.ManiCtr.speed == 0 && !c.RenSource.isPlaying && click.isPlaying && c.PlayBtn.sprite == c.Play_ima);
        Tap(c.mbt_Close);
        Assert.True(In(c.ManiCtr, "none") && !c.PanelMianBanAni.gameObject.activeSelf && On(c.objShow) && !StandInEngine.QuitRequested);
        Tap(c.mbt_Close);
        Assert.True(StandInEngine.QuitRequested);

        foreach (var open in new System.Action[] { c.OpenUDS, c.OpenUGS, c.OpenS, c.OpenG, c.OpenD, c.OpenrotateCtr, c.OpendaoDianGouDao, c.OpenJiaDuanDian, c.OpendaochengDi }) open();
        Assert.True(new[] { c.UDS, c.UGS, c.S, c.G, c.D, c.rotateCtr, c.daoDianGouDao, c.JiaDuanDian, c.chengDi }.All(g => g.activeSelf));
        NoExceptions();
    }

    [Fact]
    public void A1_23_CurveSliderMovesTheMarkersAndEndLines()
    {
        var root = Go("TwoCtr", null, false);
        var audio = Audio(root, 1);
        var c = Add<AssMoNiDianZi_New_TwoCtr>(root);
        Fill(c, root.transform);
        root.SetActive(true);
        StandInEngine.Step();
        // Shown encodes the twelve end lines as one digit each, in the order zuoshang1, youxia2,
        // youyou3.
        var lines = new[] { c.zuoshang1_1, c.zuoshang1_2, c.zuoshang1_3, c.zuoshang1_4, c.youxia2_1, c.youxia2_2, c.youxia2_3, c.youxia2_4, c.youyou3_1, c.youyou3_2, c.youyou3_3, c.youyou3_4 };
        string Shown() { return string.Concat(lines.Select(l => l.gameObject.activeSelf ? "1" : "0")); }
        Assert.True(Shown() == "000000000000" && c.CtrSlider.value == 0.5f && !c.CtrSlider.gameObject.activeSelf);
        StandInEngine.Step();
        Assert.True(c.StartAni.activeSelf);

        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMouseButton(0, false);
        Assert.True(!c.StartAni.activeSelf && c.CtrSlider.gameObject.activeSelf);
        c.CtrSlider.value = 0.4f;
        Assert.Equal(0.35f, c.QzoneLeft.value, 5);
        Assert.Equal(0.4f, c.QzoneRight.value, 5);
        Assert.Equal(-13.425f, c.ZuoYouQuXian.localPosition.y, 3);
        Assert.Equal(13.308f, c.YuoXiaQuXian.localPosition.x, 3);
        Assert.Equal(-2.6f, c.YuoYuoQuXian.localPosition.y, 3);
        Assert.Equal("000000000000", Shown());
        c.CtrSlider.value = 0.5f;
        Assert.Equal(0.5f, c.QzoneLeft.value);
        c.CtrSlider.value = 0.7f;
        Assert.Equal(0.875f, c.QzoneLeft.value, 5);

        // At 1, the first two zuoshang1 lines and the last two of each other group show, and at 0
        // each group shows its other half. At 0.1 the zuoshang1 group is hidden, and the expected
        // youxia2_1 scale is cos(0.4π), about 0.309.
        c.CtrSlider.value = 1;
        Assert.True(c.QzoneLeft.value == 1 && Shown() == "110000110011");
        Assert.Equal(1f, c.zuoshang1_1.localScale.x, 4);
        Assert.Equal(1f, c.youxia2_3.localScale.y, 3);
        Assert.Equal(1f, c.youyou3_3.localScale.x, 4);
        c.CtrSlider.value = 0;
        Assert.Equal("001111001100", Shown());
        Assert.Equal(1f, c.zuoshang1_3.localScale.x, 4);
        Assert.Equal(1f, c.youxia2_1.localScale.y, 4);
        Assert.Equal(1f, c.youyou3_1.localScale.x, 4);
        c.CtrSlider.value = 0.1f;
        Assert.Equal("000011001100", Shown());
        Assert.Equal(Mathf.Cos(Mathf.PI * 0.4f), c.youxia2_1.localScale.y, 4);

        // ScaleBtn plays the root audio and grows the panel to 1.15 within 3.1 seconds, and a
        // second tap returns it to 1.
        Tap(c.ScaleBtn);
        Assert.True(audio.isPlaying);
        StandInEngine.Run(3.1f);
        Assert.Equal(1.15f, c.PanelMianBan.localScale.x, 3);
        Tap(c.ScaleBtn);
        StandInEngine.Run(3.1f);
        Assert.Equal(1f, c.PanelMianBan.localScale.x, 3);
        // Re-enabling the root restarts its stopped audio.
        audio.Stop();
        root.SetActive(false);
        root.SetActive(true);
        Assert.True(audio.isPlaying);
        NoExceptions();
    }
}
