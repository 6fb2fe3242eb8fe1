/*
 * Builds small scenes around the area-1 gesture and camera components and drives them frame by
 * frame through StandInEngine, asserting the transforms, orthographic sizes and fields of view
 * that result. Area1bScene holds the shared helpers: Swipe and Pinch push touches and mouse axes
 * for a number of frames and then clear them, and the builders create a tagged camera, inactive
 * objects, clips and arrays of objects or buttons. Tests usually set public fields, call
 * StandInEngine.Step once so the components start, and only then feed input, so each expected
 * value is measured from the started state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared input and scene builders for area 1, part 2.
public abstract class Area1bScene : SceneTest, System.IDisposable
{
    // an exception that the engine caught and logged fails the job
    public virtual void Dispose() { Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception")); }

    /// <summary>
    /// Holds one moved touch at (px, 100) together with the Mouse X and Mouse Y axes for the given
    /// number of frames; Swipe(-1, 0, 7) keeps a horizontal axis of -1 for seven frames.
    /// </summary>
    protected static void Swipe(float x, float y, int frames = 1, float px = 100f)
    {
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(px, 100f) });
        StandInEngine.SetAxis("Mouse X", x);
        StandInEngine.SetAxis("Mouse Y", y);
        for (int i = 0; i < frames; i++) StandInEngine.Step();
        // Without clearing the touch and zeroing both axes, every later Step would still see the
        // swipe and keep turning or panning.
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
    }

    // two fingers gap apart, one frame each; the first frame of a pinch compares against (0,0),(0,0), as in the code
    protected static void Pinch(params float[] gaps)
    {
        // Each gap is one frame: gap 100 puts finger 0 at x 450 and finger 1 at x 550, both at y
        // 300, so only the distance between the fingers changes.
        foreach (var g in gaps)
        {
            StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(500f - g / 2, 300f) },
                                     new Touch { phase = TouchPhase.Moved, fingerId = 1, position = new Vector2(500f + g / 2, 300f) });
            StandInEngine.Step();
        }
        // Touches are removed after the last gap, so the next pinch starts again from no touches.
        StandInEngine.SetTouches();
    }
    /// <summary>
    /// Arithmetic run of n values beginning at from; Steps(40, 30, -1) gives 40, 39, ..., 11, which
    /// the tests pass to Pinch as a slow 30-frame close.
    /// </summary>
    protected static float[] Steps(float from, int n, float step) { return Enumerable.Range(0, n).Select(i => from + step * i).ToArray(); }

    protected static Camera MainCamera(Vector3 pos = default(Vector3))
    {
        var g = Go("Main Camera");
        // The MainCamera tag makes Camera.main return this camera.
        g.tag = "MainCamera";
        g.transform.position = pos;
        return g.AddComponent<Camera>();
    }
    // added to an inactive object, so that the Inspector's fields are set before Awake/OnEnable
    protected static T Inactive<T>(string name, out GameObject g) where T : Component
    {
        // The third argument false creates the object inactive; the caller must call
        // SetActive(true) after filling the fields.
        g = Go(name, null, false);
        return g.AddComponent<T>();
    }
    /// <summary>
    /// Mono clip at 1000 samples per second, so seconds * 1000 samples gives a clip that many
    /// seconds long; the default 10 gives 10000 samples, and the int cast drops any fraction of a
    /// millisecond.
    /// </summary>
    protected static AudioClip Clip(string name, float seconds = 10f) { var c = AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); c.name = name; return c; }
    /// <summary>
    /// Looks at layer 0 only.
    /// </summary>
    protected static bool In(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }
    /// <summary>
    /// Objects are named prefix plus index, so Gos("bg", 12) yields bg0 to bg11, active unless
    /// active is false.
    /// </summary>
    protected static GameObject[] Gos(string prefix, int n, Transform parent = null, bool active = true) { return Enumerable.Range(0, n).Select(i => Go(prefix + i, parent, active)).ToArray(); }
    protected static Button[] Buttons(string prefix, int n, Transform parent) { return Enumerable.Range(0, n).Select(i => Button(prefix + i, parent)).ToArray(); }
    protected static bool[] Shown(params GameObject[] gs) { return gs.Select(g => g.activeSelf).ToArray(); }
    /// <summary>
    /// Mask of length n with true at each listed index; Only(5, 0) gives true, false, false, false,
    /// false, and indexes outside 0..n-1 are ignored.
    /// </summary>
    protected static bool[] Only(int n, params int[] on) { return Enumerable.Range(0, n).Select(i => on.Contains(i)).ToArray(); }

    /// <summary>
    /// Inclusive range: with the default 0.001 tolerance, an expected 1.58 passes for any actual
    /// from 1.579 to 1.581.
    /// </summary>
    protected static void Near(float expected, float actual, float tol = 1e-3f) { Assert.InRange(actual, expected - tol, expected + tol); }
    /// <summary>
    /// Compares the distance between the two points, strictly below tol, and shows both vectors in
    /// the failure message.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual, float tol = 1e-3f) { Assert.True((expected - actual).magnitude < tol, expected + " != " + actual); }
}

/// <summary>
/// Each test targets one area-1 component and checks what it does to transforms and cameras under
/// scripted swipes, pinches and method calls.
/// </summary>
public class Area1bGestureTests : Area1bScene
{
    [Fact]
    public void A1_24_QiuZuoYuanZhuSwipeRotatesPinchZoomsCameraAndMyCtrSwitchesIt()
    {
        var cam = MainCamera();
        var model = Go("QiuFa");
        var g = Add<AssQiuZuoYuanZhu_BallValveGesture>(Go("Gesture"));
        g.target = model.transform;
        var ctr = Add<AssQiuZuoYuanZhu_MyCtr>(Go("Ctr"));
        ctr.myG = g;
        // One Step starts the gesture; the orthographic size is expected at 1.5, the same value
        // SetDisable restores later.
        StandInEngine.Step();
        Assert.Equal(1.5f, cam.orthographicSize);

        // One frame of horizontal axis -1 is expected to turn the model 5 degrees about y, while
        // the 0.2 vertical part leaves the x angle unchanged.
        Swipe(-1, 0.2f);
        Near(5, model.transform.eulerAngles.y);
        Swipe(0.1f, 1);
        // The vertical swipe adds 5 degrees about the world x axis on top of the earlier yaw, so
        // the x rotation is multiplied on the left of the y rotation.
        Assert.True(Quaternion.Angle(Quaternion.AngleAxis(5, Vector3.right) * Quaternion.Euler(0, 5, 0), model.transform.rotation) < 0.01f);

        // Zoom only responds after SetEnable; six frames closing the gap from 100 to 50 raise the
        // size from 1.5 to about 1.58.
        ctr.SetEnable();
        Pinch(100, 90, 80, 70, 60, 50);
        Near(1.58f, cam.orthographicSize);
        // Thirty more closing frames, gap 40 down to 11, bring the size to about 2.01; the 0.0101
        // tolerance accepts roughly 2.00 to 2.02.
        Pinch(Steps(40, 30, -1));
        Near(2.01f, cam.orthographicSize, 0.0101f);

        // SetDisable returns the size to 1.5 and stops swipes from turning the model, which the
        // unchanged rotation below confirms.
        ctr.SetDisable();
        Assert.Equal(1.5f, cam.orthographicSize);
        var before = model.transform.rotation;
        Swipe(-1, 0);
        Assert.Equal(before, model.transform.rotation);
    }

    [Fact]
    public void A1_24_QiuFaModeScalesTheModelAndPansTheCameraTarget()
    {
        MainCamera();
        var model = Go("QiuFa");
        // Created inactive so isQiuFa, size and the other fields are already set when the gesture
        // starts on SetActive.
        var g = Inactive<AssQiuZuoYuanZhu_BallValveGesture>("Gesture", out var go);
        g.target = model.transform;
        g.isQiuFa = g.canReset = g.canMove = true;
        g.Camtg = Go("Camtg");
        g.size = 1.2f;
        go.SetActive(true);
        // Enabling alone, before any Step, is expected to scale the model to size on every axis
        // and move the gesture object to a fixed local position.
        Near(new Vector3(1.2f, 1.2f, 1.2f), model.transform.localScale);
        Near(new Vector3(0.34f, 0.022f, -0.28f), go.transform.localPosition);

        StandInEngine.Step();
        // Spreading 100 to 120 grows the scale from 1.2 to 1.5; closing 100 to 90 then gives 1.46.
        Pinch(100, 120);
        Near(1.5f, model.transform.localScale.x);
        Pinch(100, 90);
        Near(1.46f, model.transform.localScale.x);
        // MoveBttest raises the scale by 0.02, from 1.46 to 1.48.
        g.MoveBttest();
        Near(1.48f, model.transform.localScale.x);

        // In this mode two frames of horizontal swipe pan Camtg to x 0.03 instead of turning the
        // model, whose rotation stays identity.
        Swipe(-1, 0, 2);
        Near(new Vector3(0.03f, 0, 0), g.Camtg.transform.position);
        Assert.Equal(Quaternion.identity, model.transform.rotation);
    }

    [Fact]
    public void A1_25_ReLiXueSwipesOrbitTheCameraAndParticlesPauseAndRestart()
    {
        var cam = MainCamera();
        // With worldPositionStays false, the local position set next is relative to CameraParent.
        cam.transform.SetParent(Go("CameraParent").transform, false);
        cam.transform.localPosition = new Vector3(0, 5, -10);
        var mv = Add<AssReLiXueDiErDingLv_CtrMove>(Go("Ctr"));
        mv.CoreAni = Add<Animator>(Go("Core"));
        mv.m_MainCamera = cam;
        mv.RotateObj = Go("RotateObj");
        mv.one = Go("one");
        mv.one2 = Go("one2");
        StandInEngine.Step();
        Assert.False(mv.CoreAni.enabled);
        Assert.Equal(1.5f, cam.orthographicSize);

        Swipe(-1, 0);
        // One frame of swipe orbits the camera 5 degrees about the y axis through the origin: at
        // radius 10, 10 sin 5° = 0.8716 and 10 cos 5° = 9.9619, while y stays 5.
        Near(new Vector3(0.8716f, 5, -9.9619f), cam.transform.position);
        Near(355, mv.one2.transform.eulerAngles.y);
        // rotate2 is expected to give both the camera and one a yaw of 345.
        mv.rotate2();
        Near(345, cam.transform.eulerAngles.y);
        Near(345, mv.one.transform.eulerAngles.y);

        // Vertical swipes change the local height: up gives 4.97, down gives 4.973, and rotate3
        // then lowers it by 0.1 to 4.873.
        Swipe(0, 1);
        Near(4.97f, cam.transform.localPosition.y);
        Swipe(0, -1);
        Near(4.973f, cam.transform.localPosition.y);
        mv.rotate3();
        Near(4.873f, cam.transform.localPosition.y);
        // Starting at 3.99, neither a swipe up nor rotate3 changes the height.
        cam.transform.localPosition = new Vector3(0, 3.99f, -10);
        Swipe(0, 1);
        mv.rotate3();
        Near(3.99f, cam.transform.localPosition.y);
        // Three frames closing 100 to 80 raise the orthographic size from 1.5 to about 1.53.
        Pinch(100, 90, 80);
        Near(1.53f, cam.orthographicSize);

        var parent = Go("Particles");
        // Five particle systems under one parent; only p0 and p1 get a start delay, 0.5 and 5
        // seconds.
        var ps = Gos("p", 5, parent.transform).Select(p => p.AddComponent<ParticleSystem>()).ToArray();
        var main0 = ps[0].main;
        main0.startDelay = 0.5f;
        var main1 = ps[1].main;
        main1.startDelay = 5f;
        var pc = Add<AssReLiXueDiErDingLv_ParticerCtr>(Go("ParticerCtr"));
        pc.myPar = ps;
        // After one second p0 is past its 0.5 second delay; PauseParticle is expected to stop it
        // and leave only p0's object active.
        StandInEngine.Run(1);
        pc.PauseParticle();
        Assert.False(ps[0].isPlaying);
        Assert.Equal(Only(5, 0), Shown(ps.Select(p => p.gameObject).ToArray()));
        StandInEngine.Run(1);
        // The parent is deactivated before StartParticle, which must reactivate it and every child
        // and restart p0 while keeping both start delays as set.
        parent.SetActive(false);
        pc.StartParticle();
        Assert.True(parent.activeSelf && ps[0].isPlaying);
        Assert.All(ps, p => Assert.True(p.gameObject.activeSelf));
        Assert.Equal(new[] { 0f, 5f }, new[] { ps[0].main.startDelay.constant, ps[1].main.startDelay.constant });
    }

    [Fact]
    public void A1_26_TongShiCameraPansWithinItsBandAndTheRayFollowsTheHit()
    {
        var cam = MainCamera(new Vector3(0, 1, 10));
        Add<AssTongShiDeXiangDuiXing_CameraCtr>(Go("CameraCtr")).m_MainCamera = cam;
        StandInEngine.Step();
        // After starting, the field of view is 45.
        Assert.Equal(45f, cam.fieldOfView);

        // Two frames of axis 1 take x from 5 to 3, one unit per frame, so seven frames of -1 would
        // reach 7; stopping at 5 marks the edge of the horizontal band.
        Swipe(-1, 0, 7);
        Near(5, cam.transform.position.x);
        Swipe(1, 0, 2);
        Near(3, cam.transform.position.x);
        // Vertically the camera moves against the axis at 0.5 per frame (one frame of -1 takes -4
        // to -3.5); twelve frames from y 1 would reach -5, so -4 is the lower edge.
        Swipe(0, 1, 12);
        Near(-4, cam.transform.position.y);
        Swipe(0, -1);
        Near(-3.5f, cam.transform.position.y);
        // Spreading the fingers narrows the view from 45 to 43.8 over three frames; forty closing
        // frames, 100 down to 61, widen it to about 50.2.
        Pinch(100, 110, 120);
        Near(43.8f, cam.fieldOfView);
        Pinch(Steps(100, 40, -1));
        Near(50.2f, cam.fieldOfView, 0.01f);

        var laser = Go("Laser");
        var xl = Add<AssTongShiDeXiangDuiXing_XLine>(laser);
        xl.Line = Go("Line", laser.transform);
        // FXef starts inactive so the test can see a hit turn it on.
        xl.FXef = Go("FX", null, false);
        xl.x = 0.1f;
        xl.y = 0.2f;
        var wall = Go("Wall");
        // A default BoxCollider is one unit wide, so the wall's near face is at z 3.5, where the
        // ray from the laser at the origin is expected to hit.
        wall.transform.position = new Vector3(0, 0, 4);
        Add<BoxCollider>(wall);
        StandInEngine.Step();
        // The line's y scale becomes the hit distance 3.5, while its x and z take the x and y
        // fields; FXef moves to the hit point.
        Near(new Vector3(0.1f, 3.5f, 0.2f), xl.Line.transform.localScale);
        Assert.True(xl.FXef.activeSelf);
        Near(new Vector3(0, 0, 3.5f), xl.FXef.transform.position);

        // Moved to x 5 the wall is off the ray's path: the line falls back to a length of 500 and
        // FXef is hidden.
        wall.transform.position = new Vector3(5, 0, 4);
        StandInEngine.Step();
        Assert.Equal(500f, xl.Line.transform.localScale.y);
        Assert.False(xl.FXef.activeSelf);
    }

    [Fact]
    public void A1_41_XiDaoTouMouseDragOrbitsTouchSlidesWithinBandAndWheelZooms()
    {
        var cam = MainCamera();
        var model = Go("XiDaoTou");
        var t = Add<AssXiDaoTou_CtrlCamera_3DToole>(Go("Ctrl"));
        t.target = model.transform;
        t.target2 = Go("Pivot").transform;
        t.target2.position = new Vector3(1, 0, 0);
        t.m_MainCamera = cam;
        t.height = 0.05f;
        t.moveradio = 1;
        // Start sets the field of view to 50.
        StandInEngine.Step();
        Assert.Equal(50f, cam.fieldOfView);

        // The press is stepped on its own, so the move to x 80 on the next frame is a 20 pixel
        // drag measured from x 100.
        StandInEngine.SetMousePosition(new Vector3(100, 100, 0));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        StandInEngine.SetMousePosition(new Vector3(80, 100, 0));
        StandInEngine.Step();
        // A 20 pixel drag to the left orbits the model 2 degrees about Pivot at (1, 0, 0): from
        // the origin at radius 1 it lands at (1 - cos 2°, 0, sin 2°) with a yaw of 2.
        Near(new Vector3(1 - Mathf.Cos(2 * Mathf.Deg2Rad), 0, Mathf.Sin(2 * Mathf.Deg2Rad)), model.transform.position);
        Near(2, model.transform.eulerAngles.y);
        // Moving back 10 pixels is expected to bring the yaw to 0; DeltaAngle makes 360 count as 0
        // too.
        StandInEngine.SetMousePosition(new Vector3(90, 100, 0));
        StandInEngine.Step();
        Near(0, Mathf.DeltaAngle(0, model.transform.eulerAngles.y));
        StandInEngine.SetMouseButton(0, false);

        t.fuwei();
        // Touch swipes slide the model along x by 0.02 per frame: three frames up give 0.06, and
        // six frames down go to -0.06.
        Swipe(0, 1, 3);
        Near(0.06f, model.transform.position.x);
        Swipe(0, -1, 6);
        Near(-0.06f, model.transform.position.x);

        // The scroll axis stays at 1 through both Runs: after 0.1 s the view is 35, after another
        // 0.1 s it is 25, and targetPosClear then sets it to 26.
        StandInEngine.SetAxis("Mouse ScrollWheel", 1);
        StandInEngine.Run(0.1f);
        Assert.Equal(35f, cam.fieldOfView);
        StandInEngine.Run(0.1f);
        Assert.Equal(25f, cam.fieldOfView);
        t.targetPosClear();
        Assert.Equal(26f, cam.fieldOfView);
        // fuwei restores position zero and yaw 0 after the drags and slides.
        t.fuwei();
        Assert.Equal(Vector3.zero, model.transform.position);
        Near(0, Mathf.DeltaAngle(0, model.transform.eulerAngles.y));
    }

    [Fact]
    public void A1_43_DraggedPanelIsClampedAndPausesTheModelGestures()
    {
        MainCamera();
        var canvasGo = Go("Canvas");
        canvasGo.AddComponent<Canvas>();
        var canvas = canvasGo.GetComponent<RectTransform>() ?? canvasGo.AddComponent<RectTransform>();
        var panel = Go("Panel", canvas);
        var rect = panel.AddComponent<RectTransform>();
        // The panel starts at anchored (0, 300); the drag limits below are measured from here.
        rect.anchoredPosition = new Vector2(0, 300);
        var g = Add<AssQiuZuoYuanZhu_BallValveGesture>(Go("Model", panel.transform));
        g.target = Go("QiuFa").transform;
        var drag = Add<AssXianDaiGongChengTuXue_MyDrag>(panel);
        drag.Obj = rect;
        drag.canvas = canvas;
        // The 2D gesture is filled while inactive; enabling it is expected to place it at (1, 0.5,
        // -4) facing along Euler (285, 177, 344).
        var pan = Inactive<AssXianDaiGongChengTuXue_BallValveGesture>("Gesture2D", out var go2d);
        pan.target = Go("Model2D").transform;
        pan.canReset = pan.canMove = true;
        pan.Camtg = Go("Camtg");
        go2d.SetActive(true);
        Near(new Vector3(1, 0.5f, -4), go2d.transform.position);
        Near(Quaternion.Euler(285, 177, 344) * Vector3.forward, go2d.transform.forward);
        StandInEngine.Step();

        // While the pointer is down on the panel, all four margins of the model gesture are 0.
        StandInEngine.SetMousePosition(new Vector3(100, 200, 0));
        StandInEngine.PointerDown(panel);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { g.mleft, g.mright, g.mup, g.mdown });
        StandInEngine.PointerUp(panel);
        // After release one swipe drives both gestures: the model turns 5 degrees and Camtg pans
        // 0.05 in x.
        Swipe(-1, 0);
        Near(5, g.target.eulerAngles.y);
        Near(new Vector3(0.05f, 0, 0), pan.Camtg.transform.position);

        // Dragging (800, -400) from (0, 300) would give (800, -100); the panel is held at (600,
        // 20), so 600 is the right limit and 20 the bottom limit, and the margins read 5 while
        // dragging.
        StandInEngine.Drag(panel, new Vector2(800, -400));
        Assert.Equal(new Vector2(600, 20), rect.anchoredPosition);
        Assert.Equal(new[] { 5f, 5f, 5f, 5f }, new[] { g.mleft, g.mright, g.mup, g.mdown });
        // A drag of (-300, 100) from (600, 20) lands inside the limits, at (300, 120).
        StandInEngine.Drag(panel, new Vector2(-300, 100));
        Assert.Equal(new Vector2(300, 120), rect.anchoredPosition);
        // Deactivating the panel is expected to move it to local (-83, 244, 0).
        panel.SetActive(false);
        Assert.Equal(new Vector3(-83, 244, 0), panel.transform.localPosition);
    }

    [Fact]
    public void A1_44_XiaoMoXingAlternatesMoveAndRotateModesAndPinchScales()
    {
        var model = Go("Model");
        // Created inactive so target, Cover and the 30 degree yaw are in place when the tool
        // starts; Angleback later returns to that yaw.
        var tool = Go("XiaoMoXing", null, false);
        var move = Add<AssXiaoMoXing_clickmove>(tool);
        var t = Add<AssXiaoMoXing_3DTool>(tool);
        t.target = model.transform;
        t.Cover = Go("Cover", null, false).AddComponent<Image>();
        tool.transform.rotation = Quaternion.Euler(0, 30, 0);
        tool.SetActive(true);
        StandInEngine.Step();

        // The first buttonEvent switches to move mode: clickmove may move, rotation is off and
        // Cover is shown, so a swipe leaves the model's rotation at identity.
        t.buttonEvent();
        Assert.True(move.canMove && !t.CanRotate && t.Cover.gameObject.activeSelf);
        Swipe(-1, 0);
        Assert.Equal(Quaternion.identity, model.transform.rotation);
        // The second call switches back, and the same swipe turns the model 5 degrees.
        t.buttonEvent();
        Assert.True(!move.canMove && t.CanRotate && !t.Cover.gameObject.activeSelf);
        Swipe(-1, 0);
        Near(5, model.transform.eulerAngles.y);

        // Thirty spreading frames, gap 10 to 39, grow the tool's scale to about 2.01; thirty
        // closing frames, 100 to 71, shrink it to about 1.29.
        Pinch(Steps(10, 30, 1));
        Near(2.01f, tool.transform.localScale.x);
        Pinch(Steps(100, 30, -1));
        Near(1.29f, tool.transform.localScale.x);
        // Angleback sets the yaw back from 90 to 30, the value the tool had when enabled.
        tool.transform.rotation = Quaternion.Euler(0, 90, 0);
        t.Angleback();
        Near(30, tool.transform.eulerAngles.y);
    }
}
