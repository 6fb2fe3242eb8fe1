/*
 * Tests four Area7b lab components: theOperationOfOneInstruction stepping a 16-bit addition
 * through register texts and animator states, show_showCtr's animation, ball rotation, pausing,
 * audio and scene loading, and e_PlayerController.ComputerWebGl switching between two video
 * players. Instruction builds the instruction panel inactive with every text, button and field it
 * uses, then activates it. Reg, Btn and Enabled read its state back. The instruction tests click a
 * button and assert the animator state it starts. They then call, in order, the methods that
 * animation step would call, so each sees the registers the previous one wrote.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class Area7bLabTests : Area7bScene
{
    /// <summary>
    /// Names of the register objects under CPU. Each gets a Text child, which Reg reads by name.
    /// </summary>
    static readonly string[] Registers = { "daima1", "daima2", "shuju3", "shuju4", "shuju5", "shuju6", "shujucunchuqi1", "shujucunchuqi2",
        "dizhicunchuqi1", "dizhicunchuqi2", "pc1", "pc2", "ir1", "ir2", "ir3", "gr1", "gr2", "grxia1", "grxia2" };

    /// <summary>
    /// Builds the instruction panel inactive and activates it only after every field is assigned,
    /// so the components find their references when they start. It hands back the two input fields
    /// the tests type into.
    /// </summary>
    static theOperationOfOneInstruction Instruction(out InputField one, out InputField two)
    {
        var panel = Go("Panel", null, false);
        panel.AddComponent<Animator>();
        var cpu = Go("CPU", panel.transform);
        foreach (var n in Registers) Text(n, cpu.transform);
        var input = Go("Input", panel.transform);
        one = Field("Field1", input.transform);
        two = Field("Field2", input.transform);
        Text("Text", Go("shurushuzi1", cpu.transform).transform);
        Text("Text", Go("shurushuzi2", cpu.transform).transform);
        foreach (var n in new[] { "Buttonqu", "Buttonyi", "Buttonshu", "Buttonjia", "Buttonchong", "Buttonsure" }) Button(n, panel.transform);
        Img("anishujucunchuqi", cpu.transform);
        Img("anidizhicunchuqi", cpu.transform);
        var op = panel.AddComponent<theOperationOfOneInstruction>();
        panel.AddComponent<inputFieldCtr>();
        // Makes n Texts named prefix1 to prefixn under the panel, for the numbered fields.
        Text[] T(string prefix, int n) => Enumerable.Range(1, n).Select(i => Text(prefix + i, panel.transform)).ToArray();
        var shuzi = T("shuzi", 4);
        op.shuzi1 = shuzi[0]; op.shuzi2 = shuzi[1]; op.shuzi3 = shuzi[2]; op.shuzi4 = shuzi[3];
        op.colorword = Go("colorword", panel.transform, false);
        op.input1 = Button("input1", panel.transform);
        op.input2 = Button("input2", panel.transform);
        op.fanhui = Button("fanhui", panel.transform);
        op.cuowu = Go("cuowu", panel.transform);
        op.myone = Text("myone", panel.transform);
        op.mytwo = Text("mytwo", panel.transform);
        op.irtex111 = Go("irtex111", panel.transform, false);
        var news = T("newshuju", 4);
        op.newshuju1 = news[0]; op.newshuju2 = news[1]; op.newshuju3 = news[2]; op.newshuju4 = news[3];
        op.newgr = Text("newgr", panel.transform);
        op.newgrxia = Text("newgrxia", panel.transform);
        op.GR1 = Text("GR1", panel.transform);
        op.GR2 = Text("GR2", panel.transform);
        // The two operand fields are read through the fields' text components, not through the
        // InputFields themselves.
        op.inputfield1 = one.textComponent;
        op.inputfield2 = two.textComponent;
        op.inputfield3 = Text("Result", panel.transform);
        panel.SetActive(true);
        StandInEngine.Step();
        return op;
    }

    /// <summary>
    /// Searches inactive children too, takes the first object with the name, and returns the text
    /// of the first Text in its subtree.
    /// </summary>
    static string Reg(Component op, string name) { return op.GetComponentsInChildren<Transform>(true).First(t => t.name == name).GetComponentInChildren<Text>().text; }
    static GameObject Btn(Component op, string name) { return op.transform.Find(name).gameObject; }
    static bool[] Enabled(Component op)
    {
        // The order is fixed: index 0 confirm, 1 fetch, 2 decode, 3 data fetch, 4 add. The tests
        // index into it, for example [3] for Buttonshu.
        return new[] { "Buttonsure", "Buttonqu", "Buttonyi", "Buttonshu", "Buttonjia" }.Select(n => Btn(op, n).GetComponent<Button>().interactable).ToArray();
    }

    [Fact]
    public void A7_20_OneInstructionAddsTheTwoNumbersStepByStep()
    {
        var op = Instruction(out var one, out var two);
        var ani = op.GetComponent<Animator>();
        // Before any input, the two code registers hold 00011101 and 00110110, pc is 00001010, and
        // only confirm is enabled.
        Assert.Equal(new[] { "00011101", "00110110", "00000000", "00001010" }, new[] { "daima1", "daima2", "pc1", "pc2" }.Select(n => Reg(op, n)));
        Assert.Equal(new[] { true, false, false, false, false }, Enabled(op));
        Assert.False(op.cuowu.activeSelf);

        // 300 and 5 appear as 16-bit binary: 300 = 256 + 32 + 8 + 4 gives 0000000100101100, and 5
        // gives 0000000000000101.
        one.text = "300";
        two.text = "5";
        StandInEngine.Step();
        StandInEngine.Click(Btn(op, "Buttonsure"));
        Assert.True(Playing(ani, "querenAnimation"));
        Assert.Equal("0000000100101100", Reg(op, "shurushuzi1"));
        Assert.Equal("0000000000000101", Reg(op, "shurushuzi2"));
        Assert.False(op.input1.interactable || op.input2.interactable);
        StandInEngine.Step();
        Assert.False(op.cuowu.activeSelf);
        // initquzhiling moves the only enabled button from confirm to fetch.
        op.initquzhiling();
        Assert.Equal(new[] { false, true, false, false, false }, Enabled(op));

        StandInEngine.Click(Btn(op, "Buttonqu"));
        Assert.True(Playing(ani, "quzhilingAnimation"));
        // The fetch copies pc into the address registers and the code bytes into the data
        // registers. It then splits 00011101 00110110 into 4, 6 and 6 bits: 0001, 110100, 110110.
        op.SetDiZhiCunChuQiValue();
        op.quzhilingbiansefuzhi();
        op.setShuJuCunChuQi1Value();
        op.setShuJuCunChuQi2Value();
        op.setIR1Value();
        op.initZhiLingYiMa();
        Assert.Equal(new[] { "00000000", "00001010", "00011101", "00110110" }, new[] { "dizhicunchuqi1", "dizhicunchuqi2", "shujucunchuqi1", "shujucunchuqi2" }.Select(n => Reg(op, n)));
        Assert.Equal("OxOOOA", op.shuzi4.text);
        Assert.Equal(Color.red, op.shuzi1.color);
        Assert.Equal(new[] { "0001", "110100", "110110" }, new[] { "ir1", "ir2", "ir3" }.Select(n => Reg(op, n)));
        Assert.True(op.colorword.activeSelf);

        StandInEngine.Click(Btn(op, "Buttonyi"));
        Assert.True(Playing(ani, "zhilingyimaAnimation"));
        op.iniqushuju();
        Assert.True(op.irtex111.activeSelf);
        StandInEngine.Click(Btn(op, "Buttonshu"));
        Assert.True(Playing(ani, "qushuju1Animation"));
        Assert.False(Enabled(op)[3]);
        // The first data fetch puts 300's bytes 00000001 and 00101100 into gr1 and gr2.
        // setCanGetTwiceTrue lets the next Buttonshu click play the second fetch.
        op.setword40034();
        op.SetText1Value();
        op.setshujucunchuqiText12();
        op.setshujucunchuqiText2();
        op.setgrtext();
        op.setCanGetTwiceTrue();
        Assert.Equal(new[] { "00000001", "00101100" }, new[] { "gr1", "gr2" }.Select(n => Reg(op, n)));
        StandInEngine.Click(Btn(op, "Buttonshu"));
        Assert.True(Playing(ani, "qushuju2Animation"));
        // The second fetch shows 36 in shuzi4, the hex of ir3's 110110 (54). It puts 5's bytes
        // into grxia and gathers all four bytes in newshuju.
        op.setword40036();
        op.SetText2Value();
        op.setshujucunchuqiText3();
        op.setshujucunchuqiText22();
        op.setgrxiatext();
        op.setshuju4();
        op.inijiafa();
        Assert.Equal("OxOO36", op.shuzi4.text);
        Assert.Equal(new[] { "00000000", "00000101" }, new[] { "grxia1", "grxia2" }.Select(n => Reg(op, n)));
        Assert.Equal(new[] { "00000001", "00101100", "00000000", "00000101" }, new[] { op.newshuju1, op.newshuju2, op.newshuju3, op.newshuju4 }.Select(t => t.text));

        StandInEngine.Click(Btn(op, "Buttonjia"));
        Assert.True(Playing(ani, "grxiaAnimation"));
        // Adding gives 300 + 5 = 305 = 0000000100110001, split into 00000001 and 00110001 and
        // shown as "305". Every step button is then disabled.
        op.mergeNum();
        Assert.Equal("0000000000000101", op.newgrxia.text);
        op.mergegrxiaNumFina2();
        op.final();
        op.GetResult();
        Assert.Equal("0000000100110001", op.newgr.text);
        Assert.Equal(new[] { "00000001", "00110001" }, new[] { op.GR1.text, op.GR2.text });
        Assert.Equal("305", op.inputfield3.text);
        Assert.Equal(new[] { false, false, false, false, false }, Enabled(op));

        // Retset is wired to the reset button here, so the click reaches it.
        Btn(op, "Buttonchong").GetComponent<Button>().onClick.AddListener(op.Retset);
        StandInEngine.Click(Btn(op, "Buttonchong"));
        // Reset returns the animator to "New State" and clears the result, ir3 and gr1. pc1 goes
        // back to zeros, irtex111 is hidden, confirm alone is enabled, and both inputs are
        // editable again.
        Assert.True(Playing(ani, "New State"));
        Assert.Equal("", op.inputfield3.text);
        Assert.Equal(" Enter text...", op.inputfield1.text);
        Assert.Equal(new[] { "", "", "00000000" }, new[] { "ir3", "gr1", "pc1" }.Select(n => Reg(op, n)));
        Assert.False(op.irtex111.activeSelf);
        Assert.Equal(new[] { true, false, false, false, false }, Enabled(op));
        Assert.True(op.input1.interactable && op.input2.interactable);
        NoErrors();
    }

    [Fact]
    public void A7_20_ResetAfterTheFirstFetchStartsTheNextRunAtTheFirstFetch()
    {
        // A reset after the first fetch has armed the second must clear that flag. The next
        // Buttonshu click then plays the first fetch again.
        var op = Instruction(out _, out _);
        op.iniqushuju();
        StandInEngine.Click(Btn(op, "Buttonshu"));
        op.setCanGetTwiceTrue();
        op.Retset();
        op.iniqushuju();
        StandInEngine.Click(Btn(op, "Buttonshu"));
        Assert.True(Playing(op.GetComponent<Animator>(), "qushuju1Animation"));
        NoErrors();
    }

    [Fact]
    public void A7_20_NumbersFrom32768OrNotNumbersShowTheErrorPanelUntilBack()
    {
        var op = Instruction(out var one, out var two);
        var ani = op.GetComponent<Animator>();
        // Each pair must raise the error panel without the confirm animation: 32768, one past the
        // largest signed 16-bit value 32767; an empty second operand; and text that is not a
        // number. Back hides the panel, clears the field and re-enables both inputs.
        foreach (var (a, b) in new[] { ("32768", "5"), ("300", ""), ("x", "5") })
        {
            one.text = a;
            two.text = b;
            StandInEngine.Step();
            StandInEngine.Click(Btn(op, "Buttonsure"));
            StandInEngine.Step();
            Assert.True(op.cuowu.activeSelf, a + "+" + b);
            Assert.False(Playing(ani, "querenAnimation"));
            StandInEngine.Click(op.fanhui.gameObject);
            Assert.False(op.cuowu.activeSelf);
            Assert.Equal(" Enter text...", one.textComponent.text);
            Assert.True(op.input1.interactable && op.input2.interactable);
        }
        // 32767 + 1 is accepted even though the sum is 32768, because only the operands are
        // range-checked.
        one.text = "32767";
        two.text = "1";
        StandInEngine.Step();
        StandInEngine.Click(Btn(op, "Buttonsure"));
        StandInEngine.Step();
        Assert.False(op.cuowu.activeSelf);
        Assert.True(Playing(ani, "querenAnimation"));
        NoErrors();
    }

    [Fact]
    public void A7_21_AngularMomentumPlaysPausesSpinsSpeaksAndLoadsScenes()
    {
        var g = Go("Show", null, false);
        var audio = g.AddComponent<AudioSource>();
        var anim = g.AddComponent<Animation>();
        anim.AddClip(new AnimationClip { legacy = true, length = 10 }, "jiaodongliangshouheng");
        var ctr = g.AddComponent<show_showCtr>();
        // Each clip is 3000 samples at 1000 Hz, three seconds long.
        ctr.clip1 = AudioClip.Create("clip1", 3000, 1, 1000, false);
        ctr.clip2 = AudioClip.Create("clip2", 3000, 1, 1000, false);
        ctr.clip3 = AudioClip.Create("clip3", 3000, 1, 1000, false);
        ctr.trail = Img("Trail", g.transform);
        ctr.speed = 1;
        ctr.ball = Go("Ball").transform;
        ctr.ball.position = new Vector3(0, 3.8f, 0);
        ctr.cirtf = Go("Centre").transform;
        ctr.shengzimiddle = Go("RopeMiddle").transform;
        ctr.hand = Go("Hand");
        g.SetActive(true);
        StandInEngine.RegisterScene("anim0102", () => Go("Scene0102"));
        StandInEngine.Step();
        // The trail stays off until the first animation is played.
        Assert.False(ctr.trail.enabled);

        ctr.playanim0101();
        Assert.True(ctr.trail.enabled);
        Assert.True(anim.IsPlaying("jiaodongliangshouheng"));
        // PauseAni toggles the clip speed between 0 and 1.
        ctr.PauseAni();
        Assert.Equal(0f, anim["jiaodongliangshouheng"].speed);
        ctr.PauseAni();
        Assert.Equal(1f, anim["jiaodongliangshouheng"].speed);

        var r = ctr.ball.rotation;
        // With rotation on, 0.1 seconds turns the ball -20 degrees about z.
        ctr.Setballrotatetrue();
        StandInEngine.Run(0.1f);
        Assert.True(Quaternion.Angle(r * Quaternion.Euler(0, 0, -20), ctr.ball.rotation) < 0.01f);
        // PauseScene toggles Time.timeScale. While it is 0, the ball does not turn.
        ctr.PauseScene();
        Assert.Equal(0f, Time.timeScale);
        StandInEngine.Run(0.1f);
        Assert.True(Quaternion.Angle(r * Quaternion.Euler(0, 0, -20), ctr.ball.rotation) < 0.01f);
        ctr.PauseScene();
        Assert.Equal(1f, Time.timeScale);
        // SetAni0101true after a pause brings timeScale back to 1 and sets ani0101.
        ctr.PauseScene();
        ctr.SetAni0101true();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ctr.ani0101);
        // With rotation off, the ball keeps its rotation.
        ctr.Setballrotatefalse();
        r = ctr.ball.rotation;
        StandInEngine.Run(0.1f);
        Assert.Equal(r, ctr.ball.rotation);

        ctr.playaudioclip2();
        Assert.Same(ctr.clip2, audio.clip);
        Assert.True(audio.isPlaying);
        ctr.playaudioclip3();
        Assert.Same(ctr.clip3, audio.clip);
        // loadanim0102 makes anim0102 the active scene, and the callback registered for it creates
        // Scene0102.
        ctr.loadanim0102();
        Assert.Equal("anim0102", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Scene0102"));
        NoErrors();
    }

    [Fact]
    public void A7_24_WebGlPlayerPlaysOneVideoAtATimeAndCloses()
    {
        var c = Go("Canvas").transform;
        var web = Add<e_PlayerController.ComputerWebGl>(Go("WebGl", c));
        web.Panel = Go("Panel", c, false);
        // Each player is created inactive with a RawImage to draw into and a URL source.
        VideoPlayer Player(string name)
        {
            var g = Go(name, web.Panel.transform, false);
            g.AddComponent<RawImage>();
            var v = g.AddComponent<VideoPlayer>();
            v.source = VideoSource.Url;
            return v;
        }
        web.myplayer1 = Player("Video1");
        web.myplayer2 = Player("Video2");
        web.Btn1 = Button("Btn1", c);
        web.Btn2 = Button("Btn2", c);
        web.ReSetBtn = Button("ReSet", c);
        StandInEngine.Step();
        RawImage Raw(VideoPlayer p) => p.GetComponent<RawImage>();

        // Btn1 opens the panel and shows and plays the first player only. After a second its
        // texture is on its RawImage and its time is past 0.9.
        StandInEngine.Click(web.Btn1.gameObject);
        Assert.True(web.Panel.activeSelf && web.myplayer1.gameObject.activeSelf);
        Assert.False(web.myplayer2.gameObject.activeSelf);
        Assert.Equal("http://vod.example/videos/v3.mp4", web.myplayer1.url);
        Assert.True(web.myplayer1.isPlaying);
        StandInEngine.Run(1f);
        Assert.NotNull(web.myplayer1.texture);
        Assert.Same(web.myplayer1.texture, Raw(web.myplayer1).texture);
        Assert.True(web.myplayer1.time > 0.9);

        // Btn2 hides the first player and plays the second, which also draws into its own
        // RawImage.
        StandInEngine.Click(web.Btn2.gameObject);
        Assert.False(web.myplayer1.gameObject.activeSelf);
        Assert.True(web.myplayer2.isPlaying);
        Assert.Equal("http://vod.example/videos/v2.mp4", web.myplayer2.url);
        StandInEngine.Run(0.1f);
        Assert.Same(web.myplayer2.texture, Raw(web.myplayer2).texture);

        // Going back to Btn1 restarts the first player at time 0 and hides the second.
        StandInEngine.Click(web.Btn1.gameObject);
        Assert.True(web.myplayer1.isPlaying);
        Assert.Equal(0.0, web.myplayer1.time);
        Assert.False(web.myplayer2.gameObject.activeSelf);

        // ReSet hides the panel and both players and stops playback.
        StandInEngine.Click(web.ReSetBtn.gameObject);
        Assert.False(web.Panel.activeSelf || web.myplayer1.gameObject.activeSelf || web.myplayer2.gameObject.activeSelf);
        Assert.False(web.myplayer1.isPlaying);
        NoErrors();
    }
}
