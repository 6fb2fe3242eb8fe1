/*
 * Exercises area-1 lesson controllers by attaching them to hand-built objects and driving them
 * through public methods and synthetic swipes, pinches, taps, touches and keys. StandInEngine is
 * advanced by single steps or by timed runs. Within each test, later expectations start from the
 * state the earlier inputs and run lengths left. Pause, resume and step-back are checked against
 * elapsed clip time. The narrated analysis sequence is pushed forward by calling OnAttack by hand
 * at each point where it waits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area1aLessonTests : Area1aScene
{
    [Fact]
    public void A1_01_PolariserTurnsByButtonsAndSwipesAndZooms()
    {
        var root = Go("GameCtr");
        var c = Add<AssGuangDePianZhen_GameCtr>(root);
        c.m_MainCamera = Add<Camera>(Go("Camera"));
        Fill(c, root.transform);
        c.line.SetActive(false);
        c.camer.SetActive(false);
        StandInEngine.Step();
        Assert.Equal("1", c.mytext.text);
        Assert.Equal(1.5f, c.m_MainCamera.orthographicSize);

        // Three text1 calls turn the dial 20 degrees each, to 60. The expected readings fit 1 -
        // angle/180: 60 gives 0.6666667, 90 gives 0.5, -2 gives 178/180, and 340 folded to 20
        // gives 0.8888889. The XianGuangBan alpha fits 1 - angle/90, which is 1/3 here and 0 at
        // 90.
        c.text1(); c.text1(); c.text1();
        StandInEngine.Step();
        Assert.Equal("0.6666667", c.mytext.text);
        Assert.Equal(1 / 3f, c.XianGuangBan.color.a, 4);
        Assert.Equal(1 / 3f, c.FenxiGuangBan.color.a, 4);
        Assert.Equal(1f, c.ZiRanGuangBan.color.a);
        Assert.Equal(0.2f / 6, c.quxian.transform.localPosition.x, 5);
        Assert.Equal(60f, c.xuanzhuan.transform.localEulerAngles.z, 3);

        // Vertical swipes change the angle by 2 degrees per unit of the last argument, a negative
        // second argument raising it: 15 units take 60 to 90, and 46 in the other direction take
        // 90 to -2 with no wrap. The horizontal swipe changes nothing.
        Swipe(0, -1, 15);
        Assert.Equal(90f, c.i);
        Assert.Equal("0.5", c.mytext.text);
        Assert.Equal(0f, c.XianGuangBan.color.a, 5);
        Assert.Equal(0.1f, c.BuFenGuangBan.color.a, 5);
        Swipe(0, 1, 46);
        Assert.Equal(-2f, c.i);
        Assert.Equal(178 / 180f, float.Parse(c.mytext.text), 5);
        Swipe(1, 0, 3);
        Assert.Equal(-2f, c.i);

        // From 0, text2 steps back 20 and wraps to 340, and testbutton adds 15 to give 355.
        c.i = 0;
        c.text2();
        StandInEngine.Step();
        Assert.Equal(340f, c.i);
        Assert.Equal("0.8888889", c.mytext.text);
        c.testbutton();
        Assert.Equal(355f, c.i);

        // The first pinch lowers the size by seven steps of 0.03, from 1.5 to 1.29, and the camera
        // follows. The second pinch raises it to its upper limit, accepted anywhere from 2 to
        // 2.031.
        Pinch(100, 10, 30);
        Assert.Equal(1.5f - 0.03f * 7, c.size, 4);
        Assert.Equal(c.size, c.m_MainCamera.orthographicSize);
        Pinch(600, -10, 30);
        Assert.InRange(c.size, 2f, 2.031f);

        c.button();
        Assert.True(c.line.activeSelf && c.camer.activeSelf && c.XianGuangBan.gameObject.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A1_02_HanNuoTaPlaysPausesResumesAndStepsBack()
    {
        var g = Go("HanNuoTa");
        var c = Add<AssHanNuoTa_GameCtr>(g);
        c.myanimator = Anim(g, "testAnimation");
        // With time 0.4 and backspeed 0.5, Back is expected to run the clip backward for 0.4
        // seconds at half speed, taking it from 1.5 to 1.3 before its speed is set to 0.
        c.time = 0.4f;
        c.backspeed = 0.5f;
        var st = c.myanimator["testAnimation"];
        StandInEngine.Step();
        c.gameStart();
        StandInEngine.Run(1);
        Assert.True(c.myanimator.IsPlaying("testAnimation"));
        Assert.Equal(1f, st.time, 2);
        // Stop toggles: the first call holds the clip at 1 second through half a second of
        // running, and the second lets it advance to 1.5.
        c.Stop();
        StandInEngine.Run(0.5f);
        Assert.Equal(1f, st.time, 2);
        c.Stop();
        StandInEngine.Run(0.5f);
        Assert.Equal(1.5f, st.time, 2);
        c.Back();
        StandInEngine.Run(1);
        Assert.Equal(0f, st.speed);
        Assert.Equal(1.3f, st.time, 1);
    }

    [Fact]
    public void A1_03_OsirmPlaysPausesAndStepsBack()
    {
        var g = Go("OSIRM");
        var c = Add<AssOSIRM_GameCtr>(g);
        var st = Anim(g, "MyAnimation")["MyAnimation"];
        // Here the step back is 0.5 seconds at speed 1, so the time falls from 1 to 0.5; while
        // paused the state stays enabled and only its time stands still.
        c.time = 0.5f;
        c.backspeed = 1;
        StandInEngine.Step();
        c.GameStart();
        StandInEngine.Run(1);
        c.GameStop();
        StandInEngine.Run(0.5f);
        Assert.Equal(1f, st.time, 2);
        Assert.True(st.enabled);
        c.BackUp();
        StandInEngine.Run(1);
        Assert.Equal(0f, st.speed);
        Assert.Equal(0.5f, st.time, 1);
    }

    static Camera MainCamera(Transform parent = null)
    {
        var cam = Add<Camera>(Go("Main Camera", parent));
        cam.tag = "MainCamera";
        return cam;
    }

    [Fact]
    public void A1_14_HallCameraOrbitsAndTheSwitchStartsTheCurrent()
    {
        var cam = MainCamera();
        cam.transform.position = new Vector3(0, 5, -10);
        var move = Add<AssHuoErXiaoYing_CtrMove>(Go("CtrMove"));
        Fill(move, null);
        move.m_MainCamera = cam;
        var sw = Add<AssHuoErXiaoYing_IpointCtr>(Go("kaiguan"));
        Fill(sw, null);
        sw.core = move;
        var main = Add<AssHuoErXiaoYing_MainCtr>(Go("MainCtr"));
        main.CoreAni = move.CoreAni; main.ctrMove = move; main.ipoint = sw; main.cam = cam.gameObject;
        main.myDianLiuManager = sw.myDianLiuManager; main.myDianLiuManager2 = sw.myDianLiuManager2;
        main.ball = new[] { Go("ball0"), Go("ball1") };
        StandInEngine.Step();
        Assert.True(!move.CoreAni.enabled && cam.orthographicSize == 1.5f);

        // A horizontal swipe of 2 orbits the camera 10 degrees about the world y axis, giving yaw
        // 350 and the start position turned -10 degrees about y.
        Swipe(-1, 0, 2);
        Assert.Equal(350f, cam.transform.eulerAngles.y, 2);
        Assert.True(Vector3.Distance(Quaternion.Euler(0, -10, 0) * new Vector3(0, 5, -10), cam.transform.position) < 1e-3f);
        // A positive second argument lowers the camera 0.01 per unit, 5 to 4.97. Later, twelve
        // rotate3 calls bring it to 3.98, where the same swipe no longer lowers it, and two rotate
        // calls raise it 0.1 each to 4.18; rotate2 then turns the yaw from 350 to 340.
        Swipe(0, 1, 3);
        Assert.Equal(4.97f, cam.transform.position.y, 3);
        Swipe(0, -1, 10);
        Assert.Equal(4.98f, cam.transform.position.y, 3);
        for (int i = 0; i < 12; i++) move.rotate3();
        Assert.Equal(3.98f, cam.transform.position.y, 3);
        Swipe(0, 1, 3);
        Assert.Equal(3.98f, cam.transform.position.y, 3);
        move.rotate(); move.rotate();
        Assert.Equal(4.18f, cam.transform.position.y, 3);
        move.rotate2();
        Assert.Equal(340f, cam.transform.eulerAngles.y, 2);
        Pinch(400, -10, 20);
        Assert.InRange(cam.orthographicSize, 2f, 2.031f);

        // The switch tap disables CtrMove and starts both current animators, and with CtrMove off
        // a swipe leaves the camera where it is.
        Tap(sw);
        Assert.True(!move.enabled && In(sw.myDianLiuManager, "kaiguanbihe") && In(sw.myDianLiuManager2, "HuoErDingLi"));
        var pose = cam.transform.position;
        Swipe(-1, 0, 2);
        Assert.Equal(pose, cam.transform.position);

        // Begin disables CtrMove, the switch and CoreAni, and Over re-enables the first two. Save
        // leaves CtrMove on with CoreAni off. PlayNone restores the camera's start pose, hides the
        // balls and returns both animators to their default states.
        main.Begin();
        Assert.False(move.enabled || sw.enabled || move.CoreAni.enabled);
        main.Over();
        Assert.True(move.enabled && sw.enabled);
        main.Save();
        Assert.True(move.enabled && !move.CoreAni.enabled);
        main.PlayNone();
        Assert.True(cam.transform.position == new Vector3(0, 5, -10) && cam.transform.rotation == Quaternion.identity && Off(main.ball));
        Assert.True(In(sw.myDianLiuManager, "New State") && In(sw.myDianLiuManager2, "New Animation"));
        NoExceptions();
    }

    [Fact]
    public void A1_15_SwitchClickPlaysTheCircuitOnlyInTheDemo()
    {
        var root = Go("HuoEr");
        var ctr = Add<Ass_HuoErXiaoYin_CtrBase>(root);
        Fill(ctr, root.transform);
        ctr.m_MainCamera = MainCamera();
        ctr.m_4Btn = Enumerable.Range(0, 4).Select(i => Button("mode" + i, root.transform)).ToArray();
        ctr.m_Window = new[] { Go("w0"), Go("w1"), Go("w2") };
        Add<AssWuLiNew_AnimationEvent>(ctr.DianLuM.gameObject);
        ctr.DianLuName = "dianliu";
        var sw = Add<AssWuliNew_KaiGuanCtr>(Go("kaiguan"));
        sw.my = ctr;
        sw.hint = ctr.hintClick;
        ctr.ClickCtr = sw;
        StandInEngine.Step();

        // A tap before any mode is chosen leaves both animators idle. Mode 0 allows clicking and
        // shows the hint and demo UI, and the next tap then plays the switch and the named circuit
        // clip and hides the hint. Mode 1 stops clicking again.
        Tap(sw);
        Assert.True(In(ctr.myKaiGuan, "New State") && In(ctr.DianLuM, "New State"));
        Tap(ctr.m_4Btn[0]);
        Assert.True(sw.Canclick && ctr.hintClick.activeSelf && ctr.YanShiUI.activeSelf);
        Tap(sw);
        Assert.True(In(ctr.myKaiGuan, "kaiguanani") && In(ctr.DianLuM, "dianliu") && !ctr.hintClick.activeSelf);
        Tap(ctr.m_4Btn[1]);
        Assert.False(sw.Canclick);
        NoExceptions();
    }

    [Fact]
    public void A1_16_TwoClipPlayerPlaysAndPauses()
    {
        var g = Go("Anchor");
        var ani = Ani(g, "clip1");
        var c = Add<AssJiaoDongLiangShouHeng_AddAniCtr>(g);
        c.AniName1 = "clip1";
        c.AniName2 = "clip2";
        StandInEngine.Step();
        // PauseAnimation toggles: the first call sets speed 0, and the second restarts at speed 1
        // on clip1, or on clip2 once mychioce is ani02.
        c.PlayAnimationTwo();
        Assert.True(In(ani, "clip2") && ani.speed == 1);
        c.PlayAnimationOne();
        Assert.True(In(ani, "clip1"));
        c.PauseAnimation();
        Assert.Equal(0f, ani.speed);
        c.PauseAnimation();
        Assert.True(In(ani, "clip1") && ani.speed == 1);
        c.mychioce = AniChoice.ani02;
        c.PauseAnimation();
        c.PauseAnimation();
        Assert.True(In(ani, "clip2") && ani.speed == 1);
    }

    [Fact]
    public void A1_17_RopeShortensAndTheBallSpeedsUp()
    {
        var root = Go("GameMain", null, false);
        Add<AudioSource>(root);
        var anim = Anim(root, "jiaodongliangshouheng");
        var c = Add<AssWuliNew_GameMain_GameControl>(root);
        Fill(c, root.transform);
        c.ball.position = new Vector3(5, 0, 0);
        c.ballpos.position = new Vector3(4, 9, 0);
        c.ballPosY = 3;
        c.speed = 2;
        c.maxspeed = 0.5f;
        c.hand.transform.localPosition = new Vector3(0, -30, 0);
        var guide = Add<Ass_JiaoDongLiang_AniNewCtr>(Go("AniNew"));
        Fill(guide, null);
        guide.spr = Enumerable.Range(0, 4).Select(i => Img("tab" + i)).ToArray();
        root.SetActive(true);
        StandInEngine.Step();
        Assert.False(c.trail.enabled);

        // One step of upward drag leaves the hand at -30. After PlayAniTwo and 0.06 more seconds
        // of the drag it reaches -20, and a later downward drag step lowers it to -25.
        StandInEngine.SetTouches(Finger(Vector2.zero, delta: new Vector2(0, 1)));
        StandInEngine.Step();
        Assert.Equal(-30f, c.hand.transform.localPosition.y);
        guide.PlayAniTwo();
        StandInEngine.Run(0.06f);
        StandInEngine.SetTouches();
        Assert.Equal(-20f, c.hand.transform.localPosition.y, 3);
        // The rope scale fits 30 + 70 × (1 - |y|/30): at y -20 that is 30 + 70/3, about 53.33. The
        // ball takes x 4 from ballpos and y 3 from ballPosY.
        Assert.Equal(30 + 70 * (1 - 20 / 30f), c.shengzi.localScale.z, 3);
        Assert.Equal(new Vector3(4, 3, 0), c.ball.position);
        float z = c.trail.transform.localEulerAngles.z;
        StandInEngine.Run(0.5f);
        Assert.Equal(z + 20, c.trail.transform.localEulerAngles.z, 1);
        StandInEngine.SetTouches(Finger(Vector2.zero, delta: new Vector2(0, -1)));
        StandInEngine.Step();
        StandInEngine.SetTouches();
        Assert.Equal(-25f, c.hand.transform.localPosition.y, 3);

        // Holding up for a second puts the hand at y 4, and holding down for a second puts it at y
        // 1. Then text sets 1.6 and HandBack returns it to world (0, -30, 0).
        StandInEngine.SetKey(KeyCode.UpArrow, true);
        StandInEngine.Run(1);
        StandInEngine.SetKey(KeyCode.UpArrow, false);
        Assert.Equal(new Vector3(0, 4, 0), c.hand.transform.localPosition);
        StandInEngine.SetKey(KeyCode.DownArrow, true);
        StandInEngine.Run(1);
        StandInEngine.SetKey(KeyCode.DownArrow, false);
        Assert.Equal(new Vector3(0, 1, 0), c.hand.transform.localPosition);
        c.text();
        Assert.Equal(1.6f, c.hand.transform.localPosition.y, 4);
        c.HandBack();
        Assert.Equal(new Vector3(0, -30, 0), c.hand.transform.position);

        c.playanim0101();
        Assert.True(c.trail.enabled && anim.IsPlaying("jiaodongliangshouheng"));
        // setconcepttrue toggles: the first call hides the arrow and the root and shows the
        // concept, and the second call undoes this.
        c.setconcepttrue();
        Assert.True(!c.zhishijiantou.activeSelf && c.concept.gameObject.activeSelf && !root.activeSelf);
        c.setconcepttrue();
        Assert.True(c.zhishijiantou.activeSelf && !c.concept.gameObject.activeSelf && root.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A1_18_AnalysisRunsItsNarratedSequenceAndPauses()
    {
        var root = Go("analyse", null, false);
        var audio = Add<AudioSource>(root);
        var c = Add<AssWuliNew_analyze_analyseCtr>(root);
        Fill(c, root.transform);
        // Each animated part carries an AnimationEventBehaviour, and the test calls OnAttack on it
        // where the sequence waits, which starts the next part.
        var ev = new[] { c.trail.gameObject, c.redArrowDownChild, c.redArrowUpChild, c.redArrowCenterChild }
            .Select(g => Add<AssWuliNew_anim0103_AnimationEventBehaviour>(g)).ToArray();
        // The child arrows are parented under their arrows, so a child is active in the hierarchy
        // only while its parent arrow is.
        c.redArrowDownChild.transform.SetParent(c.redArrowDown.transform);
        c.redArrowUpChild.transform.SetParent(c.redArrowUp.transform);
        c.redArrowCenterChild.transform.SetParent(c.redArrowCenter.transform);
        Add<Image>(c.trail.gameObject);
        // names[i] is the clip of a[i], and Playing(i) checks that pair: 0 is the trail, 1 to 3
        // the child arrows, 4 to 6 the red arrows, 7 the letter O, and 8 to 11 the yellow and blue
        // arrows.
        var names = new[] { "TrailAnimation", "redarrowPchild", "redarrowNchild", "redarrowFchild", "redarrowP", "redarrowN", "redarrowF", "alphabetO", "yellowarrowR", "bluearrowV0", "yellowarrowR0", "bluearrowV" };
        var a = new[] { c.trail.gameObject, c.redArrowDownChild, c.redArrowUpChild, c.redArrowCenterChild, c.redArrowDown, c.redArrowUp, c.redArrowCenter,
            c.alphabetOobj, c.yellowArrowR, c.blueArrowVO, c.yellowArrowRO, c.blueArrowV }.Select((g, i) => Anim(g, names[i])).ToArray();
        bool Playing(int i) { return a[i].IsPlaying(names[i]); }
        Add<MeshRenderer>(Go("mesh", c.redArrowCenter.transform));
        var letterF = Add<MeshRenderer>(Go("mesh", c.alphabetF.transform));
        c.myline = Add<TrailRenderer>(Go("line", root.transform));
        c.myAni = Ani(Go("ballAni"), "aniOne");
        c.myClip21 = Sound(10); c.myClip22 = Sound(8); c.myClip23 = Sound(5);
        c.FbackMat = new Material(Shader.Find("Standard")) { name = "Fback" };
        c.redMat = new Material(Shader.Find("Standard")) { name = "red" };
        c.myStop = new[] { Go("pause"), Go("play", null, false) };
        c.ball.position = new Vector3(5, 0, 0);
        root.SetActive(true);
        StandInEngine.Step();
        Assert.False(c.redArrowDown.activeSelf || c.concept.gameObject.activeSelf || c.alphabetF.activeSelf);

        StandInEngine.Run(1);
        Assert.True(Playing(0));
        ev[0].OnAttack();
        Assert.True(!c.trail.GetComponent<Image>().enabled && c.redArrowDown.activeSelf && Playing(1));
        StandInEngine.Run(1);
        Assert.True(c.alphabetP.activeSelf);
        ev[1].OnAttack();
        ev[2].OnAttack();
        Assert.True(Playing(2) && Playing(3));
        StandInEngine.Run(1);
        Assert.True(c.alphabetN.activeSelf && c.alphabetF.activeSelf);
        ev[3].OnAttack();
        // The clips play in turn: myClip21 after the last child event, myClip22 with the concept
        // panel, and myClip23 with concept1.
        Assert.True(audio.isPlaying && audio.clip == c.myClip21);
        StandInEngine.Run(3.6f);
        Assert.True(Playing(4) && !Playing(5));
        StandInEngine.Run(2);
        Assert.True(Playing(5) && !Playing(6));

        // Pauseani0101 toggles. Pausing sets timeScale to 0, stops the audio and shows the play
        // icon, so five seconds of running leave the next animation unstarted. The second call
        // restores scale 1, the audio and the pause icon.
        c.Pauseani0101();
        Assert.True(Time.timeScale == 0 && !audio.isPlaying && c.myStop[1].activeSelf);
        StandInEngine.Run(5);
        Assert.False(Playing(6));
        c.Pauseani0101();
        Assert.True(Time.timeScale == 1 && audio.isPlaying && c.myStop[0].activeSelf);

        StandInEngine.Run(2);
        Assert.True(Playing(6));
        StandInEngine.Run(2);
        Assert.True(audio.clip == c.myClip22 && c.concept.gameObject.activeSelf);
        StandInEngine.Run(2);
        Assert.True(Playing(7));
        StandInEngine.Run(13);
        Assert.True(c.blueArrowVO.activeSelf && Playing(9) && c.yellowArrowRO.activeSelf && c.alphabetV0.activeSelf);
        StandInEngine.Run(6);
        Assert.True(!c.blueArrowVO.activeSelf && c.redArrowCenter.activeSelf && letterF.sharedMaterial == c.FbackMat);
        StandInEngine.Run(1);
        Assert.True(In(c.myAni, "aniOne"));
        StandInEngine.Run(5);
        Assert.True(c.yellowArrowR.activeSelf && Playing(8) && c.blueArrowV.activeSelf && Playing(11));
        Assert.False(c.concept.gameObject.activeSelf || c.concept1.gameObject.activeSelf);
        StandInEngine.Run(7);
        Assert.True(c.concept1.gameObject.activeSelf && audio.clip == c.myClip23 && audio.isPlaying);

        // ReStart hides the panels and arrows and clears the clip, and one second later the trail
        // animation plays again as it did at the start.
        c.ReStart();
        Assert.False(c.concept1.gameObject.activeSelf || c.redArrowDown.activeSelf || c.alphabetO.activeSelf);
        Assert.Null(audio.clip);
        StandInEngine.Run(1);
        Assert.True(Playing(0));
        NoExceptions();
    }
}
