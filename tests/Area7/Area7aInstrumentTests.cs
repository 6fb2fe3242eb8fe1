/*
 * Exercises four instrument lab components inside the scene that Area7aScene builds. Each test
 * wires the lab's public fields to parts and UI under the root from Loop, then activates it with
 * Begin. Wiring comes first because the root stays inactive until then. The test enters the lab
 * with menu button 3 and drives it with swipes, holds, clicks and timed StandInEngine runs,
 * asserting positions, shown objects, tip text and answer messages. A reset or menu button 1 then
 * checks that state returns to its start, and NoErrors ends each test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The instrument labs: A7.09 micrometer, A7.10 oscilloscope, A7.11 viscosity, A7.12 caliper.
public class Area7aInstrumentTests : Area7aScene
{
    [Fact]
    public void A7_09_MicrometerTakesTheWireTurnsTheThimbleToTheStopAndChecksTheReading()
    {
        var loop = Loop();
        Add<DraSingleFingerLRUD>(loop);
        var lab = Add<ar_wulishiyan_qianfenchi>(loop);
        lab.rotate1 = Part(loop, "Thimble").transform;
        // The thimble needs a collider before Begin: it is asserted off after entering the lab and
        // on once the wire is in place.
        lab.rotate1.gameObject.AddComponent<BoxCollider>();
        lab.rotate2 = Part(loop, "Sleeve").transform;
        lab.move = Part(loop, "Spindle").transform;
        lab.valueMax = 50;
        lab.TongSiObj = Part(loop, "TongSi");
        lab.TongSiObj.AddComponent<BoxCollider>();
        // tongsiBase is where ReSet puts the wire back, asserted at (-5,0,0). tongsiTopos is where
        // the wire settles after it is dropped on the hint, asserted at (0,1,0).
        Part(loop, "tongsiBase").transform.localPosition = new Vector3(-5, 0, 0);
        Part(loop, "tongsiTopos").transform.localPosition = new Vector3(0, 1, 0);
        // The hint is a trigger at (0,3,0); HoldAt drops the wire at its position.
        var hint = Trigger(Part(loop, "HintObj"));
        hint.transform.localPosition = new Vector3(0, 3, 0);
        lab.toMovePos = Part(loop, "CameraTo");
        lab.toMovePos.transform.position = new Vector3(0, 2, -3);
        lab.GongNengObj = Ui(loop, "GongNengBtn/Frame");
        lab.InputValue = Text("Input", lab.GongNengObj.transform);
        lab.CheckObj = Ui(loop, "Check");
        lab.CheckText = Text("Text", lab.CheckObj.transform);
        Begin(loop);

        // Right after entering, a vertical swipe with the thimble not pressed and no wire placed
        // leaves baseValue at 0.
        Menu(loop, 3);
        Assert.True(Shown(lab.GongNengObj));
        Assert.False(lab.rotate1.GetComponent<BoxCollider>().enabled);
        Swipe("Mouse Y", 1, 5);
        Assert.Equal(0, lab.baseValue);

        // Once the wire is dropped on the hint and 0.6 s have run, it sits at tongsiTopos, cutiao
        // is set and the thimble's collider is enabled.
        HoldAt(lab.TongSiObj, hint.transform.position);
        StandInEngine.Run(0.6f);
        Assert.Equal(new Vector3(0, 1, 0), lab.TongSiObj.transform.localPosition);
        Assert.True(lab.cutiao && lab.rotate1.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Wrapped("上下滑动屏幕转动微分筒来测量铜丝直径"), Tip(loop));

        // With the thimble pressed, 10 frames at +1 give baseValue 2, so each frame adds 0.2. The
        // thimble moves to z = baseValue / 10 = 0.2 and turns to 358 degrees, which is -2 wrapped.
        StandInEngine.PointerDown(lab.rotate1.gameObject);
        Swipe("Mouse Y", 1, 10);
        Assert.Equal(2, lab.baseValue, 3);
        Assert.Equal(0.2f, lab.rotate1.localPosition.z, 3);
        Assert.Equal(358, lab.rotate1.localEulerAngles.z, 3);
        // 20 frames at -1 take off 4, giving 2 - 4 = -2, so the value can go below zero here; the
        // spindle follows to z = -0.2.
        Swipe("Mouse Y", -1, 20);
        Assert.Equal(-2, lab.baseValue, 3);
        Assert.Equal(-0.2f, lab.move.localPosition.z, 3);
        // 2300 frames at 0.2 would take -2 to 458, but the value ends between 454 and 454.2, so it
        // stops short. At that stop cutiao is cleared and the tip changes to the reading prompt.
        Swipe("Mouse Y", 1, 2300);
        Assert.InRange(lab.baseValue, 454, 454.2f);
        Assert.Equal(lab.baseValue / 10, lab.rotate1.localPosition.z, 3);
        Assert.False(lab.cutiao);
        Assert.Equal(Wrapped("读数，并填入输入框中并检查"), Tip(loop));
        // After release, 2.1 s is enough for CameraFinger to reach toMovePos's position, and
        // canMove is then false.
        StandInEngine.PointerUp(lab.rotate1.gameObject);
        StandInEngine.Run(2.1f);
        Assert.Equal(new Vector3(0, 2, -3), loop.transform.Find("CameraManager/CameraFinger").position);
        Assert.False(lab.canMove);

        // The first input is a wrong value. The second is the right value with four decimals and
        // gets its own message. Only 5.068, with three decimals, is accepted.
        foreach (var (typed, shown) in new[] { ("5.07", "读数错误，请仔细读数"), ("5.0680", "请保留3位小数"), ("5.068", "读数正确！") })
        {
            lab.InputValue.text = typed;
            lab.CheckEvents();
            Assert.Equal(shown, lab.CheckText.text);
        }
        Assert.True(Shown(lab.CheckObj));
        // The check panel hides itself again about a second after the last check.
        StandInEngine.Run(1.1f);
        Assert.False(Shown(lab.CheckObj));
        // Non-numeric input makes CheckEvents throw FormatException. The text then reads the
        // wrong-reading message rather than the correct message left by the last loop pass, so
        // that message is set before the parse.
        lab.InputValue.text = "abc";
        Assert.Throws<FormatException>(() => lab.CheckEvents());
        Assert.Equal("读数错误，请仔细读数", lab.CheckText.text);

        // ReSet puts the wire and thimble back and empties the input; leaving through menu 1 then
        // writes the prompt text into the input.
        lab.ReSet();
        Assert.Equal(new Vector3(-5, 0, 0), lab.TongSiObj.transform.localPosition);
        Assert.Equal(0, lab.rotate1.localPosition.z);
        Assert.Equal("", lab.InputValue.text);
        Menu(loop, 1);
        Assert.Equal("请输入答案/mm", lab.InputValue.text);
        NoErrors();
    }

    [Fact]
    public void A7_10_OscilloscopePowersOnDrawsBothTracesAndStepsTheFrequencyRatios()
    {
        var loop = Loop();
        var lab = Add<ar_wulishiyan_shiboqi>(loop);
        var display = Part(loop, "Display");
        // Eleven sprites named "0" to "9" and "." let digits() read the six-digit display by
        // joining sprite names.
        var sprites = Enumerable.Range(0, 11).Select(i => new Sprite { name = i < 10 ? i.ToString() : "." }).ToArray();
        for (int i = 0; i < 6; i++)
        {
            var digit = Go("Digit" + i, display.transform);
            digit.AddComponent<Image>();
            digit.AddComponent<shuzi>().allsprite = sprites;
        }
        lab.myCtr = Add<shuzictr>(display);
        lab.myCtr.ani = Go("Ani", display.transform);
        lab.DianYuan = Part(loop, "DianYuan");
        lab.Anniu = Part(loop, "Anniu");
        lab.linex = Part(loop, "LineX");
        lab.liney = Part(loop, "LineY");
        lab.sixlines = Enumerable.Range(0, 6).Select(i => Part(loop, "Figure" + i)).ToArray();
        lab.xianLan = Part(loop, "Cable");
        lab.ToCamPosMiddle = Part(loop, "CamMiddle");
        lab.ToCamPosMiddle.transform.position = new Vector3(1, 1, -2);
        lab.huadong = Part(loop, "HuaDong").transform;
        lab.GongnengFrame = Ui(loop, "GongNengBtn/Frame");
        lab.CamerAdd = Ui(loop, "CamerAdd");
        lab.hintpl = Ui(loop, "HintPanel");
        lab.bilv = Ui(loop, "BiLv");
        lab.bilvText = Text("Text", Ui(loop, "BiLv/Ratio").transform);
        lab.twohints = new[] { Ui(loop, "HintX"), Ui(loop, "HintY") };
        Begin(loop);
        Assert.False(Shown(lab.GongnengFrame) || Shown(lab.bilv));
        // Reads every Image under the display in hierarchy order, so Digit0 to Digit5 give a
        // string such as "050.00".
        Func<string> digits = () => string.Concat(display.GetComponentsInChildren<Image>().Select(d => d.sprite.name));

        // One Step after entering shows the function frame and the first hint while the display's
        // ani object stays hidden.
        Menu(loop, 3);
        StandInEngine.Step();
        Assert.True(Shown(lab.GongnengFrame) && Shown(lab.twohints[0]) && !Shown(lab.myCtr.ani));
        // Power-on shows 050.00 at once and tilts LineX to 355 degrees; it is back at 0 after 3.1
        // s, when ani appears.
        StandInEngine.Click(lab.DianYuan);
        Assert.Equal("050.00", digits());
        Assert.Equal(355, lab.linex.transform.localEulerAngles.z, 3);
        StandInEngine.Run(3.1f);
        Assert.Equal(0, lab.linex.transform.localEulerAngles.z, 3);
        Assert.True(Shown(lab.myCtr.ani));
        // Two seconds later ani has scaled to 5 and the Y trace with its hint replaces the X
        // trace.
        StandInEngine.Run(2);
        Assert.Equal(5, lab.myCtr.ani.transform.localScale.x, 3);
        Assert.True(Shown(lab.liney) && !Shown(lab.linex) && Shown(lab.twohints[1]));
        // After a further 3.1 s the ratio UI and camera button appear with the cable hidden; one
        // more second shows the cable and moves the camera to CamMiddle.
        StandInEngine.Run(3.1f);
        Assert.True(Shown(lab.bilv) && Shown(lab.hintpl) && Shown(lab.CamerAdd) && !Shown(lab.xianLan));
        Assert.Equal(Wrapped("依次点击调节频率按钮，调节CH2的频率，观察对应的李萨如图形"), Tip(loop));
        StandInEngine.Run(1);
        Assert.True(Shown(lab.xianLan));
        Assert.Equal(new Vector3(1, 1, -2), loop.transform.Find("CameraManager/CameraFinger").position);

        // For ratio a:b the display shows 50 × b / a. For example 2:3 gives 75, shown as "075.00",
        // and 3:2 gives 33.33. The seventh click wraps back to 1:1, and figure i % 6 is the only
        // one shown.
        var ratios = new[] { ("1:1", "050.00"), ("1:2", "100.00"), ("1:3", "150.00"), ("2:3", "075.00"), ("3:2", "033.33"), ("2:1", "025.00"), ("1:1", "050.00") };
        for (int i = 0; i < ratios.Length; i++)
        {
            StandInEngine.Click(lab.Anniu);
            Assert.Equal("CH1与CH2频率之比为" + ratios[i].Item1, lab.bilvText.text);
            Assert.Equal(ratios[i].Item2, digits());
            Assert.Equal(lab.sixlines.Select((f, n) => n == i % 6), lab.sixlines.Select(Shown));
        }

        // HuaDongGuiWei puts huadong at (0,-60,0).
        lab.HuaDongGuiWei();
        Assert.Equal(new Vector3(0, -60, 0), lab.huadong.localPosition);
        // After ResetFor the next click starts at 1:1 again, so the ratio step is reset along with
        // the hidden UI.
        lab.ResetFor();
        Assert.True(!Shown(lab.bilvText) && !Shown(lab.CamerAdd) && !Shown(lab.myCtr.ani) && Shown(lab.linex));
        Assert.True(lab.sixlines.All(f => !Shown(f)));
        StandInEngine.Click(lab.Anniu);
        Assert.Equal("CH1与CH2频率之比为1:1", lab.bilvText.text);
        Menu(loop, 1);
        Assert.False(Shown(lab.GongnengFrame) || Shown(lab.bilv) || Shown(lab.xianLan));

        // Power is switched on and the lab is left after 1 s. Ten more seconds show none of the
        // later UI, so leaving stops the timed steps.
        Menu(loop, 3);
        StandInEngine.Step();
        StandInEngine.Click(lab.DianYuan);
        StandInEngine.Run(1f);
        Menu(loop, 1);
        StandInEngine.Run(10f);
        Assert.False(Shown(lab.bilv) || Shown(lab.CamerAdd) || Shown(lab.xianLan));
        NoErrors();
    }

    [Fact]
    public void A7_11_ViscosityTimesThreeFallingBallsAndWorksOutTheResult()
    {
        // Fixes Unity's random sequence so the timer values the lab draws repeat from run to run.
        UnityEngine.Random.InitState(7);
        var loop = Loop();
        var lab = Add<ar_wulishiyan_yetilianzhixishu>(loop);
        // Two trigger gates at y = 3 and y = -1. Gate 0's "A/B" child is shown while a falling
        // ball is between the gates.
        lab.shanObj = new[] { 3f, -1f }.Select((y, i) =>
        {
            var gate = Trigger(Part(loop, "Gate" + i));
            gate.transform.localPosition = new Vector3(0, y, 0);
            gate.GetComponent<BoxCollider>().size = new Vector3(2, 0.2f, 2);
            At(gate, "A/B/Flash").AddComponent<MeshRenderer>();
            return gate;
        }).ToArray();
        // Three balls on the tray at x = 4, 5 and 6, each with a NieZi child, a collider and a
        // rigidbody.
        lab.xiaoGangQiu = Enumerable.Range(0, 3).Select(i =>
        {
            var ball = Go("gangqiu", Part(loop, "Tray").transform);
            ball.transform.localPosition = new Vector3(4 + i, -3, 0);
            Go("NieZi", ball.transform);
            ball.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
            ball.AddComponent<Rigidbody>();
            return ball;
        }).ToArray();
        // Balls are released on dropobj at (0,6,0). The three dropDownOverPos points are where
        // balls end: ball 2 is asserted at the third, and a fourth drop puts ball 0 at the first.
        var drop = Trigger(Part(loop, "dropobj"));
        drop.transform.localPosition = new Vector3(0, 6, 0);
        Part(loop, "dropDownStartPos").transform.localPosition = new Vector3(0, 5, 0);
        Part(loop, "dropDownOverPos").transform.localPosition = new Vector3(0, -3, 0);
        Part(loop, "dropDownOverPos2").transform.localPosition = new Vector3(0.3f, -3, 0);
        Part(loop, "dropDownOverPos3").transform.localPosition = new Vector3(-0.3f, -3, 0);
        lab.TimeText = Mesh(Part(loop, "Timer"), "Text");
        lab.gongnengList = Ui(loop, "GongNengBtn/List");
        lab.jisuantext = Text("Label", lab.gongnengList.transform);
        lab.JiSuanChuangKou = Ui(loop, "Window");
        lab.allText = Enumerable.Range(0, 6).Select(i => Text("Value" + i, lab.JiSuanChuangKou.transform)).ToArray();
        lab.gongShiAni = new[] { Go("Formula", lab.JiSuanChuangKou.transform) };
        lab.input = Text("Input", lab.JiSuanChuangKou.transform);
        lab.CheckObj = Ui(loop, "Check");
        lab.CheckData = Text("Text", lab.CheckObj.transform);
        Begin(loop);

        Menu(loop, 3);
        StandInEngine.Step();
        Assert.True(Shown(lab.gongnengList) && !Shown(lab.JiSuanChuangKou));
        var ball = lab.xiaoGangQiu[0];
        var home = ball.transform.position;
        // A ball released away from the drop trigger goes back to its tray position.
        HoldAt(ball, new Vector3(3, 3, 0));
        Assert.Equal(home, ball.transform.position);

        var flash = lab.shanObj[0].transform.Find("A/B").gameObject;
        var times = new float[3];
        // Each ball is timed by reading the timer text after the first three characters with the
        // trailing 's' trimmed. Start reads 10 to 10.99 at 1.6 s; 2 s later the difference is
        // 39.01 to 40.99, so the shown time runs about 20 times faster than run time.
        for (int i = 0; i < 3; i++)
        {
            HoldAt(lab.xiaoGangQiu[i], drop.transform.position);
            StandInEngine.Run(1.6f);
            Assert.True(Shown(flash));
            var start = float.Parse(lab.TimeText.text.Substring(3).TrimEnd('s'));
            Assert.InRange(start, 10, 10.99f);
            StandInEngine.Run(2);
            Assert.False(Shown(flash));
            times[i] = float.Parse(lab.TimeText.text.Substring(3).TrimEnd('s')) - start;
            Assert.InRange(times[i], 39.01f, 40.99f);
            // Each measured time goes into allText[i] with two decimals.
            Assert.Equal(times[i].ToString("f2"), lab.allText[i].text);
            Assert.True(Shown(lab.JiSuanChuangKou));
        }
        Assert.Equal(new Vector3(-0.3f, -3, 0), lab.xiaoGangQiu[2].transform.localPosition);
        // allText[3] holds the average, allText[4] the average × 0.01665 and allText[5] that value
        // - 0.6. For an average of 40 that gives 0.666 and 0.066.
        var average = (times[0] + times[1] + times[2]) / 3;
        Assert.Equal(average, float.Parse(lab.allText[3].text), 1);
        Assert.True(Shown(lab.gongShiAni[0]));
        Assert.Equal(average * 0.01665f, float.Parse(lab.allText[4].text), 2);
        Assert.Equal(average * 0.01665f - 0.6f, float.Parse(lab.allText[5].text), 2);

        // The accepted answer is the product in allText[4] written with three decimals.
        foreach (var (typed, shown) in new[] { ((average * 0.01665f).ToString("0.000"), "输入正确"), ("1", "输入错误") })
        {
            lab.input.text = typed;
            lab.Check();
            Assert.Equal(shown, lab.CheckData.text);
        }
        Assert.True(Shown(lab.CheckObj));
        StandInEngine.Run(0.6f);
        Assert.False(Shown(lab.CheckObj));
        // An empty input leaves the check panel hidden.
        lab.input.text = "";
        lab.Check();
        Assert.False(Shown(lab.CheckObj));
        // A fourth drop after all three timings still runs and ends at the first end position.
        HoldAt(lab.xiaoGangQiu[0], drop.transform.position);
        StandInEngine.Run(3.6f);
        Assert.Equal(new Vector3(0, -3, 0), lab.xiaoGangQiu[0].transform.localPosition);

        // Reset puts the ball home, clears every result text and sets indexJiShu back to 0.
        lab.CloseJiSuanChuangKou();
        Assert.Equal("打开数据", lab.jisuantext.text);
        lab.Reset();
        Assert.Equal(home, ball.transform.position);
        Assert.True(lab.allText.All(t => t.text == ""));
        Assert.Equal(0, lab.indexJiShu);
        NoErrors();
    }

    [Fact]
    public void A7_12_CaliperTakesTheCoinClosesTheJawAndChecksTheReading()
    {
        var loop = Loop();
        Add<DraSingleFingerLRUD>(loop);
        var lab = Add<ar_wulishiyan_youbiaokachi>(loop);
        lab.coin = Part(loop, "Coin");
        lab.coin.transform.localPosition = new Vector3(3, -2, 0);
        lab.coin.AddComponent<BoxCollider>();
        lab.coin.AddComponent<Rigidbody>();
        var hit = Trigger(Part(loop, "hitpos"));
        hit.transform.localPosition = new Vector3(0, 1, 0);
        lab.huadongkuai = Part(loop, "Jaw");
        lab.huadongkuai.transform.localPosition = new Vector3(-3, 0, 0);
        lab.topos = Part(loop, "CameraTo");
        lab.topos.transform.position = new Vector3(0, 1, -4);
        lab.suoDingAni = Part(loop, "Lock").AddComponent<Animator>();
        lab.gongNengBtn = Ui(loop, "GongNengBtn/Frame");
        lab.input = Text("Input", lab.gongNengBtn.transform);
        lab.Result = Ui(loop, "Result");
        lab.resultText = Text("Text", lab.Result.transform);
        Begin(loop);

        Menu(loop, 3);
        Assert.True(Shown(lab.gongNengBtn));
        // Before the coin is placed, a horizontal swipe leaves the jaw at x = -3.
        Swipe("Mouse X", -1, 5);
        Assert.Equal(-3, lab.huadongkuai.transform.localPosition.x);

        // The coin, released 0.3 to the right of hitpos, snaps onto hitpos; a later drag does not
        // move it off.
        HoldAt(lab.coin, hit.transform.position + Vector3.right * 0.3f);
        Assert.Equal(hit.transform.position, lab.coin.transform.position);
        Assert.Equal(Wrapped("左右滑动游标，测量硬币"), Tip(loop));
        DragTo(lab.coin, Vector3.zero);
        Assert.Equal(hit.transform.position, lab.coin.transform.position);

        // With the jaw pressed, 4 frames at +1 bring it to -0.2. Twenty frames at -1 end at 0.5,
        // where the lock animator enters "suoding", and further swipes leave it there.
        StandInEngine.PointerDown(lab.huadongkuai);
        Swipe("Mouse X", 1, 4);
        Assert.Equal(-0.2f, lab.huadongkuai.transform.localPosition.x, 4);
        Swipe("Mouse X", -1, 20);
        Assert.Equal(0.5f, lab.huadongkuai.transform.localPosition.x, 4);
        Assert.True(lab.suoDingAni.GetCurrentAnimatorStateInfo(0).IsName("suoding"));
        Assert.Equal(Wrapped("读取游标卡尺的读数，将数据填入输入框并检查。"), Tip(loop));
        Swipe("Mouse X", 1, 4);
        Assert.Equal(0.5f, lab.huadongkuai.transform.localPosition.x, 4);
        StandInEngine.PointerUp(lab.huadongkuai);
        // After release, 2.1 s moves CameraFinger to topos and narrows the camera's field of view
        // from the 40 Loop sets to 10.
        StandInEngine.Run(2.1f);
        Assert.Equal(new Vector3(0, 1, -4), loop.transform.Find("CameraManager/CameraFinger").position);
        Assert.Equal(10, Fov(loop), 1);

        // 25.04 and 25.02 are accepted while 25.03 between them is not. "abc" gives the wrong
        // message without throwing.
        foreach (var (typed, shown) in new[] { ("25.03", "读数错误"), ("abc", "读数错误"), ("25.04", "读数正确"), ("25.02", "读数正确") })
        {
            lab.input.text = typed;
            lab.CheckResult();
            Assert.Equal(shown, lab.resultText.text);
        }
        Assert.True(Shown(lab.Result));
        StandInEngine.Run(0.6f);
        Assert.False(Shown(lab.Result));

        // Leaving through menu 1 restores the coin, the jaw, the input prompt and the lock's
        // "none" state.
        Menu(loop, 1);
        Assert.Equal(new Vector3(3, -2, 0), lab.coin.transform.localPosition);
        Assert.Equal(-3, lab.huadongkuai.transform.localPosition.x);
        Assert.Equal("请输入答案/g", lab.input.text);
        Assert.True(lab.suoDingAni.GetCurrentAnimatorStateInfo(0).IsName("none"));
        NoErrors();
    }
}
