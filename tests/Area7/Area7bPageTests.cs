/*
 * Exercises page scripts for a side-toggle view switcher, a five-slide viewer, two topic rings
 * that pair pages with voice clips, and a rate-of-return calculator. Builders make the toggles,
 * buttons, books and input fields each page reads. The tests then click, swipe and run time
 * through StandInEngine and check active flags, sprites, label colours, animator states and
 * playing audio. Several pages switch the screen from Portrait to LandscapeLeft, so Portrait is
 * set first to prove it. Topic changes hide the current page first and show the next about a
 * second later, and its voice starts somewhat after that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area7bPageTests : Area7bScene
{
    /// <summary>
    /// Each toggle gets an Image and joins one ToggleGroup. With withText it also gets a gray
    /// label, so a test can see the label change when its toggle is chosen.
    /// </summary>
    static Toggle[] Toggles(string name, int n, Transform parent, bool withText)
    {
        var group = Go(name, parent).AddComponent<ToggleGroup>();
        return Enumerable.Range(0, n).Select(i =>
        {
            var t = Go(name + i, group.transform).AddComponent<Toggle>();
            t.gameObject.AddComponent<Image>();
            if (withText) Text("Text", t.transform).color = Color.gray;
            t.group = group;
            return t;
        }).ToArray();
    }

    static GameObject[] Objs(string name, int n, Transform parent)
    {
        return Enumerable.Range(0, n).Select(i => Go(name + i, parent)).ToArray();
    }

    [Fact]
    public void A7_15_SideTogglesSwapTheViewAndAnalysisTogglesShowOverlayAndArrow()
    {
        // Portrait is set before the page is added, and the assert comes without a Step. This
        // proves that adding the component alone switches to LandscapeLeft.
        Screen.orientation = ScreenOrientation.Portrait;
        var canvas = Go("Canvas").transform;
        var p = Add<caiwuguanli2ban_ar_p1_dubanghengdengshi>(Go("Page"));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        p.m_BaseColor = Img("BaseColor", canvas).gameObject;
        // A distinct non-white base colour lets the test see an unchosen side label take it.
        p.m_BaseColor.GetComponent<Image>().color = new Color(0.2f, 0.3f, 0.4f);
        // Six sprites serve three side toggles. The asserts show toggle i uses GaiNian(2i) when
        // off and GaiNian(2i+1) when on. For example, toggle 2 on gives GaiNian5 and toggle 0 off
        // gives GaiNian0.
        p.m_GaiNianTrue = Enumerable.Range(0, 6).Select(i => Sprite("GaiNian" + i)).ToArray();
        p.m_CeBianLan = Toggles("Side", 3, canvas, true);
        p.m_ShowObj = Objs("View", 3, canvas);
        // Liang and An are the on and off sprites of the analysis toggles.
        p.m_Liang = Sprite("Liang");
        p.m_An = Sprite("An");
        p.m_DuBangFenXi = Toggles("Analysis", 3, canvas, false);
        p.m_DoBangFenXi = Objs("Overlay", 3, canvas);
        p.m_JianTou = Objs("Arrow", 3, canvas);
        StandInEngine.Step();
        Sprite SideSprite(int i) => p.m_CeBianLan[i].GetComponent<Image>().overrideSprite;
        Color Label(int i) => p.m_CeBianLan[i].transform.Find("Text").GetComponent<Text>().color;
        bool[] On(GameObject[] gs) => gs.Select(g => g.activeSelf).ToArray();

        // After the first Step, view 0 is shown with its toggle lit and its label white. No
        // overlay is shown, and only arrow 0 is.
        Assert.Equal(new[] { true, false, false }, On(p.m_ShowObj));
        Assert.Equal("GaiNian1", SideSprite(0).name);
        Assert.Equal(Color.white, Label(0));
        Assert.Equal(new[] { false, false, false }, On(p.m_DoBangFenXi));
        Assert.Equal(new[] { true, false, false }, On(p.m_JianTou));
        Assert.Equal("Liang", p.m_DuBangFenXi[0].GetComponent<Image>().overrideSprite.name);

        // Analysis toggle 1 shows only overlay 1 and arrow 1 and moves the Liang sprite to itself.
        StandInEngine.Click(p.m_DuBangFenXi[1].gameObject);
        Assert.Equal(new[] { false, true, false }, On(p.m_DoBangFenXi));
        Assert.Equal(new[] { false, true, false }, On(p.m_JianTou));
        Assert.Equal("An", p.m_DuBangFenXi[0].GetComponent<Image>().overrideSprite.name);
        Assert.Equal("Liang", p.m_DuBangFenXi[1].GetComponent<Image>().overrideSprite.name);

        // A side toggle switches the view and clears every overlay, but arrow 1 from the last
        // analysis choice stays. The old label takes m_BaseColor.
        StandInEngine.Click(p.m_CeBianLan[2].gameObject);
        Assert.Equal(new[] { false, false, true }, On(p.m_ShowObj));
        Assert.Equal(new[] { "GaiNian0", "GaiNian5" }, new[] { SideSprite(0).name, SideSprite(2).name });
        Assert.Equal(new Color(0.2f, 0.3f, 0.4f), Label(0));
        Assert.Equal(Color.white, Label(2));
        Assert.Equal(new[] { false, false, false }, On(p.m_DoBangFenXi));
        Assert.Equal(new[] { false, true, false }, On(p.m_JianTou));
        StandInEngine.Click(p.m_CeBianLan[1].gameObject);
        Assert.Equal(new[] { "GaiNian3", "GaiNian4" }, new[] { SideSprite(1).name, SideSprite(2).name });
        NoErrors();
    }

    [Fact]
    public void A7_16_FiveSlidesOpenByButtonAndStepWithWrapOnSwipes()
    {
        var p = Add<caiwuguanli2ban_ar_p2_wuzhongtouzijuece>(Go("Page"));
        // The page gets only m_AllBtn, not the buttons, so clicking child 3 reaching slide 4 shows
        // it finds them under that parent.
        p.m_Ani = Go("Slides").AddComponent<Animator>();
        p.m_Data = Objs("Data", 5, p.m_Ani.transform);
        p.m_AllBtn = Go("AllBtn");
        for (int i = 0; i < 5; i++) Button("Btn" + i, p.m_AllBtn.transform);
        StandInEngine.Step();
        // Slide gives the 1-based number of the first active slide, or 0 when none is active.
        int Slide() => System.Array.FindIndex(p.m_Data, g => g.activeSelf) + 1;

        Assert.Equal(1, Slide());
        Assert.True(Playing(p.m_Ani, "Data_1"));
        // Button index 3 opens slide 4 with state Data_4, so state names use the 1-based number.
        StandInEngine.Click(p.m_AllBtn.transform.GetChild(3).gameObject);
        Assert.Equal(4, Slide());
        Assert.True(Playing(p.m_Ani, "Data_4"));
        // Left swipes step forward and wrap 5 → 1, and a right swipe from 1 wraps to 5. Exactly
        // one slide stays active.
        Swipe(-1);
        Assert.Equal(5, Slide());
        Swipe(-1);
        Assert.Equal(1, Slide());
        Assert.True(Playing(p.m_Ani, "Data_1"));
        Swipe(1);
        Assert.Equal(5, Slide());
        Assert.True(Playing(p.m_Ani, "Data_5"));
        Assert.Equal(1, p.m_Data.Count(g => g.activeSelf));
        NoErrors();
    }

    /// <summary>
    /// Each book gets a "topic i" text and an AudioSource. Its button is placed on a circle of
    /// radius 2 at 360/n × i degrees and z = 1, so n = 3 gives 0°, 120° and 240°.
    /// </summary>
    static void Book<T>(T page, int n, out GameObject[] books, out GameObject parent) where T : Component
    {
        books = Enumerable.Range(0, n).Select(i =>
        {
            var b = Go("Book" + i, page.transform);
            Text("Text", b.transform, "topic " + i);
            Audio(b, 3);
            return b;
        }).ToArray();
        parent = Go("BtnParent", page.transform);
        for (int i = 0; i < n; i++)
        {
            var b = Button("Btn" + i, parent.transform);
            b.gameObject.AddComponent<Image>();
            b.transform.position = Quaternion.Euler(0, 0, 360f / n * i) * new Vector3(0, 2, 0) + new Vector3(0, 0, 1);
        }
    }

    /// <summary>
    /// These are returned as GameObjects because the voice and sound fields take them and the tests
    /// read each Image's sprite and colour.
    /// </summary>
    static GameObject[] ImageButtons(string name, int n, Transform parent)
    {
        return Enumerable.Range(0, n).Select(i =>
        {
            var b = Button(name + i, parent);
            b.gameObject.AddComponent<Image>();
            return b.gameObject;
        }).ToArray();
    }

    /// <summary>
    /// One flag per book, telling whether its AudioSource is playing now.
    /// </summary>
    static bool[] Audible(GameObject[] books) { return books.Select(b => b.GetComponent<AudioSource>().isPlaying).ToArray(); }

    /// <summary>
    /// The page is built inactive and activated only after every field is set, so its component
    /// wakes with its references in place.
    /// </summary>
    static jingjixue_ar_p1_haochu Ring(out GameObject[] books)
    {
        var g = Go("Page", null, false);
        Audio(g, 1);
        var p = g.AddComponent<jingjixue_ar_p1_haochu>();
        p.m_StringData = new[] { "a", "b", "c" };
        Book(p, 3, out books, out p.m_BtnParent);
        p.m_BookData = books;
        p.m_PanelCtrl = ImageButtons("Voice", 1, g.transform);
        p.m_SoundCtrl = ImageButtons("Sound", 4, g.transform);
        p.m_SoundPanel = Go("SoundPanel", g.transform);
        p.m_SoundOpenImage = Sprite("open");
        p.m_SoundCloseImage = Sprite("close");
        p.m_Kuang = Go("Kuang", g.transform).AddComponent<Animator>();
        g.SetActive(true);
        return p;
    }

    [Fact]
    public void A7_17_TopicRingTurnsAThirdPerSwipeAndShowsTheNextTopicWithItsVoice()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        var p = Ring(out var books);
        StandInEngine.Step();
        // After one Step, topic 0 shows, the sound panel is hidden and the page's own AudioSource
        // is disabled. Topic 0's voice is playing once 0.5 s has run.
        Assert.Equal(new[] { true, false, false }, books.Select(b => b.activeSelf));
        Assert.False(p.m_SoundPanel.activeSelf);
        Assert.False(p.GetComponent<AudioSource>().enabled);
        StandInEngine.Run(0.5f);
        Assert.Equal(new[] { true, false, false }, Audible(books));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

        // A left swipe starts Kuang and hides every topic. After 1 s topic 1 shows, and its button
        // turns (0, 0.8, 1) while the others stay white. About 0.6 s later its voice plays and the
        // button ring sits at 240°, that is -120° for a third of a turn, within 2°.
        Swipe(-1);
        Assert.True(Playing(p.m_Kuang, "Kuang"));
        Assert.Equal(new[] { false, false, false }, books.Select(b => b.activeSelf));
        StandInEngine.Run(1f);
        Assert.Equal(new[] { false, true, false }, books.Select(b => b.activeSelf));
        Assert.Equal(new Color(0, 0.8f, 1, 1), p.m_BtnParent.transform.GetChild(1).GetComponent<Image>().color);
        Assert.Equal(Color.white, p.m_BtnParent.transform.GetChild(0).GetComponent<Image>().color);
        StandInEngine.Run(0.6f);
        Assert.True(books[1].GetComponent<AudioSource>().isPlaying);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, 240), p.m_BtnParent.transform.rotation) <= 2f);

        // Right swipes step backward. From topic 1, two quick swipes end on 0, so the second, sent
        // before the turn ends, is not counted; counting it would give 1 → 0 → 2. A further right
        // swipe wraps 0 → 2 at 120°.
        Swipe(1);
        Swipe(1);
        StandInEngine.Run(1.6f);
        Assert.Equal(new[] { true, false, false }, books.Select(b => b.activeSelf));
        Swipe(1);
        StandInEngine.Run(1.6f);
        Assert.Equal(new[] { false, false, true }, books.Select(b => b.activeSelf));
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, 120), p.m_BtnParent.transform.rotation) <= 4f);

        // Turning the voice off shows the close sprite, disables topic 0's source and fades sound
        // button 0 to alpha 0.3. After that, a topic change plays no voice.
        var voice = p.m_PanelCtrl[0];
        StandInEngine.Click(voice);
        Assert.Equal("close", voice.GetComponent<Image>().sprite.name);
        Assert.False(books[0].GetComponent<AudioSource>().enabled);
        Assert.Equal(0.3f, p.m_SoundCtrl[0].GetComponent<Image>().color.a, 3);
        Swipe(-1);
        StandInEngine.Run(1.6f);
        Assert.True(books[0].activeSelf);
        Assert.Equal(new[] { false, false, false }, Audible(books));

        // Turning the voice back on restores the open sprite and reloads the current topic. Topic
        // 0 hides at once and returns with its voice after 1.6 s. Sound button 2 then enables the
        // page's AudioSource and is the only one of buttons 2 and 3 at full alpha.
        StandInEngine.Click(voice);
        Assert.Equal("open", voice.GetComponent<Image>().sprite.name);
        Assert.False(books[0].activeSelf);
        StandInEngine.Run(1.6f);
        Assert.True(books[0].activeSelf);
        Assert.True(books[0].GetComponent<AudioSource>().isPlaying);
        StandInEngine.Click(p.m_SoundCtrl[2]);
        Assert.True(p.GetComponent<AudioSource>().enabled);
        Assert.Equal(new[] { 1f, 0.3f }, new[] { p.m_SoundCtrl[2], p.m_SoundCtrl[3] }.Select(b => b.GetComponent<Image>().color.a));
        NoErrors();
    }

    [Fact]
    public void A7_18_PageViewerTurnsOnButtonsAndSwipesAndPlaysEachPage()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        // Built the same way as Ring, but with four pages, a Turn animator instead of Kuang, and
        // no sound sprites.
        var g = Go("Page", null, false);
        Audio(g, 1);
        var p = g.AddComponent<jingjixue_ar_p4_shengchanzheshengyu>();
        p.m_StringData = new[] { "a", "b", "c", "d" };
        Book(p, 4, out var books, out p.m_BtnParent);
        p.m_BookData = books;
        p.m_Animator = Go("Turn", g.transform);
        var turn = p.m_Animator.AddComponent<Animator>();
        p.m_PanelCtrl = ImageButtons("Voice", 1, g.transform);
        p.m_SoundCtrl = ImageButtons("Sound", 4, g.transform);
        p.m_SoundPanel = Go("SoundPanel", g.transform);
        g.SetActive(true);
        StandInEngine.Run(0.6f);
        Assert.Equal(new[] { true, false, false, false }, Audible(books));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

        // Button 2 plays Right, highlights button 2 and hides all pages. Page 2 shows after 1 s,
        // and its voice plays after a further 0.5 s.
        StandInEngine.Click(p.m_BtnParent.transform.GetChild(2).gameObject);
        Assert.True(Playing(turn, "Right"));
        Assert.Equal(new Color(0, 0.8f, 1, 1), p.m_BtnParent.transform.GetChild(2).GetComponent<Image>().color);
        Assert.DoesNotContain(books, b => b.activeSelf);
        StandInEngine.Run(1f);
        Assert.Equal(new[] { false, false, true, false }, books.Select(b => b.activeSelf));
        StandInEngine.Run(0.5f);
        Assert.Equal(new[] { false, false, true, false }, Audible(books));

        // Left swipes play Left and step forward: 2 → 3, then 3 → 0 by wrapping. A right swipe
        // from 0 wraps back to 3 and highlights button 3.
        Swipe(-1);
        Assert.True(Playing(turn, "Left"));
        StandInEngine.Run(1.6f);
        Assert.True(books[3].activeSelf);
        Swipe(-1);
        StandInEngine.Run(1.6f);
        Assert.Equal(new[] { true, false, false, false }, books.Select(b => b.activeSelf));
        Assert.True(books[0].GetComponent<AudioSource>().isPlaying);
        Swipe(1);
        StandInEngine.Run(1f);
        Assert.Equal(new[] { false, false, false, true }, books.Select(b => b.activeSelf));
        Assert.Equal(new Color(0, 0.8f, 1, 1), p.m_BtnParent.transform.GetChild(3).GetComponent<Image>().color);

        // Sound button 1 disables the current page's voice source, and sound button 0 enables it
        // again.
        StandInEngine.Click(p.m_SoundCtrl[1]);
        Assert.False(books[3].GetComponent<AudioSource>().enabled);
        StandInEngine.Click(p.m_SoundCtrl[0]);
        Assert.True(books[3].GetComponent<AudioSource>().enabled);
        NoErrors();
    }

    /// <summary>
    /// Everything sits under Canvas/BG: a shared FV input and three lines, each with T and PT
    /// inputs and four Show (k) labels. There is one JiSuan button per line, a ChongZhi reset, Demo
    /// and GuoZhai inputs, and an inactive Tishi box with a BG/Text label.
    /// </summary>
    static touzixue_wanganxing_ar_p1 Calculator()
    {
        var bg = At(Go("Canvas"), "BG");
        Field("FV", bg.transform);
        var p = Add<touzixue_wanganxing_ar_p1>(Go("Page"));
        p.m_Line = Enumerable.Range(0, 3).Select(i =>
        {
            var line = Go("Line" + i, bg.transform);
            Field("T", line.transform);
            Field("PT", line.transform);
            // The labels start as "old", yet Show (1) is expected empty after the first Step.
            for (int k = 1; k <= 4; k++) Text("Text", Go("Show (" + k + ")", line.transform).transform, "old");
            return line;
        }).ToArray();
        p.m_JiSuan = Enumerable.Range(0, 3).Select(i => Button("JiSuan" + i, bg.transform)).ToArray();
        p.m_ChongZhi = Button("ChongZhi", bg.transform);
        p.m_Demo = Field("Demo", bg.transform);
        p.m_GuoZhai = Field("GuoZhai", bg.transform);
        p.m_Tishi = Go("Tishi", bg.transform, false);
        Text("Text", At(p.m_Tishi, "BG").transform);
        return p;
    }

    /// <summary>
    /// Reads label Show (k) on a line, with k from 1 to 4.
    /// </summary>
    static string Shown(GameObject line, int k) { return line.transform.Find("Show (" + k + ")/Text").GetComponent<Text>().text; }
    static void Type(GameObject line, string t, string pt)
    {
        line.transform.Find("T").GetComponent<InputField>().text = t;
        line.transform.Find("PT").GetComponent<InputField>().text = pt;
    }

    [Fact]
    public void A7_19_RateOfReturnShowsFourRatesOneAfterAnother()
    {
        var p = Calculator();
        StandInEngine.Step();
        var line = p.m_Line[1];
        Assert.Equal("", Shown(line, 1));
        Assert.Equal("100", p.m_GuoZhai.text);

        Type(line, "2", "100");
        GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text = "121";
        StandInEngine.Click(p.m_JiSuan[1].gameObject);
        Assert.Equal(new[] { "0.21000", "", "", "" }, Enumerable.Range(1, 4).Select(k => Shown(line, k)));
        StandInEngine.Run(0.5f);
        Assert.Equal("0.10500", Shown(line, 2));
        StandInEngine.Run(0.5f);
        Assert.Equal("0.10000", Shown(line, 3));
        Assert.Equal("", Shown(line, 4));
        StandInEngine.Run(0.5f);
        Assert.Equal("0.09531", Shown(line, 4));
        Assert.Equal("", Shown(p.m_Line[0], 1));

        // GuoZhai is changed to 90 first to prove ChongZhi puts it back to 100 as well as clearing
        // the labels, T and FV.
        p.m_GuoZhai.text = "90";
        StandInEngine.Click(p.m_ChongZhi.gameObject);
        Assert.Equal(new[] { "", "", "", "" }, Enumerable.Range(1, 4).Select(k => Shown(line, k)));
        Assert.Equal("", line.transform.Find("T").GetComponent<InputField>().text);
        Assert.Equal("", GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text);
        Assert.Equal("100", p.m_GuoZhai.text);
        NoErrors();
    }

    [Fact]
    public void A7_19_NonNumericOrEmptyInputShowsTheTipForTwoSecondsAndNoRate()
    {
        var p = Calculator();
        StandInEngine.Step();
        GameObject.Find("Canvas/BG/FV").GetComponent<InputField>().text = "121";
        // A word and an empty T both fail to parse with a logged FormatException. Each time the
        // tip shows its message, hides within 2.1 s, and no rate is written.
        foreach (var t in new[] { "two", "" })
        {
            // The logs are cleared on each pass so the exception found comes from this input.
            StandInEngine.Logs.Clear();
            Type(p.m_Line[0], t, "100");
            StandInEngine.Click(p.m_JiSuan[0].gameObject);
            Assert.True(p.m_Tishi.activeSelf);
            Assert.Equal("对不起，无法计算，请保证所有输入，均为数字！", p.m_Tishi.transform.Find("BG/Text").GetComponent<Text>().text);
            Assert.Contains(StandInEngine.Logs, l => l.StartsWith("Exception: System.FormatException"));
            StandInEngine.Run(2.1f);
            Assert.False(p.m_Tishi.activeSelf);
            Assert.Equal("", Shown(p.m_Line[0], 1));
            Assert.Equal("", Shown(p.m_Line[0], 2));
        }
    }
}
