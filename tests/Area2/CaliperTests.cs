using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area2CaliperTests : Area2Test
{
    /// <summary>
    /// References filled by Build, so that the tests and the DoubleClick and Check helpers can
    /// reach the built scene.
    /// </summary>
    AssYouBiaoKaChi_Core core;
    AssYouBiaoKaChi_Game_manager menu;
    AssYouBiaoKaChi_Mymove move;
    GameObject caliper, slider, coin, model, menuGo;
    Camera cam;
    InputField field;
    Animator luosi;

    void Build()
    {
        var root = Go("Scene", null, false).transform;
        var camGo = Go("CameraOBJ", root);
        // The camera sits 10 units up and looks straight down in orthographic mode, so pinch zoom
        // shows up in orthographicSize, which the tests read.
        camGo.transform.position = new Vector3(0, 10, 0);
        camGo.transform.rotation = Quaternion.Euler(90, 0, 0);
        cam = Add<Camera>(camGo);
        cam.orthographic = true;
        Add<BoxCollider>(Go("Plane", root)).size = new Vector3(100, 0, 100);
        Add<AssYouBiaoKaChi_HintManaer>(Go("Directional Light", root));
        menuGo = Go("CanvasMenu", root);
        // Six animator children of the menu; the menu test looks several of them up by name to
        // read their bool parameters.
        foreach (var n in new[] { "main_seting_video", "Help", "TextShow", "sp_synspsis", "mian_windows", "main_seting" })
            Add<Animator>(Go(n, menuGo.transform));
        // Two plain children that the menu's Yanshi and JieShao show and hide; YouBiaoChiBegin is
        // expected to be inactive once Build has finished.
        Gos(menuGo.transform, "YouBiaoChiBegin", "youbiaochijieshao");

        caliper = Go("youbiaochi", root);
        move = Add<AssYouBiaoKaChi_Mymove>(caliper);
        slider = Go("huadongkuai", caliper.transform);
        // The slider starts at local x -4, and EnterScene in the first test is expected to put it
        // back there.
        slider.transform.localPosition = new Vector3(-4, 0, 0);
        var jaw = Go("jaw", caliper.transform);
        // A kinematic trigger on the jaw, which carries the trigger handler added near the end of
        // Build.
        Add<BoxCollider>(jaw).isTrigger = true;
        Add<Rigidbody>(jaw).isKinematic = true;
        coin = Go("yinbi", root);
        coin.tag = "ARScanMainScene";
        // The coin's position comes back in the drag test as core.b's text "(7.0, 0.5, 0.0)".
        coin.transform.position = new Vector3(7, 0.5f, 0);
        Add<BoxCollider>(coin);
        Add<MeshRenderer>(coin);
        model = Go("model", root);
        // The model starts at (1, 2, 3), and TDGuiWei and JieShao are expected to return it to
        // this spot after it has been moved.
        model.transform.position = new Vector3(1, 2, 3);
        var canvas = Go("Canvas", root);
        var panel = Go("InputPanel", canvas.transform);
        // c is a short alias for core so that the run of Inspector assignments that follows fits
        // on a few lines.
        var c = core = Add<AssYouBiaoKaChi_Core>(canvas);
        c.youbiaochi = caliper; c.yinbi = coin; c.m_MainCamera = cam; c.huadongkuai = slider; c.myObj = model;
        c.myfield = Add<InputField>(Go("Field", panel.transform));
        c.mytext = Text("Shown", canvas.transform);
        c.CheckBtn = Button("Check", canvas.transform);
        c.Hintwindow = Go("Hint", canvas.transform, false);
        c.Answer = Text("Answer", c.Hintwindow.transform);
        c.a = Text("a", canvas.transform);
        c.b = Text("b", canvas.transform);
        // EnterScene is expected to switch each of these three: coin2 off, the inactive Experiment
        // on and the active Cover off.
        c.coin2 = Go("coin2");
        c.myobj1 = new[] { Go("Experiment", null, false) };
        c.closeObj1 = new[] { Go("Cover") };
        field = core.myfield;
        // The menu gets its own UI camera, whose field of view and position CamIn and CamOut
        // change.
        menu = Add<AssYouBiaoKaChi_Game_manager>(menuGo);
        menu.CamUi = Add<Camera>(Go("UICamera", root));
        Add<AssYouBiaoKaChi_OnTriggerEnter>(jaw);
        // The coin's click handler shares the move component, so double-clicking the coin can turn
        // dragging off and back on.
        Add<AssYouBiaoKaChi_YinBiDianJi>(coin).Move = move;
        var click = Add<AssYouBiaoKaChi_YinBiDianJi>(slider);
        click.myObj = Obj.huakuai;
        click.Move = move;
        // The slider's handler is given the huakuai target and the luosi animator, whose state the
        // first test reads after each double-click.
        click.Luosi = luosi = Add<Animator>(Go("luosi", root));
        // The root is switched on only after every reference above has been set, so Awake and
        // OnEnable find them filled in; the Step runs one frame before any test makes an assert.
        root.gameObject.SetActive(true);
        StandInEngine.Step();
    }

    /// <summary>
    /// Compares the state that layer 0 of the animator is currently in with the given name.
    /// </summary>
    static bool State(Animator a, string name) { return a.GetCurrentAnimatorStateInfo(0).IsName(name); }

    void DoubleClick(GameObject g)
    {
        // One second of frames runs first, so this pair starts well after any earlier click; the
        // two clicks then land one frame apart.
        StandInEngine.Run(1);
        StandInEngine.Click(g);
        StandInEngine.Step();
        StandInEngine.Click(g);
    }

    string Check(string reading)
    {
        // The hint window is hidden first, so finding it active afterwards proves that this click
        // opened it.
        core.Hintwindow.SetActive(false);
        field.text = reading;
        StandInEngine.Click(core.CheckBtn.gameObject);
        Assert.True(core.Hintwindow.activeSelf);
        return core.Answer.text;
    }

    [Fact]
    public void A2_01_CaliperSliderSwipesZoomsAndChecksTheReading()
    {
        Build();
        // After the first frame, both the model and the input panel are hidden.
        Assert.False(model.activeSelf);
        Assert.False(field.transform.parent.gameObject.activeSelf);

        DoubleClick(slider);
        Assert.True(State(luosi, "songkaiAnimation"));
        // Each frame with Mouse X at ±1 moves the slider by ∓0.13. Three frames left take it from
        // -4 to -3.61, and one frame right takes it to -3.74; Mouse Y leaves x unchanged.
        Swipe(-1, 0, 3);
        Near(-3.61f, slider.transform.localPosition.x);
        Swipe(1, 0.5f);
        Near(-3.74f, slider.transform.localPosition.x);

        DoubleClick(slider);
        Assert.False(move.enabled);
        Assert.True(State(luosi, "biheani"));
        // Locking snaps the slider to -2.33 and turns move off. From then on, swipes move the
        // model by 0.3 per frame: two frames of X -1 give +0.6 in x, and one frame of Y +1 gives
        // +0.3 in y.
        Near(-2.33f, slider.transform.localPosition.x);
        Swipe(-1, 0, 2);
        Swipe(0, 1);
        Near(new Vector3(1.6f, 2.3f, 3), model.transform.position);

        // A span is the pixel distance between two fingers centred on (960, 540); for example, a
        // span of 100 puts the fingers at x 910 and 1010.
        Pinch(100, 200);
        Assert.Equal(19, cam.orthographicSize);
        Pinch(150, 100, 50);
        Assert.Equal(20.5f, cam.orthographicSize);

        // Only 25.24 gets "Right!", and 25.30 gets a message of its own. The well-formed 25.25,
        // the one-decimal 25.2 and the non-numeric abc.24 all share a third message.
        Assert.Equal("Right!", Check("25.24"));
        Assert.Equal("请重新读数!", Check("25.30"));
        Assert.Equal("请输入正确的数据!", Check("25.25"));
        Assert.Equal("请输入正确的数据!", Check("25.2"));
        Assert.Equal("请输入正确的数据!", Check("abc.24"));

        // TDGuiWei moves the model back to its start. EnterScene resets the slider, coin2, move
        // and the two object lists at once, but the camera size returns to 20 only after one more
        // frame.
        core.TDGuiWei();
        Near(new Vector3(1, 2, 3), model.transform.position);
        core.EnterScene();
        Near(-4, slider.transform.localPosition.x);
        Assert.False(core.coin2.activeSelf);
        Assert.True(move.enabled);
        Assert.True(core.myobj1[0].activeSelf);
        Assert.False(core.closeObj1[0].activeSelf);
        StandInEngine.Step();
        Assert.Equal(20, cam.orthographicSize);
    }

    [Fact]
    public void A2_01_CaliperDraggedOntoTheCoinOrCoinDoubleClickedSetsTheMeasuringPose()
    {
        Build();
        // The mouse starts at the centre of the screen. Each drag moves 96 pixels right over two
        // frames: the first drag stops short of the coin with move still on, and the second lands
        // on it.
        StandInEngine.SetMousePosition(new Vector3(960, 540));
        StandInEngine.Drag(caliper, new Vector2(96, 0), 2);
        Near(new Vector3(3.556f, 0.5f, 0), caliper.transform.position);
        StandInEngine.Step();
        Assert.True(move.enabled);

        StandInEngine.Drag(caliper, new Vector2(96, 0), 2);
        StandInEngine.Step();
        Assert.False(move.enabled);
        // Landing on the coin gives a fixed local pose, and the two texts print the caliper's and
        // the coin's positions with one decimal, in the format Vector3.ToString uses.
        Assert.Equal(new Vector3(10.21f, -5.1f, 0.5f), caliper.transform.localPosition);
        Assert.Equal("(10.2, -5.1, 0.5)", core.a.text);
        Assert.Equal("(7.0, 0.5, 0.0)", core.b.text);

        // Reset puts the caliper back at the origin and turns move on. One coin double-click gives
        // the same pose as the drag, and a second one gives dragging back.
        core.Reset();
        Assert.Equal(Vector3.zero, caliper.transform.position);
        Assert.True(move.enabled);
        DoubleClick(coin);
        Assert.False(move.enabled);
        Assert.Equal(new Vector3(10.21f, -5.1f, 0.5f), caliper.transform.localPosition);
        DoubleClick(coin);
        Assert.True(move.enabled);

        // After NoBigger, the same pinch that left 19 in the first test leaves the size at 20.
        core.NoBigger();
        Pinch(100, 200);
        Assert.Equal(20, cam.orthographicSize);
    }

    [Fact]
    public void A2_02_CaliperMenuMovesTheUiCameraAndShowsItsWindows()
    {
        Build();
        var main = menuGo.transform.Find("mian_windows").GetComponent<Animator>();
        var begin = menuGo.transform.Find("YouBiaoChiBegin").gameObject;
        var intro = menuGo.transform.Find("youbiaochijieshao").gameObject;
        var text = menuGo.transform.Find("sp_synspsis").GetComponent<Animator>();
        Assert.False(begin.activeSelf);

        // CamIn sets main_windows_out and a field of view of 20 at once, and the UI camera reaches
        // (0, 20, -100) within 1.1 s. After CamOut, the field of view is still 20 at 0.5 s and has
        // become 35 by 1.1 s.
        menu.CamIn();
        Assert.True(main.GetBool("main_windows_out"));
        Assert.Equal(20, menu.CamUi.fieldOfView);
        StandInEngine.Run(1.1f);
        Assert.Equal(new Vector3(0, 20, -100), menu.CamUi.transform.position);
        menu.CamOut();
        Assert.True(main.GetBool("main_windows_in"));
        StandInEngine.Run(0.5f);
        Assert.Equal(20, menu.CamUi.fieldOfView);
        StandInEngine.Run(0.6f);
        Assert.Equal(35, menu.CamUi.fieldOfView);
        Assert.Equal(new Vector3(0, 0, -100), menu.CamUi.transform.position);

        // Begin is turned 30° first, so the identity check proves that Yanshi resets its rotation.
        begin.transform.localRotation = Quaternion.Euler(0, 30, 0);
        menu.Yanshi();
        Assert.True(begin.activeSelf);
        Assert.Equal(Quaternion.identity, begin.transform.localRotation);
        // The model is moved to the origin first, so returning it to (1, 2, 3) is visibly
        // JieShao's work.
        model.transform.position = Vector3.zero;
        menu.JieShao();
        Assert.True(intro.activeSelf);
        Assert.False(begin.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), model.transform.position);
        menu.JiaoHu();
        Assert.False(intro.activeSelf);
        menu.main_window_InOrOut();
        Assert.True(main.GetBool("main_windows_out"));
        // BackScene sets main_windows_in and shows the Cover again, the reverse of what EnterScene
        // does.
        core.BackScene();
        Assert.True(main.GetBool("main_windows_in"));
        Assert.True(core.closeObj1[0].activeSelf);

        menu.text_in();
        Assert.True(text.gameObject.activeSelf);
        Assert.True(text.GetBool("sp_in"));
        // The synopsis animator is shown with sp_in set, and it is hidden again by 10.1 s later.
        StandInEngine.Run(10.1f);
        Assert.False(text.gameObject.activeSelf);

        menu.win_video_in();
        var show = menuGo.transform.Find("TextShow").GetComponent<Animator>();
        Assert.True(show.gameObject.activeSelf);
        Assert.True(show.GetBool("video_in"));
        menu.win_seting_in();
        Assert.True(menuGo.transform.Find("main_seting").GetComponent<Animator>().GetBool("win_seting_in"));
        menu.HelpOut();
        Assert.True(menuGo.transform.Find("Help").GetComponent<Animator>().GetBool("volume_out"));
        // The volume animator is created after Build, starts inactive and is assigned to ani_audio
        // directly. win_Audio_in shows it, and win_Audio_out sets volume_out while clearing
        // volume_in.
        var volume = menu.ani_audio = Add<Animator>(Go("volume", menuGo.transform, false));
        menu.win_Audio_in();
        Assert.True(volume.gameObject.activeSelf);
        Assert.True(volume.GetBool("volume_in"));
        menu.win_Audio_out();
        Assert.True(volume.GetBool("volume_out"));
        Assert.False(volume.GetBool("volume_in"));

        var panel = Go("Panel");
        // close_game_object deactivates the object that holds the component.
        Add<AssYouBiaoKaChi_close_obj>(panel).close_game_object();
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void A2_02_TiltWindowEasesTowardThePointerEdge()
    {
        // The window is a bare object with no scene around it. With the pointer at (1920, 1080) it
        // settles at pitch 5 and yaw 353. Moving the pointer to x 5000 at mid-height keeps yaw at
        // 353 and brings pitch back to 0.
        var tilt = Add<AssYouBiaoKaChi_TiltWindow>(Go("Window"));
        StandInEngine.SetMousePosition(new Vector3(1920, 1080));
        StandInEngine.Run(3);
        Near(new Vector3(5, 353, 0), tilt.transform.localEulerAngles, 0.01f);
        StandInEngine.SetMousePosition(new Vector3(5000, 540));
        StandInEngine.Run(3);
        Near(new Vector3(0, 353, 0), tilt.transform.localEulerAngles, 0.01f);
    }
}
