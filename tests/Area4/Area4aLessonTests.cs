/*
 * Scene tests for lessons built on the WxlManagerCtrl hub. Objects builds the inactive GameLoop
 * hierarchy: UI menus, nine sounds, the camera rig, model parts with matching buttons, material
 * holders under Shader, and three backgrounds. Lesson adds the tip manager and the hub with its
 * flags, lets a callback add lesson components, then activates the loop. Tests step the engine,
 * click, drag and hold keys, and assert on camera angles, field of view, sounds, materials and
 * active states. ArPcApkCtrl.State is static: Objects sets it to 1 and Dispose restores that.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The 3D lesson scenes: the Wxl manager hub on "GameLoop" and the lessons built on it.
public class Area4aLessonTests : SceneTest, IDisposable
{
    /// <summary>
    /// xUnit calls Dispose after each test in an IDisposable class, so a test that sets State to 3
    /// does not affect the next.
    /// </summary>
    public void Dispose() { ArPcApkCtrl.State = 1; }

    /// <summary>
    /// Objects gives each name its own AudioSource under SoundManager, in this order.
    /// </summary>
    static readonly string[] Sounds = { "BG", "Main (1)", "Main (2)", "Main (3)", "Main (4)", "D (1)", "D (2)", "Gear", "Axle" };

    internal static AudioSource Sound(string name, Transform parent, float seconds)
    {
        var s = Go(name, parent).AddComponent<AudioSource>();
        // The clip has seconds × 1000 samples at 1000 Hz on one channel, so it lasts exactly that
        // many seconds. The three-second clips set the music-resume timings below.
        s.clip = AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
        return s;
    }

    internal static void NoErrors()
    {
        // Fails on any log line that starts with Exception or Error.
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
    }

    internal static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the two points are less than 0.001 apart, and prints both vectors on
        // failure.
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual);
    }

    static float Fov(GameObject loop) { return loop.transform.Find("CameraManager/CameraFinger/Main Camera").GetComponent<Camera>().fieldOfView; }
    static bool Plays(GameObject loop, string sound) { return loop.transform.Find("SoundManager/" + sound).GetComponent<AudioSource>().isPlaying; }
    static Transform Rig(GameObject loop) { return loop.transform.Find("CameraManager/CameraFinger"); }
    static Transform Ui(GameObject loop, string path) { return loop.transform.Find("UIManager/UI/" + path); }

    /// <summary>
    /// Unlike a timed hold, this presses the key for a fixed number of frames.
    /// </summary>
    static void Hold(KeyCode key, int frames)
    {
        StandInEngine.SetKey(key, true);
        for (int i = 0; i < frames; i++) StandInEngine.Step();
        StandInEngine.SetKey(key, false);
    }

    // GameLoop as a Wxl lesson scene holds it: UI, sounds, camera rig, model, backgrounds, tip box;
    // the hub's flags are set before it wakes, as the Inspector sets them.
    static GameObject Lesson(Action<GameObject, WxlManagerCtrl> more = null, params string[] parts)
    {
        // The tip manager goes on the TipManager parent and points at its Tip child, which has an
        // Animator and a Text.
        var loop = Objects(parts);
        var tip = At(loop, "TipManager/Tip");
        tip.AddComponent<Animator>();
        Text("Text", tip.transform);
        Add<WxlTipManager>(tip.transform.parent.gameObject).Tip = tip;
        var hub = Add<WxlManagerCtrl>(loop);
        hub.useUIManager = hub.useSoundManager = hub.useCameraManager = hub.useBGManager = true;
        hub.useModelManager = hub.useClassStateManager = hub.useTipManager = true;
        // The callback runs while the loop is still inactive, so a component it adds wakes
        // together with the hub.
        if (more != null) more(loop, hub);
        loop.SetActive(true);
        return loop;
    }

    static GameObject Objects(string[] parts)
    {
        // State is reset before building, so a previous value does not shape this hierarchy.
        ArPcApkCtrl.State = 1;
        // Built inactive, so no component wakes before the hierarchy is complete.
        var loop = Go("GameLoop", null, false);
        var ui = At(loop, "UIManager/UI");
        At(ui, "CanvasMenuCtr/Back");
        Button("Button (1)", At(ui, "CanvasMenuCtr/Buttonbg/ChangeScene").transform);
        Go("GongNengBtn", At(ui, "CanvasMenuCtr").transform);
        var win = At(ui, "CanvasMenu/MainPanel/mian_windows");
        Text("TitleText", win.transform, "title");
        Text("TitleTextScale", At(win, "mian_windowsAni").transform, "title");
        // Four menu buttons, btn_1 to btn_4, each with a Text child. The four-label check in the
        // default shell test expects their labels to be filled.
        for (int i = 1; i <= 4; i++) Text("Text", Button("btn_" + i, At(win, "BtnParent").transform).transform);
        foreach (var s in Sounds) Sound(s, At(loop, "SoundManager").transform, 3);
        var cam = At(loop, "CameraManager/CameraFinger/Main Camera");
        // Tagged MainCamera, so Camera.main, used by DragTo, finds it.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().fieldOfView = 40;
        At(loop, "ModelManager/BaseModel/MoveObj").AddComponent<BoxCollider>();
        var model = At(loop, "ModelManager/BaseModel/MoveObj/Model");
        // Each part gets a local x of its index plus one (Gear 1, Axle 2) and its own Standard
        // material named after it. It also gets a button of the same name under AllBtn. IndexOf
        // returns the first match, so a repeated name would reuse the first position.
        foreach (var p in parts)
        {
            var part = Go(p, model.transform);
            part.transform.localPosition = new Vector3(parts.ToList().IndexOf(p) + 1, 0, 0);
            part.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = p };
            Button(p, At(ui, "CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn").transform);
        }
        At(loop, "ModelManager/BaseModel/MoveObj/ModelDo");
        // TouMing holds the material that other parts receive when one part is chosen. Base gets a
        // renderer without a material here; the Renvoza test assigns one.
        At(loop, "ModelManager/Shader/TouMing").AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = "TouMing" };
        At(loop, "ModelManager/Shader/Base").AddComponent<MeshRenderer>();
        // Three background children, in the order AR, Lab, Room. Backgrounds and the checks below
        // use that index order.
        foreach (var bg in new[] { "AR", "Lab", "Room" }) At(loop, "BGManager/" + bg);
        return loop;
    }

    /// <summary>
    /// Matches the component by type name CameraBgObj.
    /// </summary>
    static bool HasCameraFeed(Transform bg) { return bg.GetComponents<MonoBehaviour>().Any(c => c.GetType().Name == "CameraBgObj"); }

    /// <summary>
    /// For each index, clicks the change-scene button once, then checks that only the background at
    /// that index is active. For example, 1, 2, 0, 1 expects Lab, Room, AR, Lab.
    /// </summary>
    static void Backgrounds(GameObject loop, params int[] shownAfterEachClick)
    {
        var bgs = loop.transform.Find("BGManager").Cast<Transform>().Select(t => t.gameObject).ToArray();
        foreach (var shown in shownAfterEachClick)
        {
            StandInEngine.Click(Ui(loop, "CanvasMenuCtr/Buttonbg/ChangeScene/Button (1)").gameObject);
            Assert.Equal(bgs.Select((b, i) => i == shown), bgs.Select(b => b.activeSelf));
        }
    }

    [Fact]
    public void A4_02_PcShellStartsOnTheSecondBackgroundAndOrbitsWithTheMouse()
    {
        // State 3 is set inside the callback, before activation, and AR is renamed Camera. The hub
        // is expected to give that background a camera feed and to start on the second background.
        var loop = Lesson((l, hub) => { ArPcApkCtrl.State = 3; l.transform.Find("BGManager/AR").name = "Camera"; });
        StandInEngine.Step();
        Assert.True(HasCameraFeed(loop.transform.Find("BGManager/Camera")));
        Assert.Equal(new[] { false, true, false }, loop.transform.Find("BGManager").Cast<Transform>().Select(t => t.gameObject.activeSelf));
        // From index 1 the clicks are expected to give 2, 1, 2, so in this state the cycle skips
        // the first background.
        Backgrounds(loop, 2, 1, 2);

        // Holding mouse button 0 with Mouse Y at 1 for 0.06 s gives m_UpDownTemp -6. One Step with
        // the scroll wheel at +1 narrows the field of view from 40 to 38.
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.SetAxis("Mouse Y", 1);
        StandInEngine.Run(0.06f);
        StandInEngine.SetMouseButton(0, false);
        Assert.Equal(-6, WxlCameraManager.m_UpDownTemp);
        StandInEngine.SetAxis("Mouse ScrollWheel", 1);
        StandInEngine.Step();
        Assert.Equal(38, Fov(loop));
        NoErrors();
    }

    [Fact]
    public void A4_02_ShellOrbitsZoomsResetsAndCyclesBackgrounds()
    {
        var loop = Lesson();
        // The black screen is visible when the loop activates and gone after the first Step, by
        // which time the menu labels are set.
        var black = Ui(loop, "CanvasMenuCtr/blackScreen").gameObject;
        Assert.True(black.activeSelf);
        StandInEngine.Step();
        Assert.False(black.activeSelf);
        Assert.Equal(new[] { "实验仪器", "实验原理", "动手操作", "注意事项" },
            Enumerable.Range(1, 4).Select(i => Ui(loop, "CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + i + "/Text").GetComponent<Text>().text));

        // Mouse X -1 with a moving touch for 0.1 s gives m_LeftRightTemp -10 and a yaw of 350.
        // Holding W 20 frames gives an up-down value of -12, and S 60 frames gives 82. E for 20
        // frames narrows the field of view from 40 to 18, and Q for 30 frames widens it to 52.
        StandInEngine.SetAxis("Mouse X", -1);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved });
        StandInEngine.Run(0.1f);
        StandInEngine.SetTouches();
        Assert.Equal(-10, WxlCameraManager.m_LeftRightTemp);
        Assert.Equal(350, Rig(loop).localEulerAngles.y, 3);
        Hold(KeyCode.W, 20);
        Assert.Equal(-12, WxlCameraManager.m_UpDownTemp);
        Hold(KeyCode.S, 60);
        Assert.Equal(82, WxlCameraManager.m_UpDownTemp);
        Hold(KeyCode.E, 20);
        Assert.Equal(18, Fov(loop));
        Hold(KeyCode.Q, 30);
        Assert.Equal(52, Fov(loop));

        // BaseState returns the rig to zero angles and a field of view of 40 within a second.
        // SetGuiWei(30, 45, 42) then gives pitch 30, yaw 45 and field of view 42, so here the
        // first argument is the x angle.
        WxlManagerCtrl.ManagerCtrl.BaseState();
        StandInEngine.Run(1);
        Near(Vector3.zero, Rig(loop).localEulerAngles);
        Assert.Equal(40, Fov(loop));
        WxlManagerCtrl.CameraManager.SetGuiWei(30, 45, 42);
        StandInEngine.Run(1);
        Near(new Vector3(30, 45, 0), Rig(loop).localEulerAngles);
        Assert.Equal(42, Fov(loop));

        // In the default state the cycle runs through all three backgrounds from AR, and AR gets
        // no camera feed.
        Backgrounds(loop, 1, 2, 0, 1);
        Assert.False(HasCameraFeed(loop.transform.Find("BGManager/AR")));

        // Main (1) lasts 3 s. The BG music stays off at 3.5 s and is playing again by 4.1 s.
        // Playing Main (2) stops it again within a Step.
        var bgm = loop.transform.Find("SoundManager/BG").GetComponent<AudioSource>();
        WxlManagerCtrl.SoundManager.Play("Main (1)");
        StandInEngine.Run(3.5f);
        Assert.False(bgm.isPlaying);
        StandInEngine.Run(0.6f);
        Assert.True(bgm.isPlaying);
        WxlManagerCtrl.SoundManager.Play("Main (2)");
        StandInEngine.Step();
        Assert.False(bgm.isPlaying);

        // The move object's collider starts disabled, and one frame with three touches enables it.
        var box = loop.transform.Find("ModelManager/BaseModel/MoveObj").GetComponent<BoxCollider>();
        Assert.False(box.enabled);
        StandInEngine.SetTouches(new Touch(), new Touch(), new Touch());
        StandInEngine.Step();
        StandInEngine.SetTouches();
        Assert.True(box.enabled);
        NoErrors();
    }

    [Fact]
    public void A4_03_PartButtonFadesOthersThenIsolatesThenShowsAll()
    {
        // The structure-part manager is switched on in the callback. The parts are Gear and Axle.
        var loop = Lesson((l, hub) => hub.useJieGouRenZhiManager = true, "Gear", "Axle");
        StandInEngine.Step();
        var gear = loop.transform.Find("ModelManager/BaseModel/MoveObj/Model/Gear").gameObject;
        var axle = loop.transform.Find("ModelManager/BaseModel/MoveObj/Model/Axle").gameObject;
        var fade = loop.transform.Find("ModelManager/Shader/TouMing").GetComponent<MeshRenderer>().sharedMaterial;
        var gearMaterial = gear.GetComponent<MeshRenderer>().sharedMaterial;
        var btn = Ui(loop, "CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn/Gear").gameObject;

        // The first click plays the Gear sound, gives Axle the TouMing material and hides Gear.
        // After 2.1 s Gear reappears with the rig at its position.
        StandInEngine.Click(btn);
        Assert.True(Plays(loop, "Gear"));
        Assert.Same(fade, axle.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.False(gear.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.True(gear.activeSelf);
        Near(gear.transform.position, Rig(loop).position);

        // The second click restores Gear's own material and hides Axle. The third click shows Axle
        // again and, after a second, puts the rig back at the origin.
        StandInEngine.Click(btn);
        Assert.Same(gearMaterial, gear.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.True(gear.activeSelf);
        Assert.False(axle.activeSelf);

        StandInEngine.Click(btn);
        StandInEngine.Run(1);
        Assert.True(axle.activeSelf);
        Near(Vector3.zero, Rig(loop).position);

        // From the next Gear click, choosing Axle repeats the first-click behaviour for Axle: Gear
        // gets TouMing, Axle hides, then reappears with the rig on it.
        StandInEngine.Click(btn);
        StandInEngine.Click(Ui(loop, "CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn/Axle").gameObject);
        Assert.Same(fade, gear.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.False(axle.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.True(axle.activeSelf);
        Near(axle.transform.position, Rig(loop).position);
        NoErrors();
    }

    [Fact]
    public void A4_04_LabMenuPlaysEachSectionAndEntersMeasuring()
    {
        // WxlWlsyBase is added in the callback. The title text starts empty and GongNengBtn starts
        // hidden.
        var loop = Lesson((l, hub) => Add<WxlWlsyBase>(l));
        StandInEngine.Step();
        var btns = Ui(loop, "CanvasMenu/MainPanel/mian_windows/BtnParent");
        var tip = loop.transform.Find("TipManager/Tip");
        var gongNeng = Ui(loop, "CanvasMenuCtr/GongNengBtn").gameObject;
        var model = loop.transform.Find("ModelManager/BaseModel/MoveObj/Model").gameObject;
        var modelDo = loop.transform.Find("ModelManager/BaseModel/MoveObj/ModelDo").gameObject;
        Assert.Equal("", Ui(loop, "CanvasMenu/MainPanel/mian_windows/TitleText").GetComponent<Text>().text);
        Assert.False(gongNeng.activeSelf);

        // btn_1 plays Main (1) and shows the tip. btn_3 switches to Main (3), swaps Model for
        // ModelDo and shows GongNengBtn.
        StandInEngine.Click(btns.Find("btn_1").gameObject);
        Assert.True(Plays(loop, "Main (1)"));
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("\u3000\u3000点击“按钮”\n显示对应模型，\n再次点击可以单\n独显示模型。", tip.Find("Text").GetComponent<Text>().text);

        StandInEngine.Click(btns.Find("btn_3").gameObject);
        Assert.True(Plays(loop, "Main (3)"));
        Assert.False(Plays(loop, "Main (1)"));
        Assert.True(modelDo.activeSelf);
        Assert.False(model.activeSelf);
        Assert.True(gongNeng.activeSelf);
        Assert.Equal("\u3000\u3000移动砝码到\n挂钩上！", tip.Find("Text").GetComponent<Text>().text);

        // The up-down value and rig angles are zeroed, so the pose after btn_4 can be checked.
        // btn_4 brings back Model, hides GongNengBtn and the tip, and after a second sets the rig
        // to (34,45,0) with a field of view of 42.
        WxlCameraManager.m_UpDownTemp = 0;
        Rig(loop).localEulerAngles = Vector3.zero;
        StandInEngine.Click(btns.Find("btn_4").gameObject);
        StandInEngine.Run(1);
        Assert.True(Plays(loop, "Main (4)"));
        Assert.True(model.activeSelf);
        Assert.False(modelDo.activeSelf);
        Assert.False(gongNeng.activeSelf);
        Assert.False(tip.gameObject.activeSelf);
        Near(new Vector3(34, 45, 0), Rig(loop).localEulerAngles);
        Assert.Equal(42, Fov(loop), 3);
        NoErrors();
    }

    /// <summary>
    /// Creates a draggable piece at a world position, with a collider and a TianPingItem holding
    /// its mass. A weight also gets a NieZi child and a "Text" child with a TextMesh.
    /// </summary>
    static TianPingItem Item(string name, Transform parent, float quality, Vector3 at, bool fama = false)
    {
        var g = Go(name, parent);
        g.transform.position = at;
        g.AddComponent<BoxCollider>();
        if (fama)
        {
            Go("NieZi", g.transform);
            Go("Text", g.transform).AddComponent<TextMesh>();
        }
        var item = g.AddComponent<TianPingItem>();
        item.quality = quality;
        item.isFama = fama;
        return item;
    }

    static void DragTo(Component item, Vector3 world)
    {
        // Converts the world target into a screen-space offset through Camera.main, drags over
        // four moves, then runs 0.3 s so the drop can finish.
        var d = Camera.main.WorldToScreenPoint(world) - Camera.main.WorldToScreenPoint(item.transform.position);
        StandInEngine.Drag(item.gameObject, new Vector2(d.x, d.y), 4);
        StandInEngine.Run(0.3f);
    }

    static bool Playing(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    [Fact]
    public void A4_01_BalanceWeighsObjectAgainstWeightsAndRiderAndChecksTheAnswer()
    {
        // Captured from the callback, so the test can reach the manager after the loop activates.
        TianPingManager tp = null;
        var loop = Lesson((l, hub) =>
        {
            var t = Go("TianPing", l.transform).transform;
            Add<DraSingleFingerLRUD>(l);
            tp = Add<TianPingManager>(l);
            tp.ObjEnd = Go("ObjEnd", t);
            tp.ObjEnd.transform.position = new Vector3(-2, 0, 10);
            tp.faMaEnd = Go("FaMaEnd", t);
            tp.faMaEnd.transform.position = new Vector3(2, 0, 10);
            // The three objects to weigh have masses of 12, 3 and 5. The single weight has a mass
            // of 10.
            tp.CeObj = new[] { Item("jin", t, 12, new Vector3(-4, -2, 10)), Item("MianHua", t, 3, new Vector3(-3, -2, 10)), Item("Mu", t, 5, new Vector3(-2, -2, 10)) };
            tp.faMaParent = Go("FaMa", t);
            tp.faMa = new[] { Item("10", tp.faMaParent.transform, 10, new Vector3(3, -2, 10), true) };
            tp.faMa[0].endPosition = Go("End10", t);
            tp.faMa[0].endPosition.transform.position = new Vector3(2, 0.2f, 10);
            tp.youMa = Go("YouMa", t);
            tp.youMa.transform.localPosition = new Vector3(1.59f, 0, 0);
            tp.leftPan = Go("LeftPan", t);
            tp.RightPan = Go("RightPan", t);
            tp.balanceAnimator = Go("Beam", t).AddComponent<Animator>();
            tp.balanceOpen = Go("Open", t).AddComponent<Animator>();
            tp.ctrlYouMan = Go("Bar", t).AddComponent<Scrollbar>();
            tp.answer = Go("Answer", t).transform;
            Text("Text", tp.answer);
            tp.yanZheng = Button("YanZheng", t);
            tp.ShowResultPosition = Go("Result", t);
            tp.showBtn = Button("Show", t);
            tp.ResultTip = Go("ResultTip", t);
            tp.ResultTipText = Text("Text", tp.ResultTip.transform);
            tp.bg = Go("Bg", t);
            tp.fangDaFama = Button("FangDa", t);
            tp.CameraMain = l.transform.Find("CameraManager/CameraFinger").gameObject;
            tp.famaPosition = Go("FaMaView", t);
            tp.famaPosition.transform.position = new Vector3(2, 1, 5);
            tp.rightButton = Button("Right", t);
            tp.chaneSenButton = Button("Change", t);
            tp.mCtrlYouMa = Button("CtrlYouMa", t);
            Text("Text", tp.mCtrlYouMa.transform);
            var back = Add<BackBtnCtrl>(Go("BackBtn", t));
            back.backBtn = back.mainBtn = back.changeScene = Button("Back", t).gameObject;
            back.allBtn = new[] { Button("a", t), Button("b", t), Button("c", t), Button("d", t) };
            back.allTxtBtn = new Button[0];
        });
        StandInEngine.Step();
        // Init and Open are called directly after the first Step. Open is expected to show the
        // weights, the left pan and the answer, play balanceOpen and label the weight "10g".
        tp.Init();
        tp.Open();
        StandInEngine.Step();
        Assert.True(tp.faMaParent.activeSelf && tp.leftPan.activeSelf && tp.answer.gameObject.activeSelf);
        Assert.True(Playing(tp.balanceOpen, "balanceOpen"));
        Assert.Equal("10g", tp.faMa[0].transform.Find("Text").GetComponent<TextMesh>().text);

        // Dropping the 12 object on ObjEnd snaps it there and hides the other objects. The beam
        // goes to TianPing_BaseToLeft and the tip appears.
        DragTo(tp.CeObj[0], tp.ObjEnd.transform.position);
        Near(tp.ObjEnd.transform.localPosition, tp.CeObj[0].transform.localPosition);
        Assert.Equal(new[] { true, false, false }, tp.CeObj.Select(o => o.gameObject.activeSelf));
        Assert.True(Playing(tp.balanceAnimator, "TianPing_BaseToLeft"));
        Assert.True(loop.transform.Find("TipManager/Tip").gameObject.activeSelf);

        // NieZi is shown only while the pointer is down on the weight. Dropping the 10 weight on
        // the right leaves the beam at BaseToLeft.
        var nieZi = tp.faMa[0].transform.Find("NieZi").gameObject;
        StandInEngine.PointerDown(tp.faMa[0].gameObject);
        Assert.True(nieZi.activeSelf);
        StandInEngine.PointerUp(tp.faMa[0].gameObject);
        Assert.False(nieZi.activeSelf);
        DragTo(tp.faMa[0], tp.faMaEnd.transform.position);
        Assert.True(Playing(tp.balanceAnimator, "TianPing_BaseToLeft"));

        // While the rider is pressed, holding D for 40 frames moves it from x 1.59 to 0.262. The
        // beam is then expected in TianPing_LeftToBase, and dropping the weight again keeps that
        // state.
        StandInEngine.PointerDown(tp.youMa);
        Hold(KeyCode.D, 40);
        StandInEngine.PointerUp(tp.youMa);
        Assert.Equal(0.262f, tp.youMa.transform.localPosition.x, 3);
        Assert.True(Playing(tp.balanceAnimator, "TianPing_LeftToBase"));
        DragTo(tp.faMa[0], tp.faMaEnd.transform.position);
        Assert.True(Playing(tp.balanceAnimator, "TianPing_LeftToBase"));

        var answer = tp.answer.Find("Text").GetComponent<Text>();
        // Each answer plays D (1) or D (2) and sets the result text. 12.1 and 12.0 are accepted,
        // while 12.2 and the placeholder text are rejected.
        foreach (var (typed, sound, shown) in new[] { ("12.1", "D (1)", "恭喜！输入正确！"), ("12.2", "D (2)", "输入错误！再试试吧！"), ("12.0", "D (1)", "恭喜！输入正确！"), ("请输入答案/g", "D (2)", "输入错误！再试试吧！") })
        {
            answer.text = typed;
            StandInEngine.Click(tp.yanZheng.gameObject);
            Assert.True(Plays(loop, sound));
            Assert.Equal(shown, tp.ResultTipText.text);
        }
        // The result tip hides after 2.1 s, and an empty answer does not show it at all.
        Assert.True(tp.ResultTip.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.False(tp.ResultTip.activeSelf);
        answer.text = "";
        StandInEngine.Click(tp.yanZheng.gameObject);
        Assert.False(tp.ResultTip.activeSelf);

        // A weight dropped away from its target returns to its start, (3,-2,10), and the beam goes
        // back to BaseToLeft. Dragging the object away then gives TianPing_LeftToRight.
        DragTo(tp.faMa[0], new Vector3(5, -3, 10));
        Assert.True(Playing(tp.balanceAnimator, "TianPing_BaseToLeft"));
        Near(new Vector3(3, -2, 10), tp.faMa[0].transform.position);
        DragTo(tp.CeObj[0], new Vector3(-5, -3, 10));
        Assert.True(Playing(tp.balanceAnimator, "TianPing_LeftToRight"));

        // The show button toggles the result view and its background together.
        StandInEngine.Click(tp.showBtn.gameObject);
        Assert.True(tp.ShowResultPosition.activeSelf && tp.bg.activeSelf);
        StandInEngine.Click(tp.showBtn.gameObject);
        Assert.False(tp.ShowResultPosition.activeSelf || tp.bg.activeSelf);

        // FangDa zooms to 24 at famaPosition, and the right button returns to 50 at the origin.
        // Clicking FangDa twice also ends at 50.
        var fov = tp.CameraMain.transform.Find("Main Camera").GetComponent<Camera>();
        StandInEngine.Click(tp.fangDaFama.gameObject);
        StandInEngine.Run(0.6f);
        Assert.Equal(24, fov.fieldOfView);
        Near(tp.famaPosition.transform.position, tp.CameraMain.transform.position);
        StandInEngine.Click(tp.rightButton.gameObject);
        StandInEngine.Run(0.6f);
        Assert.Equal(50, fov.fieldOfView);
        Near(Vector3.zero, tp.CameraMain.transform.position);
        StandInEngine.Click(tp.fangDaFama.gameObject);
        Assert.Equal(24, fov.fieldOfView);
        StandInEngine.Click(tp.fangDaFama.gameObject);
        StandInEngine.Run(0.6f);
        Assert.Equal(50, fov.fieldOfView);
        // After 3.1 s the rider view puts the camera at (0.55,-2,-0.27) and (20,180,0) with a
        // field of view of 15, and the button label changes. A second click changes the label
        // back.
        var ctrl = tp.mCtrlYouMa.GetComponentInChildren<Text>();
        StandInEngine.Click(tp.mCtrlYouMa.gameObject);
        StandInEngine.Run(3.1f);
        Assert.Equal("返回初始视角", ctrl.text);
        Near(new Vector3(0.55f, -2f, -0.27f), tp.CameraMain.transform.position);
        Near(new Vector3(20, 180, 0), tp.CameraMain.transform.localEulerAngles);
        Assert.Equal(15, fov.fieldOfView);
        StandInEngine.Click(tp.mCtrlYouMa.gameObject);
        Assert.Equal("查看游码读数", ctrl.text);

        // A scrollbar value of 0.5 places the rider at x -0.075.
        tp.ctrlYouMan.value = 0.5f;
        Assert.Equal(-0.075f, tp.youMa.transform.localPosition.x, 3);

        // Close resets the beam and the open animator, returns the rider to 1.59, restores the
        // answer placeholder and hides the pieces.
        tp.Close();
        StandInEngine.Step();
        Assert.True(Playing(tp.balanceAnimator, "TianPing"));
        Assert.True(Playing(tp.balanceOpen, "balanceClose"));
        Assert.Equal(1.59f, tp.youMa.transform.localPosition.x);
        Assert.Equal("请输入答案/g", answer.text);
        Assert.False(tp.faMaParent.activeSelf || tp.CeObj[0].gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void A4_05_RenvozaViewerStartsOrbitsSwitchesBackgroundsNarratesAndShowsParts()
    {
        // This viewer runs on the Objects hierarchy without the hub. It gets a Text under
        // ShowTextBG and a Base material before activation.
        var loop = Objects(new[] { "Gear", "Axle" });
        Text("Text", At(loop, "UIManager/UI/CanvasMenuCtr/ShowTextBG").transform);
        loop.transform.Find("ModelManager/Shader/Base").GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = "Base" };
        Add<RenvozaWulishiyanCommon>(loop).IsUseTextShow = true;
        loop.SetActive(true);
        StandInEngine.Step();
        var bgm = loop.transform.Find("SoundManager/BG").GetComponent<AudioSource>();
        var panel = Ui(loop, "CanvasMenuCtr/ShowTextBG").gameObject;
        Assert.False(panel.activeSelf);

        // Mouse X +1 with a moving touch for 0.1 s gives m_LeftRightTemp 10. Holding S 60 frames
        // gives an up-down value of 82. E for 20 frames narrows the field of view to 18.
        StandInEngine.SetAxis("Mouse X", 1);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved });
        StandInEngine.Run(0.1f);
        StandInEngine.SetTouches();
        Assert.Equal(10, RenvozaWulishiyanCommon.m_LeftRightTemp);
        Hold(KeyCode.S, 60);
        Assert.Equal(82, RenvozaWulishiyanCommon.m_UpDownTemp);
        Hold(KeyCode.E, 20);
        Assert.Equal(18, Fov(loop));
        var moveObj = loop.transform.Find("ModelManager/BaseModel/MoveObj").gameObject;
        // While the pointer is on MoveObj, D is ignored. After release, one D frame adds 2, giving
        // 12.
        StandInEngine.PointerDown(moveObj);
        Hold(KeyCode.D, 5);
        Assert.Equal(10, RenvozaWulishiyanCommon.m_LeftRightTemp);
        StandInEngine.PointerUp(moveObj);
        Hold(KeyCode.D, 1);
        Assert.Equal(12, RenvozaWulishiyanCommon.m_LeftRightTemp);

        // Starting from AR, the cycle visits all three backgrounds.
        Backgrounds(loop, 1, 2, 0);

        // ShowText adds an indent of two full-width spaces and stops the BG music, which is
        // expected back within 3.1 s.
        bgm.Play();
        RenvozaWulishiyanCommon.Instance.ShowText("Gear", "齿轮带动轴转动");
        Assert.True(panel.activeSelf);
        Assert.Equal("\u3000\u3000齿轮带动轴转动", panel.GetComponentInChildren<Text>().text);
        Assert.False(bgm.isPlaying);
        StandInEngine.Run(3.1f);
        Assert.True(bgm.isPlaying);

        var gear = loop.transform.Find("ModelManager/BaseModel/MoveObj/Model/Gear").gameObject;
        var axle = loop.transform.Find("ModelManager/BaseModel/MoveObj/Model/Axle").gameObject;
        var btn = Ui(loop, "CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent/AllBtn/Gear").gameObject;
        // A Gear click gives Axle the TouMing material and Gear the Base material, and after 2.1 s
        // the rig is on Gear. The second click hides Axle, and the third shows it again with its
        // own material instance.
        StandInEngine.Click(btn);
        Assert.Same(loop.transform.Find("ModelManager/Shader/TouMing").GetComponent<MeshRenderer>().sharedMaterial, axle.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Same(loop.transform.Find("ModelManager/Shader/Base").GetComponent<MeshRenderer>().sharedMaterial, gear.GetComponent<MeshRenderer>().sharedMaterial);
        StandInEngine.Run(2.1f);
        Near(gear.transform.position, Rig(loop).position);
        StandInEngine.Click(btn);
        Assert.False(axle.activeSelf);
        StandInEngine.Click(btn);
        Assert.True(axle.activeSelf);
        Assert.Equal("Axle (Instance)", axle.GetComponent<MeshRenderer>().sharedMaterial.name);
        NoErrors();
    }
}
