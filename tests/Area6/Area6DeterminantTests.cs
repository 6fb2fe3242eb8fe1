/*
 * Drives two matrix lessons through a simulated engine and checks what each screen shows.
 * Cofactor4 and Cofactor3 build a scene tree by hand, attach the component under test, assign its
 * fields and take one engine step so its start-up code runs before any test acts. Tests then click
 * buttons, fill input fields through Enter or Matrix, advance simulated time with
 * StandInEngine.Run or Step, and assert on active flags, texts, sprites, transforms and
 * Time.timeScale. The 4x4 tests cover the play/pause/replay demo and the splitting of the
 * sixteen-number grid. The 3x3 tests cover the transpose demo and the step-by-step cofactor table.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Area6DeterminantTests : Area6Scene
{
    /// <summary>
    /// Builds the 4x4 lesson and returns its component. The YuanLi, Apply and Back buttons go under
    /// the same paths the tests later find and click.
    /// </summary>
    static ar_shuxue_DaiShuYuZiShi Cofactor4()
    {
        Go("EventSystem").AddComponent<EventSystem>();
        var root = Go("DaiShuYuZiShi");
        Button("YuanLi", At(root, "PanelAnimationMenu/bg").transform);
        Button("Apply", At(root, "PanelAnimationMenu/bg").transform);
        Button("Button", At(root, "Back").transform);
        var c = root.AddComponent<ar_shuxue_DaiShuYuZiShi>();
        var t = root.transform;
        c.Show = Ani(Go("Show", t), 10, "start", "none");
        c.btn_Play = Img("Play", t);
        // The assertions index these sprites as play = 0, pause = 1 and replay = 2, and the button
        // starts on index 0.
        c.btn_PlayNeed = new[] { Spr("play"), Spr("pause"), Spr("replay") };
        c.btn_Play.sprite = c.btn_PlayNeed[0];
        c.fourPanel = Gos(t, "Panel", 4);
        c.flashObj = Gos(t, "Flash", 2);
        c.twokeys = new[] { Field<KeyboardItemForDORDALIA>("InputFieldOne", t), Field<KeyboardItemForDORDALIA>("InputFieldTwo", t) };
        c.InputButton = Button("InputButton", t);
        c.PanelHintError = Go("PanelHintError", t, false);
        c.LeftParent = Go("LeftParent", t).transform;
        c.sixteenNum = Enumerable.Range(0, 16).Select(i => Go("Num" + i, c.LeftParent).transform).ToArray();
        // Lays the sixteen numbers out as a 4x4 grid 10 units apart, with the column from sibling
        // index % 4 and the row from index / 4. Index 6, for example, goes to (2*10, 1*-10, 0) =
        // (20, -10, 0), the spot it must return to after Back.
        foreach (var n in c.sixteenNum) n.localPosition = new Vector3(n.GetSiblingIndex() % 4 * 10, n.GetSiblingIndex() / 4 * -10, 0);
        c.fourKuai = Enumerable.Range(0, 4).Select(i => Img("Kuai" + i, t).transform).ToArray();
        c.fourKuaiDesPos = Enumerable.Range(0, 4).Select(i => Go("Des" + i, t).transform).ToArray();
        // Block destinations sit at x = 100, 110, 120 and 130, so the landed copies can be
        // compared with them by position.
        for (int i = 0; i < 4; i++) c.fourKuaiDesPos[i].position = new Vector3(100 + i * 10, 0, 0);
        c.m = Go("m", t);
        c.one = new[] { Text("one", t) };
        c.two = new[] { Text("two", t) };
        c.lineYouBian = Go("lineYouBian", t);
        c.FinalGS = Go("FinalGS", t);
        c.zhengfuhao = Text("zhengfuhao", t);
        c.Yinyue01 = Audio(Go("Yinyue01", t), 20);
        c.leftQukuai_Active = Go("leftQukuai", t).transform;
        c.ANiLine = Go("ANiLine", t);
        c.liangTiaoXianShang = Go("Shang", t).transform;
        c.liangTiaoXianXia = Go("Xia", t).transform;
        // One step before returning, so the component's start-up has run before the first
        // assertion.
        StandInEngine.Step();
        return c;
    }

    /// <summary>
    /// Puts the row into the first key field and the column into the second, presses the confirm
    /// button, then steps one frame so the outcome of the click is visible to the caller.
    /// </summary>
    static void Enter(ar_shuxue_DaiShuYuZiShi c, string row, string col)
    {
        c.twokeys[0].SetValue(row);
        c.twokeys[1].SetValue(col);
        StandInEngine.Click(c.InputButton.gameObject);
        StandInEngine.Step();
    }

    [Fact]
    public void A6_01_CofactorOfRowTwoColumnThreeSplitsTheGridAndMovesTheBlocks()
    {
        var c = Cofactor4();
        var root = c.gameObject.transform;
        // Panel 0 is showing on load. YuanLi switches to panel 1 (the demo), Apply to panel 2 (the
        // input form), and a valid entry to panel 3.
        Assert.True(c.fourPanel[0].activeSelf && !c.fourPanel[1].activeSelf);
        StandInEngine.Click(root.Find("PanelAnimationMenu/bg/YuanLi").gameObject);
        Assert.True(c.fourPanel[1].activeSelf && !c.fourPanel[0].activeSelf);
        // Each BtnEvents call moves the play button one step through its cycle. Start shows the
        // pause sprite and plays music. Pause sets timeScale to 0, pauses the music and shows the
        // play sprite. Resume sets timeScale back to 1, and the music continues from where it
        // stopped, here 2 s.
        c.BtnEvents();
        Assert.True(In(c.Show, "start") && c.Yinyue01.isPlaying);
        Assert.Same(c.btn_PlayNeed[1], c.btn_Play.sprite);
        StandInEngine.Run(2);
        c.BtnEvents();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(c.Yinyue01.isPlaying);
        Assert.Same(c.btn_PlayNeed[0], c.btn_Play.sprite);
        c.BtnEvents();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2f, c.Yinyue01.time, 1);
        // The 2 s already played plus these 8 reach the 10 given to Ani for Show, after which the
        // button shows the replay sprite. Pressing it then restarts both the animation and the
        // music from 0.
        StandInEngine.Run(8);
        Assert.Same(c.btn_PlayNeed[2], c.btn_Play.sprite);
        c.BtnEvents();
        Assert.True(In(c.Show, "start") && c.Show.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.01f);
        Assert.Same(c.btn_PlayNeed[1], c.btn_Play.sprite);
        Assert.True(c.Yinyue01.isPlaying && c.Yinyue01.time < 0.1f);
        c.BtnEvents();
        Assert.Equal(0f, Time.timeScale);
        // Leaving while paused must put timeScale back to 1. At 0, every later timed step would
        // see no time pass.
        StandInEngine.Click(root.Find("Back/Button").gameObject);
        Assert.True(c.fourPanel[0].activeSelf);
        Assert.Equal(1f, Time.timeScale);

        StandInEngine.Click(root.Find("PanelAnimationMenu/bg/Apply").gameObject);
        Assert.True(c.fourPanel[2].activeSelf);
        // Row 2, column 3 gives the sign "-", matching (-1)^(row+col); row 1, column 1 gives "+"
        // in the range test. The line marker attaches to sixteenNum[(2-1)*4 + (3-1)] =
        // sixteenNum[6]. Replace lets the second label read either 3 or 2.
        Enter(c, "2", "3");
        Assert.True(c.fourPanel[3].activeSelf && !c.fourPanel[2].activeSelf);
        Assert.Equal(new[] { "2", "2", "-" }, new[] { c.one[0].text, c.two[0].text.Replace("3", "2"), c.zhengfuhao.text });
        Assert.Same(c.sixteenNum[6], c.ANiLine.transform.parent);
        // Each block's scale is (columns it holds / 4, rows it holds / 4). With row 2 and column 3
        // removed, block 0 keeps row 1 and columns 1-2, giving (0.5, 0.25). Block 1 keeps row 1
        // and column 4 (0.25, 0.25). Block 2 keeps rows 3-4 and columns 1-2 (0.5, 0.5). Block 3
        // keeps rows 3-4 and column 4 (0.25, 0.5).
        Assert.Equal(new[] { new Vector3(0.5f, 0.25f, 1), new Vector3(0.25f, 0.25f, 1), new Vector3(0.5f, 0.5f, 1), new Vector3(0.25f, 0.5f, 1) },
            c.fourKuai.Select(k => k.localScale).ToArray());
        // Only the crossed-out row (indices 4-7) and column (indices 2, 6, 10, 14) stay under
        // LeftParent. Every other number is reparented into its block, for example index 1 into
        // block 0.
        Assert.Equal(new[] { 2, 4, 5, 6, 7, 10, 14 }, Enumerable.Range(0, 16).Where(i => c.sixteenNum[i].parent == c.LeftParent).ToArray());
        Assert.Same(c.fourKuai[0], c.sixteenNum[1].parent);
        Assert.False(c.FinalGS.activeSelf || c.lineYouBian.activeSelf);

        // After 12 s lineYouBian is on, and exactly four copies named Kuai... sit under
        // LeftParent, each on its destination marker. 2.5 s later the final formula shows and the
        // row field is back to its placeholder.
        StandInEngine.Run(12f);
        Assert.True(c.lineYouBian.activeSelf);
        var copies = c.LeftParent.Cast<Transform>().Where(x => x.name.StartsWith("Kuai")).ToArray();
        Assert.Equal(4, copies.Length);
        for (int i = 0; i < 4; i++) Assert.Equal(c.fourKuaiDesPos[i].position, copies[i].position);
        StandInEngine.Run(2.5f);
        Assert.True(c.FinalGS.activeSelf);
        Assert.Equal("请输入", c.twokeys[0].transform.Find("Text").GetComponent<Text>().text);

        // Back from the result returns to the input form and undoes the split: all sixteen numbers
        // are back under LeftParent at their grid spots, and after one more step the Kuai copies
        // are gone.
        StandInEngine.Click(root.Find("Back/Button").gameObject);
        StandInEngine.Step();
        Assert.True(c.fourPanel[2].activeSelf);
        Assert.Equal(16, c.sixteenNum.Count(n => n.parent == c.LeftParent));
        Assert.Equal(new Vector3(20, -10, 0), c.sixteenNum[6].localPosition);
        Assert.DoesNotContain(c.LeftParent.Cast<Transform>(), x => x.name.StartsWith("Kuai"));
        NoErrors();
    }

    [Fact]
    public void A6_01_FinalFormulaShowsAfterASlowFrameAsTheLastBlockLands()
    {
        var c = Cofactor4();
        StandInEngine.Click(c.transform.Find("PanelAnimationMenu/bg/Apply").gameObject);
        Enter(c, "2", "3");
        // A single 0.2 s frame at 11.7 s jumps past the moment the last block arrives. The final
        // formula must still appear and the field must still reset.
        StandInEngine.Run(11.7f);
        StandInEngine.Step(0.2f);
        StandInEngine.Run(3f);
        Assert.True(c.FinalGS.activeSelf);
        Assert.Equal("请输入", c.twokeys[0].transform.Find("Text").GetComponent<Text>().text);
        NoErrors();
    }

    [Fact]
    public void A6_01_RowAndColumnMustBeOneToFourAndRowOneColumnOneKeepsOneBlock()
    {
        var c = Cofactor4();
        StandInEngine.Click(c.transform.Find("PanelAnimationMenu/bg/Apply").gameObject);
        // A row above 4, a row of 0 and an empty row each show the error hint and keep panel 2.
        // Each also clears the column field to its placeholder, and the hint hides again within
        // 1.6 s.
        foreach (var (r, col) in new[] { ("5", "1"), ("0", "2"), ("", "3") })
        {
            Enter(c, r, col);
            Assert.True(c.PanelHintError.activeSelf && c.fourPanel[2].activeSelf);
            Assert.Equal("请输入", c.twokeys[1].transform.Find("Text").GetComponent<Text>().text);
            StandInEngine.Run(1.6f);
            Assert.False(c.PanelHintError.activeSelf);
        }
        // "1.7" is taken as row 1. The sign is "+", and only block 3 stays visible. It holds rows
        // 2-4 and columns 2-4, so its scale is (3/4, 3/4), and the marker sits on sixteenNum[0].
        Enter(c, "1.7", "1");
        Assert.True(c.fourPanel[3].activeSelf);
        Assert.Equal("+", c.zhengfuhao.text);
        Assert.Equal(new[] { false, false, false, true }, c.fourKuai.Select(k => k.gameObject.activeSelf).ToArray());
        Assert.Equal(new Vector3(0.75f, 0.75f, 1), c.fourKuai[3].localScale);
        Assert.Same(c.sixteenNum[0], c.ANiLine.transform.parent);
        NoErrors();
    }

    /// <summary>
    /// Builds the 3x3 lesson. Flashers creates a parent holding n images, each carrying
    /// ar_shuxue_ShanShuoAndEvent and placed at x equal to its index, so every child starts at a
    /// distinct position.
    /// </summary>
    static ar_shuxue_JiSuanNiJuZhen Cofactor3()
    {
        var root = Go("NiJuZhen");
        var t = root.transform;
        Audio(root);
        GameObject Flashers(string name, int n)
        {
            var p = Go(name, t);
            for (int i = 0; i < n; i++) { Img(name + i, p.transform).gameObject.AddComponent<ar_shuxue_ShanShuoAndEvent>(); p.transform.GetChild(i).position = new Vector3(i, 0, 0); }
            return p;
        }
        var c = root.AddComponent<ar_shuxue_JiSuanNiJuZhen>();
        c.myBtn_Ani = Button("Ani", t); c.myBtn_Apply = Button("Apply", t);
        c.myBtn_AniBack = Button("AniBack", t); c.myBtn_ActiveBack = Button("ActiveBack", t);
        c.panelani = Go("panelani", t, false); c.panelActive = Go("panelActive", t, false); c.panelmenu = Go("panelmenu", t);
        c.parentaSmall = Flashers("aSmall", 16);
        c.parentaBig = Flashers("aBig", 32);
        // Children 16-31 of aBig are moved to (0, i, 0), apart from the first sixteen. The
        // transpose check compares the two halves.
        for (int i = 16; i < 32; i++) c.parentaBig.transform.GetChild(i).position = new Vector3(0, i, 0);
        c.parentaBigBack = Flashers("aBigBack", 16);
        c.aniOpenThings = Gos(t, "open", 10);
        c.PanelHintWindows = Go("Hint", t, false);
        c.panel = Img("panel", t).transform;
        c.panel.localPosition = new Vector3(250, 0, 0);
        c.close = Gos(t, "close", 2);
        c.ScaleBg = Go("ScaleBg", t, false);
        c.DETA = Text("DETA", t);
        c.yanshiwenzi = Text("yanshi", t);
        c.yiciSounds = new[] { AudioClip.Create("s0", 100, 1, 100, false), AudioClip.Create("s1", 100, 1, 100, false), AudioClip.Create("s2", 100, 1, 100, false) };
        c.inputParent = Go("inputs", t);
        // Nine key fields, each given an Image whose sprite the tests read to see which entry is
        // highlighted.
        for (int i = 0; i < 9; i++) Field<WxlKeyboardItem>("in" + i, c.inputParent.transform).gameObject.AddComponent<Image>();
        c.inputDefault = Spr("default"); c.inputClick = Spr("click");
        c.resultParentone = Go("one", t);
        c.resultParenttwo = Go("two", t);
        c.resultParentthree = Go("three", t);
        // resultParentone and resultParenttwo get nine texts each, and each text in the second has
        // a bg image under it. resultParentthree gets four. Texts reads all of them in this
        // row-major order.
        for (int i = 0; i < 9; i++)
        {
            Text("r" + i, c.resultParentone.transform);
            Img("bg", Text("r" + i, c.resultParenttwo.transform).transform);
        }
        for (int i = 0; i < 4; i++) Text("r" + i, c.resultParentthree.transform);
        c.detA = Text("detA", t);
        c.deat0 = Go("deat0", t, false); c.deat1 = Go("deat1", t, false);
        c.resultJieGuo = Text("JieGuo", t);
        c.clearbtn = Button("clear", t);
        c.Nextbtn = Button("Next", t);
        Go("icon", c.Nextbtn.transform); Text("label", c.Nextbtn.transform);
        c.fuhao = Go("fuhao", t);
        StandInEngine.Step();
        return c;
    }

    /// <summary>
    /// Returns the text of every Text under parent, in hierarchy order, including the parent itself
    /// if it has one.
    /// </summary>
    static string[] Texts(GameObject parent) { return parent.GetComponentsInChildren<Text>().Select(x => x.text).ToArray(); }

    /// <summary>
    /// Writes nine entries into the key fields in row-major order: v[0..2] is the first row,
    /// v[3..5] the second, v[6..8] the third.
    /// </summary>
    static void Matrix(ar_shuxue_JiSuanNiJuZhen c, params string[] v)
    {
        var keys = c.inputParent.GetComponentsInChildren<WxlKeyboardItem>();
        for (int i = 0; i < 9; i++) keys[i].SetValue(v[i]);
    }

    [Fact]
    public void A6_02_DemoTransposesAndEachPressShowsTheNextCofactor()
    {
        var c = Cofactor3();
        var big = c.parentaBig.transform;
        // After Ani and 1.1 s, the demo panel is up with the panel scaled to 1.2 and the close
        // objects hidden. Test() starts the demo: the label reads 演示 and the first of three clips
        // plays. After 18.2 s the first five open objects and the first sixteen children of aBig
        // are shown, and clip 1 plays.
        StandInEngine.Click(c.myBtn_Ani.gameObject);
        StandInEngine.Run(1.1f);
        Assert.True(c.panelani.activeSelf && Off(c.close) && c.ScaleBg.activeSelf);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), c.panel.localScale);
        c.Test();
        Assert.Equal("演示", c.yanshiwenzi.text);
        Assert.Same(c.yiciSounds[0], c.GetComponent<AudioSource>().clip);
        StandInEngine.Run(18.2f);
        Assert.True(On(c.aniOpenThings.Take(5).ToArray()) && Off(c.aniOpenThings.Skip(5).ToArray()));
        Assert.True(Enumerable.Range(0, 16).All(i => big.GetChild(i).gameObject.activeSelf));
        Assert.Same(c.yiciSounds[1], c.GetComponent<AudioSource>().clip);
        // Transpose check: the child at row a, column k (index a*4 + k) now sits on child 16 + 4k
        // + a, which is row k, column a of the second half.
        StandInEngine.Run(13.5f);
        for (int a = 0; a < 4; a++)
            for (int k = 0; k < 4; k++) Assert.Equal(big.GetChild(16 + 4 * k + a).position, big.GetChild(a * 4 + k).position);
        StandInEngine.Run(20);
        Assert.True(On(c.aniOpenThings));
        Assert.Same(c.yiciSounds[2], c.GetComponent<AudioSource>().clip);

        // Test() again replays the demo. The label changes, the children are hidden and back at
        // their start (child 1 at (1, 0, 0)). 22.5 s later child 1 is back on child 20, its
        // transposed slot for a = 0, k = 1.
        c.Test();
        Assert.Equal("重播", c.yanshiwenzi.text);
        Assert.True(Off(c.aniOpenThings.Skip(1).ToArray()) && !big.GetChild(1).gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 0, 0), big.GetChild(1).position);
        StandInEngine.Run(22.5f);
        Assert.True(Vector3.Distance(big.GetChild(20).position, big.GetChild(1).position) < 1e-3f);
        // AniBack puts the panel back at (250, 0, 0), shows the close objects, hides the open
        // objects and resets the label to 演示.
        StandInEngine.Click(c.myBtn_AniBack.gameObject);
        StandInEngine.Run(1.1f);
        Assert.True(!c.panelani.activeSelf && On(c.close) && Off(c.aniOpenThings));
        Assert.Equal(new Vector3(250, 0, 0), c.panel.localPosition);
        Assert.Equal("演示", c.yanshiwenzi.text);

        StandInEngine.Click(c.myBtn_Apply.gameObject);
        Assert.True(c.panelActive.activeSelf);
        // Worked example with rows (1,2,3), (4,5,6), (7,8,10): det = 1*(50-48) - 2*(40-42) +
        // 3*(32-35) = 2 + 4 - 9 = -3. That is non-zero, so deat1 shows. The first Next shows the
        // minor of entry (1,1): entries 5, 6, 8, 10 with value 2, and cofactor 2. Entry 1 gets the
        // inputClick sprite.
        Matrix(c, "1", "2", "3", "4", "5", "6", "7", "8", "10");
        StandInEngine.Click(c.Nextbtn.gameObject);
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "10" }, Texts(c.resultParentone));
        Assert.Equal(new[] { "-3", "-3" }, new[] { c.detA.text, c.DETA.text });
        Assert.True(c.deat1.activeSelf && !c.deat0.activeSelf && !c.fuhao.activeSelf);
        Assert.Equal(new[] { "2", "", "", "", "", "", "", "", "" }, Texts(c.resultParenttwo));
        Assert.Equal(new[] { "5", "6", "8", "10" }, Texts(c.resultParentthree));
        Assert.Equal("2", c.resultJieGuo.text);
        Assert.Equal("计算", c.Nextbtn.transform.GetChild(1).GetComponent<Text>().text);
        Assert.Same(c.inputClick, c.inputParent.transform.GetChild(0).GetComponent<Image>().sprite);
        Assert.True(c.resultParenttwo.transform.GetChild(0).GetChild(0).gameObject.activeSelf);

        // The next press moves to entry (1,2). Its minor 4, 6, 7, 10 gives 40 - 42 = -2, shown
        // with the sign marker, and the signed cofactor is 2. The highlight on entry 1 and its bg
        // are cleared.
        StandInEngine.Click(c.Nextbtn.gameObject);
        Assert.Equal("2", Texts(c.resultParenttwo)[1]);
        Assert.Equal(new[] { "4", "6", "7", "10" }, Texts(c.resultParentthree));
        Assert.Equal("-2", c.resultJieGuo.text);
        Assert.True(c.fuhao.activeSelf);
        Assert.Equal("下一个", c.Nextbtn.transform.GetChild(1).GetComponent<Text>().text);
        Assert.Same(c.inputDefault, c.inputParent.transform.GetChild(0).GetComponent<Image>().sprite);
        Assert.False(c.resultParenttwo.transform.GetChild(0).GetChild(0).gameObject.activeSelf);
        // Four more presses reach entry (2,3). The cofactors so far are 2, 2, -3, 4, -11, 6, and
        // the last minor 1, 2, 7, 8 gives 8 - 14 = -6.
        for (int i = 2; i < 6; i++) StandInEngine.Click(c.Nextbtn.gameObject);
        Assert.Equal(new[] { "2", "2", "-3", "4", "-11", "6" }, Texts(c.resultParenttwo).Take(6).ToArray());
        Assert.Equal(new[] { "1", "2", "7", "8" }, Texts(c.resultParentthree));
        Assert.Equal("-6", c.resultJieGuo.text);
        NoErrors();
    }

    [Fact]
    public void A6_02_OutOfRangeEntriesAreClearedAndAZeroDeterminantStops()
    {
        var c = Cofactor3();
        StandInEngine.Click(c.myBtn_Apply.gameObject);
        // 150 and -100 are rejected: the hint shows and those two fields return to the
        // placeholder. 3.7 is kept, and no determinant is written.
        Matrix(c, "1", "150", "3", "4", "-100", "6", "7", "8", "3.7");
        StandInEngine.Click(c.Nextbtn.gameObject);
        Assert.True(c.PanelHintWindows.activeSelf);
        Assert.Equal(new[] { "1", "请输入", "3", "4", "请输入", "6", "7", "8", "3.7" }, Texts(c.inputParent));
        Assert.Equal("", c.detA.text);
        StandInEngine.Run(1.6f);
        Assert.False(c.PanelHintWindows.activeSelf);

        // 9.9 is shown as 9. With rows 1-2-3, 4-5-6, 7-8-9 the determinant is 0, so deat0 shows
        // and no cofactor is filled in.
        Matrix(c, "1", "2", "3", "4", "5", "6", "7", "8", "9.9");
        StandInEngine.Click(c.Nextbtn.gameObject);
        Assert.Equal("9", Texts(c.inputParent)[8]);
        Assert.Equal("0", c.detA.text);
        Assert.True(c.deat0.activeSelf && !c.deat1.activeSelf);
        Assert.Equal("", Texts(c.resultParenttwo)[0]);

        // Diagonal 2, 3, 4 gives det 24. Entry (1,1) has minor 3*4 = 12 and cofactor +12. Clear
        // then empties the results and resets the inputs to the placeholder.
        Matrix(c, "2", "0", "0", "0", "3", "0", "0", "0", "4");
        StandInEngine.Click(c.Nextbtn.gameObject);
        Assert.Equal(new[] { "24", "12", "12" }, new[] { c.DETA.text, Texts(c.resultParenttwo)[0], c.resultJieGuo.text });
        StandInEngine.Click(c.clearbtn.gameObject);
        Assert.Equal(new[] { "", "", "" }, new[] { c.DETA.text, c.detA.text, Texts(c.resultParenttwo)[0] });
        Assert.Equal("请输入", Texts(c.inputParent)[0]);
        NoErrors();
    }
}
