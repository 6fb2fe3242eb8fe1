/*
 * Drives two lab scenes from Area7aScene through their whole flows: the torsion pendulum
 * (ar_wlsy_niubai_2018424 with its WlsyNiuBaiDataItem table) and the air track
 * (ar_wlsy_qidiandaogui_2018424). Each test builds the objects the lab component finds by name or
 * path, calls Begin, then plays a user's clicks, drags, pointer presses and timed runs in order.
 * After each step it asserts texts, visibility and lab fields. Line and Box add the colliders and
 * rigidbodies the scenes need. Every assertion depends on the state earlier steps left, so steps
 * cannot be reordered or dropped on their own.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A7.01 torsion pendulum and A7.02 air track.
public class Area7aPendulumTests : Area7aScene
{
    /// <summary>
    /// Adds a child named "Line" with a 0.1-unit box collider at the given local position. With
    /// gate set, the collider becomes a trigger and gets a Rigidbody, because Unity sends trigger
    /// messages only when one of the two colliders has a rigidbody.
    /// </summary>
    static GameObject Line(GameObject parent, Vector3 local, bool gate = false)
    {
        var line = Go("Line", parent.transform);
        line.transform.localPosition = local;
        line.AddComponent<BoxCollider>().size = Vector3.one * 0.1f;
        if (gate)
        {
            line.GetComponent<BoxCollider>().isTrigger = true;
            line.AddComponent<Rigidbody>();
        }
        return line;
    }

    [Fact]
    public void A7_01_TorsionPendulumTimesTheSwingsAndFillsTheTrialTable()
    {
        // Builds the pendulum scene before Begin: the camera target, the sound buttons, the
        // four-slot tray and cylinder tables with input, result and right/wrong marks, and the
        // function buttons.
        var loop = Loop();
        var lab = Add<ar_wlsy_niubai_2018424>(loop);
        lab.cameraMoveObj = Go("CameraTo", loop.transform);
        lab.cameraMoveObj.transform.localPosition = new Vector3(0, 1, 2);
        lab.mDSoundParent = Go("Sounds", loop.transform);
        Button("btn_1 (1)", lab.mDSoundParent.transform);
        var data = Add<WlsyNiuBaiDataItem>(Ui(loop, "ShowData/Surface"));
        data.mPanShowText = Enumerable.Range(0, 4).Select(i => Text("Pan" + i, data.transform)).ToArray();
        data.mJinShowText = Enumerable.Range(0, 4).Select(i => Text("Jin" + i, data.transform)).ToArray();
        data.mJinInput = Text("Input", data.transform);
        data.mJinResult = Go("Result", data.transform);
        data.mRight = Go("Right", data.transform);
        data.mWrong = Go("Wrong", data.transform);
        lab.mNiuBaiUI = data;
        // The order of these names fixes the btns indexes the test uses: 0 starts a run, 1
        // re-measures, 2 toggles the table and carries the Text label, 3 checks the typed answer.
        var btns = new[] { "StartCeLiang", "ReCeLiang", "ShowData", "YanZhengJieGuo", "CloseTip" }.Select(n => Btn(loop, "GongNengBtn/" + n)).ToArray();
        Text("Text", btns[2].transform);
        var pan = Part(loop, "Pan");
        Line(pan, Vector3.right);
        var jin = Part(loop, "Jin");
        Line(jin, Vector3.right);
        var disc = At(jin, "KongXinYuanZhuTi/Pan");
        // DownInterface at (0, 0, 10) is the base the tray and cylinder are dragged onto. The gate
        // line sits at the same depth so the swinging part can pass through it.
        Part(loop, "DownInterface").transform.position = new Vector3(0, 0, 10);
        var gate = Line(Part(loop, "GuangDianMen"), new Vector3(1, 0, 10), true);
        var passes = Mesh(gate, "TextShow");
        var shown = Part(loop, "XianShiQi");
        var timer = Mesh(shown, "TextShow");
        var big = Mesh(shown, "BigText");
        Begin(loop);
        // The parts are placed after Begin, three camera-right units either side of the base, so
        // each drag below starts from a known offset.
        var side = Camera.main.transform.right * 3;
        pan.transform.position = new Vector3(0, 0, 10) - side;
        jin.transform.position = new Vector3(0, 0, 10) + side;

        StandInEngine.Click(lab.mDSoundParent.transform.GetChild(0).gameObject);
        Assert.True(Plays(loop, "D (1)"));
        // Menu entry 3 must start the main sound and show the start button before any measuring
        // can happen.
        Menu(loop, 3);
        Assert.True(Plays(loop, "Main (3)"));
        Assert.True(Shown(btns[0]));
        Assert.Equal(Wrapped("按住托盘，把托盘移动到扭摆底座上。"), Tip(loop));

        // dropped short of the base, the tray cannot be measured
        DragTo(pan, new Vector3(0, 0, 10) - side * 0.8f);
        Press(btns[0]);
        StandInEngine.Run(0.5f);
        Assert.Equal(0, pan.transform.localEulerAngles.y);
        Assert.False(Shown(jin));

        // three trials of the tray: each after the first needs ReCeLiang, which sends the tray back,
        // and the readings stay side by side
        var expected = new[] { "0.723", "0.724", "0.723" };
        for (int run = 0; run < 3; run++)
        {
            if (run > 0) Press(btns[1]);
            // At a sixth of the offset the drop snaps the tray exactly onto (0, 0, 10), and only
            // then does the cylinder appear.
            DragTo(pan, new Vector3(0, 0, 10) - side / 6);
            Assert.Equal(new Vector3(0, 0, 10), pan.transform.position);
            Assert.True(Shown(jin));
            if (run == 0)
            {
                // The camera zoom is checked only on the first run: after one second the field of
                // view is 35 and CameraFinger sits at the CameraTo offset (0, 1, 2).
                StandInEngine.Run(1);
                Assert.Equal(35, Fov(loop));
                Assert.Equal(new Vector3(0, 1, 2), loop.transform.Find("CameraManager/CameraFinger").localPosition);
            }
            Press(btns[0]);
            Assert.False(Shown(jin));
            // Nine seconds are enough for the gate to count 10 passes. The timer shows ten
            // periods, so a 0.723 reading appears as 7.23 to three places.
            StandInEngine.Run(9);
            Assert.Equal("10次", passes.text);
            Assert.Equal(float.Parse(expected[run]) * 10, float.Parse(timer.text.Replace(" S", "")), 3);
            Assert.True(Shown(data.gameObject));
            Assert.Equal("关闭数据", btns[2].GetComponentInChildren<Text>().text);
            // Readings accumulate, so after run 2 the first three slots read 0.723, 0.724 and
            // 0.723.
            Assert.Equal(expected.Take(run + 1), data.mPanShowText.Take(run + 1).Select(t => t.text));
        }
        Assert.Equal("7.230 S", timer.text);
        // Once three trials are in, the fourth tray slot reads 0.723.
        Assert.Equal("0.723", data.mPanShowText[3].text);
        var turned = pan.transform.localEulerAngles.y;
        // A fourth Start with three trials done must not turn the tray at all.
        Press(btns[0]);
        StandInEngine.Run(1);
        Assert.Equal(turned, pan.transform.localEulerAngles.y);

        // the hollow cylinder, shown once the tray is back on the base: its disc shows, the tray
        // hides, and the run takes the cylinder's time
        Press(btns[1]);
        // Re-measuring after the trials keeps the first reading and hides the cylinder again.
        Assert.Equal("0.723", data.mPanShowText[0].text);
        Assert.False(Shown(jin));
        DragTo(pan, new Vector3(0, 0, 10) - side / 6);
        DragTo(jin, new Vector3(0, 0, 10) + side / 6);
        Assert.True(Shown(disc));
        Assert.False(Shown(pan));
        Press(btns[0]);
        // The cylinder needs 17 seconds. Its timer reads 14.750 S (the big text drops the space),
        // and the table slot holds one period: 14.750 / 10 = 1.475.
        StandInEngine.Run(17);
        Assert.Equal("14.750 S", timer.text);
        Assert.Equal("14.750S", big.text);
        Assert.Equal("1.475", data.mJinShowText[0].text);
        // A pointer press on the display hides the big readout.
        StandInEngine.PointerDown(shown);
        Assert.False(Shown(big));

        // The table toggle also flips its own label between the hide and show texts.
        Press(btns[2]);
        Assert.False(Shown(data.gameObject));
        Assert.Equal("显示数据", btns[2].GetComponentInChildren<Text>().text);
        // The answer check treats "6.021" as right and "6.0210" as wrong, and an empty entry shows
        // neither mark. The result object stays active throughout.
        foreach (var (typed, right, wrong) in new[] { ("6.0210", false, true), ("6.021", true, false), ("", false, false) })
        {
            data.mJinInput.text = typed;
            Press(btns[3]);
            Assert.Equal((right, wrong), (data.mRight.activeSelf, data.mWrong.activeSelf));
        }
        Assert.True(data.mJinResult.activeSelf);
        NoErrors();
    }

    static GameObject Box(GameObject loop, string name, float x, bool trigger = false)
    {
        var g = Part(loop, name);
        g.transform.localPosition = new Vector3(x, 0, 0);
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        if (name.StartsWith("HuaKuai")) g.AddComponent<Rigidbody>();
        if (name != "End") Mesh(g, "Show");
        return g;
    }

    [Fact]
    public void A7_02_AirTrackPushShowsGateSpeedsRevealsARowAndChecksTheAnswers()
    {
        // Builds the air track with HuaKuai1 at x 0, HuaKuai2 at 4, the gates at 2 and 6, and End
        // at 9. It also adds five table rows, each holding three answer texts and three input
        // fields with Right/Wrong children.
        var loop = Loop();
        var lab = Add<ar_wlsy_qidiandaogui_2018424>(loop);
        var g1 = lab.HuaKuai1 = Box(loop, "HuaKuai1", 0);
        var g2 = lab.HuaKuai2 = Box(loop, "HuaKuai2", 4);
        lab.GuangDianMen1 = Box(loop, "GuangDianMen1", 2, true);
        lab.GuangDianMen2 = Box(loop, "GuangDianMen2", 6, true);
        Box(loop, "End", 9);
        var monitor = Part(loop, "Monitor");
        var number = Mesh(monitor, "Number");
        var bigNumber = Mesh(monitor, "BigNumber");
        lab.ShowDataPanel = Ui(loop, "ShowData");
        var panel1 = Ui(loop, "ShowData/ShowData (1)");
        var rows = Enumerable.Range(1, 5).Select(r => Ui(loop, "ShowData/ShowData (2)/TextParent/Text" + r)).ToArray();
        foreach (var row in rows)
            for (int b = 1; b <= 3; b++)
            {
                Text("Text (" + b + ")", row.transform);
                var input = Go("InputField (" + b + ")", row.transform);
                Text("Text", input.transform);
                Go("Right", input.transform);
                Go("Wrong", input.transform);
            }
        lab.ShiYanBtnPanel = Ui(loop, "ShiYan");
        var btns = new[] { "TuiDong", "ChongZhi", "Clean", "Change", "Check" }.ToDictionary(n => n, n => Btn(loop, "ShiYan/" + n));
        lab.Panel2BtnParent = Go("Panel2", loop.transform);
        Button("btn_1 (3)", lab.Panel2BtnParent.transform);
        lab.Panel4BtnParent = Go("Panel4", loop.transform);
        Begin(loop);
        // Returns input field b (1 to 3) of row r (0 to 4), the object Mark reads and the Text the
        // answers are typed into.
        Func<int, int, GameObject> field = (r, b) => rows[r].transform.Find("InputField (" + b + ")").gameObject;

        // The panel button, menu entry 3 and one step bring up the experiment buttons with M1 at
        // 250. The first row's answer texts are then filled as 27.94, 39.38 and 37.33.
        StandInEngine.Click(lab.Panel2BtnParent.transform.GetChild(0).gameObject);
        Assert.True(Plays(loop, "B (3)"));
        Menu(loop, 3);
        StandInEngine.Step();
        Assert.True(Shown(lab.ShiYanBtnPanel));
        Assert.Equal(250, lab.M1);
        Assert.Equal(new[] { "27.94", "39.38", "37.33" }, Enumerable.Range(1, 3).Select(b => rows[0].transform.Find("Text (" + b + ")").GetComponent<Text>().text));

        // Two pushes in a row; the second needs TuiDong first and reveals the second table row.
        for (int run = 0; run < 2; run++)
        {
            if (run > 0) Press(btns["TuiDong"]);
            Assert.Equal("0.00 m/s", number.text);
            // Holding the pointer for half a second must not move HuaKuai1. Only the release
            // starts it.
            StandInEngine.PointerDown(g1);
            StandInEngine.Run(0.5f);
            Assert.Equal(0, g1.transform.localPosition.x);
            // 0.2 seconds after release, V10 is 25 and HuaKuai1 has reached x 1.25.
            StandInEngine.PointerUp(g1);
            StandInEngine.Run(0.2f);
            Assert.Equal(25, lab.V10);
            Assert.Equal(1.25f, g1.transform.localPosition.x, 3);
            // After six more seconds V1 is 3.75 and V2 is 20. The monitor shows 37.33 m/s after
            // the first push and 85.32 m/s after the second.
            StandInEngine.Run(6);
            Assert.Equal(3.75f, lab.V1, 4);
            Assert.Equal(20, lab.V2);
            Assert.Equal(run == 0 ? "37.33 m/s" : "85.32 m/s", number.text);
            Assert.True(Shown(lab.ShowDataPanel));
            Assert.Equal(new[] { true, run > 0, false, false, false }, rows.Select(Shown));
        }
        // HuaKuai2 must stay short of End at x 9.
        Assert.True(g2.transform.localPosition.x < 9);

        // Clicking the monitor copies the last reading into BigNumber, but BigNumber stays hidden.
        StandInEngine.Click(monitor);
        Assert.Equal("85.32 m/s", bigNumber.text);
        Assert.False(Shown(bigNumber));

        // On Check, "-0.37" in row 0 is marked right, "-0.370" wrong, and empty gets no mark. The
        // fixed 99.94 in row 1, field 3 is marked right every time.
        foreach (var (typed, mark) in new[] { ("-0.37", "right"), ("-0.370", "wrong"), ("", "") })
        {
            field(0, 1).transform.Find("Text").GetComponent<Text>().text = typed;
            field(1, 3).transform.Find("Text").GetComponent<Text>().text = "99.94";
            Press(btns["Check"]);
            Assert.Equal(mark, Mark(field(0, 1)));
            Assert.Equal("right", Mark(field(1, 3)));
        }

        // reset: the table is cleared and a push gives the first push's readings again
        Press(btns["ChongZhi"]);
        // ChongZhi empties typed answers, hides row 1, puts M1 back to 250 and zeroes the monitor.
        Assert.Equal("", field(1, 3).transform.Find("Text").GetComponent<Text>().text);
        Assert.False(rows[1].activeSelf);
        Assert.Equal(250, lab.M1);
        Assert.Equal("0.00 m/s", number.text);
        StandInEngine.PointerDown(g1);
        StandInEngine.Run(0.5f);
        StandInEngine.PointerUp(g1);
        StandInEngine.Run(6.2f);
        Assert.Equal("37.33 m/s", number.text);
        Assert.Equal(new[] { true, false, false, false, false }, rows.Select(Shown));

        // Change switches M1 to 200 and shows the first data panel. It hides the table rows'
        // grandparent and returns HuaKuai1 to x 0.
        Press(btns["Change"]);
        Assert.Equal(200, lab.M1);
        Assert.True(panel1.activeSelf);
        Assert.False(rows[0].transform.parent.parent.gameObject.activeSelf);
        Assert.Equal(0, g1.transform.localPosition.x);
        // Clean empties the answers and rows and zeroes the monitor, like the reset.
        Press(btns["Clean"]);
        Assert.Equal("", field(1, 3).transform.Find("Text").GetComponent<Text>().text);
        Assert.False(rows[1].activeSelf);
        Assert.Equal("0.00 m/s", number.text);

        // a sixth push with the five rows filled takes no reading
        for (int run = 0; run < 6; run++)
        {
            Press(btns["TuiDong"]);
            StandInEngine.PointerDown(g1);
            StandInEngine.Run(0.5f);
            StandInEngine.PointerUp(g1);
            StandInEngine.Run(6.2f);
            // With M1 at 200 the five pushes read 37.33, 85.32, 61.31, 68.78 and 107.73. The sixth
            // leaves 0.00 m/s.
            Assert.Equal(run < 5 ? new[] { "37.33", "85.32", "61.31", "68.78", "107.73" }[run] + " m/s" : "0.00 m/s", number.text);
        }
        Assert.True(rows.All(r => r.activeSelf));
        NoErrors();
    }
}
