/*
 * Builds menu and gesture scenes in code and drives them with clicks, swipes, pinches, keys and
 * timed runs from StandInEngine. One test walks a seven-panel stack forward and back, checking the
 * in and out animator states, the panels' active flags and a shared Back object. The others check
 * a five-item ring menu's rotation, colours and camera field of view, and a model viewer's
 * rotation, scale and pan. They also cover a dropdown that logs and removes an option, and a
 * script that turns an object each frame. Each test ends with NoErrors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area7bMenuTests : Area7bScene
{
    /// <summary>
    /// Each panel gets a CanvasGroup and an Animator. The Animator sits on a child named by
    /// windows, or on the panel itself when windows is null. It is handed back through out so the
    /// test can read its state.
    /// </summary>
    static T Panel<T>(Transform canvas, string name, string windows, out Animator ani) where T : WxlBaseUIPanel
    {
        var g = Go(name, canvas);
        g.AddComponent<CanvasGroup>();
        ani = (windows == null ? g : Go(windows, g.transform)).AddComponent<Animator>();
        return g.AddComponent<T>();
    }

    [Fact]
    public void A7_14_PanelStackOpensEachPanelAndStepsBackToTheMain()
    {
        // The static _instance is cleared first so a manager left from an earlier test is not
        // picked up.
        SetStatic(typeof(UIMangerGai_shiboqi), "_instance", null);
        // The loop starts inactive, gets useUIManager set, and only then becomes active, so the
        // flag is in place when the component wakes.
        var loop = Go("GameLoop", null, false);
        // Back is the shared Back object. The test expects it visible only while the main panel is
        // settled on top.
        var back = At(loop, "UIManager/UI/CanvasMenuCtr/Back");
        Add<ManagerCtrlGai_shiboqi>(loop).useUIManager = true;
        loop.SetActive(true);
        var c = Go("Canvas").transform;
        var ani = new Animator[7];
        var main = Panel<mainpanel>(c, "Main", "mian_windows", out ani[0]);
        var two = Panel<twopanel>(c, "Two", "Second_windows", out ani[1]);
        var three = Panel<threepanel>(c, "Three", "Third_windows", out ani[2]);
        var four = Panel<fourpanel>(c, "Four", "Fouth_windows", out ani[3]);
        var set = Panel<setpanel>(c, "Set", "Setting_windows", out ani[4]);
        // The show-text panel reuses the Setting_windows child name. Each panel has its own child,
        // so the two Animators stay separate.
        var text = Panel<showtextpanel>(c, "ShowText", "Setting_windows", out ani[5]);
        var bottom = Panel<bottonpanel>(c, "Bottom", null, out ani[6]);
        var panels = new WxlBaseUIPanel[] { main, two, three, four, set, text, bottom };
        // Panel i's Next button calls open[i] with panel i+1, chaining main, two, three, four,
        // set, text and bottom. backs[0] is null because main gets no Back button.
        var open = new Action<WxlBaseUIPanel>[] { main.ChangePanel, two.ChangePanel, three.ChangePanel, four.ChangePanel, set.ChangePanel, text.ChangePanel };
        var backs = new Action[] { null, two.Back, three.Back, four.Back, set.Back, text.Back, bottom.Back };
        // ins[i] and outs[i] are the states expected when panel i comes in or goes out. Indices 2
        // and 4 share volume_in and volume_out.
        var ins = new[] { "main_windows_in", "main_windows_seting_in", "volume_in", "four_win_in", "volume_in", "main_menu_showtxt_in", "bottom_windows_in" };
        var outs = new[] { "main_windows_out", "main_windows_seting_out", "volume_out", "four_win_out", "volume_out", "main_menu_showtxt_out", "bottom_windows_out" };
        for (int i = 0; i < 7; i++)
        {
            // n copies i so each lambda keeps its own index. Capturing i directly would give every
            // listener the final loop value, 7.
            int n = i;
            if (n < 6) Button("Next", panels[n].transform).onClick.AddListener(() => open[n](panels[n + 1]));
            if (n > 0) Button("Back", panels[n].transform).onClick.AddListener(() => backs[n]());
        }
        var menu = Go("Menu", c).AddComponent<MenuCtrlGai_shiboqi>();
        menu.jia = Img("jia", menu.transform);
        menu.Scale = Img("Scale", menu.transform);
        // Close is wired straight to main.Close, and the end of the test shows it toggles.
        Button("Close", main.transform).onClick.AddListener(main.Close);
        StandInEngine.Step();
        Assert.Equal(new[] { true, false, false, false, false, false, false }, panels.Select(p => p.gameObject.activeSelf));

        // Forward pass: Next on panel i-1 activates panel i at once in its in state while panel
        // i-1 plays its out state. Panel i-1 is inactive only after 2.1 s, and Back stays hidden
        // throughout.
        for (int i = 1; i < 7; i++)
        {
            StandInEngine.Click(panels[i - 1].transform.Find("Next").gameObject);
            Assert.True(panels[i].gameObject.activeSelf);
            Assert.True(Playing(ani[i], ins[i]), ins[i]);
            Assert.True(Playing(ani[i - 1], outs[i - 1]), outs[i - 1]);
            Assert.False(back.activeSelf);
            StandInEngine.Run(2.1f);
            Assert.False(panels[i - 1].gameObject.activeSelf);
        }
        // Backward pass: Back on panel i brings panel i-1 in and sends panel i out, and panel i is
        // inactive after 2.1 s. Ending on main, Back shows again.
        for (int i = 6; i > 0; i--)
        {
            StandInEngine.Click(panels[i].transform.Find("Back").gameObject);
            Assert.True(panels[i - 1].gameObject.activeSelf);
            Assert.True(Playing(ani[i - 1], ins[i - 1]), ins[i - 1]);
            Assert.True(Playing(ani[i], outs[i]), outs[i]);
            StandInEngine.Run(2.1f);
            Assert.False(panels[i].gameObject.activeSelf);
        }
        Assert.True(back.activeSelf);

        // The first Close starts main's out state and hides Back. A second Close, clicked before
        // 2.1 s has run, brings main back in with Back visible.
        StandInEngine.Click(main.transform.Find("Close").gameObject);
        Assert.True(Playing(ani[0], "main_windows_out"));
        Assert.False(back.activeSelf);
        StandInEngine.Click(main.transform.Find("Close").gameObject);
        StandInEngine.Run(2.1f);
        Assert.True(Playing(ani[0], "main_windows_in"));
        Assert.True(main.gameObject.activeSelf && back.activeSelf);
        NoErrors();
    }

    [Fact]
    public void A7_22_RingMenuTurnsAFifthPerSwipeAndPinchSetsTheFieldOfView()
    {
        // The ring carries a legacy Animation with one clip, testAnimation, which must be playing
        // after the first Step.
        var ring = Go("imafather");
        var anim = ring.AddComponent<Animation>();
        anim.AddClip(new AnimationClip { legacy = true }, "testAnimation");
        var ctr = Add<gameCtr>(Go("GameCtr"));
        ctr.imafather = ring.transform;
        ctr.images = Enumerable.Range(0, 5).Select(i => Img("Item" + i, ring.transform)).ToArray();
        // The items sit on a circle of radius 3 at 72° steps from (0, -3), at z = 2, since 5 × 72°
        // = 360°.
        for (int i = 0; i < 5; i++)
            ctr.images[i].transform.position = Quaternion.Euler(0, 0, 72 * i) * new Vector3(0, -3, 0) + new Vector3(0, 0, 2);
        ctr.ima1 = ctr.images[0]; ctr.ima2 = ctr.images[1]; ctr.ima3 = ctr.images[2]; ctr.ima4 = ctr.images[3]; ctr.ima5 = ctr.images[4];
        ctr.irons = ctr.images.Select(m => Img("Icon", m.transform)).ToArray();
        ctr.texts = ctr.images.Select(m => Text("Label", m.transform)).ToArray();
        // All icons and labels start inactive so the asserts can tell which ones the controller
        // turns on.
        foreach (var g in ctr.irons.Select(m => m.gameObject).Concat(ctr.texts.Select(t => t.gameObject))) g.SetActive(false);
        ctr.m_MainCamera = Go("Camera").AddComponent<Camera>();
        StandInEngine.Step();
        Assert.True(anim.IsPlaying("testAnimation"));
        // Lit gives the index of the first image that is not white, or -1 when all are white.
        int Lit() => Array.FindIndex(ctr.images, m => m.color != Color.white);

        Assert.Equal(0, Lit());
        // A left swipe given 1 s to settle lights item 1 in (0.01, 0.67, 0.85) and shows only its
        // icon and label. It leaves the ring at 288°, which is -72° wrapped into the 0–360 range
        // of eulerAngles.
        Swipe(-1);
        StandInEngine.Run(1f);
        Assert.Equal(1, Lit());
        Assert.Equal(new Color(0.01f, 0.67f, 0.85f), ctr.images[1].color);
        Assert.True(ctr.irons[1].gameObject.activeSelf && ctr.texts[1].gameObject.activeSelf);
        Assert.False(ctr.irons[0].gameObject.activeSelf || ctr.texts[0].gameObject.activeSelf);
        Assert.Equal(288f, ring.transform.eulerAngles.z, 0);

        // Two right swipes go 1 → 0 → 4, wrapping past 0, and leave the ring at 288 + 72 + 72 =
        // 432, which reads as 72°. One more left swipe wraps 4 → 0.
        Swipe(1);
        StandInEngine.Run(1f);
        Swipe(1);
        StandInEngine.Run(1f);
        Assert.Equal(4, Lit());
        Assert.True(ctr.irons[4].gameObject.activeSelf);
        Assert.Equal(72f, ring.transform.eulerAngles.z, 0);
        Swipe(-1);
        StandInEngine.Run(1f);
        Assert.Equal(0, Lit());

        // The second pinch, with a negative last argument, raises the field of view from 45.9 to
        // 50.1.
        Pinch(12, 10);
        Assert.Equal(45.9f, ctr.m_MainCamera.fieldOfView, 3);
        Pinch(20, -10);
        Assert.Equal(50.1f, ctr.m_MainCamera.fieldOfView, 3);
        NoErrors();
    }

    /// <summary>
    /// Builds the model viewer: a MainCamera-tagged camera, plus a Model with a RectTransform
    /// scaled to 3 and a Valve as target.
    /// </summary>
    static e_assembler.AssGuanXiYunSuan_BallValveGesture Viewer(out Camera cam)
    {
        var c = Go("Main Camera");
        c.tag = "MainCamera";
        cam = c.AddComponent<Camera>();
        var g = Go("Model");
        g.AddComponent<RectTransform>();
        g.transform.localScale = new Vector3(3, 3, 3);
        var v = g.AddComponent<e_assembler.AssGuanXiYunSuan_BallValveGesture>();
        v.target = Go("Valve").transform;
        return v;
    }

    [Fact]
    public void A7_23_ModelViewerTurnsOnSwipesAndScalesOnPinch()
    {
        var v = Viewer(out var cam);
        StandInEngine.Step();
        // The start scale of 3 must become 1 after one Step, and the camera's orthographic size
        // must be 1.
        Assert.Equal(Vector3.one, v.transform.localScale);
        Assert.Equal(1f, cam.orthographicSize);

        // A left swipe turns the target +5° about y, and a vertical swipe adds -5° about
        // Vector3.left. The result is compared by angle within 1e-3, since Euler readback of a
        // combined rotation is not unique.
        Swipe(-1);
        Assert.Equal(5f, v.target.eulerAngles.y, 3);
        Swipe(0, 1);
        Assert.True(Quaternion.Angle(Quaternion.AngleAxis(-5, Vector3.left) * Quaternion.Euler(0, 5, 0), v.target.rotation) < 1e-3f);

        // Size, local scale and orthographic size must move together. The first pinch takes them
        // to 1.1, the second to about 1.21, and the shrinking one to about 0.79.
        Pinch(5, 10);
        Assert.Equal(1.1f, v.size, 4);
        Assert.Equal(1.1f, v.transform.localScale.x, 4);
        Assert.Equal(1.1f, cam.orthographicSize, 4);
        Pinch(20, 10);
        Assert.InRange(v.size, 1.199f, 1.221f);
        Pinch(30, -10);
        Assert.InRange(v.size, 0.779f, 0.801f);
        Assert.Equal(v.size, cam.orthographicSize);
        Assert.Equal(v.size, v.transform.localScale.z);
        NoErrors();
    }

    [Fact]
    public void A7_23_WithCanMoveASwipePansTheCameraTargetInTheChosenDirection()
    {
        var v = Viewer(out _);
        // With canMove on, swipes pan Camtg, and the target's rotation stays at identity.
        v.canMove = true;
        v.Camtg = Go("CamTarget");
        // With mleft = 2, one left swipe moves Camtg to x = 0.02.
        v.mleft = 2;
        StandInEngine.Step();
        Swipe(-1);
        Assert.Equal(new Vector3(0.02f, 0, 0), v.Camtg.transform.position);
        // With moveDirection set, after a horizontal and a vertical swipe Camtg must be at (0,
        // -0.01, 0), so the earlier x of 0.02 does not remain.
        v.moveDirection = true;
        Swipe(-1);
        Swipe(0, -1);
        Assert.Equal(new Vector3(0, -0.01f, 0), v.Camtg.transform.position);
        Assert.Equal(Quaternion.identity, v.target.rotation);
        NoErrors();
    }

    [Fact]
    public void A7_25_DropdownTestLogsAChoiceAndKeyARemovesTheSecondOption()
    {
        var t = Add<dropdowntest>(Go("Test"));
        t.MyDropDown = Go("Dropdown").AddComponent<Dropdown>();
        t.MyDropDown.AddOptions(new System.Collections.Generic.List<string> { "one", "two", "three" });
        StandInEngine.Step();
        // Setting value fires the dropdown's change event, and the component answers by logging
        // DIANJI.
        t.MyDropDown.value = 2;
        Assert.Contains("DIANJI", StandInEngine.Logs);
        // Key A is held and two Steps run. Afterwards option 1 ("two") is gone and OK has been
        // logged.
        StandInEngine.SetKey(KeyCode.A, true);
        StandInEngine.Step();
        StandInEngine.Step();
        Assert.Equal(new[] { "one", "three" }, t.MyDropDown.options.Select(o => o.text));
        Assert.Contains("OK", StandInEngine.Logs);
        NoErrors();
    }

    [Fact]
    public void A7_26_RotateTestTurns15DegreesAFrameWhileOn()
    {
        var t = Add<test>(Go("Test"));
        t.testT = Go("Cube").transform;
        StandInEngine.Step();
        // Two frames of rotation give 2 × 15° = 30° about z, and one frame after EndRotate leaves
        // it at 30°.
        t.BeginRotate();
        StandInEngine.Step();
        StandInEngine.Step();
        Assert.Equal(30f, t.testT.eulerAngles.z, 3);
        t.EndRotate();
        StandInEngine.Step();
        Assert.Equal(30f, t.testT.eulerAngles.z, 3);
        NoErrors();
    }
}
