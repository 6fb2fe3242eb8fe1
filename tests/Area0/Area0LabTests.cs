/*
 * Drives three lesson scenes through StandInEngine. Each test builds GameObjects and components in
 * code, then steps simulated time, clicks, touches and axes, and asserts on the resulting objects,
 * cameras, audio and animator states. Every test is one long script whose asserts depend on the
 * state left by the steps above it, so steps cannot be reordered or dropped on their own. Swipe
 * and Pinch feed touch and axis input to the dial test. SetPrivate fills non-public fields that
 * the builder callbacks cannot reach.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area0LabTests : Area0Test
{
    /// <summary>
    /// Writes a non-public instance field by reflection; GetField returns null for an unknown name,
    /// so a misspelled or renamed field fails here with a NullReferenceException.
    /// </summary>
    static void SetPrivate(object o, string field, object value) { o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value); }

    [Fact]
    public void A0_10_VoltmeterStepsShowTheReadingsAndLockTheParts()
    {
        var rig = Go("MainCameraCtr");
        Go("Cam", rig.transform).AddComponent<Camera>();
        var camCtr = Add<AssDianGongDianZi_CameraCtrGai>(rig);
        var hint = Build<AssDianWeiDeDuoZhiXing_YinDaoCtr>("picHint", h => h.hands = new[] { Go("Hand1"), Go("Hand2") });
        var inset = Go("CamTwo").AddComponent<Camera>();
        var hidden = Go("Board");
        var detail = Go("Detail", null, false);
        var part = Build<AssDianGongDianZi_OnClickRespond>("Voltmeter", r =>
        {
            r.myCam = camCtr; r.CamTwo = inset; r.layerNum = 512;
            // hidden is what a click on the part turns off and detail what it turns on, as the
            // asserts after the first click show.
            SetPrivate(r, "CloseObj", new[] { hidden });
            SetPrivate(r, "OpenObj", new[] { detail });
        });
        var close = Build<AssDianWeiDeDuoZhiXing_OnCloseClick>("Close", c => { c.m_ObjShow = new[] { hidden }; c.m_ObjShowNot = new GameObject[0]; });
        var main = Build<AssDianWeiDeDuoZhiXing_MainCtr>("Main", m =>
        {
            m.gameObject.AddComponent<Animator>();
            m.gameObject.AddComponent<AudioSource>();
            m.CloseEvents = close; m.camTwo = inset;
            m.myRespond = new[] { part };
            m.myText = Text("Caption", Go("CaptionPanel", null, false).transform);
            m.Clip1 = Clip("1"); m.Clip2 = Clip("2"); m.Clip3 = Clip("3");
            // The field of view set before the first Step fixes the expected SingleWin scale:
            // 2.1547 at 60 and 1 at 30 both agree with tan(fov/2)/tan(15°).
            m.MainCam.fieldOfView = 60;
        });
        var audio = main.GetComponent<AudioSource>();
        var ani = main.GetComponent<Animator>();
        StandInEngine.Step();
        Assert.Equal(2.1547f, main.SingleWin.transform.localScale.x, 3);
        Assert.True(hint.hands[0].activeSelf);
        // The first hint hand gives way to the second only after about three seconds of run time.
        StandInEngine.Run(3.1f);
        Assert.False(hint.hands[0].activeSelf);
        Assert.True(hint.hands[1].activeSelf);

        // Before any step button is pressed, clicking the part hides the hint and the board, shows
        // its detail, sets the inset camera's culling mask to layerNum (512, which is 1 << 9) and
        // sets its viewport to 0.9 wide.
        StandInEngine.Click(part.gameObject);
        Assert.False(hint.gameObject.activeSelf);
        Assert.False(hidden.activeSelf);
        Assert.True(detail.activeSelf);
        Assert.Equal(512, inset.cullingMask);
        Assert.Equal(new Rect(0, 0, 0.9f, 1), inset.rect);

        // B1 starts the first step: caption panel on, Clip1 playing, main camera zoomed to 35 and
        // the board shown again; the animator reaches its state after about 0.12 s.
        main.B1();
        Assert.Equal("将电压表的红表棒连接在A点，将电压表的黑表棒连接在地线处。", main.myText.text);
        Assert.True(main.myText.transform.parent.gameObject.activeSelf);
        Assert.Same(main.Clip1, audio.clip);
        Assert.True(audio.isPlaying);
        Assert.Equal(35f, main.cam.fieldOfView);
        Assert.True(hidden.activeSelf);
        StandInEngine.Run(0.12f);
        Assert.True(IsIn(ani, "jierudianyabiao"));
        // While a step is running the part is locked, so this click leaves the board visible.
        StandInEngine.Click(part.gameObject);
        Assert.True(hidden.activeSelf);

        // The switch button alternates. The first click plays Clip2 with text2 and moves the inset
        // camera onto mask 256 (1 << 8) at field of view 50, in a viewport starting at x 0.6 and
        // 0.6 high. The second click plays Clip3 and swaps back to text1.
        StandInEngine.Click(main.mBtn_KaiGuan.gameObject);
        Assert.Equal("在开关断开时，电压表显示读数为5V。", main.myText.text);
        Assert.Same(main.Clip2, audio.clip);
        Assert.True(main.text2.gameObject.activeSelf);
        Assert.False(main.text1.gameObject.activeSelf);
        Assert.True(inset.gameObject.activeSelf);
        Assert.Equal(256, inset.cullingMask);
        Assert.Equal(50f, inset.fieldOfView);
        Near(new Vector3(0.54f, 2.026f, -0.813f), inset.transform.position);
        Assert.Equal(new Rect(0.6f, 0, 1, 0.6f), inset.rect);
        StandInEngine.Run(0.12f);
        Assert.True(IsIn(ani, "kaiguanOpen"));
        StandInEngine.Click(main.mBtn_KaiGuan.gameObject);
        Assert.Equal("在开关闭合时，电压表显示读数为-2.5V。", main.myText.text);
        Assert.Same(main.Clip3, audio.clip);
        Assert.True(main.text1.gameObject.activeSelf);
        Assert.False(main.text2.gameObject.activeSelf);
        StandInEngine.Run(0.12f);
        Assert.True(IsIn(ani, "kaiguanClose"));

        // SetInvisble ends the step mode: the part becomes clickable again, the caption is hidden
        // and the animator disabled, so the next click hides the board and the close button
        // restores it.
        main.SetInvisble();
        Assert.True(part.CanUse);
        Assert.False(main.myText.transform.parent.gameObject.activeSelf);
        Assert.False(ani.enabled);
        StandInEngine.Click(part.gameObject);
        Assert.False(hidden.activeSelf);
        StandInEngine.Click(close.gameObject);
        Assert.True(hidden.activeSelf);

        // A new field of view only shows in the SingleWin scale after the next Step.
        main.MainCam.fieldOfView = 30;
        StandInEngine.Step();
        Assert.Equal(1f, main.SingleWin.transform.localScale.x, 3);
        NoErrors();
    }

    /// <summary>
    /// Holds one moving touch and the given mouse axes for frames × 0.02 s of run time, then clears
    /// both so later steps see no input; Swipe(0, 1, 40) runs for 0.8 s.
    /// </summary>
    static void Swipe(float mouseX, float mouseY, int frames)
    {
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved });
        StandInEngine.SetAxis("Mouse X", mouseX);
        StandInEngine.SetAxis("Mouse Y", mouseY);
        StandInEngine.Run(frames * 0.02f);
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
    }

    /// <summary>
    /// Places two touches mirrored about x = 500, 2·d apart, and moves d evenly from 'from' to 'to'
    /// over frames + 1 steps; Pinch(100, 200, 5) steps the distance through 200, 240, … 400. frames
    /// must be positive, since every step divides by it.
    /// </summary>
    static void Pinch(float from, float to, int frames)
    {
        for (int i = 0; i <= frames; i++)
        {
            float d = from + (to - from) * i / frames;
            StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(500 - d, 300) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(500 + d, 300) });
            StandInEngine.Step();
        }
        StandInEngine.SetTouches();
    }

    [Fact]
    public void A0_11_DialSetsVoltageCurrentAndTheShownSection()
    {
        var cam = MainCamera();
        cam.transform.position = new Vector3(0, 0, -10);
        var board = Go("BlackPos");
        board.transform.position = new Vector3(0, 5, -3);
        var ac = Build<AssDianZiYanShe_ActiveCtr>("Active", a => { a.m_MainCamera = cam; a.dianya.text = a.dianliu.text = ""; });
        var mc = Build<AssDianZiYanShe_MainCtr>("MainCtr", m => { m.main = cam; m.blackpos = board; m.obj = ac.obj; });
        var buttons = new AssDianZiYanSh_ToggleCtr[4];
        // Builds one toggle per TYPE value and stores it at index (int)t, so the four-slot array
        // requires the enum values to be 0 to 3.
        foreach (TYPE t in Enum.GetValues(typeof(TYPE)))
            buttons[(int)t] = Build<AssDianZiYanSh_ToggleCtr>(t.ToString(), b => { b.gameObject.AddComponent<Button>(); b.type = t; });
        // None starts shown, so the first Step opens the dial view with its readings.
        buttons[(int)TYPE.None].isShow = true;
        StandInEngine.Step();
        Assert.Equal("50.00", ac.dianya.text);
        Assert.Equal("5.29", ac.dianliu.text);
        Assert.Equal(0.674f, ac.change.fillAmount, 3);
        Assert.Equal(50f, ac.caozuopan.transform.localEulerAngles.z, 3);
        Assert.Equal(1.5f, cam.orthographicSize);

        // Each text2 call raises the first reading by one (50 → 60 after ten), and each text call
        // lowers it by one (60 → 9 after 51); both show only after the next Step.
        for (int i = 0; i < 10; i++) ac.text2();
        StandInEngine.Step();
        Assert.Equal("60.00", ac.dianya.text);
        Assert.Equal("4.49", ac.dianliu.text);
        // An upward swipe lowers the reading by one per frame (40 frames: 60 → 20), and a downward
        // swipe of the same length restores it.
        Swipe(0, 1, 40);
        Assert.Equal("20.00", ac.dianya.text);
        Assert.Equal("4.11", ac.dianliu.text);
        Assert.Equal(11f, ac.angleSys.shape.angle, 3);
        Swipe(0, -1, 40);
        Assert.Equal("60.00", ac.dianya.text);
        for (int i = 0; i < 51; i++) ac.text();
        StandInEngine.Step();
        Assert.Equal("9.00", ac.dianya.text);
        Assert.Equal("10.00", ac.dianliu.text);
        Swipe(0, 1, 20);
        Assert.Equal("1.00", ac.dianya.text);
        ac.text(); ac.text();
        StandInEngine.Step();
        Assert.Equal("109.00", ac.dianya.text);
        Assert.Equal(0.995f, ac.change.fillAmount, 3);

        // Fifty frames of horizontal swipe leave the camera yawed to 320°, i.e. −40°.
        Swipe(-1, 0, 50);
        Assert.Equal(320f, cam.transform.eulerAngles.y, 1);
        // Spreading the fingers lowers the orthographic size to 1.32; pinching them back over more
        // steps raises it to 2.01.
        Pinch(100, 200, 5);
        Assert.Equal(1.32f, cam.orthographicSize, 3);
        Pinch(200, 100, 30);
        Assert.Equal(2.01f, cam.orthographicSize, 3);

        // Resetting the rotation before moveToBlackBoard keeps the camera path independent of the
        // yaw left by the swipe.
        cam.transform.rotation = Quaternion.identity;
        mc.moveToBlackBoard();
        // Concerpt disables the dial controller and sets field of view 60 at once, but shows its
        // panel only between one and about three seconds later.
        StandInEngine.Click(buttons[(int)TYPE.Concerpt].gameObject);
        Assert.False(ac.enabled);
        Assert.Equal(60f, cam.fieldOfView);
        Assert.True(mc.isConcerpt);
        StandInEngine.Run(1f);
        Assert.False(mc.Concerpt.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.True(mc.Concerpt.activeSelf);
        StandInEngine.Click(buttons[(int)TYPE.Analyse].gameObject);
        StandInEngine.Step();
        Assert.True(mc.Analyse.activeSelf);
        Assert.False(mc.Concerpt.activeSelf);
        // None re-enables the dial controller and hides all three panels.
        StandInEngine.Click(buttons[(int)TYPE.None].gameObject);
        StandInEngine.Step();
        Assert.True(ac.enabled);
        Assert.False(mc.Analyse.activeSelf || mc.Apply.activeSelf || mc.Concerpt.activeSelf);
        StandInEngine.Click(buttons[(int)TYPE.Apply].gameObject);
        StandInEngine.Step();
        Assert.True(mc.Apply.activeSelf);
        // moveToMainCamera brings the camera back to its start and hides the Apply panel within
        // about three seconds.
        mc.moveToMainCamera();
        StandInEngine.Run(3.1f);
        Assert.False(mc.Apply.activeSelf);
        Near(new Vector3(0, 0, -10), cam.transform.position);
        NoErrors();
    }

    [Fact]
    public void A0_14_PolarizationLessonMovesTheCameraAndShowsEachPart()
    {
        var ctr = Build<AssGuangDePianZhen_GameCtr>("GameCtr");
        var core = Build<AssGuangDePianZhen_GameCore>("GameCore", c =>
        {
            c.myctr = ctr; c.t = 1; c.clip1 = Clip("fenxi");
            c.main = MainCamera();
            c.main.transform.position = new Vector3(0, 0, -10);
            c.blackcamera.transform.position = new Vector3(0, 5, 0);
            c.applycamera.transform.position = new Vector3(5, 0, 0);
            c.MyapplyObj.AddComponent<Animator>();
            c.applyObj = new[] { Go("Card") };
        });
        var cam = core.main.transform;
        var apply = core.MyapplyObj.GetComponent<Animator>();
        StandInEngine.Step();
        Assert.False(core.m_buttonGainian.activeSelf);
        core.InumOccer();
        StandInEngine.Step();
        Assert.True(core.Inum.activeSelf);

        // moveToBlackBoard takes the camera to blackcamera's position within 1.1 s, shows the
        // concept button and hides Inum.
        core.moveToBlackBoard();
        StandInEngine.Run(1.1f);
        Near(new Vector3(0, 5, 0), cam.position);
        Assert.True(core.m_buttonGainian.activeSelf);
        Assert.False(core.Inum.activeSelf);
        core.gainianActive();
        StandInEngine.Step();
        Assert.True(core.gainian.activeSelf);

        // fenxiBegin resets ctr.i to 0; here, with the camera at the board, it does not start the
        // audio.
        ctr.i = 40;
        core.fenxiBegin();
        Assert.Equal(0f, ctr.i);
        Assert.False(core.myaudio.isPlaying);
        // fenxiFinalCtr hides the concept panel and button almost at once, then returns the camera
        // to the main position and shows Inum again; from there fenxiBegin plays clip1.
        core.fenxiFinalCtr();
        StandInEngine.Run(0.04f);
        Assert.False(core.gainian.activeSelf);
        Assert.False(core.m_buttonGainian.activeSelf);
        StandInEngine.Run(1.1f);
        Near(new Vector3(0, 0, -10), cam.position);
        Near(new Vector3(9.8333f, 49.9146f, 0), cam.eulerAngles);
        Assert.True(core.Inum.activeSelf);
        core.fenxiBegin();
        Assert.Same(core.clip1, core.myaudio.clip);
        Assert.True(core.myaudio.isPlaying);

        // applyFinalCtr hides applyObj immediately, then moves the camera to applycamera and
        // starts pukeAnimation between 0.5 and 1.1 s later.
        core.applyFinalCtr();
        Assert.False(core.applyObj[0].activeSelf);
        StandInEngine.Run(0.5f);
        Assert.False(IsIn(apply, "pukeAnimation"));
        StandInEngine.Run(0.6f);
        Near(new Vector3(5, 0, 0), cam.position);
        Assert.True(IsIn(apply, "pukeAnimation"));
        Assert.False(core.Inum.activeSelf);
        core.myaudio.Stop();
        // With the camera at the apply position, fenxiBegin leaves the stopped audio silent.
        core.fenxiBegin();
        Assert.False(core.myaudio.isPlaying);
        // yanshiFinalCtr puts the apply animator back to New State at once and returns the camera.
        core.yanshiFinalCtr();
        Assert.True(IsIn(apply, "New State"));
        StandInEngine.Run(1.1f);
        Near(new Vector3(0, 0, -10), cam.position);

        var lines = Build<AssGuangDePianZhen_AniCtr>("Lines", a => { a.gameObject.AddComponent<Animator>(); a.waittime = 0.5f; });
        // The three objects are forced off first, so setGameObjectActive must turn
        // bufenpianzhenguang on itself after waittime: still off at 0.4 s, on at 0.6 s.
        lines.line1.SetActive(false);
        lines.xianpianzhenguang.SetActive(false);
        lines.bufenpianzhenguang.SetActive(false);
        lines.setGameObjectActive();
        StandInEngine.Run(0.4f);
        Assert.False(lines.bufenpianzhenguang.activeSelf);
        StandInEngine.Run(0.2f);
        Assert.True(lines.bufenpianzhenguang.activeSelf);
        Assert.False(lines.xianpianzhenguang.activeSelf);
        var linesAni = lines.GetComponent<Animator>();
        linesAni.SetBool("zheng", true);
        // setBoolFalse clears the named parameter and playEmpty moves the animator to newstate.
        lines.setBoolFalse("zheng");
        lines.playEmpty();
        Assert.False(linesAni.GetBool("zheng"));
        Assert.True(IsIn(linesAni, "newstate"));

        var button = Build<AssGuangDePianZhen_Animation_Ctrl>("Turn", b =>
        {
            b.gameObject.AddComponent<Button>();
            b.myani = linesAni; b.aniname = "turn"; b.aniboolname = "turnOn"; b.otherboolname = "zheng";
        });
        // zheng is set so the click can be seen to clear otherboolname while it sets aniboolname
        // and plays aniname.
        linesAni.SetBool("zheng", true);
        StandInEngine.Step();
        StandInEngine.Click(button.gameObject);
        Assert.True(linesAni.GetBool("turnOn"));
        Assert.False(linesAni.GetBool("zheng"));
        Assert.True(IsIn(linesAni, "turn"));
        NoErrors();
    }
}
