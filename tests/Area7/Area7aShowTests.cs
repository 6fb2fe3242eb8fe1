/*
 * Drives four scene scripts through their public methods and checks what they leave behind. The
 * balance lab's narration text, menu-driven visibility and balance animator are checked first,
 * then the time-dilation controller's cart and ground frames. The polarised-light lab is checked
 * for its one-machine-at-a-time view, delayed image and scrolling light texture, and the
 * engine-cycle lab for opening and closing the running engine. Each test builds its own object
 * tree and assigns public fields by hand before the first Begin, Step or Run call, so the first
 * asserts see the start-up state. Time then advances through StandInEngine, and each test ends
 * with NoErrors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs that mostly show, play and narrate: A7.03 balance, A7.05 time dilation, A7.08 polarised
// light, A7.13 engine cycle.
public class Area7aShowTests : Area7aScene
{
    // every empty public field of the balance gets what the Inspector holds there
    static TianPingManager Balance(GameObject loop)
    {
        // Every object made for a field is parented under this TianPing transform. That lets one
        // field's name also serve as a child name there.
        var t = Go("TianPing", loop.transform).transform;
        var tp = Add<TianPingManager>(loop);
        // Type.GetFields() with no flags returns public fields, statics included. Statics are
        // skipped, and so is any field already holding a non-null value, so values the component
        // set itself are kept.
        foreach (var f in typeof(TianPingManager).GetFields())
        {
            if (f.IsStatic || f.GetValue(tp) != null) continue;
            // The branches below choose what is stored from the field type. Plain GameObject
            // fields get g, Transform fields get its transform, and Button fields get a Button
            // added to g. Transform and Button fields also get a "Text" child first. An item array
            // named faMa is left empty, while any other item array gets three items named jin,
            // MianHua and Mu. Every other type gets a component of that type added to g.
            var g = Go(f.Name, t);
            if (f.FieldType == typeof(GameObject)) f.SetValue(tp, g);
            else if (f.FieldType == typeof(Transform)) { Text("Text", g.transform); f.SetValue(tp, g.transform); }
            else if (f.FieldType == typeof(Button)) { Text("Text", g.transform); f.SetValue(tp, g.AddComponent<Button>()); }
            else if (f.FieldType == typeof(TianPingItem[]))
                f.SetValue(tp, f.Name == "faMa" ? new TianPingItem[0] : new[] { "jin", "MianHua", "Mu" }.Select(n => Go(n, t).AddComponent<TianPingItem>()).ToArray());
            else f.SetValue(tp, g.AddComponent(f.FieldType));
        }
        // This must run after the loop because it reads tp.CameraMain, which the loop fills when
        // it was null.
        Go("Main Camera", tp.CameraMain.transform);
        return tp;
    }

    [Fact]
    public void A7_03_BalanceNarratesStepsAndPrecautionsAndOpensTheBalance()
    {
        var loop = Loop();
        Add<DraSingleFingerLRUD>(loop);
        var tp = Balance(loop);
        var lab = Add<ar_wlsy_tianping_2018424>(loop);
        lab.showText = Ui(loop, "ShowText");
        lab.text = Text("Text", lab.showText.transform);
        // Begin is called only once every field above is set. The next two asserts check that the
        // narration panel and faMaParent start hidden.
        Begin(loop);
        Assert.False(Shown(lab.showText));
        Assert.False(Shown(tp.faMaParent));

        // Menu index 2 is expected to play "Main (2)". ShiYong(2) must then show the narration
        // panel and play "B (2)".
        Menu(loop, 2);
        Assert.True(Plays(loop, "Main (2)"));
        lab.ShiYong(2);
        Assert.True(Shown(lab.showText));
        Assert.True(Plays(loop, "B (2)"));
        // The narration is checked as wrapped lines. The first line starts with two U+3000
        // ideographic spaces as an indent, there must be more than four lines, and no line may
        // exceed 21 characters.
        var lines = lab.text.text.Split('\n');
        Assert.StartsWith("\u3000\u3000将横梁上副刀口", lines[0]);
        Assert.True(lines.Length > 4 && lines.All(l => l.Length <= 21));

        // Switching to menu 4 must hide the panel, empty its text and leave "B (2)" no longer
        // playing.
        Menu(loop, 4);
        Assert.False(Shown(lab.showText));
        Assert.Equal("", lab.text.text);
        Assert.False(Plays(loop, "B (2)"));
        // Newlines and U+3000 spaces are stripped before matching, so this check does not depend
        // on where the text wraps.
        lab.ZhuYi(8);
        Assert.True(Plays(loop, "C (8)"));
        Assert.Contains("（8）物体浸没在液体中时", lab.text.text.Replace("\n", "").Replace("\u3000", ""));
        // After ZhuYi(9) and then ShiYong(0) while menu 4 is active, the panel must be shown and
        // its text must still hold the "（8）" marker.
        lab.ZhuYi(9);
        lab.ShiYong(0);
        Assert.True(Shown(lab.showText));
        Assert.Contains("（8）", lab.text.text);

        // Menu 3 must hide the narration and show the ModelDo object, the weight parent and the
        // answer box. It must also put balanceOpen in its "balanceOpen" state and show the tip
        // through the one-argument Wrapped form.
        Menu(loop, 3);
        Assert.False(Shown(lab.showText));
        Assert.True(Shown(loop.transform.Find(ModelDo).gameObject));
        Assert.True(Shown(tp.faMaParent) && Shown(tp.answer.gameObject));
        Assert.True(In(tp.balanceOpen, "balanceOpen"));
        Assert.Equal(Wrapped("选择任意一个被测物体，放置到天平的左面托盘。"), Tip(loop));

        // Menu 1 must close the balance: faMaParent is hidden, the animator moves to
        // "balanceClose", and the answer's Text child is reset.
        Menu(loop, 1);
        Assert.False(Shown(tp.faMaParent));
        Assert.True(In(tp.balanceOpen, "balanceClose"));
        Assert.Equal("请输入答案/g", tp.answer.Find("Text").GetComponent<Text>().text);
        NoErrors();
    }

    /// <summary>
    /// Returns n Animators, index i on an object named name + i under parent. Callers take [0]
    /// where a field holds a single Animator.
    /// </summary>
    static Animator[] Anis(Transform parent, string name, int n)
    {
        return Enumerable.Range(0, n).Select(i => Go(name + i, parent).AddComponent<Animator>()).ToArray();
    }

    [Fact]
    public void A7_05_TimeDilationPlaysTheCartOrGroundFrameAndResets()
    {
        // The time-dilation controller is wired without Loop or Begin, and one Step brings it to
        // its first state.
        var root = Go("ZhongMan").transform;
        var zm = Add<ar_wuli_zhongman>(root.gameObject);
        zm.bgani = Anis(root, "Bg", 1)[0];
        zm.whells = Anis(root, "Wheel", 2);
        zm.humans = Anis(root, "Human", 2);
        zm.arrow = Anis(root, "Arrow", 1)[0];
        zm.clock = Anis(root, "Clock", 1)[0];
        zm.clocks = Anis(root, "GroundClock", 4);
        zm.car = Anis(root, "Car", 1)[0];
        zm.twoBtns = new[] { Go("CarFrame", root), Go("GroundFrame", root) };
        zm.resetbtn = Go("Reset", root);
        StandInEngine.Step();
        Assert.True(zm.twoBtns.All(Shown) && !Shown(zm.resetbtn));
        Assert.True(zm.clocks.All(c => !Shown(c)));
        Assert.True(In(zm.car, "carstop") && In(zm.bgani, "buildstop") && In(zm.humans[1], "goundhumanstop"));

        // The cart frame must shake the car and run the background and wheel 1. It must also start
        // the arrow and the cabin clock, hide humans[1], and swap the two frame buttons for reset.
        // Only index 1 of the wheel and human arrays is asserted.
        zm.XiaoCheCanKaoXi();
        Assert.True(In(zm.car, "carShake") && In(zm.bgani, "buildstartAni") && In(zm.whells[1], "wheelStart"));
        Assert.True(In(zm.arrow, "tanzhistart") && In(zm.clock, "clockstart"));
        Assert.False(Shown(zm.humans[1]));
        Assert.True(zm.twoBtns.All(b => !Shown(b)) && Shown(zm.resetbtn));

        // Ini is called directly rather than through resetbtn. It must undo the cart frame,
        // bringing humans[1] back and stopping the arrow and clock.
        zm.Ini();
        Assert.True(Shown(zm.humans[1]) && In(zm.arrow, "stop") && In(zm.clock, "clockstop"));
        // The ground frame is the reverse of the cart frame: the car moves while the background
        // stays stopped. All four ground clocks show and start.
        zm.DiMianCanKaoXi();
        Assert.True(In(zm.car, "carmove") && In(zm.bgani, "buildstop") && In(zm.arrow, "tanwanstart"));
        Assert.True(zm.clocks.All(c => Shown(c) && In(c, "clockstart")));
        Assert.True(In(zm.humans[1], "start") && Shown(zm.resetbtn));
        NoErrors();
    }

    [Fact]
    public void A7_08_PolarisedLightShowsOneMachineItsTipAndLensAndPlaysItsDemo()
    {
        var loop = Loop();
        var lab = Add<ar_wulishiyan_pianzhenguang>(loop);
        // Machines and demo animators share the parent d, while the five images and gong buttons
        // are made with Ui under the loop.
        var d = Part(loop, "Machines").transform;
        lab.fiveMachine = Enumerable.Range(0, 5).Select(i => Go("Machine" + i, d)).ToArray();
        lab.fiveIma = Enumerable.Range(0, 5).Select(i => Ui(loop, "Ima" + i)).ToArray();
        lab.fiveGongBtn = Enumerable.Range(0, 5).Select(i => Ui(loop, "Gong" + i)).ToArray();
        lab.fiveani = Anis(d, "Demo", 5);
        lab.allLight = Enumerable.Range(0, 4).Select(i => Go("Light" + i, d)).ToArray();
        // Each light gets a renderer with its own Standard material, because the test later reads
        // materials[0].mainTextureOffset on light 2.
        foreach (var l in lab.allLight) l.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
        Begin(loop);
        Assert.True(lab.fiveMachine.All(m => !m.activeSelf));

        // Menu 3 must put all five demo animators in "stop" and hide every image.
        Menu(loop, 3);
        Assert.True(lab.fiveani.All(a => In(a, "stop")));
        Assert.True(lab.fiveIma.All(m => !Shown(m)));
        // IniActive(i) shows only machine i and gong button i. The expected arrays are
        // index-aligned, so IniActive(1) gives true only at position 1.
        lab.IniActive(1);
        Assert.Equal(new[] { false, true, false, false, false }, lab.fiveMachine.Select(Shown));
        Assert.Equal(new[] { false, true, false, false, false }, lab.fiveGongBtn.Select(Shown));
        Assert.Equal(Wrapped("旋转偏振片P1,无任何变化,可能为自然光或者圆偏振光;这时在入射光和线偏振光之间加入四分之一玻片,并旋转偏振片P1,如有消光现象,则为圆偏振光.", 10), Tip(loop));
        // Image 1 appears after a delay. It is hidden right after IniActive and shown once 0.6 s
        // has run, so the delay is at most 0.6 s.
        Assert.False(Shown(lab.fiveIma[1]));
        StandInEngine.Run(0.6f);
        Assert.True(Shown(lab.fiveIma[1]));
        // IniActive(4) shows machine 4 alone and hides every image, including image 1 from the
        // previous choice.
        lab.IniActive(4);
        Assert.Equal(new[] { false, false, false, false, true }, lab.fiveMachine.Select(Shown));
        Assert.True(lab.fiveIma.All(m => !Shown(m)));

        // play5 and stop5 drive animator 4 between "start" and "stop". The tip is matched with
        // newlines removed so wrapping does not matter.
        lab.play5();
        Assert.True(In(lab.fiveani[4], "start"));
        Assert.Contains("椭圆偏振光", Tip(loop).Replace("\n", ""));
        lab.stop5();
        Assert.True(In(lab.fiveani[4], "stop"));

        // The texture offset of light 2 is sampled, and then 0.1 s is run. It must fall by 5 ×
        // 0.006 = 0.03, compared to 4 decimal places.
        var offset = lab.allLight[2].GetComponent<Renderer>().materials[0].mainTextureOffset.x;
        StandInEngine.Run(0.1f);
        Assert.Equal(offset - 5 * 0.006f, lab.allLight[2].GetComponent<Renderer>().materials[0].mainTextureOffset.x, 4);

        // Menu 1 must deactivate every machine and every gong button.
        Menu(loop, 1);
        Assert.True(lab.fiveMachine.Concat(lab.fiveGongBtn).All(m => !m.activeSelf));
        NoErrors();
    }

    [Fact]
    public void A7_13_EngineCycleOpensTheRunningEngineAndClosesIt()
    {
        // LookObjHelper's left-right object is CameraFinger, its up-down object is the camera's
        // parent, and its camera is Main Camera on the CameraCtr(UPDown) path.
        var root = Go("_SceneName");
        var finger = Go("CameraFinger", root.transform);
        var look = Add<LookObjHelper>(finger);
        var cam = Add<Camera>(At(finger, "CameraCtr(UPDown)/Main Camera"));
        look.m_LeftRight = finger;
        look.m_UpDown = cam.transform.parent.gameObject;
        look.m_Camera = cam.gameObject;
        var ani = Add<ar_fadongji_animator>(Go("YanShiAni", root.transform));
        ani.m_Body = new[] { Go("Body", ani.transform), Go("BodyRun", ani.transform, false) };
        ani.m_FaDongJiAni = Anis(ani.transform, "Cylinder", 4);
        var lab = Add<ar_xunhuanguocheng_v1_s1_c1_2017_8_31>(Go("XunHuan", root.transform));
        // m_FaDongJi[0] is passed false and [1] is not. After 0.1 s, though, [0] is shown and [1]
        // hidden, so the lab sets both itself on start-up.
        lab.m_FaDongJi = new[] { Go("FaDongJi", root.transform, false), Go("FaDongJiBoom", root.transform) };
        lab.m_YanShiAni = ani;
        lab.m_New4Btn = Enumerable.Range(0, 4).Select(i => Button("New" + i, root.transform)).ToArray();
        lab.m_NewBack = Button("Back", root.transform);
        StandInEngine.Run(0.1f);
        Assert.True(Shown(lab.m_FaDongJi[0]) && !Shown(lab.m_FaDongJi[1]));
        // Start-up must leave the camera's field of view at 50 and the static
        // LookObjHelper.m_LeftRightTemp at 224.
        Assert.Equal(50, cam.fieldOfView);
        Assert.Equal(224, LookObjHelper.m_LeftRightTemp);

        // Button 0 opens the running engine: m_FaDongJi[1] and the running body are shown. The
        // four cylinder animators enter QiGang at normalized times i × 0.125, that is 0, 0.125,
        // 0.25 and 0.375, so each cylinder is offset by an eighth.
        Press(lab.m_New4Btn[0]);
        Assert.True(!Shown(lab.m_FaDongJi[0]) && Shown(lab.m_FaDongJi[1]));
        Assert.True(!Shown(ani.m_Body[0]) && Shown(ani.m_Body[1]));
        Assert.Equal(new[] { 0, 0.125f, 0.25f, 0.375f }, ani.m_FaDongJiAni.Select(a => a.GetCurrentAnimatorStateInfo(0).normalizedTime));
        Assert.True(ani.m_FaDongJiAni.All(a => In(a, "QiGang")));
        // Button 1 returns to the whole engine and sets every cylinder back to "New State".
        Press(lab.m_New4Btn[1]);
        Assert.True(Shown(lab.m_FaDongJi[0]) && Shown(ani.m_Body[0]) && !Shown(ani.m_Body[1]));
        Assert.True(ani.m_FaDongJiAni.All(a => In(a, "New State")));

        // the back button returns to the whole engine from any mode the 4-mode screen has set
        Press(lab.m_New4Btn[0]);
        // The global WL001Base state is forced to FenXi before Back is pressed. It is set to
        // TheEmpty again before the test ends, so the shared static does not carry FenXi forward.
        WL001Base.SetState(WL001Base.State.FenXi);
        Press(lab.m_NewBack);
        Assert.True(Shown(lab.m_FaDongJi[0]) && !Shown(lab.m_FaDongJi[1]));
        WL001Base.SetState(WL001Base.State.TheEmpty);
        NoErrors();
    }
}
