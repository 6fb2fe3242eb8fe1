/*
 * Plays several hands-on lab lessons through a simulated engine and checks each one's visible
 * state. Each test builds a lesson with Lesson(), clears the component's static m_Instance, adds
 * the objects the component is given or looks up, activates the lesson and steps once. It then
 * opens the hands-on page with menu button 3 and drives the lesson with clicks, drags, swipes and
 * pinches, asserting on meters, hints, transforms, camera moves and data-check marks. Most tests
 * end by leaving through another menu button or a back button and checking which state was reset
 * and which was kept.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area6LabTests : Area6Scene
{
    /// <summary>
    /// Multimeter lesson builder. Balls 0-5 are wired to Xian7 entries 0, 1, 2, 3, 5 and 6 in that
    /// order. Ball 4 is flagged special and also gets Xian7[4] as a second wire, plus three wires
    /// in qitahongxian. topos is where the camera rig should end up after the first pair is
    /// connected.
    /// </summary>
    static ar_wanyongbiao Multimeter(out GameObject loop)
    {
        // The tests later expect the AudioSource at SoundManager/B(3) to be playing once the page
        // opens.
        loop = Lesson("B(3)");
        // Clears the static m_Instance field before the component is added, so nothing left by
        // another test is reused.
        SetStatic(typeof(ar_wanyongbiao), "m_Instance", null);
        var t = ModelDo(loop).transform;
        loop.AddComponent<DraSingleFingerLRUD>();
        var c = loop.AddComponent<ar_wanyongbiao>();
        c.DongSHouShiShiList = Go("List", t, false);
        c.huaKuaiObj = Go("HuaKuai", t);
        c.huaKuaiText = Go("HuaKuaiText", t, false).AddComponent<TextMesh>();
        c.Xian7 = Gos(t, "Xian", 7);
        c.AllHint6 = Gos(t, "Hint", 6);
        var lines = new[] { 0, 1, 2, 3, 5, 6 };
        c.allXianDianji = Enumerable.Range(0, 6).Select(i =>
        {
            var ball = Button("Ball" + i, t).gameObject.AddComponent<ar_xianlandianji>();
            ball.xianlan = c.Xian7[lines[i]];
            return ball;
        }).ToArray();
        c.allXianDianji[4].isSpacisel = true;
        c.allXianDianji[4].xianlan2 = c.Xian7[4];
        c.allXianDianji[4].qitahongxian = new[] { c.Xian7[0], c.Xian7[2], c.Xian7[3] };
        c.field = Text("Field", t);
        c.resultText = Text("Text", Go("Result", t, false).transform);
        c.zhizhen = Go("ZhiZhen", t).transform;
        c.topos = Go("ToPos", t).transform;
        c.topos.position = new Vector3(0, 1, -2);
        loop.SetActive(true);
        StandInEngine.Step();
        return c;
    }

    /// <summary>
    /// Gives the needle angle as signed degrees. DeltaAngle folds the local z in 0-360 into
    /// -180..180, so a z of 315 reads -45.
    /// </summary>
    static float Needle(ar_wanyongbiao c) { return Mathf.DeltaAngle(0, c.zhizhen.localEulerAngles.z); }

    /// <summary>
    /// Types a reading, runs CheckMark directly and asserts that the result panel is open with the
    /// expected verdict text.
    /// </summary>
    static void Check(ar_wanyongbiao c, string typed, string shown)
    {
        c.field.text = typed;
        c.CheckMark();
        Assert.True(c.resultText.transform.parent.gameObject.activeSelf);
        Assert.Equal(shown, c.resultText.text);
    }

    [Fact]
    public void A6_12_SlideTheRheostatWireTheLeadsAndReadTheVoltage()
    {
        var c = Multimeter(out var loop);
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        // Opening the page shows the model, the list and the slider label, and starts this
        // lesson's sound. The field shows its placeholder, the label shows 50Ω, and the needle
        // rests at -45.
        Assert.True(ModelDo(loop).activeSelf && c.DongSHouShiShiList.activeSelf && c.huaKuaiText.gameObject.activeSelf);
        Assert.True(loop.transform.Find("SoundManager/B(3)").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { "请输入", "50Ω" }, new[] { c.field.text, c.huaKuaiText.text });
        Assert.Equal(-45f, Needle(c), 3);
        Assert.Contains("首先调节滑动变阻器", Tip(loop));

        // Slider mapping, read from these swipes at 0.025 per step: resistance = 100 * (x + 0.3)
        // Ω, with x held between -0.3 and 0.2. 4 steps right take x from 0.2 to 0.1 (40Ω). 30 more
        // stop at -0.3 (0Ω). 12 steps left reach 0 (30Ω). 20 more stop at 0.2 (50Ω).
        StandInEngine.PointerDown(c.huaKuaiObj);
        Swipe(1, 0, 4);
        Assert.Equal(0.1f, c.huaKuaiObj.transform.localPosition.x, 4);
        Assert.Equal("40Ω", c.huaKuaiText.text);
        Swipe(1, 0, 30);
        Assert.Equal(new[] { -0.3f, 0f }, new[] { c.huaKuaiObj.transform.localPosition.x, float.Parse(c.huaKuaiText.text.TrimEnd('Ω')) });
        Swipe(-1, 0, 12);
        Assert.Equal("30Ω", c.huaKuaiText.text);
        Swipe(-1, 0, 20);
        Assert.Equal("50Ω", c.huaKuaiText.text);
        StandInEngine.PointerUp(c.huaKuaiObj);
        // Releasing the slider ends that step: hints 0, 2, 3 and 4 light and the tip moves on.
        Assert.Equal(new[] { true, false, true, true, true, false }, c.AllHint6.Select(h => h.activeSelf).ToArray());
        Assert.Contains("选择万用表的正级", Tip(loop));

        // Order matters. Ball 1 pressed first does nothing. Ball 0 connects its wire and moves the
        // hints to 1 and 5. Ball 1 then completes the pair, clears all hints and swings the needle
        // to +45.
        StandInEngine.Click(c.allXianDianji[1].gameObject);
        Assert.False(c.Xian7[1].activeSelf);
        StandInEngine.Click(c.allXianDianji[0].gameObject);
        Assert.True(c.Xian7[0].activeSelf);
        Assert.Equal(new[] { false, true, false, false, false, true }, c.AllHint6.Select(h => h.activeSelf).ToArray());
        StandInEngine.Click(c.allXianDianji[1].gameObject);
        Assert.True(c.Xian7[1].activeSelf && Off(c.AllHint6));
        Assert.Equal(45f, Needle(c), 2);
        // 0.6 s later the camera rig has reached topos.
        StandInEngine.Run(0.6f);
        Assert.True(Vector3.Distance(c.topos.position, CameraRig(loop).position) < 1e-3f);
        // 15 and 15.7 both count as correct and 14 does not. The result panel closes on its own
        // within 1.1 s.
        Check(c, "15", "读数正确");
        Check(c, "15.7", "读数正确");
        StandInEngine.Run(1.1f);
        Assert.False(c.resultText.transform.parent.gameObject.activeSelf);
        Check(c, "14", "读数错误");

        // Pressing the slider again takes every wire down, so wiring starts over after each
        // adjustment. 8 steps right from x 0.2 give x 0, which is 30Ω.
        StandInEngine.PointerDown(c.huaKuaiObj);
        Assert.True(Off(c.Xian7));
        Swipe(1, 0, 8);
        StandInEngine.PointerUp(c.huaKuaiObj);
        Assert.Equal("30Ω", c.huaKuaiText.text);
        // Ball 3 makes ball 4 clickable. Ball 3 then ball 5 connects wires 3 and 6. At 30Ω the
        // needle reads 6*3*30*124/1270 - 45, about 7.7.
        StandInEngine.Click(c.allXianDianji[3].gameObject);
        Assert.True(c.allXianDianji[4].canClick);
        StandInEngine.Click(c.allXianDianji[5].gameObject);
        Assert.True(c.Xian7[3].activeSelf && c.Xian7[6].activeSelf);
        Assert.Equal(6 * 3 * 30 * 124 / 1270f - 45, Needle(c), 2);

        // leads across the pair with no voltage: the correct reading 0 counts
        StandInEngine.PointerDown(c.huaKuaiObj);
        StandInEngine.PointerUp(c.huaKuaiObj);
        // Ball 4 pressed after ball 3 connects its second wire Xian7[4] alongside Xian7[3].
        StandInEngine.Click(c.allXianDianji[3].gameObject);
        StandInEngine.Click(c.allXianDianji[4].gameObject);
        Assert.True(c.Xian7[3].activeSelf && c.Xian7[4].activeSelf);
        Check(c, "0", "读数正确");
        NoErrors();
    }

    [Fact]
    public void A6_12_TheShownFiftyOhmsCountsWithoutDraggingAndBadReadingsAreWrong()
    {
        var c = Multimeter(out var loop);
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        // A press and release with no drag is enough to end the slider step at the 50Ω already
        // shown.
        StandInEngine.PointerDown(c.huaKuaiObj);
        StandInEngine.PointerUp(c.huaKuaiObj);
        // Ball 4 pressed first uses its own wire Xian7[5], not its second wire Xian7[4].
        StandInEngine.Click(c.allXianDianji[4].gameObject);
        Assert.True(c.Xian7[5].activeSelf && !c.Xian7[4].activeSelf);
        StandInEngine.Click(c.allXianDianji[5].gameObject);
        // At 50Ω the expected angle is 6*3*50*24/1270 - 45, about -28. 2.83 is accepted; text and
        // an empty field are not.
        Assert.Equal(6 * 3 * 50 * 24 / 1270f - 45, Needle(c), 2);
        Check(c, "2.83", "读数正确");
        Check(c, "abc", "读数错误");
        Check(c, "", "读数错误");

        // Leaving through menu 1 hides the model and list and leaves the slider at x 0. Coming
        // back takes every wire down, resets the field, shows 50Ω and puts the slider back at x
        // 0.2.
        StandInEngine.Click(MenuButton(loop, 1));
        Assert.False(ModelDo(loop).activeSelf || c.DongSHouShiShiList.activeSelf);
        Assert.Equal(0f, c.huaKuaiObj.transform.localPosition.x);
        StandInEngine.Click(MenuButton(loop, 3));
        Assert.True(Off(c.Xian7) && c.DongSHouShiShiList.activeSelf);
        Assert.Equal(new[] { "请输入", "50Ω" }, new[] { c.field.text, c.huaKuaiText.text });
        Assert.Equal(0.2f, c.huaKuaiObj.transform.localPosition.x);
        NoErrors();
    }

    [Fact]
    public void A6_13_PlaceTheLensPanToARingAndShowTheReading()
    {
        // Lens lesson: the lens must be dragged onto EndPosition. A drop 0.6 from home, 1.4 short
        // of EndPosition, stays where it lands, while a drop 0.5 above EndPosition snaps onto it.
        var loop = Lesson();
        SetStatic(typeof(ar_wlsy_dushuxianweijing_2018425), "m_Instance", null);
        loop.AddComponent<DraSingleFingerLRUD>();
        loop.AddComponent<DraTwoFingerZoom>();
        var ctr = loop.transform.Find("UIManager/UI/CanvasMenuCtr").gameObject;
        var panel = At(ctr, "GongNengBtn/NiuDunHuanMaskBgImage");
        Button("Button", At(ctr, "GongNengBtn/Back").transform);
        Button("ShowObjResult", At(ctr, "GongNengBtn/Button").transform);
        var t = ModelDo(loop).transform;
        var lens = Go("NiuDunHuanYi", t);
        lens.AddComponent<BoxCollider>();
        var end = Go("EndPosition", t);
        var c = loop.AddComponent<ar_wlsy_dushuxianweijing_2018425>();
        c.mUiObj = ctr;
        c.m_DataPanelUI = DataPanel(ctr, 11);
        c.mainAnimator = Ani(Go("Model", t), 3, "Base", "MainAnimator");
        c.m_MainNiuDunHuan = Img("Rings", panel.transform);
        // The pivot step per swipe step: the swipes below move the ring pivot by exactly 0.005 per
        // step.
        c.m_NiuDunHuanFuDu = 0.005f;
        c.ruler = Go("Ruler", t);
        c.xuanNiu = Go("XuanNiu", t);
        c.showObjResultCamera = Go("ResultCamera", t, false);
        c.mainCamera = Go("MainCamera", t);
        loop.SetActive(true);
        StandInEngine.Step();
        // Positions are set after the first step, relative to the main camera: the lens 5 units
        // ahead and EndPosition 2 units to its right. home keeps the lens start for the Back
        // check.
        var cam = Camera.main.transform;
        lens.transform.position = cam.position + cam.forward * 5;
        end.transform.position = lens.transform.position + cam.right * 2;
        var home = lens.transform.position;
        var result = ctr.transform.Find("GongNengBtn/Button/ShowObjResult").gameObject;
        var back = ctr.transform.Find("GongNengBtn/Back").gameObject;
        Assert.Equal("读数显微镜", loop.transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/TitleText").GetComponent<Text>().text);
        Assert.False(ctr.transform.Find("GongNengBtn").gameObject.activeSelf);

        // Menu 3 shows the model and the function buttons with result and back hidden, and turns
        // on the Lab background.
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(ModelDo(loop).activeSelf && ctr.transform.Find("GongNengBtn").gameObject.activeSelf && !result.activeSelf && !back.activeSelf);
        Assert.Contains("按住凸透镜模型移动到试验台位置", Tip(loop));
        Assert.True(loop.transform.Find("BGManager/Lab").gameObject.activeSelf);
        DragOnto(lens, lens.transform.position + cam.right * 0.6f);
        StandInEngine.Run(0.3f);
        Assert.True(Vector3.Distance(home + cam.right * 0.6f, lens.transform.position) < 1e-3f);
        Assert.Same(t, lens.transform.parent);
        Assert.False(In(c.mainAnimator, "MainAnimator"));
        // Snapping onto EndPosition starts MainAnimator, shows back, turns off the lens collider
        // and hides the tip.
        DragOnto(lens, end.transform.position + cam.up * 0.5f);
        StandInEngine.Run(0.3f);
        Assert.True(Vector3.Distance(end.transform.position, lens.transform.position) < 1e-3f);
        Assert.True(In(c.mainAnimator, "MainAnimator") && back.activeSelf && !lens.GetComponent<BoxCollider>().enabled);
        Assert.False(loop.transform.Find("TipManager/Tip").gameObject.activeSelf);

        // Pivot trace at 0.005 per step, starting from 0.82 - 64*0.005 = 0.5. 64 steps left give
        // 0.82 and show the result button. 10 steps right give 0.77 and hide it. 119 more give
        // 0.77 - 0.595 = 0.175 and show it again.
        Swipe(-1, 0, 64);
        Assert.Equal(0.82f, c.m_MainNiuDunHuan.rectTransform.pivot.x, 3);
        Assert.True(result.activeSelf);
        Assert.Equal(-0.16f, c.ruler.transform.localPosition.z, 4);
        Assert.Equal(71.6f, c.xuanNiu.transform.localEulerAngles.z, 2);
        Swipe(1, 0, 10);
        Assert.False(result.activeSelf);
        Swipe(1, 0, 119);
        Assert.Equal(0.175f, c.m_MainNiuDunHuan.rectTransform.pivot.x, 3);
        Assert.True(result.activeSelf);
        Assert.Equal(206f, c.xuanNiu.transform.localEulerAngles.z, 2);
        // Pinching out scales the ring to 1.6. A long pinch in ends at scale 1, not below it.
        Pinch(100, 10, 6);
        Assert.Equal(1.6f, c.m_MainNiuDunHuan.rectTransform.localScale.x, 3);
        Pinch(160, -3, 40);
        Assert.Equal(1f, c.m_MainNiuDunHuan.rectTransform.localScale.x);

        // ShowObjResult hides itself and the ring panel, switches to the result camera and
        // disables the main animator.
        StandInEngine.Click(result);
        Assert.True(!result.activeSelf && !panel.activeSelf && c.showObjResultCamera.activeSelf && !c.mainCamera.activeSelf);
        Assert.False(c.mainAnimator.enabled);
        // In the grade string, each cell gets R (right), W (wrong) or - (unmarked). 22.82 against
        // 22.821 counts as wrong, and an empty second cell gets no mark.
        StandInEngine.Click(ctr.transform.Find("GongNengBtn/Button/ShowData").gameObject);
        Assert.True(ctr.transform.Find("GongNengBtn/ShowData").gameObject.activeSelf);
        Assert.Equal("RRRRRRRRRRR", Grade(ctr, "22.821", "27.448", "4.627", "21.409", "20.465", "21.865", "28.336", "6.471", "41.874", "20.465", "868.191"));
        Assert.Equal("W-RRRRRRRRR", Grade(ctr, "22.82", ""));

        // Back undoes the result view: cameras swap back, the collider and panel return, and the
        // lens goes back to its starting point under the model.
        StandInEngine.Click(back.transform.Find("Button").gameObject);
        Assert.True(!back.activeSelf && !c.showObjResultCamera.activeSelf && c.mainCamera.activeSelf && lens.GetComponent<BoxCollider>().enabled && panel.activeSelf);
        Assert.Same(t, lens.transform.parent);
        Assert.True(Vector3.Distance(home, lens.transform.position) < 1e-3f);
        NoErrors();
    }

    static TextMesh Mesh(string name, Transform parent) { return Go(name, parent).AddComponent<TextMesh>(); }

    [Fact]
    public void A6_14_SwitchOnStepTheSupplyAndReadTheDiodeCurve()
    {
        // Clears MessageCenter's static _msgInstance as well as the lesson's m_Instance.
        SetStatic(typeof(MessageCenter), "_msgInstance", null);
        var loop = Lesson();
        SetStatic(typeof(ar_wlsy_erjiguan_2018424), "m_Instance", null);
        var t = ModelDo(loop).transform;
        var toggle = Go("Toggle", t);
        var switchAni = Ani(toggle, 1, "Open", "Close");
        toggle.AddComponent<BoxCollider>();
        foreach (var n in new[] { "Monitor1", "Monitor2" }) { var m = Go(n, t); Mesh("Text", m.transform); Mesh("TextBig", m.transform); }
        var supply = Go("Ammeter", t);
        supply.AddComponent<BoxCollider>();
        foreach (var n in new[] { "Btn1", "Btn2" }) Go(n, supply.transform).AddComponent<BoxCollider>();
        foreach (var n in new[] { "Text1", "Text2", "Text3", "TextBig" }) Mesh(n, supply.transform);
        var ui = At(loop, "UIManager/UI/CanvasMenuCtr/GongNengBtn");
        // 14 cells each for the Zheng and Fu tables, 28 in all, matching the answers array below.
        Cells(At(ui, "DataPanel/Zheng/Inout"), 14, "Text/Text");
        Cells(At(ui, "DataPanel/Fu/Inout"), 14, "Text/Text");
        foreach (var n in new[] { "ShowData", "ZhengFuBtn" }) Text("Text", Button(n, At(ui, "Button").transform).transform);
        foreach (var n in new[] { "CheckData", "Ctrl" }) Button(n, At(ui, "Button").transform);
        Button("Button", At(ui, "Back").transform);
        var c = loop.AddComponent<ar_wlsy_erjiguan_2018424>();
        c.mZhengLine = Go("ZhengLine", t);
        c.mFanLine = Go("FanLine", t);
        loop.SetActive(true);
        StandInEngine.Step();
        // Meter reads a monitor's Text mesh. Tap clicks and then waits 1.05 s; quick clicks
        // without that wait count only once.
        string Meter(string n) { return t.Find(n + "/Text").GetComponent<TextMesh>().text; }
        void Tap(GameObject g) { StandInEngine.Click(g); StandInEngine.Run(1.05f); }
        var bias = ui.transform.Find("Button/ZhengFuBtn");

        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(ModelDo(loop).activeSelf && ui.activeSelf && !ui.transform.Find("DataPanel").gameObject.activeSelf);
        Assert.Contains("点击“开关”模型", Tip(loop));
        // Before the switch opens, the supply collider is off, so supply taps cannot step the
        // voltage.
        Assert.True(In(switchAni, "Close") && !supply.GetComponent<BoxCollider>().enabled);
        Assert.Equal(new[] { "0.00mA", "0.00V", "电源调整第0次" }, new[] { Meter("Monitor1"), Meter("Monitor2"), supply.transform.Find("TextBig").GetComponent<TextMesh>().text });
        // Forward steps (voltage / current): 0.10/0.00, 0.40/0.00, 0.60/1.20, 0.65/3.80,
        // 0.70/11.20, 0.71/14.60, 0.72/18.10, the same values as the answers table. TextBig counts
        // the steps.
        Tap(toggle);
        Assert.True(In(switchAni, "Open") && supply.GetComponent<BoxCollider>().enabled);
        Tap(supply);
        Assert.Equal(new[] { "0.00mA", "0.10V" }, new[] { Meter("Monitor1"), Meter("Monitor2") });
        // Two clicks with no wait between them advance one step only (0.40V). After waiting, the
        // next tap is step 3 at 0.60V.
        StandInEngine.Click(supply);
        StandInEngine.Click(supply);
        Assert.Equal("0.40V", Meter("Monitor2"));
        StandInEngine.Run(1.05f);
        Tap(supply);
        Assert.Equal(new[] { "1.20mA", "0.60V", "电源调整第3次" }, new[] { Meter("Monitor1"), Meter("Monitor2"), supply.transform.Find("TextBig").GetComponent<TextMesh>().text });
        for (int i = 0; i < 4; i++) Tap(supply);
        Assert.Equal(new[] { "18.10mA", "0.72V", "电源调整第7次" }, new[] { Meter("Monitor1"), Meter("Monitor2"), supply.transform.Find("TextBig").GetComponent<TextMesh>().text });
        Assert.False(supply.transform.Find("Text3").gameObject.activeSelf);
        // A further press after step 7 shows Text3, which hides again within about 2 s.
        StandInEngine.Click(supply);
        Assert.True(supply.transform.Find("Text3").gameObject.activeSelf);
        StandInEngine.Run(2.05f);
        Assert.False(supply.transform.Find("Text3").gameObject.activeSelf);

        // Switching to reverse voltage relabels the button, swaps the lines, closes the switch and
        // zeroes the meters. Reverse steps go 0, -5, -10 V with currents 0.000, 0.001, 0.001 mA.
        StandInEngine.Click(bias.gameObject);
        Assert.Equal("当前电压：反向电压", bias.Find("Text").GetComponent<Text>().text);
        Assert.True(!c.mZhengLine.activeSelf && c.mFanLine.activeSelf && In(switchAni, "Close"));
        Assert.Equal(new[] { "0.00mA", "0.00V" }, new[] { Meter("Monitor1"), Meter("Monitor2") });
        Tap(toggle);
        for (int i = 0; i < 3; i++) Tap(supply);
        Assert.Equal(new[] { "0.001mA", "-10V" }, new[] { Meter("Monitor1"), Meter("Monitor2") });

        // ShowData opens the table and relabels its button. cells lists the 14 forward cells, then
        // the 14 reverse cells.
        var show = ui.transform.Find("Button/ShowData");
        StandInEngine.Click(show.gameObject);
        Assert.True(ui.transform.Find("DataPanel").gameObject.activeSelf);
        Assert.Equal("关闭数据记录表", show.Find("Text").GetComponent<Text>().text);
        var answers = new[] { "0.10", "0.40", "0.60", "0.65", "0.70", "0.71", "0.72", "0.00", "0.00", "1.20", "3.80", "11.20", "14.60", "18.10",
            "0", "-5", "-10", "-15", "-20", "-25", "-30", "0.000", "0.001", "0.001", "0.002", "0.003", "0.004", "0.005" };
        // Two answers are changed. 1.2 in place of 1.20 is marked wrong, so the format has to
        // match, and an empty cell gets no mark.
        answers[9] = "1.2";
        answers[20] = "";
        var cells = ui.transform.Find("DataPanel/Zheng/Inout").Cast<Transform>().Concat(ui.transform.Find("DataPanel/Fu/Inout").Cast<Transform>()).ToArray();
        for (int i = 0; i < 28; i++) cells[i].Find("Text/Text").GetComponent<Text>().text = answers[i];
        StandInEngine.Click(ui.transform.Find("Button/CheckData").gameObject);
        var marks = new string(cells.Select(x => x.Find("Right").gameObject.activeSelf ? 'R' : x.Find("Wrong").gameObject.activeSelf ? 'W' : '-').ToArray());
        Assert.Equal("RRRRRRRRRWRRRRRRRRRR-RRRRRRR", marks);
        // Ctrl empties every cell, clears the marks and resets the step counter to 0.
        StandInEngine.Click(ui.transform.Find("Button/Ctrl").gameObject);
        Assert.True(cells.All(x => string.IsNullOrEmpty(x.Find("Text/Text").GetComponent<Text>().text) && !x.Find("Right").gameObject.activeSelf));
        Assert.Equal("电源调整第0次", supply.transform.Find("TextBig").GetComponent<TextMesh>().text);

        // Leaving and coming back keeps reverse mode, and the first reverse step reads 0.000mA and
        // 0V.
        StandInEngine.Click(MenuButton(loop, 1));
        Assert.False(ui.activeSelf || ModelDo(loop).activeSelf);
        StandInEngine.Click(MenuButton(loop, 3));
        Assert.Equal("当前电压：反向电压", bias.Find("Text").GetComponent<Text>().text);
        Assert.True(!c.mZhengLine.activeSelf && c.mFanLine.activeSelf);
        StandInEngine.Run(1.05f);
        Tap(toggle);
        Tap(supply);
        Assert.Equal(new[] { "0.000mA", "0V" }, new[] { Meter("Monitor1"), Meter("Monitor2") });
        StandInEngine.Click(ui.transform.Find("Back/Button").gameObject);
        Assert.False(ui.transform.Find("Back").gameObject.activeSelf);
        // NoErrors is passed the inactive-Toggle message, the one log line this flow is expected
        // to produce.
        NoErrors("game object 'Toggle' is inactive");
    }

    [Fact]
    public void A6_15_PlaceThePrismTurnTheEyepieceToMinimumDeviationAndCheck()
    {
        var loop = Lesson();
        SetStatic(typeof(ar_wlsy_fenguangji_2018424), "m_Instance", null);
        var t = ModelDo(loop).transform;
        var ui = At(loop, "UIManager/UI/CanvasMenuCtr/GongNengBtn");
        var c = loop.AddComponent<ar_wlsy_fenguangji_2018424>();
        // SanLengJing is the piece dragged to EndPosition. MuJing is turned by swiping while it is
        // pressed.
        c.trigonometric = Go("SanLengJing", t);
        c.trigonometric.AddComponent<BoxCollider>();
        c.endPosition = Go("EndPosition", t);
        c.upObj = Go("MuJing", t);
        c.windowUI = Go("Window", ui.transform);
        c.dataUI = Go("DataPanel", ui.transform);
        foreach (var n in new[] { "Data (1)", "Data (2)", "Data (3)" }) At(c.dataUI, "ShowWindow/Data/" + n);
        Go("Right", At(c.dataUI, "ShowWindow/Data/Data (1)").transform);
        Go("Wrong", At(c.dataUI, "ShowWindow/Data/Data (1)").transform);
        c.ge = Text("Ge", c.dataUI.transform);
        c.fen = Text("Fen", c.dataUI.transform);
        c.closeDataBtn = Button("CloseData", ui.transform);
        var label = Text("Text", c.closeDataBtn.transform);
        c.checkDataBtn = Button("CheckData", ui.transform);
        c.lightMove = Go("Light", ui.transform).AddComponent<RectTransform>();
        loop.SetActive(true);
        StandInEngine.Step();
        var cam = Camera.main.transform;
        c.trigonometric.transform.position = cam.position + cam.forward * 6;
        c.endPosition.transform.position = c.trigonometric.transform.position + cam.right * 3;
        var home = c.trigonometric.transform.position;
        var data = c.dataUI.transform.Find("ShowWindow/Data");
        // Mark reads the verdict on Data (1): R if Right is on, W if Wrong is on, - if neither is.
        string Mark() { return data.Find("Data (1)/Right").gameObject.activeSelf ? "R" : data.Find("Data (1)/Wrong").gameObject.activeSelf ? "W" : "-"; }

        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(ModelDo(loop).activeSelf && ui.activeSelf && !c.windowUI.activeSelf && !c.dataUI.activeSelf);
        Assert.Equal("打开数据", label.text);
        Assert.Contains("移动三棱镜到平台", Tip(loop));
        // A drop 1.4 above EndPosition snaps onto it and opens the window.
        DragOnto(c.trigonometric, c.endPosition.transform.position + cam.up * 1.4f);
        StandInEngine.Run(0.3f);
        Assert.True(Vector3.Distance(c.endPosition.transform.position, c.trigonometric.transform.position) < 1e-3f);
        Assert.True(c.windowUI.activeSelf);

        // 22 swipe steps are not enough. One more brings MuJing to 337°, one degree per step down
        // from 0 (360 - 23), moves the light to x 770 and opens the data panel at Data (2).
        StandInEngine.PointerDown(c.upObj);
        Swipe(1, 0, 22);
        StandInEngine.PointerUp(c.upObj);
        Assert.False(c.dataUI.activeSelf);
        StandInEngine.PointerDown(c.upObj);
        Swipe(1, 0, 1);
        StandInEngine.PointerUp(c.upObj);
        Assert.Equal(337f, c.upObj.transform.eulerAngles.y, 2);
        Assert.Equal(770f, c.lightMove.anchoredPosition3D.x);
        Assert.True(c.dataUI.activeSelf && data.Find("Data (2)").gameObject.activeSelf && !data.Find("Data (3)").gameObject.activeSelf);
        Assert.Equal("关闭数据", label.text);
        // Verdicts: 119 and 58 are right; a missing second value is wrong; both empty is unmarked;
        // 120 and 58 is wrong.
        foreach (var (ge, fen, mark) in new[] { ("119", "58", "R"), ("119", "", "W"), ("", "", "-"), ("120", "58", "W") })
        {
            c.ge.text = ge; c.fen.text = fen;
            StandInEngine.Click(c.checkDataBtn.gameObject);
            Assert.Equal(mark, Mark());
        }
        StandInEngine.Click(c.closeDataBtn.gameObject);
        Assert.False(c.dataUI.activeSelf);
        // 132 more steps move the light to -550 and show Data (3). The back-and-forth swipe that
        // follows leaves MuJing at 50°.
        StandInEngine.PointerDown(c.upObj);
        Swipe(1, 0, 132);
        StandInEngine.PointerUp(c.upObj);
        Assert.Equal(-550f, c.lightMove.anchoredPosition3D.x);
        Assert.True(c.dataUI.activeSelf && data.Find("Data (3)").gameObject.activeSelf);
        StandInEngine.PointerDown(c.upObj);
        Swipe(1, 0, 80);
        Swipe(-1, 0, 300);
        StandInEngine.PointerUp(c.upObj);
        Assert.Equal(50f, c.upObj.transform.eulerAngles.y, 2);

        // Menu 4 resets both entries to the placeholder and the light to x 0. Menu 3 then puts the
        // prism back home, hides the window and data, clears the mark and sets MuJing to 0°.
        StandInEngine.Click(MenuButton(loop, 4));
        Assert.Equal(new[] { "请输入", "请输入" }, new[] { c.ge.text, c.fen.text });
        Assert.Equal(0f, c.lightMove.anchoredPosition3D.x);
        StandInEngine.Click(MenuButton(loop, 3));
        Assert.True(Vector3.Distance(home, c.trigonometric.transform.position) < 1e-3f);
        Assert.True(!c.windowUI.activeSelf && !c.dataUI.activeSelf && !data.Find("Data (2)").gameObject.activeSelf && Mark() == "-");
        Assert.Equal(0f, c.upObj.transform.eulerAngles.y);
        NoErrors();
    }

    [Fact]
    public void A6_16_ChooseAWaveZoomToTheKnobsAndTurnThem()
    {
        var loop = Lesson();
        SetStatic(typeof(ar_wlsy_hanshuxinhao_181024v), "m_Instance", null);
        loop.AddComponent<DraSingleFingerLRUD>();
        var t = ModelDo(loop).transform;
        // The wave grid's cell size is what the knobs change: cellSize.x follows pingLvBtn and
        // cellSize.y follows zhenFuBtn.
        var bg = At(t.gameObject, "Canvas/ALL/BG");
        var show = Go("Show", bg.transform);
        Ani(show, 1, "Show");
        var grid = show.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(1, 0.2f);
        for (int i = 0; i < 3; i++) Img("Wave" + i, show.transform);
        foreach (var n in new[] { "N", "W", "S" }) Img(n, bg.transform).sprite = Spr(n);
        var light = Go("Light", t);
        // Each wave button sits at z 0.06 and has a child of the same name under Light.
        foreach (var n in new[] { "Btn_S", "Btn_W", "Btn_N" })
        {
            Go(n, t).transform.localPosition = new Vector3(0, 0, 0.06f);
            Go(n, light.transform);
        }
        var all2D = At(loop, "UIManager/UI/CanvasMenuCtr/ALL");
        At(loop, "UIManager/UI/CanvasMenuCtr/GongNengBtn");
        var result = Go("ShowResult", all2D.transform);
        var pinLv = Button("TiaoJiePinLv", all2D.transform);
        var zhenFu = Button("TiaoJieZhenFu", all2D.transform);
        var menu = Enumerable.Range(1, 4).Select(i => MenuButton(loop, i).GetComponent<Button>()).ToArray();
        // BackBtnCtrl is built inactive and activated only after its fields are filled, so they
        // are set when its start-up runs.
        var backCtrl = Go("BackBtnCtrl", null, false).AddComponent<BackBtnCtrl>();
        backCtrl.backBtn = Go("Back", backCtrl.transform);
        Button("Button", backCtrl.backBtn.transform);
        backCtrl.allBtn = menu;
        backCtrl.allTxtBtn = new Button[0];
        backCtrl.mainBtn = Go("Main", backCtrl.transform);
        backCtrl.changeScene = Go("ChangeScene", backCtrl.transform);
        backCtrl.gameObject.SetActive(true);
        var c = loop.AddComponent<ar_wlsy_hanshuxinhao_181024v>();
        // oldCamera is on before the lesson opens. newCamera carries CameraCtrl and a child camera
        // at 40°.
        c.oldCamera = Go("OldCamera", null);
        c.newCamera = Go("NewCamera", null);
        Go("Camera", c.newCamera.transform).AddComponent<Camera>().fieldOfView = 40;
        var rig = c.newCamera.AddComponent<CameraCtrl>();
        c.allBoxClider = Go("Boxes", t);
        foreach (var n in new[] { "ChangeBoXing", "ShiBoQi", "pingLvBoxClider", "zhenFuBoxClider" }) Go(n, c.allBoxClider.transform).AddComponent<BoxCollider>();
        c.changeBoxingBoxPosition = Go("BoxingPos", null);
        c.changeBoxingBoxPosition.transform.localPosition = new Vector3(1, 2, 3);
        c.shiBoqiPosition = Go("ShiBoQiPos", null);
        c.pingLvPosition = Go("PingLvPos", null);
        c.pingLvPosition.transform.localPosition = new Vector3(4, 0, 0);
        c.zhenFuPosition = Go("ZhenFuPos", null);
        c.pingLvBtn = Go("PingLvKnob", t);
        c.zhenFuBtn = Go("ZhenFuKnob", t);
        c.showResultCamera = Go("ResultCamera", t);
        loop.SetActive(true);
        StandInEngine.Step();
        // Btn finds a wave button under the model; Knob rounds a knob's local yaw.
        GameObject Btn(string n) { return t.Find(n).gameObject; }
        float Knob(GameObject k) { return Mathf.Round(k.transform.localEulerAngles.y); }
        Assert.True(c.oldCamera.activeSelf && !c.newCamera.activeSelf);

        StandInEngine.Click(menu[2].gameObject);
        StandInEngine.Step();
        Assert.True(ModelDo(loop).activeSelf && c.newCamera.activeSelf && !c.oldCamera.activeSelf && c.allBoxClider.activeSelf);
        Assert.True(pinLv.gameObject.activeSelf && !show.activeSelf && !result.activeSelf && !c.showResultCamera.activeSelf);
        // Both knobs start at 225°.
        Assert.Equal(new[] { 225f, 225f }, new[] { Knob(c.pingLvBtn), Knob(c.zhenFuBtn) });
        Assert.Contains("直接点击函数信号发生器", Tip(loop));

        // Pressing a wave button pushes it in by 0.015 (z 0.06 to 0.045), lights its twin and sets
        // every wave image to that wave's sprite. Pressing another button releases the first.
        StandInEngine.Click(Btn("Btn_W"));
        StandInEngine.Run(0.6f);
        Assert.Equal(0.045f, Btn("Btn_W").transform.localPosition.z, 4);
        Assert.True(show.activeSelf && light.transform.Find("Btn_W").gameObject.activeSelf);
        Assert.True(show.GetComponentsInChildren<Image>().All(i => i.sprite.name == "W"));
        StandInEngine.Click(Btn("Btn_N"));
        StandInEngine.Run(0.6f);
        Assert.Equal(new[] { 0.06f, 0.045f }, new[] { Btn("Btn_W").transform.localPosition.z, Btn("Btn_N").transform.localPosition.z }.Select(z => (float)System.Math.Round(z, 4)).ToArray());
        Assert.True(!light.transform.Find("Btn_W").gameObject.activeSelf && light.transform.Find("Btn_N").gameObject.activeSelf);
        Assert.True(show.GetComponentsInChildren<Image>().All(i => i.sprite.name == "N"));

        // ChangeBoXing hides the colliders, shows the result, moves the rig to
        // changeBoxingBoxPosition (1, 2, 3), narrows the view to 10° and puts BackBtnCtrl in state
        // THREE. A swipe before a knob is chosen changes nothing.
        StandInEngine.Click(c.allBoxClider.transform.Find("ChangeBoXing").gameObject);
        StandInEngine.Run(1.05f);
        Assert.True(!c.allBoxClider.activeSelf && result.activeSelf && c.showResultCamera.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), rig.transform.localPosition);
        Assert.Equal(10f, rig.GetComponentInChildren<Camera>().fieldOfView, 3);
        Assert.Equal(BackBtnCtrl.PanelState.THREE, backCtrl.m_PanelState);
        Swipe(1, 0, 1);
        Assert.Equal(new Vector2(1, 0.2f), grid.cellSize);

        // TiaoJiePinLv selects pingLvBtn. Each step right turns it 3° down and widens the cells by
        // 0.01. It stops at 225° and 1.0, so 1 step right then 2 left gives 225, not 228. 3 steps
        // right then give 216° and 1.03.
        StandInEngine.Click(pinLv.gameObject);
        Swipe(1, 0, 1);
        Assert.Equal(222f, Knob(c.pingLvBtn));
        Assert.Equal(1.01f, grid.cellSize.x, 4);
        Swipe(-1, 0, 2);
        Assert.Equal(225f, Knob(c.pingLvBtn));
        Assert.Equal(1f, grid.cellSize.x, 4);
        Swipe(1, 0, 3);
        Assert.Equal(216f, Knob(c.pingLvBtn));
        Assert.Equal(1.03f, grid.cellSize.x, 4);
        // TiaoJieZhenFu selects zhenFuBtn. 2 steps turn it to 219° and make the cell height 0.2 +
        // 2*0.001 = 0.202.
        StandInEngine.Click(zhenFu.gameObject);
        Swipe(1, 0, 2);
        Assert.Equal(219f, Knob(c.zhenFuBtn));
        Assert.Equal(0.202f, grid.cellSize.y, 4);

        // Back returns the rig to zero and shows the colliders. Swipes after that turn no knob.
        StandInEngine.Click(backCtrl.backBtn.transform.Find("Button").gameObject);
        StandInEngine.Run(1.05f);
        Assert.True(c.allBoxClider.activeSelf && !result.activeSelf && !c.showResultCamera.activeSelf);
        Assert.Equal(Vector3.zero, rig.transform.localPosition);
        Swipe(1, 0, 2);
        Assert.Equal(216f, Knob(c.pingLvBtn));

        // menu[0] brings back oldCamera, hides the model and resets both the grid and the knob.
        StandInEngine.Click(menu[0].gameObject);
        Assert.True(c.oldCamera.activeSelf && !c.newCamera.activeSelf && !ModelDo(loop).activeSelf);
        Assert.Equal(new Vector2(1, 0.2f), grid.cellSize);
        Assert.Equal(225f, Knob(c.pingLvBtn));
        NoErrors();
    }

    [Fact]
    public void A6_17_DockTheMeterOpenTheBoxesAndZeroTheGalvanometer()
    {
        SetStatic(typeof(MessageCenter), "_msgInstance", null);
        var loop = Lesson();
        SetStatic(typeof(ar_wlsy_huisidengdianqiao_2018424), "m_Instance", null);
        var t = ModelDo(loop).transform;
        // huisideng 2 holds the meter to be docked. huisideng 1 holds the boxes, knobs and pointer
        // used after docking.
        var board = Go("huisideng 1", t);
        var meterModel = Go("huisideng 2", t);
        var meter = Go("Biao", meterModel.transform);
        meter.AddComponent<BoxCollider>();
        foreach (var n in new[] { "Base", "Show" }) Go(n, meter.transform);
        Ani(Go("Explain", meter.transform), 3, "Explain");
        var end = At(meterModel, "Di/EndPosition");
        foreach (var n in new[] { "Box_1", "Box_2", "Box_3" }) Go(n, board.transform).AddComponent<BoxCollider>();
        foreach (var n in new[] { "Konb4", "Konb5", "Konb6", "Konb1", "Konb2", "Konb3" }) Go(n, board.transform).AddComponent<BoxCollider>();
        var pointBox = Go("PointBox", board.transform);
        foreach (var n in new[] { "Point", "Change", "ChangeZero" }) Go(n, pointBox.transform);
        foreach (var n in new[] { "OnOff_1", "OnOff_2" }) Go(n, board.transform);
        var ui = At(loop, "UIManager/UI/CanvasMenuCtr/GongNengBtn");
        var dataImage = At(ui, "DataPanel/DataImage");
        Cells(dataImage, 5, "Text");
        Text("Text", Button("ShowData", At(ui, "Button").transform).transform);
        Button("CheckData", At(ui, "Button").transform);
        Button("Button", At(ui, "Back").transform);
        Button("RoationButton", At(ui, "PointerShowUI").transform);
        Button("Zero", At(ui, "PointerShowUI").transform);
        var pointerCamera = At(loop, "CameraManager/PointerCamera");
        var tip2 = Tip2(loop);
        var c = loop.AddComponent<ar_wlsy_huisidengdianqiao_2018424>();
        c.oldCamrea = Go("OldCamera", null);
        c.newCamera = Go("NewCamera", null);
        Go("Camera", c.newCamera.transform).AddComponent<Camera>();
        var rig = c.newCamera.AddComponent<CameraCtrl>();
        // R1-R3 are camera stops at x 1, 2 and 3. Box_1 takes the rig to R2 and Box_3 to R3.
        c.R1 = Go("R1", null); c.R1.transform.localPosition = new Vector3(1, 0, 0);
        c.R2 = Go("R2", null); c.R2.transform.localPosition = new Vector3(2, 0, 0);
        c.R3 = Go("R3", null); c.R3.transform.localPosition = new Vector3(3, 0, 0);
        loop.SetActive(true);
        StandInEngine.Step();
        var cam = Camera.main.transform;
        meter.transform.position = cam.position + cam.forward * 6;
        end.transform.position = meter.transform.position + cam.right * 3;
        Transform Knob(string n) { return board.transform.Find(n); }
        // Needle is the angle between Point's rotation and Euler(270, 90, 0), so 0 means the
        // pointer is at that pose.
        float Needle() { return Quaternion.Angle(pointBox.transform.Find("Point").localRotation, Quaternion.Euler(270, 90, 0)); }
        void TapKnob(string n) { StandInEngine.Click(Knob(n).gameObject); StandInEngine.Run(2); }
        var range = ui.transform.Find("PointerShowUI/RoationButton").gameObject;

        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(ui.activeSelf && c.newCamera.activeSelf && !c.oldCamrea.activeSelf && meterModel.activeSelf && !board.activeSelf);
        Assert.True(!ui.transform.Find("PointerShowUI").gameObject.activeSelf && !pointerCamera.activeSelf && !ui.transform.Find("DataPanel").gameObject.activeSelf);
        Assert.Contains("手指按住模型移动到电阻面板上", Tip(loop));
        // Dropping the meter near its end spot swaps Base for Show and plays Explain. About 3 s
        // later it has reached the spot, and the board replaces the meter model.
        DragOnto(meter, end.transform.position + cam.up * 1.2f);
        Assert.True(meter.transform.Find("Show").gameObject.activeSelf && !meter.transform.Find("Base").gameObject.activeSelf);
        Assert.True(In(meter.transform.Find("Explain").GetComponent<Animator>(), "Explain"));
        StandInEngine.Run(2.9f);
        Assert.True(Vector3.Distance(end.transform.position, meter.transform.position) < 1e-3f && meterModel.activeSelf);
        StandInEngine.Run(0.2f);
        Assert.True(board.activeSelf && !meterModel.activeSelf);
        Assert.Contains("逐次点击比例臂R1", Tip(loop));

        // Box_1 moves the rig to (2, 0, 0) and shows Back, and Back returns it to zero. Box_3
        // moves the rig to (3, 0, 0) and opens the pointer view, its camera and the second tip.
        StandInEngine.Click(board.transform.Find("Box_1").gameObject);
        StandInEngine.Run(1.05f);
        Assert.Equal(new Vector3(2, 0, 0), rig.transform.localPosition);
        Assert.True(ui.transform.Find("Back").gameObject.activeSelf);
        StandInEngine.Click(ui.transform.Find("Back/Button").gameObject);
        StandInEngine.Run(1.05f);
        Assert.Equal(Vector3.zero, rig.transform.localPosition);
        Assert.False(ui.transform.Find("Back").gameObject.activeSelf);
        StandInEngine.Click(board.transform.Find("Box_3").gameObject);
        StandInEngine.Run(1.05f);
        Assert.Equal(new Vector3(3, 0, 0), rig.transform.localPosition);
        Assert.True(ui.transform.Find("PointerShowUI").gameObject.activeSelf && pointerCamera.activeSelf && tip2.transform.Find("TipShow").gameObject.activeSelf);
        Assert.StartsWith("点击的检流表中间旋钮", tip2.transform.Find("TipShow/ShowPanel/Text").GetComponent<Text>().text.Trim());

        // Each RoationButton press selects the next knob. The first enables Konb4 only, puts the
        // needle 18° off and Change at 22°. 7 taps bring the needle to 0 with Konb4 at 138°. The
        // second press enables Konb5 with the needle 27° off. 9 taps zero it, and a tenth swings
        // it back to 27° with Konb5 at 246°.
        StandInEngine.Click(range);
        StandInEngine.Run(3);
        Assert.True(Knob("Konb4").GetComponent<BoxCollider>().enabled && !Knob("Konb5").GetComponent<BoxCollider>().enabled);
        Assert.Equal(18f, Needle(), 0);
        Assert.Equal(382f - 360, pointBox.transform.Find("Change").localEulerAngles.z, 0);
        for (int i = 0; i < 7; i++) TapKnob("Konb4");
        Assert.Equal(138f, Knob("Konb4").localEulerAngles.y, 0);
        Assert.Equal(0f, Needle(), 0);
        StandInEngine.Click(range);
        StandInEngine.Run(3);
        Assert.True(Knob("Konb5").GetComponent<BoxCollider>().enabled && !Knob("Konb4").GetComponent<BoxCollider>().enabled);
        Assert.Equal(27f, Needle(), 0);
        for (int i = 0; i < 9; i++) TapKnob("Konb5");
        Assert.Equal(0f, Needle(), 0);
        TapKnob("Konb5");
        Assert.Equal(27f, Needle(), 0);
        Assert.Equal(246f, Knob("Konb5").localEulerAngles.y, 0);

        // Zero centres the needle and sets Konb4 to 246° as well. The next range press returns to
        // Konb4.
        StandInEngine.Click(ui.transform.Find("PointerShowUI/Zero").gameObject);
        StandInEngine.Run(3);
        Assert.Equal(0f, Needle(), 0);
        Assert.Equal(246f, Knob("Konb4").localEulerAngles.y, 0);
        StandInEngine.Click(range);
        StandInEngine.Run(3);
        Assert.True(Knob("Konb4").GetComponent<BoxCollider>().enabled);

        // Grading: 5555 is right, the emptied cell is unmarked, 14970 and 14969.6 are both right,
        // and the placeholder left in the last cell is marked wrong.
        StandInEngine.Click(ui.transform.Find("Button/ShowData").gameObject);
        Assert.Equal("关闭数据记录表", ui.transform.Find("Button/ShowData/Text").GetComponent<Text>().text);
        var answers = new[] { "5555", "5555", "14970", "14969.6", "请输入" };
        for (int i = 0; i < 5; i++) dataImage.transform.GetChild(i).Find("Text").GetComponent<Text>().text = answers[i];
        dataImage.transform.GetChild(1).Find("Text").GetComponent<Text>().text = "";
        StandInEngine.Click(ui.transform.Find("Button/CheckData").gameObject);
        Assert.Equal("R-RRW", new string(dataImage.transform.Cast<Transform>().Select(x => x.Find("Right").gameObject.activeSelf ? 'R' : x.Find("Wrong").gameObject.activeSelf ? 'W' : '-').ToArray()));

        // Leaving and reopening puts the meter back under its model with Base shown and resets the
        // table.
        StandInEngine.Click(MenuButton(loop, 1));
        Assert.True(c.oldCamrea.activeSelf && !c.newCamera.activeSelf && !ui.activeSelf);
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(meterModel.activeSelf && !board.activeSelf && meter.transform.Find("Base").gameObject.activeSelf);
        Assert.Same(meterModel.transform, meter.transform.parent);
        Assert.Equal("请输入", dataImage.transform.GetChild(0).Find("Text").GetComponent<Text>().text);
        NoErrors();
    }

    [Fact]
    public void A6_18_EachStopwatchTickSpreadsARingAndEveryFiftyShowsTheRulers()
    {
        var loop = Lesson();
        SetStatic(typeof(ar_wlsy_maikeerxungansheyi_2018424), "m_Instance", null);
        var ctr = loop.transform.Find("UIManager/UI/CanvasMenuCtr").gameObject;
        var tip2 = Tip2(loop);
        var ui = At(ctr, "GongNengBtn");
        var t = ModelDo(loop).transform;
        var c = loop.AddComponent<ar_wlsy_maikeerxungansheyi_2018424>();
        c.mUiObj = ctr;
        c.m_DataPanelUI = DataPanel(ctr, 11);
        // The three digit images take sprites named 0-9, so Count reads the number from the sprite
        // names.
        var watch = Go("JiShu", ui.transform);
        c.jiShu = watch.AddComponent<WxlNumberShow>();
        c.jiShu.numberParent = Go("Number", watch.transform);
        for (int i = 0; i < 10; i++) Img(i.ToString(), c.jiShu.numberParent.transform).sprite = Spr(i.ToString());
        c.jiShu.showData = Enumerable.Range(0, 3).Select(i => { var d = Img("Show" + i, watch.transform); d.gameObject.AddComponent<Animator>(); return d; }).ToArray();
        c.jiShu.onClick = Button("Click", watch.transform);
        c.jiShu.onClick.gameObject.AddComponent<Animator>();
        c.jiShu.rectMask2D = watch.AddComponent<RectMask2D>();
        // Rings holds a Base child plus the ring children. OLD collects rings moved out during the
        // run.
        var rings = Go("Rings", Go("ApertureUI", ui.transform).transform);
        Img("Base", rings.transform).gameObject.AddComponent<RectTransform>();
        var old = Go("OLD", rings.transform.parent);
        c.ApertureCtrlUI = rings;
        c.showResultPanel = Go("ResultPanel", ui.transform);
        c.allCamera = Gos(t, "Camera", 2);
        c.ruler1 = Gos(t, "RulerA", 6);
        c.ruler2 = Gos(t, "RulerB", 6);
        c.dongShouBackBtn = Button("Back", ui.transform);
        c.qingLing = Button("QingLing", ui.transform);
        loop.SetActive(true);
        StandInEngine.Step();
        string Count() { return string.Concat(c.jiShu.showData.Select(d => d.sprite.name)); }
        // Lists the scales of the non-Base rings, rounded to 2 places.
        float[] Scales() { return rings.transform.Cast<Transform>().Where(r => r.name != "Base").Select(r => (float)System.Math.Round(r.localScale.x, 2)).ToArray(); }
        bool[] Rulers() { return c.ruler1.Select(r => r.activeSelf).ToArray(); }

        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.True(ModelDo(loop).activeSelf && ui.activeSelf && tip2.transform.Find("TipShow").gameObject.activeSelf);
        Assert.StartsWith("点击秒表", tip2.transform.Find("TipShow/ShowPanel/Text").GetComponent<Text>().text.Trim());
        // At start there are five rings at 0.75, 0.6, 0.45, 0.3 and 0.15, plus one at 0.
        Assert.Equal(new[] { 0f, 0.75f, 0.6f, 0.45f, 0.3f, 0.15f }, Scales());
        Assert.Equal("000", Count());
        Assert.True(c.showResultPanel.activeSelf && On(c.allCamera) && c.ruler2[0].activeSelf);
        Assert.Equal(new[] { true, false, false, false, false, false }, Rulers());

        // A stopwatch press hides the result panel and both cameras. Within 1.6 s each ring has
        // grown by 0.15 and a new one has started at 0.15. After 2.6 s the count reads 2.
        StandInEngine.Click(c.jiShu.onClick.gameObject);
        Assert.True(!c.showResultPanel.activeSelf && Off(c.allCamera));
        StandInEngine.Run(1.6f);
        Assert.Equal(new[] { 0.15f, 0.9f, 0.75f, 0.6f, 0.45f, 0.3f, 0.15f }, Scales());
        StandInEngine.Run(1);
        Assert.Equal("002", Count());
        // After another press and 18.5 s the count stands at 10, and some rings have gone to OLD.
        StandInEngine.Click(c.jiShu.onClick.gameObject);
        StandInEngine.Run(18.5f, 0.05f);
        Assert.Equal("010", Count());
        Assert.True(old.transform.childCount > 0);
        // Four more press-and-wait rounds take the count to 50. At 50 the result panel and cameras
        // return, ruler2[1] and ruler1[1] show, and one ring is still larger than 0.3.
        for (int i = 0; i < 4; i++) { StandInEngine.Click(c.jiShu.onClick.gameObject); StandInEngine.Run(20, 0.05f); }
        Assert.Equal("050", Count());
        Assert.True(c.showResultPanel.activeSelf && On(c.allCamera) && c.ruler2[1].activeSelf);
        Assert.Equal(new[] { false, true, false, false, false, false }, Rulers());
        Assert.True(rings.transform.Cast<Transform>().Any(r => r.name != "Base" && r.gameObject.activeSelf && r.localScale.x > 0.3f));
        // The panel stays up without input, and the next press hides it.
        StandInEngine.Run(2, 0.05f);
        Assert.True(c.showResultPanel.activeSelf);
        StandInEngine.Click(c.jiShu.onClick.gameObject);
        Assert.False(c.showResultPanel.activeSelf);

        // Same grading as the lens lesson: a shortened first value is wrong and an empty second
        // cell is unmarked.
        StandInEngine.Click(ctr.transform.Find("GongNengBtn/Button/ShowData").gameObject);
        Assert.Equal("RRRRRRRRRRR", Grade(ctr, "52.63135", "52.71956", "52.66344", "52.76022", "52.69367", "52.80197", "0.02940", "0.03226", "0.03610", "0.03259", "651.8"));
        Assert.Equal("W-RRRRRRRRR", Grade(ctr, "52.6313", ""));

        // QingLing resets the count to 000 and shows the first rulers. Back then removes every
        // ring but Base and empties OLD, and reopening restores the starting scales and count.
        StandInEngine.Click(c.qingLing.gameObject);
        Assert.Equal("000", Count());
        Assert.True(c.showResultPanel.activeSelf && c.ruler1[0].activeSelf);
        StandInEngine.Click(c.dongShouBackBtn.gameObject);
        StandInEngine.Step();
        Assert.True(!ui.activeSelf && !ModelDo(loop).activeSelf);
        Assert.Equal(new[] { "Base" }, rings.transform.Cast<Transform>().Select(r => r.name).ToArray());
        Assert.Equal(0, old.transform.childCount);
        StandInEngine.Click(MenuButton(loop, 3));
        StandInEngine.Step();
        Assert.Equal(new[] { 0f, 0.75f, 0.6f, 0.45f, 0.3f, 0.15f }, Scales());
        Assert.Equal("000", Count());
        NoErrors();
    }
}
