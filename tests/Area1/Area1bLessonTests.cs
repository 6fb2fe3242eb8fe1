/*
 * Scene-level xUnit tests for the area 1 lesson controllers. Each test builds a lesson's hierarchy
 * by hand, assigns the controller's fields, and switches the root active only after that wiring.
 * It then steps StandInEngine once and drives clicks, swipes, timed runs and direct calls to the
 * controller's event methods. After each action it asserts animator states, visibility, texts,
 * audio clips and transforms. Serialized and TongShiBase are the local builders used by the
 * bottom-bar and voltmeter tests.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area1bLessonTests : Area1bScene
{
    // a private [SerializeField] field, set as the Inspector would
    static void Serialized(object target, string field, object value)
    {
        var t = target.GetType();
        while (t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) == null) t = t.BaseType;
        t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    // the TongShi scene controller that the bottom bar plays through
    static Ass_TongShiDeXiangDuiXing_CtrBase TongShiBase(AssWuLiNew_DiBianLanCtrTwo bar)
    {
        var root = Go("TongShi", null, false);
        Add<Animator>(root);
        Add<AudioSource>(root);
        var b = Add<Ass_TongShiDeXiangDuiXing_CtrBase>(root);
        var ui = Go("UI", root.transform).transform;
        b.m_CloseLightBtn = Button("Light", ui);
        b.m_Bg = Gos("Bg", 2, ui);
        b.m_4Btn = Buttons("Btn", 4, ui);
        b.m_Back = Button("Back", ui);
        b.m_Window = Gos("Window", 3, ui);
        b.m_3DUIParent = Go("3DUI", ui);
        b.m_CameraFinger = Go("Finger", root.transform);
        b.m_Camera = Go("Camera", b.m_CameraFinger.transform);
        b.All_Ctr = new[] { Add<AssWuLiNew_MoveDirectionCtr>(Go("Left", ui)), Add<AssWuLiNew_MoveDirectionCtr>(Go("Right", ui)) };
        b.TrainShort = Go("TrainShort", root.transform);
        b.TrainLong = Go("TrainLong", root.transform);
        b.clips = new[] { Clip("one"), Clip("two") };
        b.Title = Go("Title", ui);
        b.MoveUI = Go("MoveUI", ui);
        b.YanShiUI = bar;
        bar.mybase = b;
        root.SetActive(true);
        return b;
    }

    [Fact]
    public void A1_27_BottomBarPlaysPausesAndSwitchesTheTwoClips()
    {
        var holder = Go("DiBianLan");
        var barAni = Add<Animator>(holder);
        var bar = Add<AssWuLiNew_DiBianLanCtrTwo>(Go("Bar", holder.transform));
        bar.m_PlayOne = Button("PlayOne", bar.transform);
        bar.m_PlayTwo = Button("PlayTwo", bar.transform);
        bar.playOne = Go("playOne", bar.m_PlayOne.transform);
        // Play icons start active and pause icons inactive, so each icon pair asserted below shows
        // a toggle from this start.
        bar.pauseOne = Go("pauseOne", bar.m_PlayOne.transform, false);
        bar.playTwo = Go("playTwo", bar.m_PlayTwo.transform);
        bar.pauseTwo = Go("pauseTwo", bar.m_PlayTwo.transform, false);
        var b = TongShiBase(bar);
        var ani = b.GetComponent<Animator>();
        var src = b.GetComponent<AudioSource>();
        // One step runs start-up before any click; pressing the first of the four buttons is what
        // brings the bar animator to DiBianStart.
        StandInEngine.Step();
        StandInEngine.Click(b.m_4Btn[0].gameObject);
        Assert.True(In(barAni, "DiBianStart"));

        // First press of PlayOne shows the pause icon, enters AniOneFirst, plays clip "one" and
        // shows the short train; a second press pauses by setting animator speed to 0 and stopping
        // the audio.
        StandInEngine.Click(bar.m_PlayOne.gameObject);
        Assert.Equal(new[] { false, true }, Shown(bar.playOne, bar.pauseOne));
        Assert.True(In(ani, "AniOneFirst"));
        Assert.True(src.isPlaying && src.clip.name == "one" && b.TrainShort.activeSelf);
        StandInEngine.Click(bar.m_PlayOne.gameObject);
        Assert.Equal(new[] { true, false }, Shown(bar.playOne, bar.pauseOne));
        Assert.Equal(0f, ani.speed);
        Assert.False(src.isPlaying);

        // PlayOne is resumed before PlayTwo is pressed, so the switch starts from a playing clip;
        // afterwards clip one's icons are back to play and clip two's show pause, with clip "two"
        // loaded.
        StandInEngine.Click(bar.m_PlayOne.gameObject);
        StandInEngine.Click(bar.m_PlayTwo.gameObject);
        Assert.Equal(new[] { true, false, false, true }, Shown(bar.playOne, bar.pauseOne, bar.playTwo, bar.pauseTwo));
        Assert.True(In(ani, "AniTwoFirst"));
        Assert.Equal("two", src.clip.name);

        // Back both hides the bar (Disable) and resets clip two's icons to play; bar.click then
        // flips the bar between DiBianStart and Disable on each call.
        StandInEngine.Click(b.m_Back.gameObject);
        Assert.True(In(barAni, "Disable"));
        Assert.Equal(new[] { true, false }, Shown(bar.playTwo, bar.pauseTwo));
        bar.click();
        Assert.True(In(barAni, "DiBianStart"));
        bar.click();
        Assert.True(In(barAni, "Disable"));
    }

    [Fact]
    public void A1_28_IntegratorDifferentiatorScopeFollowsTheTwoSwitches()
    {
        var root = Go("WeiFenDianLu", null, false);
        var src = Add<AudioSource>(root);
        var c = Add<AssWeiFenDianLu_MainCtr>(root);
        c.mBt_JiFenWeiFen = Button("JiFenWeiFen", root.transform);
        c.mBt_KaiGuan = Button("KaiGuan", root.transform);
        c.mbn11 = Text("mbn11", c.mBt_JiFenWeiFen.transform);
        c.mbn12 = Text("mbn12", c.mBt_JiFenWeiFen.transform);
        c.mbn21 = Text("mbn21", c.mBt_KaiGuan.transform);
        c.mbn22 = Text("mbn22", c.mBt_KaiGuan.transform);
        // Only the first text of each switch starts shown; mbn12 appearing later marks the
        // JiFenWeiFen switch as flipped.
        c.mbn12.gameObject.SetActive(false);
        c.mbn22.gameObject.SetActive(false);
        c.myAni = Add<Animator>(Go("Scope", root.transform));
        c.myAni2 = Add<Animator>(Go("Switch", root.transform));
        c.myText = Text("Text", root.transform);
        c.clip1 = Clip("1"); c.clip11 = Clip("11"); c.clip2 = Clip("2"); c.clip3 = Clip("3");
        // The six parts are mapped in order to one, two, three, four, ZUOBIAO1 and ZUOBIAO2, so
        // the index sets asserted below read against that order.
        var parts = Gos("part", 6, root.transform, false);
        c.one = parts[0]; c.two = parts[1]; c.three = parts[2]; c.four = parts[3]; c.ZUOBIAO1 = parts[4]; c.ZUOBIAO2 = parts[5];
        c.dianluTu = Go("DianLuTu", root.transform, false);
        c.MainCam = MainCamera();
        c.MainCam.fieldOfView = 50;
        c.SingleWin = Go("SingleWin", root.transform);
        root.SetActive(true);
        StandInEngine.Step();
        Near(1.4789f, c.SingleWin.transform.localScale.x);

        // The clicks walk four combinations of the two switches, each with its own scope text.
        // KaiGuan alone gives guan, bihe123, clip 2 and parts 0, 2, 4. Adding JiFenWeiFen gives
        // bihe2 and parts 1, 3, 5. KaiGuan back gives kai, fang1, clip 11 and parts 1, 3, 4, and
        // JiFenWeiFen back gives clip 1.
        StandInEngine.Click(c.mBt_KaiGuan.gameObject);
        Assert.True(In(c.myAni2, "guan") && In(c.myAni, "bihe123"));
        Assert.Equal("示波器输入是方波信号，输出是三角波信号,电路是积分电路。", c.myText.text);
        Assert.Equal("2", src.clip.name);
        Assert.Equal(Only(6, 0, 2, 4), Shown(parts));

        StandInEngine.Click(c.mBt_JiFenWeiFen.gameObject);
        Assert.True(c.mbn12.gameObject.activeSelf && In(c.myAni, "bihe2"));
        Assert.Equal("示波器输入是方波信号，输出是尖脉冲信号,电路是微分电路。", c.myText.text);
        Assert.Equal(Only(6, 1, 3, 5), Shown(parts));

        StandInEngine.Click(c.mBt_KaiGuan.gameObject);
        Assert.True(In(c.myAni2, "kai") && In(c.myAni, "fang1"));
        Assert.Equal("示波器输入是方波信号，输出信号是0,电路是微分电路。", c.myText.text);
        Assert.Equal("11", src.clip.name);
        Assert.Equal(Only(6, 1, 3, 4), Shown(parts));

        StandInEngine.Click(c.mBt_JiFenWeiFen.gameObject);
        Assert.Equal("示波器输入是方波信号，输出信号是0,电路是积分电路。", c.myText.text);
        Assert.Equal("1", src.clip.name);
        // Called directly rather than by a click: it empties the text, returns the scope animator
        // to none, shows the circuit diagram and stops the audio.
        c.Dianlutu();
        Assert.Equal("", c.myText.text);
        Assert.True(In(c.myAni, "none") && c.dianluTu.activeSelf && !src.isPlaying);
    }

    [Fact]
    public void A1_29_VoltmeterStepsLockHotspotsUntilTheNarrationCloses()
    {
        // The camera rig and the picHint guide sit at the top level, apart from the lesson root;
        // the hotspot's click result below includes picHint's active state.
        var rig = Go("MainCameraCtr");
        var cam = Go("Main Camera", rig.transform).AddComponent<Camera>();
        Add<AssDianGongDianZi_CameraCtrGai>(rig);
        var hint = Go("picHint");
        Add<AssDianWeiDeDuoZhiXing_YinDaoCtr>(hint).hands = new[] { Go("hand", hint.transform) };
        var root = Go("WeiFenDianLu", null, false);
        var src = Add<AudioSource>(root);
        var ani = Add<Animator>(root);
        var m = Add<AssWeiFenDianLu_MainCtrTwo>(root);
        var tip = Go("Tip", root.transform);
        m.CloseEvents = Add<AssDianWeiDeDuoZhiXing_OnCloseClick>(tip);
        // Closing the tip shows nothing and hides only the tip itself.
        m.CloseEvents.m_ObjShow = new GameObject[0];
        m.CloseEvents.m_ObjShowNot = new[] { tip };
        m.hand1 = Go("hand1", root.transform);
        m.camTwo = Go("CamTwo", root.transform).AddComponent<Camera>();
        m.cam = m.MainCam = cam;
        m.MainCtr = Go("MainCtr", root.transform);
        m.Clip1 = Clip("1"); m.Clip2 = Clip("2"); m.Clip3 = Clip("3");
        m.myText = Text("Text", Go("TextPanel", root.transform, false).transform);
        m.SingleWin = Go("SingleWin", root.transform);
        var spot = Go("PointA", null, false);
        var r = Add<AssWeiFenDianLu_OnClickRespond>(spot);
        var shut = Go("Shut");
        var open = Go("Open", null, false);
        // The hotspot is switched active only after its private CloseObj and OpenObj arrays and
        // its camera and layer are set.
        Serialized(r, "CloseObj", new[] { shut });
        Serialized(r, "OpenObj", new[] { open });
        r.CamTwo = m.camTwo;
        // layerNum is a bit mask: 1 << 9 is 512, layer 9 alone. Once unlocked, a hotspot click
        // sets the second camera's culling mask to exactly this value, while before that the mask
        // is 1 << 8 (256).
        r.layerNum = 1 << 9;
        spot.SetActive(true);
        m.myRespond = new[] { r };
        root.SetActive(true);
        StandInEngine.Step();

        m.B1();
        Assert.Equal("将电压表的红表棒连接在A点，将电压表的黑表棒连接在地线处。", m.myText.text);
        Assert.True(m.myText.transform.parent.gameObject.activeSelf);
        Assert.False(m.camTwo.gameObject.activeSelf || tip.activeSelf);
        Assert.Equal("1", src.clip.name);
        Assert.Equal(35f, cam.fieldOfView);
        // Animator states in this test are checked after 0.6 s of run time, not straight after the
        // call that starts them; the field of view of 35 is already set before that wait.
        StandInEngine.Run(0.6f);
        Assert.True(In(ani, "jierudianyabiao"));
        Near(1, m.SingleWin.transform.localScale.x);

        m.B2();
        Assert.Equal("在开关断开时，电压表显示读数为5V。", m.myText.text);
        Assert.True(m.camTwo.gameObject.activeSelf);
        Assert.Equal(1 << 8, m.camTwo.cullingMask);
        Near(new Vector3(0.652f, 1.965f, -0.123f), m.camTwo.transform.position);
        // Rect(0.6, 0, 1, 0.6) places the second camera's view from x 0.6 with height 0.6; after
        // unlocking it becomes Rect(0, 0, 0.9, 1).
        Assert.Equal(new Rect(0.6f, 0f, 1f, 0.6f), m.camTwo.rect);
        StandInEngine.Run(0.6f);
        Assert.True(In(ani, "kaiguanOpen"));
        // A click while the narration is open leaves shut active and picHint shown, so the hotspot
        // stays locked.
        StandInEngine.Click(spot);
        Assert.True(shut.activeSelf && hint.activeSelf);

        m.B3();
        Assert.Equal("在开关闭合时，电压表显示读数为-2.5V。", m.myText.text);
        StandInEngine.Run(0.6f);
        Assert.True(In(ani, "kaiguanClose"));

        m.SetInvisble();
        // SetInvisble unlocks the hotspot and hides the text panel, the animator and hand1. Only
        // then does a click hide shut, show open and hide picHint, and also retarget camTwo to
        // layerNum with its wider viewport.
        Assert.True(r.CanUse);
        Assert.False(m.myText.transform.parent.gameObject.activeSelf || ani.enabled || m.hand1.activeSelf);
        StandInEngine.Click(spot);
        Assert.Equal(new[] { false, true, false }, Shown(shut, open, hint));
        Assert.Equal(1 << 9, m.camTwo.cullingMask);
        Assert.Equal(new Rect(0f, 0f, 0.9f, 1f), m.camTwo.rect);
        // CamReset hides the second camera.
        m.CamReset();
        Assert.False(m.camTwo.gameObject.activeSelf);
    }

    [Fact]
    public void A1_30_PolarisationMenuRunsTheThreeLightDemosAndClosesBackHome()
    {
        // The rig nests a yaw object (LeftRight), a pitch object (UpDown) and the camera; its
        // limits are set while inactive, and yaw is the transform that the swipe checks read.
        var rig = Go("LookObj", null, false);
        var look = Add<AssWuLiNew_LookObjHelper>(rig);
        look.m_LeftRight = Go("LeftRight", rig.transform);
        look.m_UpDown = Go("UpDown", look.m_LeftRight.transform);
        look.m_Camera = Go("Main Camera", look.m_UpDown.transform);
        var cam = look.m_Camera.AddComponent<Camera>();
        look.m_FuDu = 2; look.m_MaxUp = 60; look.m_MaxYuan = 60; look.m_Mixjin = 10;
        rig.SetActive(true);
        var yaw = look.m_LeftRight.transform;

        var root = Go("GuangDePianZhen", null, false);
        var ani = Add<Animator>(root);
        var m = Add<AssWuLiNew_GuangDePianZhenMainCtr>(root);
        var ui = Go("UI", root.transform).transform;
        m.m_4KuaiBtn = Buttons("Kuai", 4, ui);
        m.m_3Btn = Buttons("Light", 3, ui);
        m.m_CloseBtns = Buttons("Close", 5, ui);
        m.m_CloseBtn = Go("CloseBtn", Go("ClosePanel", ui).transform);
        m.ThreeBtnParent = Go("ThreeBtn", ui, false);
        m.threeLine = Gos("line", 3, root.transform, false);
        m.GuangBan = Go("GuangBan", ui, false).AddComponent<Image>();
        var slider = Go("Slider", ui);
        var bar = Add<Scrollbar>(slider);
        m.mySlider = Add<AssWuLiNew_XuanZhuanKongZhi>(slider);
        m.mySlider.Guangban = m.GuangBan;
        m.mySlider.RotateJingPian = Go("JingPian");
        m.mySlider.zhenzhi = Go("ZhenZhi").transform;
        m.FourModel = Gos("model", 5, root.transform, false);
        m.m_StartAniCtr = Add<Animator>(Go("StartAni", root.transform));
        m.ui3dshow = Go("ui3d", ui);
        m.moveCam = Go("moveCam", root.transform);
        m.CtrParent = Go("CtrParent", root.transform);
        var ctrCam = Go("CtrCam", m.CtrParent.transform);
        Go("cam", ctrCam.transform).AddComponent<Camera>();
        Add<AssWuLiNew_CameraCtrGai>(ctrCam);
        m.camXianshi1 = Go("x1"); m.camXianshi2 = Go("x2"); m.SingleMask2 = Go("mask2"); m.XuanZhuangLongZhi = Go("xz"); m.maskbg = Go("bg");
        m.modelone = Gos("one", 2, root.transform);
        m.modeltwo = Gos("two", 2, root.transform, false);
        m.FenXi = Go("FenXi", ui, false);
        m.Title3 = Go("Title3", ui, false);
        m.titleyanshi = Text("title", ui);
        m.OPEN = Go("OPEN", ui);
        m.sounds = Gos("sound", 4, root.transform, false);
        root.SetActive(true);
        // After 1.2 s of run time the control camera object and the lesson animator are both
        // expected off.
        StandInEngine.Run(1.2f);
        Assert.False(ctrCam.activeSelf || ani.enabled);

        // Kuai 0 shows model 0 and the three light buttons and hides ui3d and the close panel.
        StandInEngine.Click(m.m_4KuaiBtn[0].gameObject);
        Assert.Equal(new[] { true, true, false, false }, Shown(m.FourModel[0], m.ThreeBtnParent, m.ui3dshow, m.m_CloseBtn.transform.parent.gameObject));
        StandInEngine.Click(m.m_3Btn[1].gameObject);
        Assert.Equal("部分偏振光的透射光光强变化但无消光现象", m.titleyanshi.text);
        Assert.True(ani.enabled && In(ani, "NiuDunHuan_YanShi"));
        Assert.Equal(new Color(1, 1, 0, 1), m.GuangBan.color);
        Assert.Equal(Only(3, 1), Shown(m.threeLine));
        Assert.Equal(Only(4, 1), Shown(m.sounds));
        // While a demo runs, a one-frame swipe must leave the yaw untouched, yet the scrollbar
        // still drives the spot: 0.3 gives alpha 0.2 here.
        var before = yaw.localRotation;
        Swipe(-1, 0);
        Assert.Equal(before, yaw.localRotation);
        bar.value = 0.3f;
        Near(0.2f, m.GuangBan.color.a);

        // Button 0 switches the spot to red with sound 0; button 2 sets the slider's light type to
        // ZiRanGuang.
        StandInEngine.Click(m.m_3Btn[0].gameObject);
        Assert.Equal("线偏振光的透射光光强变化且有消光现象", m.titleyanshi.text);
        Assert.Equal(new Color(1, 0, 0, 1), m.GuangBan.color);
        Assert.Equal(Only(4, 0), Shown(m.sounds));
        StandInEngine.Click(m.m_3Btn[2].gameObject);
        Assert.Equal("自然光的透射光光强无变化", m.titleyanshi.text);
        Assert.Equal(LineCharacter.ZiRanGuang, m.mySlider.myChar);

        // Close 0 turns the animator off, hides model 0, OPEN and every sound, and shows ui3d.
        // After one more step the rig stands at pitch 20, yaw 140 with field of view 20. A
        // one-frame Mouse X of -1 now turns yaw from 140 to 138.
        StandInEngine.Click(m.m_CloseBtns[0].gameObject);
        Assert.False(ani.enabled || m.FourModel[0].activeSelf || m.OPEN.activeSelf);
        Assert.True(m.ui3dshow.activeSelf);
        Assert.Equal(new bool[4], Shown(m.sounds));
        StandInEngine.Step();
        Near(new Vector3(20, 140, 0), yaw.localEulerAngles);
        Assert.Equal(20f, cam.fieldOfView);
        Swipe(-1, 0);
        Near(138, yaw.localEulerAngles.y);

        // Kuai 2 plays NiuDunHuan_fenxitwo, shows model 4 and Title3, and swaps modelone out for
        // modeltwo.
        StandInEngine.Click(m.m_4KuaiBtn[2].gameObject);
        Assert.True(In(ani, "NiuDunHuan_fenxitwo") && m.FourModel[4].activeSelf && m.Title3.activeSelf);
        Assert.Equal(new[] { false, false, true, true }, Shown(m.modelone.Concat(m.modeltwo).ToArray()));
        // Close 2 plays NiuDunHuan_3DBtnShow, shows the close panel, hides all five models and
        // brings modelone back over modeltwo.
        StandInEngine.Click(m.m_CloseBtns[2].gameObject);
        Assert.True(In(ani, "NiuDunHuan_3DBtnShow") && m.m_CloseBtn.transform.parent.gameObject.activeSelf);
        Assert.Equal(new bool[5], Shown(m.FourModel));
        Assert.Equal(new[] { true, true, false, false }, Shown(m.modelone.Concat(m.modeltwo).ToArray()));

        // the lesson animations' events
        ani.enabled = true;
        // time1 is the pause length: animationPauseOne drops animator speed to 0, and after 0.6 s
        // of run time, past the 0.5 s, speed is back to 1.
        m.time1 = 0.5f;
        m.animationPauseOne();
        Assert.Equal(0f, ani.speed);
        StandInEngine.Run(0.6f);
        Assert.Equal(1f, ani.speed);
        m.StartFenXI();
        Assert.True(m.FourModel[2].activeSelf && m.FenXi.activeSelf);
        Assert.Equal(LineCharacter.ZiRanGuang, m.mySlider.myChar);
        m.StartAni();
        Assert.True(m.GuangBan.gameObject.activeSelf && m.maskbg.activeSelf && !m.moveCam.activeSelf && !ani.enabled);
        m.PlaySounds();
        Assert.True(m.sounds[3].activeSelf);
        // iniCloseStartWindows returns to the start view: model 0 shown, the close panel, ui3d and
        // sound 3 hidden, and the title empty.
        m.iniCloseStartWindows();
        Assert.Equal(new[] { false, true, false, false }, Shown(m.m_CloseBtn.transform.parent.gameObject, m.FourModel[0], m.ui3dshow, m.sounds[3]));
        Assert.Equal("", m.titleyanshi.text);
    }

    [Fact]
    public void A1_31_ScrollbarTurnsThePolariserAndSetsTheSpotByLightType()
    {
        var slider = Go("Slider", null, false);
        var bar = Add<Scrollbar>(slider);
        var s = Add<AssWuLiNew_YangShiSlader>(slider);
        s.Guangban = Go("GuangBan").AddComponent<Image>();
        s.RotateJingPian = Go("JingPian");
        s.zhenzhi = Go("ZhenZhi").transform;
        slider.SetActive(true);
        StandInEngine.Step();

        // 0.3 of the bar turns zhenzhi to 108° on z, which is 0.3 × 360°; with the default light
        // type the spot is pure red at alpha 0.8.
        bar.value = 0.3f;
        Near(108, s.zhenzhi.localEulerAngles.z);
        Near(Quaternion.Euler(0, 90, -18) * Vector3.up, s.RotateJingPian.transform.up);
        Assert.Equal(new[] { 1f, 0f, 0f }, new[] { s.Guangban.color.r, s.Guangban.color.g, s.Guangban.color.b });
        Near(0.8f, s.Guangban.color.a);

        // ps are bar positions; linear and partial hold the spot alpha expected at each one for
        // XianPianZhenGuang and PianZhenGuang, e.g. at 0.24 alpha is 0.2 for linear and 0.04 for
        // partial light.
        float[] ps = { 0.1f, 0.24f, 0.4f, 0.6f, 0.8f };
        float[] linear = { 0.6f, 0.2f, 0.4f, 0.6f, 0.8f };
        float[] partial = { 0.6f, 0.04f, 0.6f, 0.6f, 0.2f };
        for (int i = 0; i < ps.Length; i++)
        {
            s.myChar = LineCharacter.XianPianZhenGuang;
            bar.value = ps[i];
            Near(linear[i], s.Guangban.color.a);
            s.myChar = LineCharacter.PianZhenGuang;
            // The bar still holds ps[i] from the linear pass, so it is moved to 0 first and the
            // new light type is applied through a real value change.
            bar.value = 0;
            bar.value = ps[i];
            Near(partial[i], s.Guangban.color.a);
            // Blue stays 0 at every position in both polarised modes.
            Assert.Equal(0f, s.Guangban.color.b);
        }
        // ZiRanGuang gives plain white, alpha included.
        s.myChar = LineCharacter.ZiRanGuang;
        bar.value = 0.5f;
        Assert.Equal(Color.white, s.Guangban.color);
    }

    [Fact]
    public void A1_32_YoungDoubleSlitMenuOpensLessonsAndTheAdjustmentPose()
    {
        var look = Add<LookObjHelper>(Go("LookObj", null, false));
        look.m_LeftRight = look.gameObject;
        // The rig's yaw object is the rig itself; picHint gets an empty hands array.
        look.m_Camera = At(look.gameObject, "CameraCtr(UPDown)/Main Camera");
        var cam = look.m_Camera.AddComponent<Camera>();
        look.gameObject.SetActive(true);
        Add<AssDianWeiDeDuoZhiXing_YinDaoCtr>(Go("picHint")).hands = new GameObject[0];

        var root = Go("YangShi", null, false);
        var ani = Add<Animator>(root);
        var m = Add<AssWuLiNew_YangShiShuangFengMainCtr>(root);
        var ui = Go("UI", root.transform).transform;
        m.m_4KuaiBtn = Buttons("Kuai", 4, ui);
        m.m_CloseBtns = Buttons("Close", 5, ui);
        m.m_CloseBtn = Go("CloseBtn", Go("ClosePanel", ui).transform);
        m.FourModel = Gos("model", 5, root.transform, false);
        m.m_MainCtrlAnimator = Go("MainCtrlAnimator", root.transform);
        m.AllCtrs = Gos("ctr", 2, root.transform);
        m.yanshiObj = Gos("yanshi", 2, root.transform, false);
        m.yanshiNoObj = Gos("yanshiNo", 2, root.transform, false);
        m.TiaoWen = Go("TiaoWen", root.transform, false);
        m.CoverBack = Go("CoverBack", root.transform, false);
        m.pmz = Go("pmz", root.transform);
        m.SheXian = Go("SheXian", root.transform, false);
        m.JiGuangBuDong1 = Go("JiGuang", root.transform, false);
        m.ui3dshow = Go("ui3d", ui);
        m.title = Go("title", ui, false);
        m.ctrs = new[] { Add<AssWuLiNew_OnClickRespond>(Go("slit")) };
        var sounds = Go("Sounds", root.transform);
        // The narration is a child named "0" under the Sounds object that carries the sound
        // manager; the concept lesson is expected to play it.
        var narration = Add<AudioSource>(Go("0", sounds.transform));
        narration.clip = Clip("0");
        m.soundManager = Add<SoundManagerFor_DORDALIA>(sounds);
        root.SetActive(true);
        StandInEngine.Step();
        // After one step the rig faces (20, 140, 0) with field of view 40.
        Near(new Vector3(20, 140, 0), look.transform.eulerAngles);
        Assert.Equal(40f, cam.fieldOfView);

        // Kuai 0 plays NiuDunHuan_YanShi, moves pmz to a fixed local position, leaves only model 4
        // shown, hides both ctrs and ui3d, and shows yanshiNoObj[1].
        StandInEngine.Click(m.m_4KuaiBtn[0].gameObject);
        Assert.True(In(ani, "NiuDunHuan_YanShi"));
        Assert.Equal(new Vector3(1.105f, 1.24178f, 0.231f), m.pmz.transform.localPosition);
        Assert.Equal(Only(5, 4), Shown(m.FourModel));
        Assert.Equal(new[] { false, false, true, false }, Shown(m.AllCtrs.Concat(new[] { m.yanshiNoObj[1], m.ui3dshow }).ToArray()));
        // Closing keeps model 4 up while NiuDunHuan_3DBtnShow plays and hides it within 1.1 s of
        // run time.
        StandInEngine.Click(m.m_CloseBtns[0].gameObject);
        Assert.True(In(ani, "NiuDunHuan_3DBtnShow") && m.FourModel[4].activeSelf);
        StandInEngine.Run(1.1f);
        Assert.Equal(new bool[5], Shown(m.FourModel));

        // The concept lesson shows model 1, plays the narration and locks the rig against swipes;
        // closing it stops the narration and shows the close panel.
        StandInEngine.Click(m.m_4KuaiBtn[1].gameObject);
        Assert.True(In(ani, "NiuDunHuan_GaiNian") && m.FourModel[1].activeSelf && narration.isPlaying);
        var before = look.transform.rotation;
        Swipe(-1, 0);
        Assert.Equal(before, look.transform.rotation);
        StandInEngine.Click(m.m_CloseBtns[1].gameObject);
        Assert.False(narration.isPlaying || m.FourModel[1].activeSelf);
        Assert.True(m.m_CloseBtn.transform.parent.gameObject.activeSelf);

        // KaiShiTiaoJie shows the beam, the still laser and the cover, turns the animator off and
        // disables the slit's click response. It also moves and turns the main control object to
        // fixed values. Rotation is compared by angle under 0.01°, since equal rotations need not
        // share Euler angles.
        m.KaiShiTiaoJie();
        Assert.True(m.SheXian.activeSelf && m.JiGuangBuDong1.activeSelf && m.CoverBack.activeSelf);
        Assert.False(ani.enabled || m.ctrs[0].CanUse);
        Assert.Equal(new Vector3(0.2f, 0.13f, -0.77f), m.m_MainCtrlAnimator.transform.localPosition);
        Assert.True(Quaternion.Angle(Quaternion.Euler(156.5f, 6, 10), m.m_MainCtrlAnimator.transform.localRotation) < 0.01f);
        m.TiaoWenChuXian();
        m.Opentitle();
        Assert.True(m.TiaoWen.activeSelf && m.title.activeSelf);

        // Close 4 undoes that pose: slit usable again, ui3d shown, the control object back at the
        // origin turned to (20, 120, 0), yanshiObj shown and yanshiNoObj hidden.
        StandInEngine.Click(m.m_CloseBtns[4].gameObject);
        Assert.True(m.ctrs[0].CanUse && m.ui3dshow.activeSelf);
        Assert.Equal(Vector3.zero, m.m_MainCtrlAnimator.transform.localPosition);
        Assert.True(Quaternion.Angle(Quaternion.Euler(20, 120, 0), m.m_MainCtrlAnimator.transform.localRotation) < 0.01f);
        Assert.Equal(new[] { true, true, false, false }, Shown(m.yanshiObj.Concat(m.yanshiNoObj).ToArray()));
        // Kuai 2 re-enables the animator in NiuDunHuan_FenXi.
        StandInEngine.Click(m.m_4KuaiBtn[2].gameObject);
        Assert.True(ani.enabled && In(ani, "NiuDunHuan_FenXi"));
    }

    [Fact]
    public void A1_33_EarthRevealsTheSectorsAtItsStopsAndPausesWithTheButton()
    {
        // The ellipse is built first so its point list exists when the earth is placed on point 0.
        var path = Add<AssWuLiNew_EarthEllipseGenerate>(Go("Ellipse"));
        var fans = Gos("a", 5, Go("ShanXing1").transform).Concat(Gos("b", 5, Go("ShanXing2").transform)).ToArray();
        var earth = Go("Earth", null, false);
        var src = Add<AudioSource>(earth);
        src.clip = Clip("bg", 100);
        var e = Add<AssWuLiNew_earthCtr>(earth);
        e.moveSpeed = 500;
        e.WaitTime = 0.5f;
        // The stops are point indices 2, 4, 6 and 8; moveSpeed 500 is expected to reach the first
        // one within 0.1 s, where the earth waits WaitTime 0.5 s.
        e.StopOne = 2; e.StopTwo = 4; e.StopThree = 6; e.StopFour = 8;
        e.S1 = Go("S1"); e.S2 = Go("S2"); e.S12 = Go("S12");
        e.btn = Gos("btn", 2);
        earth.transform.position = path.pointList[0].position;
        earth.SetActive(true);
        StandInEngine.Step();
        // Thirteen flags: ten sector pieces plus S1, S2 and S12, all hidden at start.
        Assert.Equal(new bool[13], Shown(fans.Concat(new[] { e.S1, e.S2, e.S12 }).ToArray()));
        Near(new Vector3(-50, 0, 0), path.pointList[0].position);
        Near(new Vector3(-40.45f, -17.63f, 0), path.pointList[1].position, 0.01f);

        // After 0.1 s index2 reads 2, the first stop; 0.3 s later, still inside the 0.5 s wait,
        // the earth has not moved and sector a4 is shown.
        StandInEngine.Run(0.1f);
        Assert.Equal(2, e.index2);
        var held = earth.transform.position;
        StandInEngine.Run(0.3f);
        Assert.Equal(held, earth.transform.position);
        Assert.True(fans[4].activeSelf);
        // 10 s covers every stop: all ten sectors plus S1 and S2 end up shown.
        StandInEngine.Run(10f);
        Assert.All(fans.Concat(new[] { e.S1, e.S2 }), f => Assert.True(f.activeSelf));

        // GetBuTonUse toggles pause. The first call sets the time scale to 0, stops the audio and
        // swaps the two buttons, and the earth then holds still over 0.5 s. The second call
        // restores all three.
        e.GetBuTonUse();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(src.isPlaying);
        Assert.Equal(new[] { true, false }, Shown(e.btn));
        var at = earth.transform.position;
        StandInEngine.Run(0.5f);
        Assert.Equal(at, earth.transform.position);
        e.GetBuTonUse();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(src.isPlaying);
        Assert.Equal(new[] { false, true }, Shown(e.btn));

        // Restart is called while paused and still restores time scale 1. It puts the earth back
        // on point 0, hides the sectors, S1 and S2, and resets the buttons.
        e.GetBuTonUse();
        e.Restart();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(path.pointList[0].position, earth.transform.position);
        Assert.Equal(new bool[12], Shown(fans.Concat(new[] { e.S1, e.S2 }).ToArray()));
        Assert.Equal(new[] { false, true }, Shown(e.btn));
    }

    [Fact]
    public void A1_34_LeftEdgeSwipesTurnTheDialAndWrapTheDegrees()
    {
        var q = Inactive<AssWuLiNew_QuXianShow>("QuXian", out var go);
        q.quxian = Go("quxian").transform;
        var fill = q.quxian.gameObject.AddComponent<Image>();
        q.dushu = Text("dushu", null, "x");
        q.handle = Go("handle").transform;
        go.SetActive(true);
        // The reading shows 0° as soon as the object is enabled, before any frame runs.
        Assert.Equal("0°", q.dushu.text);
        StandInEngine.Step();

        // One upward frame fills 0.02 of the dial, shown as 7° since 0.02 × 360 = 7.2, and moves
        // the handle to (0, 2, 0).
        Swipe(0, 1);
        Near(0.02f, fill.fillAmount);
        Assert.Equal("7°", q.dushu.text);
        Assert.Equal(new Vector3(0, 2, 0), q.handle.localPosition);
        // Neither this swipe nor the horizontal one after it changes the reading.
        Swipe(0, 1, 1, 500);
        Swipe(1, 0);
        Assert.Equal("7°", q.dushu.text);
        // Two downward frames take the fill below zero and wrap it to 0.98, which is 352.8° and
        // shows as 353°.
        Swipe(0, -1, 2);
        Near(0.98f, fill.fillAmount);
        Assert.Equal("353°", q.dushu.text);
        q.UP();
        Assert.Equal("0°", q.dushu.text);
        Assert.Equal(0f, fill.fillAmount);
        q.UP();
        // Disabling and re-enabling leaves the reading at 0°.
        go.SetActive(false);
        go.SetActive(true);
        Assert.Equal("0°", q.dushu.text);
    }

    [Fact]
    public void A1_35_SidePanelOpensClosesAndMarksTheChosenButton()
    {
        var c = Inactive<AssWuLiNew_CeBianLanCtr>("CeBianLan", out var go);
        c.m_CeBianLanBG = Go("BG", go.transform);
        var ani = Add<Animator>(c.m_CeBianLanBG);
        c.m_Open = Button("Open", go.transform);
        c.m_Close = Button("Close", go.transform);
        c.m_Close.gameObject.SetActive(false);
        c.btns = Buttons("b", 4, c.m_CeBianLanBG.transform);
        foreach (var b in c.btns) b.gameObject.AddComponent<Image>();
        c.NoClick = new Sprite();
        c.OnClick = new Sprite();
        go.SetActive(true);
        StandInEngine.Step();
        // After the first step every button shows the NoClick sprite.
        Assert.All(c.btns, b => Assert.Same(c.NoClick, b.GetComponent<Image>().sprite));

        StandInEngine.Click(c.m_Open.gameObject);
        Assert.True(In(ani, "TheCeBianLanOpen"));
        Assert.Equal(new[] { false, true }, Shown(c.m_Open.gameObject, c.m_Close.gameObject));
        // Choosing button 2 marks only it with OnClick, plays the close state and swaps the Open
        // and Close buttons back.
        StandInEngine.Click(c.btns[2].gameObject);
        Assert.Equal(Only(4, 2), c.btns.Select(b => b.GetComponent<Image>().sprite == c.OnClick).ToArray());
        Assert.True(In(ani, "TheCeBianLanClose"));
        Assert.Equal(new[] { true, false }, Shown(c.m_Open.gameObject, c.m_Close.gameObject));
        // Opening then pressing Close also ends in TheCeBianLanClose.
        StandInEngine.Click(c.m_Open.gameObject);
        StandInEngine.Click(c.m_Close.gameObject);
        Assert.True(In(ani, "TheCeBianLanClose"));
    }

    [Fact]
    public void A1_36_LongPressOnTheArrowsOnlyLogs()
    {
        var m = Add<AssWuLiNew_MainMoveDirectionCtr>(Go("Main"));
        m.Left_Ctr = Add<AssWuLiNew_MoveDirectionCtr>(Go("Left"));
        m.Right_Ctr = Add<AssWuLiNew_MoveDirectionCtr>(Go("Right"));
        StandInEngine.Step();
        // Holding Left for 0.1 s logs MoveLeft five times; the further 0.1 s after release adds
        // none, and Right stays silent.
        StandInEngine.PointerDown(m.Left_Ctr.gameObject);
        StandInEngine.Run(0.1f);
        StandInEngine.PointerUp(m.Left_Ctr.gameObject);
        StandInEngine.Run(0.1f);
        Assert.Equal(5, StandInEngine.Logs.Count(l => l == "MoveLeft"));
        Assert.DoesNotContain("MoveRight", StandInEngine.Logs);
        // A one-step press on Right logs MoveRight exactly once.
        StandInEngine.PointerDown(m.Right_Ctr.gameObject);
        StandInEngine.Step();
        StandInEngine.PointerUp(m.Right_Ctr.gameObject);
        Assert.Single(StandInEngine.Logs, l => l == "MoveRight");
    }

    [Fact]
    public void A1_37_ButtonsPlayTheirStateAndTheSecondRunsWhileTimeIsStopped()
    {
        var a = Add<Animator>(Go("AniOne"));
        var one = Add<AssWuliNew_BtnAni>(a.gameObject);
        one.AniName = "Show";
        one.myBtn = Button("BtnOne", null);
        var b = Add<Animator>(Go("AniTwo"));
        var two = Add<AssWuliNew_BtnAniTwo>(b.gameObject);
        two.AniName = "Open";
        two.myBtn = Button("BtnTwo", null);
        StandInEngine.Step();

        // With the time scale at 0 both clicks still start their states, but after 0.5 s only the
        // second animator has advanced, to normalized time 0.5, while the first stays at 0.
        Time.timeScale = 0;
        StandInEngine.Click(one.myBtn.gameObject);
        StandInEngine.Click(two.myBtn.gameObject);
        Assert.True(In(a, "Show") && In(b, "Open"));
        StandInEngine.Run(0.5f);
        Assert.Equal(0f, a.GetCurrentAnimatorStateInfo(0).normalizedTime);
        Near(0.5f, b.GetCurrentAnimatorStateInfo(0).normalizedTime);

        // With AniName empty, a click leaves the animator in the state it was put in.
        two.AniName = string.Empty;
        b.Play("Idle");
        StandInEngine.Click(two.myBtn.gameObject);
        Assert.True(In(b, "Idle"));
    }
}
