/*
 * Builds each university-physics scene in code, activates its controller with the Inspector fields
 * already set, then drives clicks, animation events and frames through the test engine and checks
 * tabs, windows, camera home poses, sounds and animator states. Lab creates the shared rig,
 * canvas, light switch, tab buttons, windows and back button and keeps them in the fields below.
 * Each scene builder (Hall, AngularMomentum, Shielding, Thermo) calls Lab first and then adds its
 * own objects. Home, AssertLight and AssertTabs hold the shared checks, and AssertTabs ends by
 * asking to quit, so tests call it after their other interactions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The university-physics scenes: four tabs (demo, concept, analysis, application), back, light switch.
public class Area2PhysicsLabTests : Area2Test
{
    /// <summary>
    /// Set by Lab on each call and read by the helpers, so each test works on the one scene its
    /// builder made.
    /// </summary>
    Camera cam;
    GameObject rig, ui3d;
    Button light, back;
    Button[] tabs;
    GameObject[] bg, windows;
    Transform ui;

    /// <summary>
    /// Builds the common objects and creates T on a GameObject that stays inactive until the end.
    /// It injects the objects by field name and runs wire for extra fields, and only then activates
    /// go, so T's Awake and OnEnable see every field set.
    /// </summary>
    T Lab<T>(System.Action<T> wire = null) where T : MonoBehaviour
    {
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        // Portrait is set first so the Hall test can check that setup switched the screen to
        // LandscapeLeft.
        Screen.orientation = ScreenOrientation.Portrait;
        // Only the simultaneity controller gets the LookObjHelperandMove rig; every other T gets a
        // plain LookObjHelper.
        cam = typeof(Ass_TongShiDeXiangDuiXing_CtrBase) == typeof(T) ? LookRig<LookObjHelperandMove>(out rig) : LookRig<LookObjHelper>(out rig);
        ui = Go("Canvas").transform;
        light = Button("Light", ui);
        // AssertLight reads this Image's sprite name.
        Add<Image>(light.gameObject);
        bg = Gos(ui, "BgLight", "BgDark");
        ui3d = Go("3DUI");
        // tabs[0] is the demo tab, and tabs[1..3] open windows[0..2] in that order, which
        // AssertTabs relies on.
        tabs = Buttons(ui3d.transform, "YanShi", "GaiNian", "FenXi", "YingYong");
        windows = Gos(ui, "GaiNianWin", "FenXiWin", "YingYongWin");
        back = Button("Back", ui);
        var go = Go("MainCtr", null, false);
        var ctr = Add<T>(go);
        // T is only constrained to MonoBehaviour, so the shared fields are set by reflection on
        // their names.
        var set = new (string, object)[]
        {
            ("m_CameraFinger", rig), ("m_MainCamera", cam), ("m_CloseLightBtn", light), ("m_Open", Sprite("open")), ("m_Close", Sprite("close")),
            ("m_Bg", bg), ("m_3DUIParent", ui3d), ("m_4Btn", tabs), ("m_Window", windows), ("m_Back", back)
        };
        // GetField finds public instance fields only. A T missing any of these names gets null
        // back, and SetValue then throws, so every controller passed here must declare all ten
        // fields.
        foreach (var (name, value) in set) typeof(T).GetField(name).SetValue(ctr, value);
        // wire runs while go is still inactive, so fields it sets, such as the shielding KaiGuan,
        // are also in place before Awake.
        wire?.Invoke(ctr);
        go.SetActive(true);
        return ctr;
    }

    void Tab(int i) { StandInEngine.Click(tabs[i].gameObject); }
    void Back() { StandInEngine.Click(back.gameObject); }
    /// <summary>
    /// Looks at layer 0 only and matches by state name.
    /// </summary>
    static bool Is(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    /// <summary>
    /// Steps one frame before reading. The rig's Euler angles are compared within Near's 0.001, and
    /// the field of view exactly.
    /// </summary>
    void Home(float pitch, float yaw, float fov)
    {
        StandInEngine.Step();
        Near(new Vector3(pitch, yaw, 0), rig.transform.eulerAngles);
        Assert.Equal(fov, cam.fieldOfView);
    }

    /// <summary>
    /// Two clicks: the first must show the close sprite and swap BgLight for BgDark, the second
    /// must bring back the open sprite and BgLight.
    /// </summary>
    void AssertLight()
    {
        StandInEngine.Click(light.gameObject);
        Assert.Equal("close", light.GetComponent<Image>().sprite.name);
        Assert.False(bg[0].activeSelf);
        Assert.True(bg[1].activeSelf);
        StandInEngine.Click(light.gameObject);
        Assert.Equal("open", light.GetComponent<Image>().sprite.name);
        Assert.True(bg[0].activeSelf);
    }

    // each tab from the top level opens its window only, and back returns to the top level
    void AssertTabs<TState>(System.Func<TState> state) where TState : System.Enum
    {
        // Covers tabs 1 to 3 only. Tab i must show windows[i - 1] alone, hide 3DUI and set the
        // state to i + 1; for example, tab 2 shows windows[1] and gives state 3.
        for (int i = 1; i < 4; i++)
        {
            Tab(i);
            for (int w = 0; w < 3; w++) Assert.Equal(w == i - 1, windows[w].activeSelf);
            Assert.False(ui3d.activeSelf);
            Assert.Equal(i + 1, System.Convert.ToInt32(state()));
            Back();
            // The state goes back to 0 only after 0.3 s of frames, not at the click.
            StandInEngine.Run(0.3f);
            Assert.Equal(0, System.Convert.ToInt32(state()));
            Assert.True(ui3d.activeSelf);
            Assert.False(windows[i - 1].activeSelf);
        }
        // At the top level Back asks to quit instead of closing a window.
        Assert.False(StandInEngine.QuitRequested);
        Back();
        Assert.True(StandInEngine.QuitRequested);
    }

    /// <summary>
    /// Ten seconds of mono audio: 44100 × 10 = 441000 samples at 44100 Hz.
    /// </summary>
    static AudioClip Clip(string name) { return AudioClip.Create(name, 44100 * 10, 1, 44100, false); }

    /// <summary>
    /// playOnAwake is off, so the source stays silent until code plays it. The clip carries the
    /// GameObject's name so tests can tell clips apart.
    /// </summary>
    static AudioSource Source(GameObject g)
    {
        var s = Add<AudioSource>(g);
        s.playOnAwake = false;
        s.clip = Clip(g.name);
        return s;
    }

    /// <summary>
    /// DianLuM and animator_DianLu are one Animator, and the animation-event component sits on that
    /// same object.
    /// </summary>
    Ass_HuoErXiaoYin_CtrBase Hall(out AssWuLiNew_AnimationEvent events)
    {
        var h = Lab<Ass_HuoErXiaoYin_CtrBase>();
        h.YanShiUI = Go("YanShiUI", ui, false);
        h.DianLuM = h.animator_DianLu = Add<Animator>(Go("DianLu"));
        events = Add<AssWuLiNew_AnimationEvent>(h.DianLuM.gameObject);
        h.DianLuName = "dianliu";
        h.myDlb = Add<Animator>(Go("DianLiuBiao"));
        h.myDyb = Add<Animator>(Go("DianYaBiao"));
        h.myCiChang = Add<Animator>(Go("CiChang"));
        h.myKaiGuan = Add<Animator>(Go("KaiGuan"));
        // The sound object starts inactive with playOnAwake on, so its clip starts when something
        // activates it; the test expects it to be playing after the ammeter event.
        h.mySource = Go("Sound", null, false);
        Source(h.mySource).playOnAwake = true;
        // Play starts hidden and Pause shown; playE swaps them.
        h.playbtn = Go("Play", ui, false);
        h.pausebtn = Go("Pause", ui);
        h.hintClick = Go("HintClick", ui, false);
        // The switch handler sits on the KaiGuan object so that clicks on it reach the handler,
        // and it gets h through my.
        h.ClickCtr = Add<AssWuliNew_KaiGuanCtr>(h.myKaiGuan.gameObject);
        h.ClickCtr.my = h;
        h.ClickCtr.hint = Go("SwitchHint");
        StandInEngine.Step();
        return h;
    }

    [Fact]
    public void A2_06_HallEffectSwitchDrivesTheCircuitMetersAndPause()
    {
        var h = Hall(out var events);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // Before the demo tab, a switch click only shows its hint.
        StandInEngine.Click(h.myKaiGuan.gameObject);
        Assert.True(h.ClickCtr.hint.activeSelf);

        Tab(0);
        Assert.Equal(Ass_HuoErXiaoYin_CtrBase.State.YanShi, Ass_HuoErXiaoYin_CtrBase.GetState());
        Assert.True(h.YanShiUI.activeSelf);
        Assert.True(h.hintClick.activeSelf);
        // Demo home pose: pitch 20, yaw 200, field of view 37.
        Home(20, 200, 37);
        StandInEngine.Click(h.myKaiGuan.gameObject);
        Assert.False(h.ClickCtr.hint.activeSelf);
        Assert.True(Is(h.myKaiGuan, "kaiguanani"));

        // Animation events are called directly rather than raised by a playing clip.
        events.EnterDianLiuBiao();
        Assert.True(Is(h.myDlb, "dianliuzhizhenmove"));
        var sound = h.mySource.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        // Each playE call toggles pause. The first call stops both animators and the sound, and
        // the second resumes them.
        h.playE();
        Assert.True(h.playbtn.activeSelf);
        Assert.False(h.pausebtn.activeSelf);
        Assert.Equal(0, h.myDlb.speed);
        Assert.Equal(0, h.DianLuM.speed);
        Assert.False(sound.isPlaying);
        h.playE();
        Assert.Equal(1, h.myDlb.speed);
        Assert.True(sound.isPlaying);

        events.EnterDianYaBiao();
        Assert.True(Is(h.myDyb, "dianyabiaomove"));
        Assert.True(Is(h.myCiChang, "cichang"));
        h.playE();
        Assert.Equal(0, h.myDyb.speed);
        // The test expects StopSound to deactivate the whole sound object.
        events.StopSound();
        Assert.False(h.mySource.activeSelf);

        // Replay from the paused state must restore speed 1, replay the switch and circuit
        // animations and show the pause button.
        h.Replay();
        Assert.Equal(1, h.myDyb.speed);
        Assert.True(Is(h.myKaiGuan, "kaiguanani"));
        Assert.True(Is(h.DianLuM, "dianliu"));
        Assert.True(h.pausebtn.activeSelf);

        // Back resets the animators at once, but the state reaches TheEmpty only after 0.3 s.
        Back();
        Assert.True(Is(h.myKaiGuan, "kaiguanstart"));
        Assert.True(Is(h.DianLuM, "dianliunull"));
        StandInEngine.Run(0.3f);
        Assert.Equal(Ass_HuoErXiaoYin_CtrBase.State.TheEmpty, Ass_HuoErXiaoYin_CtrBase.GetState());
        Assert.False(h.YanShiUI.activeSelf);
        Assert.True(ui3d.activeSelf);
        AssertLight();
    }

    [Fact]
    public void A2_06_HallEffectTabsLockTheSwitchAndBackLeavesTheScene()
    {
        var h = Hall(out _);
        AssertTabs(Ass_HuoErXiaoYin_CtrBase.GetState);
        // After all the tabs have been visited and the scene left, the switch must stay locked and
        // its hint hidden.
        Assert.False(h.ClickCtr.Canclick);
        Assert.False(h.hintClick.activeSelf);
    }

    /// <summary>
    /// Builds the ball animation controller, the rope game and the earth orbit, each with the
    /// fields its wake-up code reads.
    /// </summary>
    Ass_JiaoDongLiang_CtrBase AngularMomentum()
    {
        var j = Lab<Ass_JiaoDongLiang_CtrBase>();
        var aniGo = Go("XiaoQiu");
        Add<Animator>(aniGo);
        var ani = j.ass_JiaoDongLiang_AniNewCtr = Add<Ass_JiaoDongLiang_AniNewCtr>(aniGo);
        ani.mytr = Add<TrailRenderer>(aniGo);
        ani.objtwo = Gos(null, "YanShiModel", "FenXiModel");
        ani.spr = System.Array.ConvertAll(Gos(ui, "s0", "s1", "s2", "s3"), g => Add<Image>(g));
        ani.spriteClick = Sprite("click");
        ani.spriteUnclick = Sprite("unclick");
        ani.hint = Go("Hint", ui, false);
        j.YanShiUI = Go("YanShiUI", ui, false);
        j.OBJ = Gos(null, "Obj0", "Obj1", "Obj2", "Obj3");
        j.table = Go("Table");

        var rope = Go("Rope");
        // Wired fills the rope fields while the object is inactive. The hand starts at (0, -30,
        // 0), the pose Back must restore.
        var game = Wired<AssWuliNew_GameMain_GameControl>(rope, g =>
        {
            g.shengzi = Go("shengzi", rope.transform).transform;
            g.shengzimiddle = Go("middle", rope.transform).transform;
            g.mytrail = Go("mytrail", rope.transform);
            g.ball = Go("ball", rope.transform).transform;
            g.ball.position = new Vector3(5, 0, 0);
            g.ballpos = g.ball;
            g.cirtf = g.shengzimiddle;
            g.hand = Go("hand", rope.transform);
            g.hand.transform.position = new Vector3(0, -30, 0);
            g.trail = Add<Image>(Go("trail", ui));
            g.speed = 2;
        });
        j.myCtr = game;

        var ellipse = Go("Ellipse");
        Add<AssWuLiNew_EarthEllipseGenerate>(ellipse);
        Go("ShanXing1", ui);
        Go("ShanXing2", ui);
        var earth = Go("Earth");
        // The AudioSource goes on before the Wired earth controller, so it already exists when
        // that controller wakes.
        Source(earth);
        j.assWuLiNew_EarthCtr = Wired<AssWuLiNew_earthCtr>(earth, e =>
        {
            e.S1 = Go("S1"); e.S2 = Go("S2"); e.S12 = Go("S12");
            e.btn = Gos(ui, "PauseBtn", "PlayBtn");
            e.StopOne = 1000; e.StopTwo = 1000; e.StopThree = 1000; e.StopFour = 1000;
        });
        StandInEngine.Step();
        return j;
    }

    [Fact]
    public void A2_07_AngularMomentumDemoPlaysItsAnimationsAndHandsOverToTheRope()
    {
        var j = AngularMomentum();
        var ani = j.ass_JiaoDongLiang_AniNewCtr;
        var hand = j.myCtr.hand.transform;
        Assert.True(j.OBJ[0].activeSelf);

        Tab(0);
        Assert.True(j.YanShiUI.activeSelf);
        Assert.False(j.table.activeSelf);
        Assert.True(ani.objtwo[1].activeSelf);
        // Demo home pose: pitch 30, yaw 20, fov 50. After PlayAniTwo the yaw becomes 0.
        Home(30, 20, 50);

        // Btn2 shows the first model and marks button 1 clicked, and the animator reports ani2
        // only after a frame.
        ani.Btn2();
        Assert.True(ani.objtwo[0].activeSelf);
        Assert.Equal("click", ani.spr[1].sprite.name);
        StandInEngine.Step();
        Assert.True(Is(ani.GetComponent<Animator>(), "ani2"));
        ani.Btn3();
        StandInEngine.Step();
        Assert.True(Is(ani.GetComponent<Animator>(), "ani3"));

        // PlayAniTwo opens the static CanActive flag, and holding UpArrow for 0.2 s then moves the
        // hand off y = -30.
        ani.PlayAniTwo();
        Assert.True(AssWuliNew_GameMain_GameControl.CanActive);
        Assert.True(ani.hint.activeSelf);
        Assert.Equal("click", ani.spr[3].sprite.name);
        Home(30, 0, 50);
        StandInEngine.SetKey(KeyCode.UpArrow, true);
        StandInEngine.Run(0.2f);
        StandInEngine.SetKey(KeyCode.UpArrow, false);
        Assert.NotEqual(-30, hand.position.y);

        // CanActive is static and keeps its value across tests, so Back has to close it along with
        // resetting the hand, hint and sprites.
        Back();
        Assert.False(AssWuliNew_GameMain_GameControl.CanActive);
        Assert.Equal(new Vector3(0, -30, 0), hand.position);
        Assert.False(ani.hint.activeSelf);
        Assert.All(ani.spr, i => Assert.Equal("unclick", i.sprite.name));
        Assert.True(j.table.activeSelf);
        Assert.Equal(Ass_JiaoDongLiang_CtrBase.State.TheEmpty, Ass_JiaoDongLiang_CtrBase.GetState());
    }

    [Fact]
    public void A2_07_AngularMomentumTabsShowTheirModelAndApplicationTurnsTheLightOff()
    {
        var j = AngularMomentum();
        // Tabs map to OBJ out of order: tab 2 shows OBJ[1], tab 1 shows OBJ[3] and tab 3 shows
        // OBJ[2].
        Tab(2);
        Assert.True(j.OBJ[1].activeSelf);
        Back();
        Tab(1);
        Assert.True(j.OBJ[3].activeSelf);
        Back();
        // timeScale is set to zero first, so the check below shows that tab 3 sets it back to 1.
        Time.timeScale = 0;
        Tab(3);
        Assert.Equal(1, Time.timeScale);
        Assert.True(j.OBJ[2].activeSelf);
        // The application tab forces the dark background and hides the light button; Back restores
        // both.
        Assert.True(bg[1].activeSelf);
        Assert.False(light.gameObject.activeSelf);
        // The earth must start on the ellipse's first generated point.
        Assert.Equal(Object.FindObjectOfType<AssWuLiNew_EarthEllipseGenerate>().pointList[0].position, j.assWuLiNew_EarthCtr.transform.position);
        // Application home pose: pitch 30, yaw 0, fov 40.
        Home(30, 0, 40);
        Back();
        Assert.True(light.gameObject.activeSelf);
        Assert.True(bg[0].activeSelf);
        AssertLight();
        AssertTabs(Ass_JiaoDongLiang_CtrBase.GetState);
    }

    Ass_JindDianPingBi_CtrNew Shielding()
    {
        // KaiGuan is set through wire so it is in place before Awake, unlike the fields assigned
        // below.
        var j = Lab<Ass_JindDianPingBi_CtrNew>(c => c.KaiGuan = Go("KaiGuan"));
        j.longziAni = Add<Animator>(Go("LongZi"));
        j.ObjShow = Gos(null, "Show0");
        j.dianyuanqidong = Text("DianYuan", ui);
        j.KAIGUAN = Go("KAIGUAN");
        // (45, 90, 0) is the rest pose that the switch must turn away from and come back to.
        j.KAIGUAN.transform.localEulerAngles = new Vector3(45, 90, 0);
        j.AudioOne = Go("AudioOne");
        Source(j.AudioOne);
        j.Click = Sprite("click");
        j.UnClick = Sprite("unclick");
        j.mBtnParent = System.Array.ConvertAll(Gos(ui, "Power", "One", "Two"), g => Add<Image>(g));
        j.NewLight = Go("NewLight");
        j.WoAniOut = Add<Animator>(Go("WomanOut"));
        j.WoAniIn = Add<Animator>(Go("WomanIn"));
        // j.e is the handler on WomanOut; MainAni gets a separate handler, which the tests look up
        // with GetComponent.
        j.e = Add<Ass_JindDianPingBi_EventHandle>(j.WoAniOut.gameObject);
        j.MainCtr = Add<Animator>(Go("MainAni"));
        Add<Ass_JindDianPingBi_EventHandle>(j.MainCtr.gameObject);
        j.hint = Go("Hint", ui);
        j.title = Go("Title", ui);
        j.moveCam = Go("MoveCam", null, false);
        StandInEngine.Step();
        return j;
    }

    [Fact]
    public void A2_08_ShieldingDemoSwitchTurnsThenThePersonIsShielded()
    {
        var j = Shielding();
        var mainEvents = j.MainCtr.GetComponent<Ass_JindDianPingBi_EventHandle>();
        Assert.True(Is(j.longziAni, "longzi"));
        Assert.True(Is(j.WoAniOut, "idle"));

        Tab(0);
        // The demo tab swaps the main camera for moveCam until the switch sequence ends.
        Assert.False(cam.gameObject.activeSelf);
        Assert.True(j.moveCam.activeSelf);
        Assert.True(Is(j.MainCtr, "start"));
        Assert.False(j.title.activeSelf);
        Assert.True(j.ObjShow[0].activeSelf);
        // Before PlAYELC, a switch click has no effect: after 3 s the switch is still exactly at
        // rest.
        StandInEngine.Click(j.KaiGuan);
        StandInEngine.Run(3);
        Assert.Equal(new Vector3(45, 90, 0), j.KAIGUAN.transform.localEulerAngles);

        // PlAYELC on the main handler arms the switch and shows its hint.
        mainEvents.PlAYELC();
        Assert.True(j.hint.activeSelf);
        StandInEngine.Click(j.KaiGuan);
        // One second in, the sound plays and the switch is turned. After 2 more seconds it is back
        // at rest within Near's tolerance, the main camera is back and the animator is in New
        // State.
        StandInEngine.Run(1);
        Assert.True(j.AudioOne.GetComponent<AudioSource>().isPlaying);
        Assert.NotEqual(45, Mathf.Round(j.KAIGUAN.transform.localEulerAngles.x));
        StandInEngine.Run(2);
        Near(new Vector3(45, 90, 0), j.KAIGUAN.transform.localEulerAngles);
        Assert.True(cam.gameObject.activeSelf);
        Assert.True(Is(j.MainCtr, "New State"));
        Assert.False(j.hint.activeSelf);

        // The woman's handler stops her outer animation for 2 s while NewLight and the inner run
        // play, then resumes at speed 1 in skill01.
        j.e.PlAYELC();
        Assert.Equal(0, j.WoAniOut.speed);
        Assert.True(j.NewLight.activeSelf);
        Assert.True(Is(j.WoAniIn, "run"));
        StandInEngine.Run(2);
        Assert.False(j.NewLight.activeSelf);
        Assert.Equal(1, j.WoAniOut.speed);
        Assert.True(Is(j.WoAniOut, "skill01"));

        // Each IsTongDian call toggles the power text. StateOne and StateTwo mark buttons 1 and 2
        // clicked.
        j.IsTongDian();
        Assert.Equal("电源启动", j.dianyuanqidong.text);
        Assert.Equal("click", j.mBtnParent[0].sprite.name);
        j.IsTongDian();
        Assert.Equal("电源关闭", j.dianyuanqidong.text);
        j.StateOne();
        Assert.True(Is(j.longziAni, "longzinomove"));
        Assert.Equal("click", j.mBtnParent[1].sprite.name);
        j.StateTwo();
        Assert.Equal("click", j.mBtnParent[2].sprite.name);
    }

    [Fact]
    public void A2_08_ShieldingBackStopsTheDemoAndTabsResetIt()
    {
        var j = Shielding();
        Tab(0);
        j.MainCtr.GetComponent<Ass_JindDianPingBi_EventHandle>().PlAYELC();
        StandInEngine.Click(j.KaiGuan);
        // 2.8 s lets the switch sequence finish and the main camera return before Back.
        StandInEngine.Run(2.8f);
        Assert.True(cam.gameObject.activeSelf);
        Back();
        Assert.False(j.AudioOne.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Ass_JindDianPingBi_CtrBase.State.TheEmpty, Ass_JindDianPingBi_CtrBase.GetState());
        Assert.False(j.ObjShow[0].activeSelf);
        // After Back, the outer animation must not reach skill01 even 2.5 s later.
        StandInEngine.Run(2.5f);
        Assert.False(Is(j.WoAniOut, "skill01"));
        Tab(0);
        j.MainCtr.GetComponent<Ass_JindDianPingBi_EventHandle>().PlAYELC();
        StandInEngine.Click(j.KaiGuan);
        StandInEngine.Run(1);
        // This second round leaves 1 s into the turn. After 5 s there is still no skill01 and no
        // sound, and the switch is back at rest.
        Back();
        StandInEngine.Run(5);
        Assert.False(Is(j.WoAniOut, "skill01"));
        Assert.False(j.AudioOne.GetComponent<AudioSource>().isPlaying);
        Near(new Vector3(45, 90, 0), j.KAIGUAN.transform.localEulerAngles);
        // Top-level home pose: pitch 24, yaw 152, fov 40.
        Home(24, 152, 40);
        AssertTabs(Ass_JindDianPingBi_CtrBase.GetState);
    }

    Ass_ReLiXue_CtrBase Thermo()
    {
        // The controller's own Animator and AudioSource are added in wire, so they exist before
        // its Awake.
        var r = Lab<Ass_ReLiXue_CtrBase>(c =>
        {
            Add<Animator>(c.gameObject);
            Source(c.gameObject);
        });
        r.YanShiUI = Go("YanShiUI", ui, false);
        r.mbtn1Open = Go("YaJiOpen", ui);
        r.mbtn1Close = Go("YaJiClose", ui, false);
        r.ParticalParent = Go("TeXiao");
        // Six particle children in this order. GetComponentsInChildren keeps that order, so ps[1]
        // is t1 and ps[2] is t2.
        foreach (var n in new[] { "t0", "t1", "t2", "t3", "San", "Xi" }) Add<ParticleSystem>(Go(n, r.ParticalParent.transform));
        r.San = r.ParticalParent.transform.Find("San").GetComponent<ParticleSystem>();
        r.Xi = r.ParticalParent.transform.Find("Xi").GetComponent<ParticleSystem>();
        // pars2 holds a system outside TeXiao; it must be playing at start and stopped after 1.1
        // s.
        r.pars2 = new[] { Add<ParticleSystem>(Go("Still")) };
        r.WORD = Go("WORD");
        r.MoveCam = Go("MoveCam", null, false);
        Add<Camera>(r.MoveCam);
        // Clip order is intro, press, release, matching the audio.clip.name checks.
        r.CLip1 = new[] { Clip("intro"), Clip("press"), Clip("release") };
        // The test expects the main camera on mask 2 after the demo tab and on mask 1 after
        // release.
        r.laymaskOne = 1;
        r.laymaskTwo = 2;
        StandInEngine.Step();
        return r;
    }

    [Fact]
    public void A2_09_ThermodynamicsPressAndReleaseSwitchCameraEffectsAndSound()
    {
        var r = Thermo();
        var audio = r.GetComponent<AudioSource>();
        var ps = r.ParticalParent.GetComponentsInChildren<ParticleSystem>(true);
        // Top-level home pose: pitch 24, yaw 182, fov 52.
        Home(24, 182, 52);
        Assert.True(r.pars2[0].isPlaying);
        StandInEngine.Run(1.1f);
        Assert.False(r.pars2[0].isPlaying);

        Tab(0);
        Assert.Equal(Ass_ReLiXue_CtrBase.State.Ani, Ass_ReLiXue_CtrBase.GetState());
        Assert.True(r.ParticalParent.activeSelf);
        Assert.True(r.San.isPlaying);
        Assert.False(ps[1].gameObject.activeSelf);
        // t2 must get a start delay of 5, and t1 must stay hidden until release.
        Assert.Equal(5, ps[2].main.startDelay.constant);
        Assert.Equal(2, cam.cullingMask);
        Assert.Equal("intro", audio.clip.name);
        Assert.True(audio.isPlaying);

        // btnYaJi alternates between press and release on each call, switching clip, animator
        // state and the open/close buttons.
        r.btnYaJi();
        Assert.True(r.mbtn1Close.activeSelf);
        Assert.True(r.MoveCam.activeSelf);
        Assert.False(cam.enabled);
        Assert.True(Is(r.GetComponent<Animator>(), "Yaji2"));
        Assert.Equal("press", audio.clip.name);
        Assert.Equal(2, r.MoveCam.GetComponent<Camera>().cullingMask);
        // AniPause turns the main camera back on between the two presses.
        r.AniPause();
        Assert.True(cam.enabled);

        r.btnYaJi();
        Assert.True(r.mbtn1Open.activeSelf);
        Assert.True(ps[1].gameObject.activeSelf);
        Assert.True(Is(r.GetComponent<Animator>(), "Yaji1"));
        Assert.Equal("release", audio.clip.name);
        Assert.Equal(1, cam.cullingMask);

        Back();
        Assert.False(audio.isPlaying);
        Assert.False(r.YanShiUI.activeSelf);
        Assert.False(r.ParticalParent.activeSelf);
        Assert.False(r.MoveCam.activeSelf);
        Assert.Equal(Ass_ReLiXue_CtrBase.State.TheEmpty, Ass_ReLiXue_CtrBase.GetState());
        AssertLight();
        AssertTabs(Ass_ReLiXue_CtrBase.GetState);
    }

    [Fact]
    public void A2_10_SimultaneityDemoPlaysBothClipsAndLongPressMovesTheCamera()
    {
        // For this controller, Lab picks the LookObjHelperandMove rig; wire adds its Animator and
        // AudioSource before Awake.
        var t = Lab<Ass_TongShiDeXiangDuiXing_CtrBase>(c =>
        {
            Add<Animator>(c.gameObject);
            Source(c.gameObject);
        });
        var bar = Go("DiBian", ui);
        var barAni = Add<Animator>(bar);
        var ctl = Go("Ctl", bar.transform);
        // The bottom-bar player is wired before Awake with its play/pause pairs and a link back to
        // t; both pause icons start hidden.
        var player = Wired<AssWuLiNew_DiBianLanCtrTwo>(ctl, d =>
        {
            d.m_PlayOne = Button("PlayOne", ctl.transform);
            d.m_PlayTwo = Button("PlayTwo", ctl.transform);
            d.playOne = Go("play1", d.m_PlayOne.transform);
            d.pauseOne = Go("pause1", d.m_PlayOne.transform, false);
            d.playTwo = Go("play2", d.m_PlayTwo.transform);
            d.pauseTwo = Go("pause2", d.m_PlayTwo.transform, false);
            d.mybase = t;
        });
        t.YanShiUI = player;
        // All_Ctr[0] is Left and All_Ctr[1] is Right; holding either moves m_Camera along local x.
        t.All_Ctr = new[] { Add<AssWuLiNew_MoveDirectionCtr>(Go("Left", ui)), Add<AssWuLiNew_MoveDirectionCtr>(Go("Right", ui)) };
        t.m_Camera = Go("MoveCamera", rig.transform);
        t.Title = Go("Title", ui);
        t.MoveUI = Go("MoveUI", ui);
        t.TrainShort = Go("TrainShort", null, false);
        t.TrainLong = Go("TrainLong");
        t.clips = new[] { Clip("one"), Clip("two") };
        // The expected 5.1 below equals m_MaxLeftTwo (5) plus one moveSpeed step (0.1).
        t.moveSpeed = 0.1f;
        t.m_MaxLeftTwo = 5;
        t.m_MaxRightTwo = -5;
        StandInEngine.Step();
        var ani = t.GetComponent<Animator>();
        var audio = t.GetComponent<AudioSource>();
        Assert.True(Is(ani, "AniStart"));

        StandInEngine.PointerDown(t.All_Ctr[1].gameObject);
        StandInEngine.Run(0.2f);
        StandInEngine.PointerUp(t.All_Ctr[1].gameObject);
        Near(-3.5f, t.m_Camera.transform.localPosition.x);
        StandInEngine.PointerDown(t.All_Ctr[1].gameObject);
        StandInEngine.Run(2);
        StandInEngine.PointerUp(t.All_Ctr[1].gameObject);
        Near(5.1f, t.m_Camera.transform.localPosition.x);
        // With the rig turned to yaw 180, a one-frame Left press must leave x at 5.1.
        rig.transform.localEulerAngles = new Vector3(0, 180, 0);
        StandInEngine.PointerDown(t.All_Ctr[0].gameObject);
        StandInEngine.Step();
        StandInEngine.PointerUp(t.All_Ctr[0].gameObject);
        Near(5.1f, t.m_Camera.transform.localPosition.x);

        // The demo tab puts the camera at x = -4.5, hides the title and starts the bar animation.
        Tab(0);
        Assert.Equal(new Vector3(-4.5f, 0, 0), t.m_Camera.transform.localPosition);
        Assert.False(t.Title.activeSelf);
        Assert.True(Is(barAni, "DiBianStart"));
        Assert.True(Is(ani, "AniNone"));
        Home(6, 250, 45);

        // PlayOne starts clip one at pitch 1.2 and shows TrainShort. A second click pauses it,
        // leaving animator speed 0 and the sound stopped.
        StandInEngine.Click(player.m_PlayOne.gameObject);
        Assert.True(player.pauseOne.activeSelf);
        Assert.True(Is(ani, "AniOneFirst"));
        Assert.True(t.TrainShort.activeSelf);
        Assert.Equal(Vector3.zero, t.m_Camera.transform.localPosition);
        Assert.Equal("one", audio.clip.name);
        Assert.True(audio.isPlaying);
        Assert.Equal(1.2f, audio.pitch);
        Home(15, 220, 45);
        StandInEngine.Click(player.m_PlayOne.gameObject);
        Assert.Equal(0, ani.speed);
        Assert.False(audio.isPlaying);
        // PlayTwo switches to clip two and moves the pause icon from button one to button two.
        StandInEngine.Click(player.m_PlayTwo.gameObject);
        Assert.True(Is(ani, "AniTwoFirst"));
        Assert.Equal("two", audio.clip.name);
        Assert.True(player.pauseTwo.activeSelf);
        Assert.False(player.pauseOne.activeSelf);

        // Back restores animator speed and pitch to 1, stops the sound and shows TrainLong again.
        Back();
        Assert.True(Is(ani, "AniStart"));
        Assert.Equal(1, ani.speed);
        Assert.Equal(1, audio.pitch);
        Assert.False(audio.isPlaying);
        Assert.True(player.playTwo.activeSelf);
        Assert.True(t.TrainLong.activeSelf);
        Assert.True(Is(barAni, "Disable"));
        AssertLight();
        AssertTabs(Ass_TongShiDeXiangDuiXing_CtrBase.GetState);
    }
}
