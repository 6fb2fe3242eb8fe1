/*
 * Builds small UI hierarchies and drives the lab panel components through the engine's Click,
 * Step, Run and pointer calls, then checks what is visible: which marks, panels and clips are
 * active, what labels read and which animator states play. The answer checks for the data panel,
 * the torsion pendulum item and the input field compare text exactly, so a value that is equal as
 * a number but written differently counts as wrong, and an empty entry gets no mark. The timing
 * tests advance engine time in chunks and assert between steps, so their Run durations are tied to
 * the components' timings. Most tests end with Area4aLessonTests.NoErrors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The lab panels: answer checks, keypad, stopwatch, narration and the three-level menu.
public class Area4aPanelTests : SceneTest
{
    /// <summary>
    /// Cell gives a data cell the children Text, Right and Wrong, which the data panel and Marks
    /// look up by name.
    /// </summary>
    static GameObject Cell(string name, Transform parent)
    {
        var cell = Go(name, parent);
        Text("Text", cell.transform);
        Go("Right", cell.transform);
        Go("Wrong", cell.transform);
        return cell;
    }

    /// <summary>
    /// Marks reads a cell as {Right active, Wrong active}, so {false, false} means the cell has no
    /// mark.
    /// </summary>
    static bool[] Marks(Transform cell) { return new[] { cell.Find("Right").gameObject.activeSelf, cell.Find("Wrong").gameObject.activeSelf }; }

    [Fact]
    public void A4_06_DataPanelTogglesAndMarksEachCell()
    {
        var root = Go("CanvasMenuCtr");
        var data = At(root, "GongNengBtn/ShowData/ShowWindow/Data").transform;
        var cells = new[] { Cell("0", data), Cell("1", data), Cell("2", data) }.Select(c => c.transform).ToArray();
        Text("Text", Button("ShowData", At(root, "GongNengBtn/Button").transform).transform);
        var check = Button("CheckData", At(root, "GongNengBtn/Button").transform).gameObject;
        var ui = Add<WxlDataPanelUI>(root);
        // Cell 0 gets old text and a Right mark before Init, so the asserts below show that Init
        // clears both.
        cells[0].Find("Text").GetComponent<Text>().text = "old";
        cells[0].Find("Right").gameObject.SetActive(true);
        // Init takes one answer per cell in child order, hides the panel and sets the label to its
        // closed-state text.
        ui.Init(new[] { "5", "10", "3" });
        var panel = root.transform.Find("GongNengBtn/ShowData").gameObject;
        var label = root.transform.Find("GongNengBtn/Button/ShowData/Text").GetComponent<Text>();
        Assert.False(panel.activeSelf);
        Assert.Equal("打开面板", label.text);
        Assert.Equal("", cells[0].Find("Text").GetComponent<Text>().text);
        Assert.Equal(new[] { false, false }, Marks(cells[0]));

        // Clicking ShowData opens the panel and switches the label to the open-state text.
        StandInEngine.Click(root.transform.Find("GongNengBtn/Button/ShowData").gameObject);
        Assert.True(panel.activeSelf);
        Assert.Equal("关闭面板", label.text);
        // Cell 0 matches its answer 5. Cell 1 holds 10.0, which differs from 10 as text, so it is
        // marked wrong. Cell 2 is empty and gets no mark.
        cells[0].Find("Text").GetComponent<Text>().text = "5";
        cells[1].Find("Text").GetComponent<Text>().text = "10.0";
        StandInEngine.Click(check);
        Assert.Equal(new[] { true, false }, Marks(cells[0]));
        Assert.Equal(new[] { false, true }, Marks(cells[1]));
        Assert.Equal(new[] { false, false }, Marks(cells[2]));

        // A second Init hides the panel again and wipes the marks left by the earlier check.
        ui.Init(new[] { "7", "7", "7" });
        Assert.False(panel.activeSelf);
        Assert.Equal(new[] { false, false }, Marks(cells[0]));
        cells[0].Find("Text").GetComponent<Text>().text = "5";
        StandInEngine.Click(check);
        Assert.Equal(new[] { true, false }, Marks(cells[0]));
        Area4aLessonTests.NoErrors();
    }

    [Fact]
    public void A4_07_TorsionPendulumClearsAndChecksTheInertia()
    {
        var root = Go("NiuBai");
        var item = Add<WlsyNiuBaiDataItem>(root);
        item.mPanShowText = Enumerable.Range(0, 4).Select(i => Text("Pan" + i, root.transform, "1.2")).ToArray();
        item.mJinShowText = Enumerable.Range(0, 4).Select(i => Text("Jin" + i, root.transform, "3.4")).ToArray();
        item.mJinInput = Text("Input", root.transform, "x");
        item.mJinResult = Go("Result", root.transform);
        item.mRight = Go("Right", root.transform);
        item.mWrong = Go("Wrong", root.transform);
        // Init blanks all eight display texts and the input, including the x set above, and hides
        // Right, Wrong and the result object.
        item.Init();
        Assert.All(item.mPanShowText.Concat(item.mJinShowText).Append(item.mJinInput), t => Assert.Equal("", t.text));
        Assert.False(item.mRight.activeSelf || item.mWrong.activeSelf || item.mJinResult.activeSelf);

        // The input is empty at this point, so CheckData shows no mark.
        item.CheckData("6.021");
        Assert.False(item.mRight.activeSelf || item.mWrong.activeSelf);
        // 6.0210 equals 6.021 as a number but not as text, so it is marked wrong and the result
        // stays hidden.
        item.mJinInput.text = "6.0210";
        item.CheckData("6.021");
        Assert.True(item.mWrong.activeSelf);
        Assert.False(item.mRight.activeSelf || item.mJinResult.activeSelf);
        // Only the exact text shows Right together with the result object.
        item.mJinInput.text = "6.021";
        item.CheckData("6.021");
        Assert.True(item.mRight.activeSelf && item.mJinResult.activeSelf);
        Assert.False(item.mWrong.activeSelf);
    }

    [Fact]
    public void A4_08_InputFieldMarksExactAnswerOnly()
    {
        var field = Go("Input");
        var right = Go("Right", field.transform);
        var wrong = Go("Wrong", field.transform);
        var input = Add<InputField>(field);
        input.text = "typed before";
        var ctrl = Add<WxlInputDateCtrl>(field);
        // The first Step runs the control's startup, which empties the text typed earlier and
        // hides both marks.
        StandInEngine.Step();
        Assert.Equal("", input.text);
        Assert.False(right.activeSelf || wrong.activeSelf);

        ctrl.CheckResult("42");
        Assert.False(right.activeSelf || wrong.activeSelf);
        // These cases show that the comparison does not trim (42 with a trailing space is wrong)
        // and is case-sensitive (abc against ABC is wrong).
        foreach (var (typed, ok) in new[] { ("42", true), ("42 ", false), ("abc", false) })
        {
            input.text = typed;
            ctrl.CheckResult(typed == "abc" ? "ABC" : "42");
            Assert.Equal(new[] { ok, !ok }, new[] { right.activeSelf, wrong.activeSelf });
        }
        // TextClean returns the field to its startup state.
        ctrl.TextClean();
        Assert.Equal("", input.text);
        Assert.False(right.activeSelf || wrong.activeSelf);
    }

    [Fact]
    public void A4_09_KeypadTypesNumbersIntoTheChosenField()
    {
        var pad = Go("Keyboard");
        var numbers = Go("Number", pad.transform);
        for (int i = 0; i < 10; i++) Button(i.ToString(), numbers.transform);
        var keys = Go("Key", pad.transform);
        foreach (var k in new[] { "Jia", "Jian", "Cheng", "Chu", "Dian", "ShanChu", "Sure" }) Button(k, keys.transform);
        var kb = Add<WxlKeyboard>(pad);
        kb.numberParent = numbers;
        kb.keyParent = keys;
        kb.close = Button("Close", pad.transform);
        kb.showData = Text("Show", pad.transform);
        // Clicking this field opens the keypad, and Sure writes the entry back into the field's
        // Text child and Value.
        var field = Button("Input", null);
        var shown = Text("Text", field.transform, "请输入");
        var item = Add<WxlKeyboardItem>(field.gameObject);
        StandInEngine.Step();
        Assert.False(pad.activeSelf);

        // Type reopens the pad through the field each time. It looks up each key first among the
        // digits, then among the operator keys, then among the pad's direct children, such as
        // Close.
        void Type(params string[] presses)
        {
            StandInEngine.Click(field.gameObject);
            StandInEngine.Step();
            Assert.True(pad.activeSelf);
            foreach (var p in presses)
                StandInEngine.Click((numbers.transform.Find(p) ?? keys.transform.Find(p) ?? pad.transform.Find(p)).gameObject);
        }

        Type("1", "2", "Dian", "5");
        Assert.Equal("12.5", kb.showData.text);
        Type("Sure");
        Assert.False(pad.activeSelf);
        Assert.Equal(12.5, item.Value);
        Assert.Equal("12.5", shown.text);

        // 007 is shown as 7, so leading zeros are dropped, and the field text reads 7 after Close.
        Type("0", "0", "7", "Close");
        Assert.Equal("7", shown.text);
        // Reopening the pad starts a fresh entry. After the leading minus the operator keys add
        // nothing, so the entry reads -3.
        Type("Jian", "3", "Jian", "Jia", "Cheng", "Chu");
        Assert.Equal("-3", kb.showData.text);
        Type("Sure");
        Assert.Equal(-3, item.Value);

        // Two deletes on a one-digit entry leave it empty. Confirming an empty entry closes the
        // pad and keeps the previous field text, -3.
        Type("4", "ShanChu", "ShanChu");
        Assert.Equal("", kb.showData.text);
        Type("Sure");
        Assert.False(pad.activeSelf);
        Assert.Equal("-3", shown.text);
        // A second decimal point gives an entry that confirms to a Value of 0.
        Type("1", "Dian", "Dian", "2", "Sure");
        Assert.False(pad.activeSelf);
        Assert.Equal(0, item.Value);
        Area4aLessonTests.NoErrors();
    }

    /// <summary>
    /// Playing checks the current state name on animator layer 0.
    /// </summary>
    static bool Playing(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    [Fact]
    public void A4_10_StopwatchCountsTenStepsPerClickAndAnimatesChangedDigits()
    {
        var root = Go("JiShu");
        var counter = Add<WxlNumberShow>(root);
        var digits = Go("Number", root.transform);
        var sprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
        foreach (var sp in sprites) Go(sp.name, digits.transform).AddComponent<Image>().sprite = sp;
        counter.numberParent = digits;
        counter.showData = Enumerable.Range(0, 3).Select(i => Go("Show" + i, root.transform).AddComponent<Image>()).ToArray();
        var anis = counter.showData.Select(d => d.gameObject.AddComponent<Animator>()).ToArray();
        counter.onClick = Button("Click", root.transform);
        var click = counter.onClick.gameObject.AddComponent<Animator>();
        counter.rectMask2D = root.AddComponent<RectMask2D>();
        var steps = new List<int>();
        // Init sets every display to the 0 sprite. SetToDo registers the per-step callback, whose
        // values are collected in steps.
        counter.Init();
        counter.SetToDo(steps.Add);
        string Shown() { return string.Concat(counter.showData.Select(d => d.sprite.name)); }
        Assert.Equal("000", Shown());

        // A click plays the button's JishuClick state and starts the ones digit leaving with Exit.
        StandInEngine.Click(counter.onClick.gameObject);
        Assert.True(Playing(click, "JishuClick"));
        Assert.True(Playing(anis[2], "Exit"));
        // This second click, made while counting, adds no steps: across all the runs the callback
        // sees exactly 1 to 10.
        StandInEngine.Click(counter.onClick.gameObject);
        StandInEngine.Run(0.6f);
        Assert.True(Playing(anis[2], "Enter"));
        Assert.Equal("001", Shown());
        // Between 001 and 009 the tens digit never changes, so it plays neither Exit nor Enter.
        StandInEngine.Run(17.3f);
        Assert.Equal("009", Shown());
        Assert.False(Playing(anis[1], "Exit") || Playing(anis[1], "Enter"));
        // At the carry from 9 to 10 the tens and ones digits exit together, while the unchanged
        // hundreds digit stays idle.
        StandInEngine.Run(0.2f);
        Assert.True(Playing(anis[1], "Exit") && Playing(anis[2], "Exit"));
        StandInEngine.Run(0.5f);
        Assert.Equal("010", Shown());
        Assert.False(Playing(anis[0], "Exit") || Playing(anis[0], "Enter"));
        StandInEngine.Run(3);
        Assert.Equal(Enumerable.Range(1, 10), steps);

        // PlayAnimator with 1000 or with -1 leaves the display at 010.
        counter.PlayAnimator(1000);
        counter.PlayAnimator(-1);
        StandInEngine.Run(0.6f);
        Assert.Equal("010", Shown());
        // A new click continues from 10. Within 4.6 s three more steps bring the count to 13, and
        // after Stop further running adds none.
        StandInEngine.Click(counter.onClick.gameObject);
        StandInEngine.Run(4.6f);
        counter.Stop();
        StandInEngine.Run(4);
        Assert.Equal(13, steps.Count);
        Assert.Equal("013", Shown());
        // After Stop the next click restarts the count at 1 and passes it to the callback at once.
        StandInEngine.Click(counter.onClick.gameObject);
        Assert.Equal(1, steps.Last());
        Area4aLessonTests.NoErrors();
    }

    [Fact]
    public void A4_11_NarrationResumesFromTheScrubbedPosition()
    {
        var root = Go("Narration");
        // The expected times fit a 22-unit timeline built from the clip arguments and the waits: A
        // from 0 to 10, a wait of 2, B from 12 to 20, then another wait of 2.
        var clips = new[] { Area4aLessonTests.Sound("A", root.transform, 10), Area4aLessonTests.Sound("B", root.transform, 8) };
        var narration = Add<SoundAnimator>(root);
        narration.m_AllAudioSource = clips;
        narration.m_AllWaiteTime = new[] { 2f, 2f };
        narration.m_SoundScrollbar = Go("Bar", root.transform).AddComponent<Scrollbar>();
        StandInEngine.Step();
        Assert.False(clips[0].gameObject.activeSelf || clips[1].gameObject.activeSelf);

        // Scrub presses the bar, sets its value and releases it, as a drag would.
        void Scrub(float value)
        {
            StandInEngine.PointerDown(narration.m_SoundScrollbar.gameObject);
            narration.m_SoundScrollbar.value = value;
            StandInEngine.PointerUp(narration.m_SoundScrollbar.gameObject);
        }

        // 0.6 × 22 = 13.2, which is 1.2 into B, so B plays from 1.2 while A stays inactive.
        // Running 6.9 more takes B to 8.1, past its end.
        Scrub(0.6f);
        Assert.True(clips[1].isPlaying);
        Assert.False(clips[0].gameObject.activeSelf);
        Assert.Equal(1.2f, clips[1].time, 3);
        StandInEngine.Run(6.9f);
        Assert.False(clips[1].isPlaying);

        // 0.2 × 22 = 4.4, inside A. After 7.7 s, A has ended at 5.6 s, the wait has ended at 7.6
        // s, and B is playing.
        Scrub(0.2f);
        Assert.True(clips[0].isPlaying);
        Assert.Equal(4.4f, clips[0].time, 3);
        StandInEngine.Run(7.7f);
        Assert.True(clips[1].isPlaying);
        Assert.False(clips[0].gameObject.activeSelf);

        // Pressing the bar on its own deactivates the clip that was playing.
        StandInEngine.PointerDown(narration.m_SoundScrollbar.gameObject);
        Assert.False(clips[1].gameObject.activeSelf);
        // 0.5 × 22 = 11, inside the wait after A, so B starts from the beginning.
        Scrub(0.5f);
        Assert.True(clips[1].isPlaying);
        Assert.Equal(0f, clips[1].time);
        Scrub(0f);
        Assert.True(clips[0].isPlaying && !clips[1].gameObject.activeSelf);
        // A value of 1 is the end of the timeline, so after a Step neither clip plays.
        Scrub(1f);
        StandInEngine.Step();
        Assert.False(clips[0].isPlaying || clips[1].isPlaying);
        Area4aLessonTests.NoErrors();
    }

    [Fact]
    public void A4_14_TransitionMenuGoesDownTwoLevelsAndBack()
    {
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        // GameLoop starts inactive, so useUIManager is already set when its component's Awake runs
        // on activation.
        var loop = Go("GameLoop", null, false);
        var back = At(loop, "UIManager/UI/CanvasMenuCtr/Back");
        Add<ManagerCtrlGai_shiboqi>(loop).useUIManager = true;
        loop.SetActive(true);
        var canvas = Go("Canvas");
        var main = Go("MainPanel", canvas.transform).AddComponent<mainpanel>();
        var mainAni = Go("mian_windows", main.transform).AddComponent<Animator>();
        var two = Go("TwoPanel", canvas.transform).AddComponent<twopanel>();
        var twoAni = Go("Second_windows", two.transform).AddComponent<Animator>();
        var menu = Go("Transition", canvas.transform, false);
        var ts = Add<TransitionScene>(menu);
        ts.quitBtn = Button("Quit", canvas.transform).transform;
        ts.returnBtn = Button("Return", canvas.transform);
        ts.mainAllObj = Go("MainAll", canvas.transform);
        ts.A_MainJumpSecondaryBtn = Enumerable.Range(1, 4).Select(i => Button("Main" + i, ts.mainAllObj.transform)).ToArray();
        ts.A_ThirdJumpSecondaryBtn = Enumerable.Range(1, 4).Select(i => Button("Third" + i, two.transform)).ToArray();
        // The first main button switches from main to two through ChangePanel.
        ts.A_MainJumpSecondaryBtn[0].onClick.AddListener(() => main.ChangePanel(two));
        menu.SetActive(true);
        StandInEngine.Step();
        Assert.True(main.gameObject.activeSelf);
        Assert.False(two.gameObject.activeSelf);

        // After 2.1 s the main menu, Quit, the GameLoop Back button and main are all hidden, and
        // two is playing its entry state.
        StandInEngine.Click(ts.A_MainJumpSecondaryBtn[0].gameObject);
        StandInEngine.Run(2.1f);
        Assert.False(ts.mainAllObj.activeSelf || ts.quitBtn.gameObject.activeSelf || main.gameObject.activeSelf || back.activeSelf);
        Assert.True(two.gameObject.activeSelf);
        Assert.True(twoAni.GetCurrentAnimatorStateInfo(0).IsName("main_windows_seting_in"));

        // After a third-level button is clicked, Return goes back only to the second level, so two
        // stays shown and the main menu stays hidden.
        StandInEngine.Click(ts.A_ThirdJumpSecondaryBtn[1].gameObject);
        StandInEngine.Click(ts.returnBtn.gameObject);
        Assert.False(ts.mainAllObj.activeSelf);
        Assert.True(two.gameObject.activeSelf);

        // A second Return goes back to the main level after 2.1 s. It restores main, its buttons
        // and Back, and main plays its entry state.
        StandInEngine.Click(ts.returnBtn.gameObject);
        StandInEngine.Run(2.1f);
        Assert.True(ts.mainAllObj.activeSelf && ts.quitBtn.gameObject.activeSelf && main.gameObject.activeSelf && back.activeSelf);
        Assert.True(mainAni.GetCurrentAnimatorStateInfo(0).IsName("main_windows_in"));
        Assert.False(two.gameObject.activeSelf);
        // Return at the main level leaves main shown.
        StandInEngine.Click(ts.returnBtn.gameObject);
        Assert.True(main.gameObject.activeSelf);

        // Quit sets the engine's QuitRequested flag.
        StandInEngine.Click(ts.quitBtn.gameObject);
        Assert.True(StandInEngine.QuitRequested);
        Area4aLessonTests.NoErrors();
    }
}
