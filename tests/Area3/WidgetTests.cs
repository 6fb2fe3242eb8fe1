/*
 * Small scene tests for separate widgets. They cover number conversion between bases, page
 * swiping, and four orbit-helper types driven by one theory through reflection. They also cover
 * pinch-zoom model control, a view toggle group that rewinds animators, a section camera toggle,
 * show and hide toggles and buttons, a side drawer, an X-ray scrollbar, toggle swiping with
 * wrap-around, and an ellipse line. Each test builds its objects, advances the engine with Step or
 * Run, and asserts on transforms, active states, materials or animator states. Several components
 * keep static state (FingerCtrl3DModel's three lock flags, the helpers' SetCanDo and SetBottomDo,
 * Globel's subject number, TiShiManager's flag), so tests set these before use and several clear
 * them again at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Xunit;
using Kind = JinZhiZhuanHuaManager.JinZhiLeiXing;

public class Area3WidgetTests : Area3Test
{
    [Fact]
    public void A3_17_DecimalToBinary()
    {
        // Worked values: "6" is 4 + 2, which gives "110". "5.75" is 4 + 1 + 0.5 + 0.25, which
        // gives "101.11", with the fraction written as halves and quarters.
        Assert.Equal("110", JinZhiZhuanHuaManager.ZhuHua(Kind.ShiJinZhi, Kind.ErJinZhi, "6"));
        Assert.Equal("101.11", JinZhiZhuanHuaManager.ZhuHua(Kind.ShiJinZhi, Kind.ErJinZhi, "5.75"));
    }

    [Fact]
    public void A3_17_EachSourceBaseAndTheBinaryFraction()
    {
        // Worked values: 101110 is 32+8+4+2 = 46 = 2×16 + 14, so the result is "2E" with an
        // upper-case letter. "17" in base eight is 15, and 100 is 64+32+4, written "144" in base
        // eight. "1F" is 31, or "11111". 9.5 gives "1001.1".
        Assert.Equal("2E", JinZhiZhuanHuaManager.ZhuHua(Kind.ErJinZhi, Kind.ShiLiuJinZhi, "101110"));
        Assert.Equal("15", JinZhiZhuanHuaManager.ZhuHua(Kind.BaJinZhi, Kind.ShiJinZhi, "17"));
        Assert.Equal("144", JinZhiZhuanHuaManager.ZhuHua(Kind.ShiJinZhi, Kind.BaJinZhi, "100"));
        Assert.Equal("11111", JinZhiZhuanHuaManager.ZhuHua(Kind.ShiLiuJinZhi, Kind.ErJinZhi, "1F"));
        Assert.Equal("1001.1", JinZhiZhuanHuaManager.ZhuHua(Kind.ShiJinZhi, Kind.ErJinZhi, "9.5"));
        // A negative input is expected to give an empty string rather than throw.
        Assert.Equal("", JinZhiZhuanHuaManager.ZhuHua(Kind.ShiJinZhi, Kind.ErJinZhi, "-2.5"));
    }

    [Fact]
    public void A3_18_SwipePagesForwardAndBackWithinTheList()
    {
        // The subject number is static and shared between tests, so it is set to 0 before the
        // component starts.
        Globel.GQ_PHX_CurrentSubject_Number = 0;
        var pages = new[] { Go("Q1"), Go("Q2", null, false), Go("Q3", null, false) };
        var swipe = Go("Swipe").AddComponent<ForwardButtonController>();
        swipe.GQ_PHX_Subjects = pages;
        StandInEngine.Step();
        // Drags the swipe object horizontally by dx pixels, split over the given number of moves.
        Action<float, int> drag = (dx, steps) => StandInEngine.Drag(swipe.gameObject, new Vector2(dx, 0), steps);

        // A +30 drag on the first page leaves the index at 0, since there is no earlier page. A
        // -40 drag pages forward, hiding the old page and showing the next.
        drag(30, 1);
        Assert.Equal(0, Globel.GQ_PHX_CurrentSubject_Number);
        Assert.True(pages[0].activeSelf);
        drag(-40, 1);
        Assert.False(pages[0].activeSelf);
        Assert.True(pages[1].activeSelf);
        // Two more forward drags reach index 2, the last page. The index is expected to stay at 2,
        // not run past the array.
        drag(-40, 1);
        drag(-40, 1);
        Assert.Equal(2, Globel.GQ_PHX_CurrentSubject_Number);
        Assert.True(pages[2].activeSelf);
        // Four small moves of -8 each come first. The +30 drag after them must still page back
        // from 2 to 1 and hide page 2.
        drag(-8, 4);
        drag(30, 1);
        Assert.Equal(1, Globel.GQ_PHX_CurrentSubject_Number);
        Assert.True(pages[1].activeSelf);
        Assert.False(pages[2].activeSelf);
        // Deactivating the swipe object resets the shared subject number to 0.
        swipe.gameObject.SetActive(false);
        Assert.Equal(0, Globel.GQ_PHX_CurrentSubject_Number);
        NoExceptions();
    }

    /// <summary>
    /// Invokes a public static method by name, with a null target, so one theory can drive four
    /// types through methods of the same names.
    /// </summary>
    static void Call(Type t, string method, params object[] args) { t.GetMethod(method).Invoke(null, args); }

    [Theory]
    [InlineData(typeof(LookObjHelper))]
    [InlineData(typeof(LookObjHelper_DianGong))]
    [InlineData(typeof(LookObjHelper_DianZiYanShe))]
    [InlineData(typeof(LookObjHelper_MoDian))]
    public void A3_19_RigOrbitsZoomsAndReturnsHome(Type kind)
    {
        // SetCanDo is static, so it is turned on before the rig is built.
        Call(kind, "SetCanDo", true);
        var rig = Go("Rig");
        rig.transform.localEulerAngles = new Vector3(10, 20, 0);
        var cam = At(rig, "CameraCtr(UPDown)/Main Camera").AddComponent<Camera>();
        cam.fieldOfView = 40;
        var helper = rig.AddComponent(kind);
        // The fields are set through reflection from name and value pairs, so the same loop works
        // for each of the four types. Every type gets the same values.
        foreach (var f in new[] { ("m_LeftRight", (object)rig), ("m_Camera", cam.gameObject), ("m_FuDu", 2f), ("m_MaxUp", 30f), ("m_MixDown", -10f), ("m_MaxYuan", 50f), ("m_Mixjin", 20f) })
            kind.GetField(f.Item1).SetValue(helper, f.Item2);
        StandInEngine.Step();
        // One Step leaves the rig at the (10,20,0) angles it was given.
        Near(new Vector3(10, 20, 0), rig.transform.eulerAngles);

        // Expected numbers: a Mouse X swipe of -1 turns the yaw from 20 to 18, and holding S for
        // 0.4 s raises the pitch from 10 to 32. Holding E for 0.4 s narrows the field of view from
        // 40 to 18, and holding Q for 0.4 s widens it to 52.
        Swipe("Mouse X", -1);
        Assert.Equal(18f, rig.transform.eulerAngles.y, 3);
        Hold(KeyCode.S, 0.4f);
        Assert.Equal(32f, rig.transform.eulerAngles.x, 3);
        Hold(KeyCode.E, 0.4f);
        Assert.Equal(18f, cam.fieldOfView);
        Hold(KeyCode.Q, 0.4f);
        Assert.Equal(52f, cam.fieldOfView);

        // With SetCanDo off, a held A is ignored and the yaw stays at 18. Once it is back on, one
        // Step with A held moves the yaw by 2, to 16.
        Call(kind, "SetCanDo", false);
        StandInEngine.SetKey(KeyCode.A, true);
        StandInEngine.Step();
        Assert.Equal(18f, rig.transform.eulerAngles.y, 3);
        Call(kind, "SetCanDo", true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.A, false);
        Assert.Equal(16f, rig.transform.eulerAngles.y, 3);

        // SetGuiWei(5, 15, 30) is expected to put the rig at pitch 15 and yaw 5, so the first
        // argument lands on the y angle. The field of view becomes 30.
        Call(kind, "SetGuiWei", 5f, 15f, 30f);
        StandInEngine.Step();
        Near(new Vector3(15, 5, 0), rig.transform.eulerAngles);
        Assert.Equal(30f, cam.fieldOfView);
        var a = Go("A");
        a.transform.eulerAngles = new Vector3(0, 60, 0);
        var b = Go("B");
        b.transform.eulerAngles = new Vector3(25, 0, 0);
        // After SetIndex and one Step, the field of view is 18. One Step with D held then gives
        // (25,62,0): b's pitch of 25, and a's yaw of 60 plus a step of 2.
        Call(kind, "SetIndex", a, b);
        StandInEngine.Step();
        Assert.Equal(18f, cam.fieldOfView);
        StandInEngine.SetKey(KeyCode.D, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.D, false);
        Near(new Vector3(25, 62, 0), rig.transform.eulerAngles);
        // b's pitch of -5 is read back as 355. SetIndex again restores a's yaw of 60, and one S
        // step raises the pitch by 2 to -3, shown as 357.
        b.transform.eulerAngles = new Vector3(-5, 0, 0);
        Call(kind, "SetIndex", a, b);
        StandInEngine.SetKey(KeyCode.S, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.S, false);
        Near(new Vector3(357, 60, 0), rig.transform.eulerAngles);
        // CameraHoming is expected to return the rig to the pose from SetGuiWei, (15,5,0), not to
        // the pose from SetIndex.
        Call(kind, "CameraHoming");
        StandInEngine.Step();
        Near(new Vector3(15, 5, 0), rig.transform.eulerAngles);
        NoExceptions();
    }

    [Fact]
    public void A3_19_DianZiYanSheIgnoresDragsOnTheBottomStripUnlessAllowed()
    {
        // SetBottomDo is static, so it is switched off before use and again after the one frame
        // that needs it.
        LookObjHelper_DianZiYanShe.SetBottomDo(false);
        var rig = Go("Rig");
        var cam = At(rig, "CameraCtr(UPDown)/Main Camera").AddComponent<Camera>();
        var helper = rig.AddComponent<LookObjHelper_DianZiYanShe>();
        helper.m_LeftRight = rig;
        helper.m_Camera = cam.gameObject;
        helper.m_FuDu = 2;
        StandInEngine.Step();
        // The same Mouse X of 1 is ignored for a touch at (300,100) but turns the rig by m_FuDu, 2
        // degrees, at (1300,100). With SetBottomDo on, the touch at x = 300 counts as well and
        // takes the yaw to 4.
        StandInEngine.SetAxis("Mouse X", 1);
        StandInEngine.SetTouches(Finger(TouchPhase.Moved, new Vector2(300, 100)));
        StandInEngine.Step();
        Assert.Equal(0f, rig.transform.eulerAngles.y, 3);
        StandInEngine.SetTouches(Finger(TouchPhase.Moved, new Vector2(1300, 100)));
        StandInEngine.Step();
        Assert.Equal(2f, rig.transform.eulerAngles.y, 3);
        LookObjHelper_DianZiYanShe.SetBottomDo(true);
        StandInEngine.SetTouches(Finger(TouchPhase.Moved, new Vector2(300, 100)));
        StandInEngine.Step();
        LookObjHelper_DianZiYanShe.SetBottomDo(false);
        Assert.Equal(4f, rig.transform.eulerAngles.y, 3);
    }

    /// <summary>
    /// These three static lock flags outlive a test, so the finger tests clear them before and
    /// after running.
    /// </summary>
    static void ResetFingerFlags()
    {
        FingerCtrl3DModel.m_LeftRightIsNoUse = FingerCtrl3DModel.m_UpDownIsNoUse = FingerCtrl3DModel.m_MaxMinIsNoUse = false;
    }

    /// <summary>
    /// Each frame places two moving fingers on the line y = 300, centred on x = 500, with the gap
    /// between them changing by step per frame. Pinch(20, 100, 10) spreads the gap from 100 to 290.
    /// Touches are cleared at the end so later steps see no fingers.
    /// </summary>
    static void Pinch(int frames, float startGap, float step)
    {
        for (int i = 0; i < frames; i++)
        {
            float gap = startGap + step * i;
            StandInEngine.SetTouches(Finger(TouchPhase.Moved, new Vector2(500 - gap / 2, 300)), Finger(TouchPhase.Moved, new Vector2(500 + gap / 2, 300), 1));
            StandInEngine.Step();
        }
        StandInEngine.SetTouches();
    }

    [Fact]
    public void A3_20_FingersTurnTheModelAndZoomWithinLimits()
    {
        ResetFingerFlags();
        var model = Go("Model").transform;
        var cam = Go("Main Camera").AddComponent<Camera>();
        cam.fieldOfView = 40;
        var ctl = Go("FingerCtrl").AddComponent<FingerCtrl3DModel>();
        ctl.target = model;
        ctl.m_MainCamera = cam;
        StandInEngine.Step();
        // After one Step the camera's orthographic size is expected to be 1.5.
        Assert.Equal(1.5f, cam.orthographicSize);

        // A Mouse Y swipe of +1 turns the model 2 degrees about x. Undoing it, then swiping Mouse
        // X by -1, gives a yaw of 358, and +1 brings the yaw back to zero.
        Swipe("Mouse Y", 1);
        Near(new Vector3(2, 0, 0), model.eulerAngles);
        Swipe("Mouse Y", -1);
        Swipe("Mouse X", -1);
        Near(new Vector3(0, 358, 0), model.eulerAngles);
        Swipe("Mouse X", 1);
        Near(Vector3.zero, model.eulerAngles);

        // Spreading the fingers narrows the field of view from 40 to 24. Closing them from a gap
        // of 1000 over 30 frames widens it to 51.
        Pinch(20, 100, 10);
        Assert.Equal(24f, cam.fieldOfView);
        Pinch(30, 1000, -10);
        Assert.Equal(51f, cam.fieldOfView);

        // With m_LeftRightIsNoUse set, a swipe no longer turns the model. With m_MaxMinIsNoUse
        // set, pinching leaves the field of view at 51.
        FingerCtrl3DModel.m_LeftRightIsNoUse = true;
        Swipe("Mouse X", -1);
        Near(Vector3.zero, model.eulerAngles);
        FingerCtrl3DModel.m_MaxMinIsNoUse = true;
        Pinch(5, 100, 10);
        Assert.Equal(51f, cam.fieldOfView);
        ResetFingerFlags();
        NoExceptions();
    }

    /// <summary>
    /// Creates a Toggle on a new object, sets its on state, then joins it to the optional group.
    /// </summary>
    static Toggle Toggle(string name, ToggleGroup group = null, bool on = false)
    {
        var t = Go(name).AddComponent<Toggle>();
        t.isOn = on;
        t.group = group;
        return t;
    }

    [Fact]
    public void A3_21_SaddleViewsLockRotationReplayAndPoseTheCamera()
    {
        ResetFingerFlags();
        var group = Go("Views").AddComponent<ToggleGroup>();
        // Four view toggles share one group, with "Free" on at the start. The test picks btns[2]
        // as the view that locks rotation.
        var btns = new[] { Toggle("Free", group, true), Toggle("Top", group), Toggle("Front", group), Toggle("Side", group) };
        var playBtn = Go("Play").AddComponent<AnimatorPlayBtn>();
        playBtn.gameObject.AddComponent<Button>();
        playBtn.gameObject.AddComponent<Image>();
        playBtn.ani = Go("Surface").AddComponent<Animator>();
        playBtn.AniName = "Grow";
        playBtn.progressImg = Go("Progress").AddComponent<Image>();
        playBtn.pauseImg = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
        // A second play button on an inactive object. Its animator speed is expected to stay at 1
        // when the view changes.
        var hidden = Go("HiddenPlay", null, false).AddComponent<AnimatorPlayBtn>();
        hidden.ani = Go("Other").AddComponent<Animator>();
        var saddle = Go("MaAnMian").AddComponent<MaAnMian>();
        saddle.m_Btn = btns;
        saddle.m_Resh = new AnimatorPlayBtn[] { playBtn, hidden };
        StandInEngine.Step();
        // Starts Grow half way through, so the rewind to time 0 can be seen.
        playBtn.ani.Play("Grow", 0, 0.5f);

        // Choosing the third view sets the left-right lock at once. The active button's animator
        // keeps running for the first 0.06 s, then stops at speed 0 at the start of Grow, and the
        // button shows pauseImg. Choosing Free clears the lock again.
        StandInEngine.Click(btns[2].gameObject);
        Assert.True(FingerCtrl3DModel.m_LeftRightIsNoUse);
        StandInEngine.Run(0.06f);
        Assert.NotEqual(0f, playBtn.ani.speed);
        StandInEngine.Run(0.06f);
        Assert.Equal(0f, playBtn.ani.speed);
        Assert.True(playBtn.ani.GetCurrentAnimatorStateInfo(0).IsName("Grow"));
        Assert.Equal(0f, playBtn.ani.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
        Assert.Same(playBtn.pauseImg, playBtn.GetComponent<Image>().sprite);
        Assert.Equal(1f, hidden.ani.speed);
        StandInEngine.Click(btns[0].gameObject);
        Assert.False(FingerCtrl3DModel.m_LeftRightIsNoUse);

        // MaAnMianItem acts when its object is enabled, so fields are set while the view is
        // inactive and SetActive(true) triggers it. Enabling copies the pose's position, rotation
        // and scale onto the rig and sets the child camera's field of view to 9. It also plays the
        // animator state named after the view object, which is stopped within 0.04 s.
        var rig = Go("CameraRig");
        var main = Go("Main", rig.transform).AddComponent<Camera>();
        var pose = Go("TopPose");
        pose.transform.position = new Vector3(0, 10, 0);
        pose.transform.eulerAngles = new Vector3(90, 0, 0);
        pose.transform.localScale = new Vector3(2, 2, 2);
        var view = Go("TopView", null, false);
        var viewAni = view.AddComponent<Animator>();
        var item = view.AddComponent<MaAnMianItem>();
        item.m_Camera = rig;
        item.m_TargetCamera = pose;
        view.SetActive(true);
        Near(new Vector3(0, 10, 0), rig.transform.position);
        Near(new Vector3(90, 0, 0), rig.transform.eulerAngles);
        Near(new Vector3(2, 2, 2), rig.transform.localScale);
        Assert.Equal(9f, main.fieldOfView);
        Assert.True(viewAni.GetCurrentAnimatorStateInfo(0).IsName("TopView"));
        StandInEngine.Run(0.04f);
        Assert.Equal(0f, viewAni.speed);

        // The poses sit at x = 1, 2, 3 with yaws of 30, 60, 90. Each axis toggle gets a
        // MaAnMian_GuiWei with the same model and all three poses.
        var model = Go("Model");
        var poses = new[] { Go("PX"), Go("PY"), Go("PZ") };
        for (int i = 0; i < 3; i++)
        {
            poses[i].transform.position = new Vector3(i + 1, 0, 0);
            poses[i].transform.eulerAngles = new Vector3(0, 30 * (i + 1), 0);
        }
        var axes = new Toggle[3];
        for (int i = 0; i < 3; i++)
        {
            axes[i] = Toggle("XYZ".Substring(i, 1));
            var g = axes[i].gameObject.AddComponent<MaAnMian_GuiWei>();
            g.m_Obj = model; g.m_Obj1 = poses[0]; g.m_Obj2 = poses[1]; g.m_Obj3 = poses[2];
        }
        StandInEngine.Step();
        // Z copies the third pose's yaw of 90, while the model's position is expected at the first
        // pose, (1,0,0). Y gives a yaw of 60. After the rotation is zeroed, a second click turns Y
        // off, and the model is expected to keep zero.
        StandInEngine.Click(axes[2].gameObject);
        Near(new Vector3(0, 90, 0), model.transform.eulerAngles);
        Near(new Vector3(1, 0, 0), model.transform.position);
        StandInEngine.Click(axes[1].gameObject);
        Near(new Vector3(0, 60, 0), model.transform.eulerAngles);
        model.transform.eulerAngles = Vector3.zero;
        StandInEngine.Click(axes[1].gameObject);
        Near(Vector3.zero, model.transform.eulerAngles);
        ResetFingerFlags();
        NoExceptions();
    }

    [Fact]
    public void A3_22_SectionToggleSnapsTheCameraAndLocksRotation()
    {
        ResetFingerFlags();
        var rig = Go("CameraRig");
        var main = Go("Main", rig.transform).AddComponent<Camera>();
        var pose = Go("CutPose");
        pose.transform.position = new Vector3(0, 2, -5);
        pose.transform.eulerAngles = new Vector3(20, 0, 0);
        var toggle = Toggle("Cut");
        var ctl = toggle.gameObject.AddComponent<QieXingDeJieQu_CameraCtrl>();
        ctl.m_Camera = rig;
        ctl.m_CameraTransform = pose;
        StandInEngine.Step();
        // Start alone is expected to set the up-down lock, before any click.
        Assert.True(FingerCtrl3DModel.m_UpDownIsNoUse);

        // Turning the toggle on snaps the rig to the cut pose, sets the field of view to 40 and
        // sets the left-right lock. The rig is then moved and the field of view set to 60, so
        // turning it off can be seen to snap back to the pose and 40 while clearing the left-right
        // lock.
        StandInEngine.Click(toggle.gameObject);
        Near(new Vector3(0, 2, -5), rig.transform.position);
        Near(new Vector3(20, 0, 0), rig.transform.eulerAngles);
        Assert.Equal(40f, main.fieldOfView);
        Assert.True(FingerCtrl3DModel.m_LeftRightIsNoUse);
        rig.transform.position = Vector3.zero;
        main.fieldOfView = 60;
        StandInEngine.Click(toggle.gameObject);
        Near(new Vector3(0, 2, -5), rig.transform.position);
        Assert.Equal(40f, main.fieldOfView);
        Assert.False(FingerCtrl3DModel.m_LeftRightIsNoUse);
        ResetFingerFlags();
        NoExceptions();
    }

    [Fact]
    public void A3_23_TogglesAndButtonsShowAndHideTheirObjects()
    {
        // Five independent widgets are built before one shared Step, so each one's start-up has
        // run before the clicks.
        var shown = Go("Shown", null, false);
        var showToggle = Toggle("ShowToggle");
        showToggle.gameObject.AddComponent<Obj_ToggleCtrl>().showObjs = new[] { shown };

        var after = Go("After", null, false);
        var before = Go("Before");
        var btn = Button("Explain", null);
        var conceal = btn.gameObject.AddComponent<Obj_ShowConceal>();
        conceal.m_ObjShow = new[] { after };
        conceal.m_ObjShowNot = new[] { before };
        // With m_ButtonClickAgain, a second click reverses the swap of shown and hidden objects.
        conceal.m_ButtonClickAgain = true;
        conceal.audio = Sound(Go("Voice"), 1);

        var music = Go("Music");
        for (int i = 0; i < 3; i++) Go("Track" + i, music.transform);
        var musicBtn = Button("Music2", null);
        var mm = musicBtn.gameObject.AddComponent<MusicManager>();
        mm.m_Music = music;
        mm.m_Indx = 2;

        var prefab = new GameObject("ShieldPrefab");
        StandInEngine.AddResource("Prefabs/Shield", prefab);
        var choice = Toggle("Choice");
        var extra = Go("Extra", null, false);
        var gone = Go("Gone");
        var jc = choice.gameObject.AddComponent<JingDianPingBi_ChoiceController>();
        jc.m_Prefabpath = "Prefabs/Shield";
        jc.showObjs = new[] { extra };
        jc.DisappearObj = new[] { gone };

        var target = Go("Target");
        var home = Go("Home");
        home.transform.position = new Vector3(1, 2, 3);
        home.transform.eulerAngles = new Vector3(0, 45, 0);
        var guiWei = Toggle("GuiWei");
        var gw = guiWei.gameObject.AddComponent<GuiWei>();
        gw.m_Obj = target;
        gw.m_ObjOther = home;

        var camOn = Go("CamOn", null, false);
        var camOff = Go("CamOff");
        var animHolder = Go("CameraAnimator", null, false);
        var mca = animHolder.AddComponent<MyCameraAnimator>();
        mca.myCamera = camOn;
        mca.myCamera1 = camOff;
        StandInEngine.Step();

        StandInEngine.Click(showToggle.gameObject);
        Assert.True(shown.activeSelf);
        StandInEngine.Click(showToggle.gameObject);
        Assert.False(shown.activeSelf);

        // The click starts the voice at once. The swap is expected after 0.5 s but by 1.1 s, and
        // the second click reverses it within 1.1 s.
        StandInEngine.Click(btn.gameObject);
        Assert.True(conceal.audio.isPlaying);
        StandInEngine.Run(0.5f);
        Assert.False(after.activeSelf);
        StandInEngine.Run(0.6f);
        Assert.True(after.activeSelf);
        Assert.False(before.activeSelf);
        StandInEngine.Click(btn.gameObject);
        StandInEngine.Run(1.1f);
        Assert.False(after.activeSelf);
        Assert.True(before.activeSelf);

        // m_Indx 2 leaves only Track2 active under the music parent.
        StandInEngine.Click(musicBtn.gameObject);
        for (int i = 0; i < 3; i++) Assert.Equal(i == 2, music.transform.GetChild(i).gameObject.activeSelf);

        // On shows Extra, hides Gone and clones the prefab from the resource path. An off and on
        // cycle must still leave a single clone, and the final off removes it.
        StandInEngine.Click(choice.gameObject);
        Assert.True(extra.activeSelf);
        Assert.False(gone.activeSelf);
        Assert.NotNull(GameObject.Find("ShieldPrefab(Clone)"));
        StandInEngine.Click(choice.gameObject);
        StandInEngine.Step();
        StandInEngine.Click(choice.gameObject);
        StandInEngine.Step();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "ShieldPrefab(Clone)");
        StandInEngine.Click(choice.gameObject);
        StandInEngine.Step();
        Assert.False(extra.activeSelf);
        Assert.Null(GameObject.Find("ShieldPrefab(Clone)"));

        // The GuiWei toggle copies the home object's position and rotation onto the target.
        StandInEngine.Click(guiWei.gameObject);
        Near(new Vector3(1, 2, 3), target.transform.position);
        Near(new Vector3(0, 45, 0), target.transform.eulerAngles);

        // Enabling the animator holder shows the first camera and hides the second, and disabling
        // it reverses that.
        animHolder.SetActive(true);
        Assert.True(camOn.activeSelf);
        Assert.False(camOff.activeSelf);
        animHolder.SetActive(false);
        Assert.False(camOn.activeSelf);
        Assert.True(camOff.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A3_23_ChoiceWithoutAPrefabOrPreloadedAtStart()
    {
        // Without a prefab path, the toggle only shows its objects. With m_InitLoad set, the clone
        // exists after the first Step, before any click. Turning the toggle on does not add a
        // second clone, and deactivating its object removes the clone.
        StandInEngine.AddResource("Prefabs/Shield", new GameObject("ShieldPrefab"));
        var bare = Toggle("Bare");
        var extra = Go("Extra", null, false);
        var jb = bare.gameObject.AddComponent<JingDianPingBi_ChoiceController>();
        jb.showObjs = new[] { extra };
        jb.DisappearObj = new GameObject[0];
        var pre = Toggle("Preloaded");
        var jc = pre.gameObject.AddComponent<JingDianPingBi_ChoiceController>();
        jc.showObjs = jc.DisappearObj = new GameObject[0];
        jc.m_Prefabpath = "Prefabs/Shield";
        jc.m_InitLoad = true;
        StandInEngine.Step();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "ShieldPrefab(Clone)");

        StandInEngine.Click(bare.gameObject);
        Assert.True(extra.activeSelf);
        StandInEngine.Click(pre.gameObject);
        StandInEngine.Step();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "ShieldPrefab(Clone)");
        pre.gameObject.SetActive(false);
        StandInEngine.Step();
        Assert.Null(GameObject.Find("ShieldPrefab(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void A3_24_TogglesPlayAnimatorStatesAndTheMoveButtonPlaysItsFilm()
    {
        var newton = Go("Newton").AddComponent<Animator>();
        var jd = Toggle("Shield");
        var jdc = jd.gameObject.AddComponent<JingDianPinBi_AnimatorCtrl>();
        jdc.m_AnimatorName = "Shielding";
        jdc.m_NuoDunAnimator = newton;

        var cart = Go("Cart").AddComponent<Animator>();
        var nd = Toggle("Push");
        nd.gameObject.AddComponent<Image>();
        var ndc = nd.gameObject.AddComponent<NuoDunDingLi_AnimatorCtrl>();
        ndc.m_AnimatorName = "PushCart";
        ndc.m_NuoDunAnimator = new[] { cart };
        var mv = Toggle("Move");
        mv.gameObject.AddComponent<Image>();
        var mvc = mv.gameObject.AddComponent<NuoDunDingLi_AnimatorCtrl>();
        mvc.m_IsPlayMove = true;
        mvc.m_NuoDunAnimator = new[] { Go("Idle").AddComponent<Animator>() };

        var film = Go("Inertia");
        var tool = film.AddComponent<BombDownMoveTool>();
        tool.downLoadProgressNumber = Text("Progress", null);
        var playBtn = Button("PlayFilm", null);
        playBtn.gameObject.AddComponent<PlayMoveButton>().m_MoveName = film;
        var knowledge = Go("Knowledge", null, false);
        var ndl = Go("NuoDunDingLi").AddComponent<NuoDunDingLi>();
        ndl.m_ShowAnimator = nd;
        ndl.m_KnowledgeShow = knowledge;
        // A file named after the film object is written to persistentDataPath. The check below
        // reads the non-public static list moviesPlayed on Handheld through reflection and expects
        // exactly that one path.
        System.IO.File.WriteAllText(Application.persistentDataPath + "/Inertia.mp4", "film");
        StandInEngine.Step();

        // Turning on plays the named state. After the animator is moved to Idle, turning off
        // leaves Idle, so off does not replay the state.
        StandInEngine.Click(jd.gameObject);
        Assert.True(newton.GetCurrentAnimatorStateInfo(0).IsName("Shielding"));
        newton.Play("Idle");
        StandInEngine.Click(jd.gameObject);
        Assert.True(newton.GetCurrentAnimatorStateInfo(0).IsName("Idle"));

        // The toggle image is grey (0.7) while off and white while on. On also plays PushCart on
        // the cart and leaves the animator enabled.
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1f), nd.GetComponent<Image>().color);
        StandInEngine.Click(nd.gameObject);
        Assert.Equal(Color.white, nd.GetComponent<Image>().color);
        Assert.True(cart.GetCurrentAnimatorStateInfo(0).IsName("PushCart"));
        Assert.True(cart.enabled);
        StandInEngine.Click(nd.gameObject);
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1f), nd.GetComponent<Image>().color);
        // The move variant has no m_AnimatorName set. It still turns white when on, but its
        // animator is not expected to enter PushCart.
        StandInEngine.Click(mv.gameObject);
        Assert.Equal(Color.white, mv.GetComponent<Image>().color);
        Assert.False(mvc.m_NuoDunAnimator[0].GetCurrentAnimatorStateInfo(0).IsName("PushCart"));

        StandInEngine.Click(playBtn.gameObject);
        var played = (System.Collections.Generic.List<string>)typeof(Handheld).GetField("moviesPlayed", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        Assert.Equal(new[] { Application.persistentDataPath + "/Inertia.mp4" }, played);
        // After a Step the knowledge object is still hidden.
        StandInEngine.Step();
        Assert.False(knowledge.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A3_25_DrawerOpensAndClosesAndAnyToggleClosesIt()
    {
        // TiShiManager's flag is static, so it is cleared before and after the test.
        TiShiManager.m_IsCloseTiShiKuang = false;
        var drawer = Go("CeBianLanBG").AddComponent<Animator>();
        var ctl = Go("CeBianLan").AddComponent<NewCeBianLanCtrl>();
        ctl.m_Open = Button("Open", null);
        ctl.m_CeBianLanBG = drawer.gameObject;
        ctl.m_Button = new[] { Toggle("Lesson1"), Toggle("Lesson2") };
        StandInEngine.Step();

        // The first click on Open sets the flag and plays TheCeBianLanOpen, and the second plays
        // TheCeBianLanClose. Once the drawer is open again, clicking any lesson toggle closes it,
        // and Open then reopens it.
        StandInEngine.Click(ctl.m_Open.gameObject);
        Assert.True(TiShiManager.m_IsCloseTiShiKuang);
        Assert.True(drawer.GetCurrentAnimatorStateInfo(0).IsName("TheCeBianLanOpen"));
        StandInEngine.Click(ctl.m_Open.gameObject);
        Assert.True(drawer.GetCurrentAnimatorStateInfo(0).IsName("TheCeBianLanClose"));
        StandInEngine.Click(ctl.m_Open.gameObject);
        StandInEngine.Click(ctl.m_Button[1].gameObject);
        Assert.True(drawer.GetCurrentAnimatorStateInfo(0).IsName("TheCeBianLanClose"));
        StandInEngine.Click(ctl.m_Open.gameObject);
        Assert.True(drawer.GetCurrentAnimatorStateInfo(0).IsName("TheCeBianLanOpen"));
        TiShiManager.m_IsCloseTiShiKuang = false;
        NoExceptions();
    }

    [Fact]
    public void A3_26_XRayScrollbarHidesAndShowsTheShells()
    {
        // The shell holds a lid, which holds a screw, each with its own mesh renderer.
        var shell = Go("Shell");
        Mesh(shell, "Shell");
        var lid = Go("Lid", shell.transform);
        Mesh(lid, "Lid");
        var screw = Go("Screw", lid.transform);
        Mesh(screw, "Screw");
        var bar = Go("XRay").AddComponent<Scrollbar>();
        bar.gameObject.AddComponent<Obj_MaterialCtrl>().GQ_MD_GameObjShows = new[] { shell };
        StandInEngine.Step();
        System.Func<GameObject, bool> on = g => g.GetComponent<MeshRenderer>().enabled;

        // At 0.95 the shell and lid renderers are off while the screw stays on, and 0.05 turns
        // both back on. The middle value 0.5 keeps whatever state the shell already had: hidden
        // when coming from 0.95, shown when coming from 0.05.
        bar.value = 0.95f;
        Assert.False(on(shell) || on(lid));
        Assert.True(on(screw));
        bar.value = 0.5f;
        Assert.False(on(shell));
        bar.value = 0.05f;
        Assert.True(on(shell) && on(lid));
        bar.value = 0.5f;
        Assert.True(on(shell));
        NoExceptions();
    }

    [Fact]
    public void A3_27_SwipesStepThroughTheTogglesWithWrap()
    {
        var group = Go("Subjects").AddComponent<ToggleGroup>();
        var toggles = new[] { Toggle("T0", group, true), Toggle("T1", group), Toggle("T2", group), Toggle("T3", group) };
        Go("Finger").AddComponent<Obj_FingerCtrlToggle>().GQ_PHX_Subjects = toggles;
        StandInEngine.Step();
        // One swipe sets Mouse X, moves a finger for 0.1 s, ends the touch for one Step, then
        // clears all touches.
        Action<float> swipe = x =>
        {
            StandInEngine.SetAxis("Mouse X", x);
            StandInEngine.SetTouches(Finger(TouchPhase.Moved, new Vector2(500, 500)));
            StandInEngine.Run(0.1f);
            StandInEngine.SetTouches(Finger(TouchPhase.Ended, new Vector2(500, 500)));
            StandInEngine.Step();
            StandInEngine.SetTouches();
        };

        // Positive x steps forward and negative steps back. From T1, two -1 swipes go to T0 and
        // then wrap to T3, and +1 from T3 wraps to T0, leaving exactly one toggle on.
        swipe(1);
        Assert.True(toggles[1].isOn);
        Assert.False(toggles[0].isOn);
        swipe(-1);
        swipe(-1);
        Assert.True(toggles[3].isOn);
        swipe(1);
        Assert.True(toggles[0].isOn);
        Assert.Single(toggles, t => t.isOn);
        NoExceptions();
    }

    [Fact]
    public void A3_28_EllipseLineRunsThroughItsPointsAndCloses()
    {
        var g = Go("Orbit");
        var line = g.AddComponent<LineRenderer>();
        var ellipse = g.AddComponent<EllipseGenerate>();
        // With default settings the point list has 10 or 11 entries. The line holds one more
        // position, which repeats the first point and closes the loop.
        StandInEngine.Step();
        int n = ellipse.pointList.Count;
        Assert.InRange(n, 10, 11);
        Assert.Equal(n + 1, line.positionCount);
        // The expected points lie on an ellipse with a radius of 50 along x and 30 along z. The
        // second point is at 36 degrees, one tenth of a turn: x = 50·cos 36°, z = 30·sin 36°.
        Near(new Vector3(50, 0, 0), line.GetPosition(0));
        Near(new Vector3(50 * Mathf.Cos(36 * Mathf.Deg2Rad), 0, 30 * Mathf.Sin(36 * Mathf.Deg2Rad)), line.GetPosition(1));
        Near(line.GetPosition(0), line.GetPosition(n));
        // Raising the object by 5 raises the line's first point to (50,5,0) after a Step, so the
        // points follow the object's position.
        g.transform.position = new Vector3(0, 5, 0);
        StandInEngine.Step();
        Near(new Vector3(50, 5, 0), line.GetPosition(0));
        NoExceptions();
    }
}
