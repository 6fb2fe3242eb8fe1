/*
 * Runs each lesson controller through its public methods and simulated input, with timed runs
 * checking animator states, sounds, sprites, transforms and camera field of view. LookRig builds
 * the LookObj camera rig shared by the rotor, oscilloscope and five-lesson tests. It returns the
 * rig's camera, which starts at 60 degrees, so those tests can check the field of view each
 * controller sets once its intro time has passed. The remaining tests build their controllers on
 * their own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area0LessonTests : Area0Test
{
    // the lesson camera rig that SetGuiWei/SetCanDo steer
    Camera LookRig()
    {
        Camera cam = null;
        Build<LookObjHelper_DianGong>("LookObj", l =>
        {
            // The camera is captured from inside the setup callback and tagged MainCamera so
            // Camera.main resolves to it.
            cam = At(l.gameObject, "CameraCtr(UPDown)/Main Camera").AddComponent<Camera>();
            cam.tag = "MainCamera";
            cam.fieldOfView = 60;
            l.m_LeftRight = l.m_UpDown = l.gameObject;
            l.m_Camera = cam.gameObject;
            l.m_FuDu = 1; l.m_Mixjin = 5; l.m_MaxYuan = 80;
        });
        return cam;
    }

    /// <summary>
    /// Follows PlayBtn through start, pause, resume, a replay from the beginning and a pause, then
    /// toggles the panel scale twice.
    /// </summary>
    [Fact]
    public void A0_04_PlayButtonStartsPausesAndReplaysTheLesson()
    {
        var one = Build<AssDianDongDianZi_New_OneGaiCtr>("One", o => { o.On = new Sprite(); o.Stop = new Sprite(); });
        StandInEngine.Step();
        one.PlayBtn();
        Assert.True(IsIn(one.MainAni, "start"));
        Assert.Equal(1f, one.MainAni.speed);
        Assert.Same(one.Stop, one.mbt.sprite);
        StandInEngine.Run(0.5f);
        // 0.5 s in, the second press pauses by setting speed to 0 and showing the On sprite.
        one.PlayBtn();
        Assert.Equal(0f, one.MainAni.speed);
        Assert.Same(one.On, one.mbt.sprite);
        one.PlayBtn();
        StandInEngine.Run(0.6f);
        // With 1.1 s of play behind it, this press is expected to restart the animation at
        // normalized time 0 instead of pausing.
        one.PlayBtn();
        Assert.Equal(1f, one.MainAni.speed);
        Assert.Equal(0f, one.MainAni.GetCurrentAnimatorStateInfo(0).normalizedTime, 2);
        Assert.Same(one.Stop, one.mbt.sprite);
        one.PlayBtn();
        Assert.Equal(0f, one.MainAni.speed);

        one.ScaleEvents();
        // Each ScaleEvents call gets 3.1 s to finish; the first scales the panel to 1.15 and the
        // second scales it back to 1.
        StandInEngine.Run(3.1f);
        Assert.Equal(new Vector3(1.15f, 1.15f, 1.15f), one.PanelMianBan.localScale);
        one.ScaleEvents();
        StandInEngine.Run(3.1f);
        Assert.Equal(Vector3.one, one.PanelMianBan.localScale);
        NoErrors();
    }

    /// <summary>
    /// One held switch lights only its line, two light the result and turn the matching labels
    /// orange, and releasing a switch or holding A clears the state.
    /// </summary>
    [Fact]
    public void A0_05_TwoOfThreeSwitchesLightTheVoter()
    {
        // The colour that lit labels and the yumen text are expected to take.
        var orange = new Color(1, 0.51f, 0.03f);
        var two = Build<AssDianDongDianZi_New_TwoCtr>("Two", t =>
        {
            t.LineOne = new[] { Go("L1") }; t.LineTwo = new[] { Go("L2") }; t.LineThree = new[] { Go("L3") };
            t.textParent = new[] { Text("T0", null), Text("T1", null), Text("T2", null), Text("T3", null), Text("T4", null) };
        });
        var keys = new GameObject[3];
        // Keys K1 to K3 each get a hover component linked to the controller and to their own hold
        // image.
        for (int i = 0; i < 3; i++)
        {
            var h = Add<AssDianDongDianZi_New_TwoHover>(keys[i] = Go("K" + (i + 1)));
            h.TwoCtr = two; h.imag = Go("Hold" + (i + 1));
        }
        StandInEngine.Step();

        StandInEngine.PointerDown(keys[0]);
        Assert.True(two.LineOne[0].activeSelf);
        Assert.False(two.ResultLight.activeSelf);
        // Switches 1 and 3 held together make two of three, so the result lights.
        StandInEngine.PointerDown(keys[2]);
        Assert.True(two.Line_Three.activeSelf);
        Assert.False(two.Line_ONE.activeSelf);
        Assert.True(two.ResultLight.activeSelf);
        Assert.Equal(orange, two.textParent[2].color);
        Assert.Equal(orange, two.textParent[3].color);
        Assert.Equal(orange, two.yumen.color);
        StandInEngine.PointerUp(keys[2]);
        // Releasing switch 3 leaves one switch held, so the result goes out and label 3 returns to
        // white.
        Assert.False(two.ResultLight.activeSelf);
        Assert.False(keys[2].GetComponent<AssDianDongDianZi_New_TwoHover>().imag.activeSelf);
        Assert.Equal(Color.white, two.textParent[3].color);

        // Holding A is expected to clear the remaining line and hold image, and a later release of
        // key 1 does not bring them back.
        StandInEngine.SetKey(KeyCode.A, true);
        StandInEngine.Step();
        Assert.False(two.Line_Two.activeSelf || keys[0].GetComponent<AssDianDongDianZi_New_TwoHover>().imag.activeSelf);
        Assert.False(two.LineOne[0].activeSelf);
        StandInEngine.PointerUp(keys[0]);
        Assert.False(two.LineOne[0].activeSelf);
        // ChangeValue(7) is expected to leave the result light off.
        two.ChangeValue(7);
        Assert.False(two.ResultLight.activeSelf);
        NoErrors();
    }

    /// <summary>
    /// Waits out the intro, then checks the camera placement, the rotor turning one way on One and
    /// the other way on Two, and Escape restarting the background sound.
    /// </summary>
    [Fact]
    public void A0_06_RotorTurnsEachWayAfterTheIntro()
    {
        var cam = LookRig();
        var three = Build<AssDianDongDianZi_New_ThreeCtr>("Three", t =>
        {
            t.gameObject.AddComponent<Animator>();
            t.time = 1; t.guiweiY = 30; t.guiweiX = 10; t.guiweiF = 40;
            t.clips = new[] { Clip("one"), Clip("two") };
            // With 100 as the bg Clip's second argument, the background sound is already playing
            // right after Build, before any step.
            t.bgSounds.clip = Clip("bg", 100);
        });
        Assert.True(three.bgSounds.isPlaying);
        StandInEngine.Step();
        Assert.True(IsIn(three.GetComponent<Animator>(), "startAni"));
        // 1.1 s passes time = 1; after that the camera takes guiweiF as its field of view and the
        // rig takes guiweiX and guiweiY as its x and y angles.
        StandInEngine.Run(1.1f);
        Assert.True(three.MainCam.activeSelf);
        Assert.False(three.MoveCam.activeSelf);
        Assert.False(three.WaiKe.activeSelf);
        Assert.Equal(40f, cam.fieldOfView);
        Near(new Vector3(10, 30, 0), GameObject.Find("LookObj").transform.eulerAngles);

        three.One();
        Assert.Same(three.clips[0], three.mySouce.clip);
        Assert.True(three.mySouce.isPlaying);
        StandInEngine.Run(3f);
        float mid = three.DingZi.eulerAngles.z;
        // At 3 s, one iTween is still running on DingZi; by 6.1 s none is, and ZhuangZi has turned
        // to 90 degrees.
        Assert.Equal(1, iTween.Count(three.DingZi.gameObject));
        StandInEngine.Run(3.1f);
        Assert.Equal(0, iTween.Count(three.DingZi.gameObject));
        Assert.Equal(90f, three.ZhuangZi.localEulerAngles.y, 3);
        three.Two();
        Assert.Same(three.clips[1], three.mySouce.clip);
        StandInEngine.Run(3f);
        // Three seconds into Two, DingZi's z angle mirrors the one recorded during One, giving 360
        // minus mid.
        Assert.Equal(360f - mid, three.DingZi.eulerAngles.z, 1);

        three.bgSounds.Stop();
        // Escape is expected to restart the stopped background sound.
        StandInEngine.SetKey(KeyCode.Escape, true);
        StandInEngine.Step();
        Assert.True(three.bgSounds.isPlaying);
        NoErrors();
    }

    /// <summary>
    /// Moves both sliders, clicks the scope object, uses E to return the camera, and closes the
    /// scope view.
    /// </summary>
    [Fact]
    public void A0_07_OscilloscopeSlidersAndClickOnTheScope()
    {
        var cam = LookRig();
        var four = Build<AssDianDongDianZi_New_FourCtr>("Four", f => { f.time = 0.5f; f.guiweiF = 60; f.objShow = new[] { Go("Scope") }; });
        var scope = Go("shiboqi");
        scope.transform.position = new Vector3(0, 0, 5);
        scope.AddComponent<BoxCollider>();
        StandInEngine.Step();
        // Both sliders at 1 are expected to scale FangBo and SanJiaoBo to 1.5 in y and set
        // QuXianAni's speed to 2.2.
        four.FuZhi.value = 1;
        four.PinLv.value = 1;
        Assert.Equal(1.5f, four.FangBo.rectTransform.localScale.y, 3);
        Assert.Equal(1.5f, four.SanJiaoBo.rectTransform.localScale.y, 3);
        Assert.Equal(2.2f, four.QuXianAni.speed, 3);

        // Press and release happen in separate steps so the scope collider sees a full click.
        StandInEngine.SetMousePosition(cam.WorldToScreenPoint(scope.transform.position));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Step();
        Assert.True(IsIn(four.QuXianAni, "Start"));
        Assert.True(four.objShow[0].activeSelf);
        Assert.False(four.Title.activeSelf);
        // Holding E for 0.6 s, past time = 0.5, returns the field of view to guiweiF (60) with the
        // main camera active.
        StandInEngine.SetKey(KeyCode.E, true);
        StandInEngine.Run(0.6f);
        Assert.Equal(60f, cam.fieldOfView);
        Assert.True(four.MainCam.activeSelf);
        Assert.False(four.MoveCam.activeSelf);

        four.Close();
        Assert.True(IsIn(four.QuXianAni, "None"));
        Assert.False(four.objShow[0].activeSelf);
        Assert.True(four.Title.activeSelf);
        StandInEngine.Run(0.1f);
        // 0.1 s after Close, the field of view is expected to be 55.
        Assert.Equal(55f, cam.fieldOfView);
        NoErrors();
    }

    [Fact]
    public void A0_08_FiveLessonsPlayAndCloseBackToTheMenu()
    {
        // The scene state is set before the controller is built; BackMenu is then expected to
        // request quit.
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        var cam = LookRig();
        var five = Build<AssDianDongDianZi_New_FiveCtr>("Five", f =>
        {
            f.time = 1; f.guiweiF = 40;
            f.threeGS = new[] { Go("G0"), Go("G1"), Go("G2"), Go("G3") };
            f.clips = new[] { Clip("a"), Clip("b"), Clip("c") };
        });
        StandInEngine.Step();
        five.Two();
        Assert.True(IsIn(five.Main, "mytwo"));
        Assert.Same(five.clips[1], five.mySouce.clip);
        Assert.False(five.startObj.activeSelf);
        Assert.True(five.CloseObj.activeSelf);
        Assert.True(five.MainCam.activeSelf);
        Assert.False(five.MoveCam.activeSelf);
        StandInEngine.Run(1.5f);
        Assert.Equal(10f, cam.fieldOfView);

        five.UIthree();
        // UIthree shows G0 and G3 and UIone shows G0 and G1, so G0 stays on across both while the
        // others swap.
        Assert.Equal(new[] { true, false, false, true }, Array.ConvertAll(five.threeGS, g => g.activeSelf));
        five.UIone();
        Assert.Equal(new[] { true, true, false, false }, Array.ConvertAll(five.threeGS, g => g.activeSelf));

        // After a step, Close is expected to hide G0, return Main to none, show start and restore
        // the field of view to guiweiF (40).
        five.Close();
        StandInEngine.Step();
        Assert.False(five.threeGS[0].activeSelf);
        Assert.True(IsIn(five.Main, "none"));
        Assert.True(five.startObj.activeSelf);
        Assert.False(five.CloseObj.activeSelf);
        Assert.Equal(40f, cam.fieldOfView);
        five.BackMenu();
        Assert.True(StandInEngine.QuitRequested);
        NoErrors();
    }

    [Fact]
    public void A0_09_GlobalPauseAndClickReveal()
    {
        // The button starts on the on sprite with isPLayStart set, so the main animator is
        // expected in start after one step.
        var six = Build<AssDianDongDianZi_New_SixLinShiCtr>("Six", c => { c.on = new Sprite(); c.stop = new Sprite(); c.btns.sprite = c.on; c.isPLayStart = true; });
        StandInEngine.Step();
        Assert.True(IsIn(six.main, "start"));
        // btn toggles the global Time.timeScale; calling it twice leaves timeScale at 1 for
        // anything that runs after this test.
        six.btn();
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(six.stop, six.btns.sprite);
        six.btn();
        Assert.Equal(1f, Time.timeScale);
        Assert.Same(six.on, six.btns.sprite);

        var reveal = Add<AssDianDongDianZi_New_SixLinShiTwoCtr>(Go("Panel"));
        // The panel is named "1", and of its two lamps only Lamp1 is expected to trigger the
        // reveal.
        reveal.name = "1";
        reveal.objShows = new[] { Go("Shown", null, false) };
        reveal.objNotShows = new[] { Go("Hidden") };
        var lamp1 = Img("Lamp1", reveal.transform).gameObject;
        var lamp2 = Img("Lamp2", reveal.transform).gameObject;
        StandInEngine.Click(lamp2);
        Assert.False(reveal.objShows[0].activeSelf);
        StandInEngine.Click(lamp1);
        Assert.True(reveal.objShows[0].activeSelf);
        Assert.False(reveal.objNotShows[0].activeSelf);
        NoErrors();
    }

    [Fact]
    public void A0_18_TogglingReplaysTheActiveAnimations()
    {
        // Two play buttons are handed to the toggle controller; the second is inactive so the test
        // can check it is left alone.
        var players = new AnimatorPlayBtn[2];
        for (int i = 0; i < 2; i++)
            players[i] = Build<AnimatorPlayBtn>("Player" + i, p => { p.gameObject.AddComponent<Image>(); p.gameObject.AddComponent<Button>(); p.AniName = "show"; p.pauseImg = new Sprite(); });
        players[1].gameObject.SetActive(false);
        var bx = Build<AssBaiXianYiGong>("BaiXian", b => { b.m_Resh = players; b.m_Btn = new[] { Go("T0").AddComponent<Toggle>(), Go("T1").AddComponent<Toggle>() }; });
        StandInEngine.Step();
        players[0].ani.Play("other");
        StandInEngine.Click(bx.m_Btn[1].gameObject);
        // The replay is delayed: the animator is still in other at 2 s, then in show at 2.1 s,
        // paused at speed 0 with the pause sprite and the static isMusicPause flag set.
        StandInEngine.Run(2f);
        Assert.True(IsIn(players[0].ani, "other"));
        StandInEngine.Run(0.1f);
        Assert.True(IsIn(players[0].ani, "show"));
        Assert.Equal(0f, players[0].ani.speed);
        Assert.Same(players[0].pauseImg, players[0].GetComponent<Image>().sprite);
        Assert.True(AnimatorPlayBtn.isMusicPause);
        // The inactive player keeps speed 1.
        Assert.Equal(1f, players[1].ani.speed);
        NoErrors();
    }
}
