/*
 * Tests three scene controllers: the relay circuit, the counter and the phasor. Each test builds
 * its scene from bare GameObjects with the Area0Test helpers, then drives it with StandInEngine
 * Step, Run and Click. It checks the results through texts, active flags, parents and animator
 * states. BuildRelayCircuit fills the fields ctr, sb, km1 and km2, and Press reads them, so it
 * must run first. xUnit creates a new class instance for each test, so these fields start empty
 * every time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area0CircuitTests : Area0Test
{
    AssDianGongDianZi_DianLuCtr ctr;
    /// <summary>
    /// sb[i] holds switch SB(i+1), so Press(n) reads sb[n-1].
    /// </summary>
    Animator[] sb = new Animator[4];
    Animator km1, km2;

    void BuildRelayCircuit()
    {
        var canvas = Go("Canvas");
        var content = Go("Content", canvas.transform);
        km1 = Ani("KM1"); km2 = Ani("KM2"); Ani("KM11"); Ani("KM22");
        // choice[i] goes to switch SB(i+1): SB1 gets HuiluOneShang, SB2 HuiluTwo, SB3 HuiluOne and
        // SB4 HuiluThree.
        var choice = new[] { DianluChoice.HuiluOneShang, DianluChoice.HuiluTwo, DianluChoice.HuiluOne, DianluChoice.HuiluThree };
        for (int i = 0; i < 4; i++)
        {
            sb[i] = Ani("SB" + (i + 1), content.transform);
            // Even indices (SB1, SB3) start in SB1CLOSE and use the sb1 parameters. Odd indices
            // (SB2, SB4) start in SB2OPEN and use sb2. For example, i = 2 gives AniOpenName
            // "SB1OPEN" and the bools "sb1open" and "sb1close".
            sb[i].runtimeAnimatorController = new RuntimeAnimatorController { defaultState = i % 2 == 0 ? "SB1CLOSE" : "SB2OPEN" };
            var w = sb[i].gameObject.AddComponent<AssDianGongDianZi_WhenClick>();
            w.myChoice = choice[i];
            string k = i % 2 == 0 ? "sb1" : "sb2";
            w.AniOpenName = k.ToUpper() + "OPEN"; w.AniOpenBoolPar = k + "open"; w.AniCloseBoolPar = k + "close";
        }
        // The guide objects yindao1 to yindao5 sit under Canvas. The tests look them up by name
        // and check them as parents of the switches.
        for (int i = 1; i <= 5; i++) Go("yindao" + i, canvas.transform);
        ctr = canvas.AddComponent<AssDianGongDianZi_DianLuCtr>();
        ctr.Content = content;
        ctr.Flash1 = Go("Flash1"); ctr.Flash2 = Go("Flash2");
        ctr.PanelAni = Ani("Panel", canvas.transform);
        ctr.myYou = Go("You").AddComponent<ParticleSystem>();
        ctr.threeObj = Ani("Lathe");
        ctr.textResult = Text("Result", canvas.transform);
        ctr.text1 = Go("Text1").AddComponent<TextMesh>();
        ctr.text2 = Go("Text2").AddComponent<TextMesh>();
        // Type.GetField(string) finds only public fields. Each name here must be a public field of
        // the controller, or GetField returns null and SetValue throws NullReferenceException.
        foreach (var n in new[] { "fuweiUI", "Fuwei", "Closed", "shouOne", "shouTwo", "FUWEIISON" }) typeof(AssDianGongDianZi_DianLuCtr).GetField(n).SetValue(ctr, Go(n, canvas.transform));
    }

    // the switch's controller moves to the state its bools choose
    void Press(int n)
    {
        var a = sb[n - 1];
        StandInEngine.Click(a.gameObject);
        // An odd n takes the SB1 prefix, matching the parameters BuildRelayCircuit gave the even
        // indices. Press(3) reads "sb1open" and plays SB1OPEN when it is set, else SB1CLOSE.
        string k = n % 2 == 1 ? "SB1" : "SB2";
        a.Play(a.GetBool(k.ToLower() + "open") ? k + "OPEN" : k + "CLOSE");
    }

    [Fact]
    public void A0_01_SwitchesDriveThePumpAndTheLathe()
    {
        BuildRelayCircuit();
        // One Step runs the controller's start-up. Afterwards the guide has SB4 reparented under
        // yindao4, and yindao4 is active.
        StandInEngine.Step();
        Assert.True(GameObject.Find("yindao4").activeSelf);
        Assert.Equal("yindao4", sb[3].transform.parent.name);

        Press(4);
        // Right after the press the text has not changed yet. The new text only appears after 0.5
        // s of Run.
        Assert.Equal("M1停车，M2停车。", ctr.textResult.text);
        StandInEngine.Run(0.5f);
        Assert.Equal("接触器2通电，油泵开启。", ctr.textResult.text);
        Assert.True(ctr.Flash2.activeSelf);
        Assert.False(ctr.Flash1.activeSelf);
        Assert.True(IsIn(km2, "KM1CLOSE"));
        // After 3.5 s more, the guide moves on to SB2, now under an active yindao2.
        StandInEngine.Run(3.5f);
        Assert.Equal("yindao2", sb[1].transform.parent.name);
        Assert.True(GameObject.Find("yindao2").activeSelf);

        Press(2);
        StandInEngine.Run(0.5f);
        Assert.Equal("M2启动，M1启动", ctr.textResult.text);
        Assert.True(ctr.Flash1.activeSelf);
        Assert.True(IsIn(km1, "KM1CLOSE"));

        ctr.ClosePanel();
        // Over 1.2 s, ClosePanel moves Panel to x 50000, sets text1 and text2 to str1 and str6,
        // and starts the particle system.
        StandInEngine.Run(1.2f);
        Assert.Equal(50000f, ctr.PanelAni.transform.localPosition.x);
        Assert.Equal(ctr.str1, ctr.text1.text);
        Assert.Equal(ctr.str6, ctr.text2.text);
        Assert.True(ctr.myYou.isPlaying);

        // SB1 turns Flash1 off and brings back the pump text. SB3 then turns Flash2 off and brings
        // back the stop text.
        Press(1);
        StandInEngine.Run(0.5f);
        Assert.Equal("接触器2通电，油泵开启。", ctr.textResult.text);
        Assert.False(ctr.Flash1.activeSelf);
        Press(3);
        StandInEngine.Run(0.5f);
        Assert.Equal("M1停车，M2停车。", ctr.textResult.text);
        Assert.False(ctr.Flash2.activeSelf);
        NoErrors();
    }

    [Fact]
    public void A0_01_WarningBeepAndSkippingTheGuide()
    {
        BuildRelayCircuit();
        ctr.DiDiSheng = Go("DiDi", null, false);
        // The beep object gets an AudioSource with a clip so that isPlaying can be checked later.
        ctr.DiDiSheng.AddComponent<AudioSource>().clip = Clip("didi");
        StandInEngine.Step();
        Press(4);
        // While the circuit is running, a second SB4 press leaves the beep inactive, and so does
        // one SB3 press. Only SB3 pressed again after the stop activates the beep and plays it.
        Press(4);
        Assert.False(ctr.DiDiSheng.activeSelf);
        // CloseMotor turns both flashes on at once and moves the guide to SB1 under yindao1.
        ctr.CloseMotor();
        Assert.True(ctr.Flash1.activeSelf && ctr.Flash2.activeSelf);
        Assert.Equal("yindao1", sb[0].transform.parent.name);
        Press(3);
        Assert.False(ctr.DiDiSheng.activeSelf);
        StandInEngine.Run(0.5f);
        Assert.Equal("M1停车，M2停车。", ctr.textResult.text);
        Press(3);
        Assert.True(ctr.DiDiSheng.activeSelf);
        Assert.True(ctr.DiDiSheng.GetComponent<AudioSource>().isPlaying);

        // After the guide is skipped, every yindao is inactive and every switch is back under
        // Content. SB2 stays there even 3.5 s after it is pressed, unlike in the first test.
        ctr.TiaoGuoYindao();
        for (int i = 1; i <= 5; i++) Assert.False(GameObject.Find("Canvas").transform.Find("yindao" + i).gameObject.activeSelf);
        Assert.All(sb, a => Assert.Equal("Content", a.transform.parent.name));
        Press(2);
        StandInEngine.Run(3.5f);
        Assert.Equal("Content", sb[1].transform.parent.name);
        Assert.False(GameObject.Find("Canvas").transform.Find("yindao2").gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void A0_01_NormallyOpenPanelSettlesOnEachPress()
    {
        BuildRelayCircuit();
        // Only SB2 and SB4 get isChangKai, and it is set before the start-up Step.
        sb[1].GetComponent<AssDianGongDianZi_WhenClick>().isChangKai = sb[3].GetComponent<AssDianGongDianZi_WhenClick>().isChangKai = true;
        StandInEngine.Step();
        // After calls ChangKaiBianHua straight after the press with no Run, so each text is read
        // without the 0.5 s wait. SB3 leaves the running text unchanged, and SB1 gives the stop
        // text.
        string After(int n) { Press(n); ctr.ChangKaiBianHua(); return ctr.textResult.text; }
        Assert.Equal("接触器2通电，油泵开启。", After(4));
        Assert.Equal("M2启动，M1启动", After(2));
        Assert.Equal("M2启动，M1启动", After(3));
        Assert.Equal("M1停车，M2停车。", After(1));
    }

    /// <summary>
    /// Fills the caller's arrays: five Text cells under a GridLayoutGroup, and four animators Q0 to
    /// Q3, each with an Image. Its Step runs start-up before returning.
    /// </summary>
    AssDiangGongDianZi_Core7421 BuildCounter(Text field, Text[] cells, Image[] lamps)
    {
        var group = Go("ResultGroup").AddComponent<GridLayoutGroup>();
        for (int i = 0; i < 5; i++) cells[i] = Text("Cell" + i, group.transform);
        var core = Add<AssDiangGongDianZi_Core7421>(Go("Core"));
        core.myfield = field;
        core.cp = Ani("CP");
        core.cpAni = new Animator[4];
        for (int i = 0; i < 4; i++) { core.cpAni[i] = Ani("Q" + i); lamps[i] = core.cpAni[i].gameObject.AddComponent<Image>(); }
        core.mySprite = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        StandInEngine.Step();
        return core;
    }

    /// <summary>
    /// Maps each lamp's sprite to its index in core.mySprite, or -1 if it is not there. For
    /// example, {0, 1, 2, 1} means lamps 1 and 3 both show mySprite[1].
    /// </summary>
    int[] Shown(AssDiangGongDianZi_Core7421 core, Image[] lamps) { return Array.ConvertAll(lamps, l => Array.IndexOf(core.mySprite, l.sprite)); }

    [Fact]
    public void A0_02_CounterCountsUpToTheEnteredPulsesInBinary()
    {
        var field = Text("Field", null, "3");
        var cells = new Text[5]; var lamps = new Image[4];
        var core = BuildCounter(field, cells, lamps);
        // Counting starts from the field's "3". At 16.2 s the cells read 2,0,0,1,0, and after 22 s
        // in all they read 3,0,0,1,1. The field keeps its text throughout.
        core.sads();
        StandInEngine.Run(16.2f);
        Assert.Equal(new[] { "2", "0", "0", "1", "0" }, Array.ConvertAll(cells, c => c.text));
        Assert.Equal(new[] { 0, 1, 2, 1 }, Shown(core, lamps));
        Assert.True(IsIn(core.cp, "cpmove"));
        Assert.True(IsIn(core.cpAni[2], "ato0"));
        Assert.False(IsIn(core.cpAni[0], "ato0"));
        StandInEngine.Run(5.8f);
        Assert.Equal(new[] { "3", "0", "0", "1", "1" }, Array.ConvertAll(cells, c => c.text));
        Assert.Equal(new[] { 1, 0, 3, 2 }, Shown(core, lamps));
        Assert.Equal("3", field.text);
        NoErrors();
    }

    [Fact]
    public void A0_02_CounterRejectsInputOutsideOneToTen()
    {
        var field = Text("Field", null);
        var cells = new Text[5]; var lamps = new Image[4];
        var core = BuildCounter(field, cells, lamps);
        foreach (var bad in new[] { "0", "11", "abc", "" })
        {
            // Rejection overwrites the field with the prompt, so each bad value is written in
            // again. None of them fills cells[0].
            field.text = bad;
            core.sads();
            StandInEngine.Run(2f);
            Assert.Equal("请输入CP脉冲频率（1-10）", field.text);
            Assert.Equal("", cells[0].text);
        }
        // "10" is accepted, and after 1.1 s the first cell reads "0".
        field.text = "10";
        core.sads();
        StandInEngine.Run(1.1f);
        Assert.Equal("0", cells[0].text);
        NoErrors();
    }

    [Fact]
    public void A0_03_PhasorFollowsTheSlidersAndPlaysToThePhase()
    {
        var p = Build<AssDianGongDianZi_XuanZhuanYouXianCtr>("Phasor");
        StandInEngine.Step();
        // A phase of 0.25 is expected to show "90°" on both labels and a fill of 0.25. The
        // positions that follow are the expected values at the default amplitude. Amplitude 1
        // moves myline's y from 187.5 to 280.
        p.mSlider_phase.value = 0.25f;
        StandInEngine.Step();
        Assert.Equal("90°", p.dushuResult.text);
        Assert.Equal("90°", p.fuzhiDushu.text);
        Assert.Equal(0.25f, p.ratioDegree.fillAmount);
        Assert.Equal(187.5f, p.myline.transform.localPosition.y, 3);
        Assert.Equal(408.375f, p.Ima_curve.transform.localPosition.x, 3);
        Assert.Equal(149.375f, p.RightDushu.transform.localPosition.x, 3);
        Assert.Equal(185f, p.lineVer.rectTransform.sizeDelta.x, 3);
        p.mSlider_amplitude.value = 1f;
        StandInEngine.Step();
        Assert.Equal(280f, p.myline.transform.localPosition.y, 3);

        // PlayBtn cycles through four states. The first click plays PlayAni and shows the cover.
        // The second pauses at speed 0 and shows the arrows. The third resumes, and the run ends
        // at speed 0 with progress 0. The fourth restarts at normalizedTime 0 with the cover
        // shown.
        StandInEngine.Click(p.PlayBtn.gameObject);
        Assert.True(IsIn(p.AniCtr, "PlayAni"));
        Assert.True(p.Coverbtn.gameObject.activeSelf);
        Assert.True(p.QuxianAni.gameObject.activeSelf);
        StandInEngine.Run(0.3f);
        // After 0.3 s the progress must lie between 0.28 * 1.3 - 0.26 = 0.104 and 0.3 * 1.3 - 0.25
        // = 0.14.
        Assert.InRange(p.progressImg.fillAmount, 0.28f * 1.3f - 0.26f, 0.3f * 1.3f - 0.25f);
        // With the curve fill at 0.3, the pause click shows ArrowUp_Down, ArrowDown_Up and
        // TextRightwt at x 500, and hides ArrowUp_Up.
        p.QuxianAni.fillAmount = 0.3f;
        StandInEngine.Click(p.PlayBtn.gameObject);
        Assert.Equal(0f, p.AniCtr.speed);
        Assert.False(p.Coverbtn.gameObject.activeSelf);
        Assert.True(p.ArrowUp_Down.gameObject.activeSelf);
        Assert.True(p.ArrowDown_Up.gameObject.activeSelf);
        Assert.False(p.ArrowUp_Up.gameObject.activeSelf);
        Assert.True(p.TextRightwt.gameObject.activeSelf);
        Assert.Equal(500f, p.TextRightwt.localPosition.x, 3);
        StandInEngine.Click(p.PlayBtn.gameObject);
        Assert.Equal(1f, p.AniCtr.speed);
        StandInEngine.Run(0.25f);
        Assert.Equal(0f, p.AniCtr.speed);
        Assert.Equal(0f, p.progressImg.fillAmount);
        Assert.False(p.Coverbtn.gameObject.activeSelf);
        StandInEngine.Click(p.PlayBtn.gameObject);
        Assert.Equal(0f, p.AniCtr.GetCurrentAnimatorStateInfo(0).normalizedTime, 2);
        Assert.True(p.Coverbtn.gameObject.activeSelf);

        // No Step follows, so setting the value alone returns AniCtr to "New State" and hides
        // QuxianAni.
        p.mSlider_phase.value = 0.5f;
        Assert.True(IsIn(p.AniCtr, "New State"));
        Assert.False(p.QuxianAni.gameObject.activeSelf);

        // After 2.1 s, content is at scale (1.15, 1.12, 1) and position (60, 50, 0), and Content2
        // is at scale 1.5. A second ButtonScale over 2.1 s brings content back to scale 0.8 at the
        // origin.
        p.ButtonScale();
        p.ButtonScaleTwo();
        p.StartAni();
        StandInEngine.Run(2.1f);
        Assert.Equal(new Vector3(1.15f, 1.12f, 1f), p.content.localScale);
        Assert.Equal(new Vector3(60, 50, 0), p.content.localPosition);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1f), p.Content2.localScale);
        Assert.True(IsIn(p.cebiankuaiAni, "AniStart"));
        p.ButtonScale();
        StandInEngine.Run(2.1f);
        Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), p.content.localScale);
        Assert.Equal(Vector3.zero, p.content.localPosition);
        NoErrors();
    }
}
