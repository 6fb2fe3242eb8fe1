/*
 * Tests the XiDaoTou part viewer and matching game, the drawing-view buttons and the hint box by
 * building their object graphs in code and then clicking, stepping and running StandInEngine. Game
 * builds a board of 24 cards, one per part and one per label, each with a LineRenderer and a click
 * handler, and wires the game controller to its clips, backgrounds and markers before activating
 * it. Column turns a card's local x back into its board column, which the matching test uses to
 * find the background a correct pair lights. Objects whose fields must be set before they start
 * are built inactive and activated last.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area1bXiDaoTouTests : Area1bScene
{
    /// <summary>
    /// Each label card is named part plus word, so card i and card i + 12 carry matching names; the
    /// order here fixes every card index the tests use.
    /// </summary>
    static readonly string[] Parts = { "dailun", "zuoti", "zhuangzhou", "dangquan", "xiaoding", "duangai(zuo)",
        "zhanquan(zuo)", "gundongzhoucheng(zuo)", "jian（zuo）", "luoding002", "dianquan(zuo)", "mifengquan" };

    // the game board: parts 0-11, then their labels "<part>word" 12-23, each with a LineRenderer
    static AssXiDaoTou_MyGameCtr Game(out GameObject[] cards)
    {
        // The root stays inactive while cards and fields are attached, so the controller starts
        // with everything wired.
        var root = Go("Game", null, false);
        cards = Parts.Concat(Parts.Select(p => p + "word")).Select(n =>
        {
            var c = Go(n, root.transform);
            c.AddComponent<LineRenderer>();
            c.AddComponent<AssXiDaoTou_OnPointClickGameCtr>();
            return c;
        }).ToArray();
        var g = Add<AssXiDaoTou_MyGameCtr>(root);
        g.core = g;
        g.myaudio = Add<AudioSource>(root);
        // Three ok clips and then one wrong clip, each ten seconds long by Clip's default.
        g.myclip = new[] { Clip("ok0"), Clip("ok1"), Clip("ok2"), Clip("wrong") };
        g.spriteWordBg = Gos("bg", 12);
        g.Right = Go("Right");
        g.error = Go("error");
        // With desppearTime 1, the tests wait 1.3 seconds before checking how a matched or wrong
        // pair was handled.
        g.desppearTime = 1;
        g.myList = new System.Collections.Generic.List<string>();
        root.SetActive(true);
        return g;
    }

    /// <summary>
    /// Inverts the slot layout x = -6.5 + 2.8 * column: a card at x -0.9 gives (-0.9 + 6.5) / 2.8 =
    /// 2, and rounding absorbs small float error.
    /// </summary>
    static int Column(GameObject card) { return Mathf.RoundToInt((card.transform.localPosition.x + 6.5f) / 2.8f); }

    [Fact]
    public void A1_38_TappedPartShowsItsNameAndTurnsOnAShowcase()
    {
        // The scene state is shared, so it is set to Test before anything starts.
        EnumDefine.SetSceneState(EnumDefine.SceneState.Test);
        var game = Game(out _);
        // The light is built inactive so NameManager's back, myctr, close and open are set when it
        // starts.
        var light = Go("Directional Light", null, false);
        var names = Add<AssXiDaoTou_NameManager>(light);
        names.back = Button("Back", null);
        names.myctr = game;
        names.close = new[] { Go("Game2D") };
        names.open = new[] { Go("Menu", null, false) };
        light.SetActive(true);
        var model = Go("XiDaoTou");
        var ani = Add<Animator>(model);
        var part = Go("zuoti", model.transform);
        part.transform.position = new Vector3(1, 2, 3);
        var click = Add<AssXiDaoTou_OnPointClickCtr>(part);
        // Both click handlers share one Text and one ima, so the later checks read the last tapped
        // name from click.mytext.
        click.mytext = Text("Name", null);
        click.ima = Go("ima", null, false);
        click.ratio = 1.6f;
        var other = Add<AssXiDaoTou_OnPointClickCtr>(Go("luoding007", model.transform));
        other.mytext = click.mytext;
        other.ima = click.ima;
        StandInEngine.Step();

        // Tapping zuoti shows its name and disables the model's Animator; after 2 seconds the part
        // is expected at (-0.1, 0.1, -0.3), scaled by ratio 1.6, with ima shown.
        StandInEngine.Click(part);
        Assert.Equal("座体", click.mytext.text);
        Assert.False(ani.enabled);
        StandInEngine.Run(2f);
        Near(new Vector3(-0.1f, 0.1f, -0.3f), part.transform.position);
        Assert.True(click.ima.activeSelf);
        Near(new Vector3(1.6f, 1.6f, 1.6f), part.transform.localScale, 0.01f);
        // Tapping another part changes the shared text, and 4.5 seconds later the first part is
        // back at (1, 2, 3) with scale 1, ima hidden and the Animator enabled again.
        StandInEngine.Click(other.gameObject);
        Assert.Equal("螺钉", click.mytext.text);
        StandInEngine.Run(0.5f);
        Assert.Equal(Vector3.zero, other.transform.localPosition);
        StandInEngine.Run(4f);
        Near(new Vector3(1, 2, 3), part.transform.position);
        Near(Vector3.one, part.transform.localScale);
        Assert.True(!click.ima.activeSelf && ani.enabled);

        // A part named unknown is expected to leave the text empty.
        var blank = Add<AssXiDaoTou_OnPointClickCtr>(Go("unknown", model.transform));
        blank.mytext = click.mytext;
        blank.ima = click.ima;
        StandInEngine.Step();
        StandInEngine.Click(blank.gameObject);
        Assert.Equal("", click.mytext.text);

        // The first back click clears myList, hides the close objects, shows the open objects and
        // does not quit; the second back click requests quit.
        game.myList.Add("dailun");
        names.IndexChange();
        StandInEngine.Click(names.back.gameObject);
        Assert.Empty(game.myList);
        Assert.Equal(new[] { false, true, false }, new[] { names.close[0].activeSelf, names.open[0].activeSelf, StandInEngine.QuitRequested });
        StandInEngine.Click(names.back.gameObject);
        Assert.True(StandInEngine.QuitRequested);
    }

    [Fact]
    public void A1_39_MatchingGameLaysOutTheBoardAndJudgesPairs()
    {
        var g = Game(out var cards);
        StandInEngine.Step();
        // The 24 board slots in six columns and four rows: x = -6.5 + 2.8 * column and z = -3 +
        // 2.4 * row, so slot 7 is at (-3.7, 0, -0.6).
        var slots = Enumerable.Range(0, 24).Select(i => new Vector3(-6.5f + 2.8f * (i % 6), 0, -3f + 2.4f * (i / 6))).ToArray();
        bool Placed(int from, int to, int slotFrom)
        {
            // Compares cards from..to-1 with the slots from slotFrom on as sorted position
            // strings, so the order of cards inside a group does not matter.
            var want = slots.Skip(slotFrom).Take(to - from).Select(v => v.ToString()).OrderBy(s => s);
            return want.SequenceEqual(cards.Skip(from).Take(to - from).Select(c => c.transform.localPosition.ToString()).OrderBy(s => s));
        }
        // Parts fill the middle rows (slots 6 to 17), labels 12 to 17 the first row and labels 18
        // to 23 the last row.
        Assert.True(Placed(0, 12, 6));
        Assert.True(Placed(12, 18, 0));
        Assert.True(Placed(18, 24, 18));
        // All twelve backgrounds plus Right and error are hidden after start, although Gos created
        // the backgrounds active.
        Assert.Equal(new bool[14], Shown(g.spriteWordBg.Concat(new[] { g.Right, g.error }).ToArray()));
        // ReflectNum is expected to give a last-row label its column plus 6.
        Assert.Equal(Column(cards[18]) + 6, g.ReflectNum(cards[18]));

        // One tap selects a card without sound and grows it to about 1.2 within 0.3 s.
        StandInEngine.Click(cards[0]);
        Assert.False(g.myaudio.isPlaying);
        StandInEngine.Run(0.3f);
        Near(1.2f, cards[0].transform.localScale.x, 0.01f);
        // Tapping the label of the same part counts as right: sound plays, the line turns green
        // and ends on the label, and Right sits halfway between the two cards.
        StandInEngine.Click(cards[12]);
        Assert.True(g.Right.activeSelf && g.myaudio.isPlaying);
        var line = cards[0].GetComponent<LineRenderer>();
        Assert.Equal(Color.green, line.material.color);
        Assert.Equal(cards[12].transform.position, line.GetPosition(1));
        Near((cards[0].transform.position + cards[12].transform.position) / 2, g.Right.transform.position);
        StandInEngine.Step();
        // One Step later the background in the label's column is shown.
        Assert.True(g.spriteWordBg[Column(cards[12])].activeSelf);
        // After desppearTime both cards and Right are hidden.
        StandInEngine.Run(1.3f);
        Assert.False(cards[0].activeSelf || cards[12].activeSelf || g.Right.activeSelf);

        // zuoti with the label of dangquan is wrong: error appears midway and the line turns red;
        // after 1.3 s error hides, both cards stay and the line's end returns to zero.
        StandInEngine.Click(cards[1]);
        StandInEngine.Click(cards[15]);
        Assert.True(g.error.activeSelf);
        Assert.Equal(Color.red, cards[1].GetComponent<LineRenderer>().material.color);
        Near((cards[1].transform.position + cards[15].transform.position) / 2, g.error.transform.position);
        StandInEngine.Run(1.3f);
        Assert.False(g.error.activeSelf);
        Assert.True(cards[1].activeSelf && cards[15].activeSelf);
        Assert.Equal(Vector3.zero, cards[1].GetComponent<LineRenderer>().GetPosition(1));

        // Tapping the same card twice raises no error.
        StandInEngine.Click(cards[2]);
        StandInEngine.Click(cards[2]);
        Assert.False(g.error.activeSelf);
        // buttonReset empties myList, brings matched cards back and lays the first row of labels
        // out again.
        g.buttonReset();
        Assert.Empty(g.myList);
        Assert.True(cards[0].activeSelf && cards[12].activeSelf);
        Assert.True(Placed(12, 18, 0));
    }

    [Fact]
    public void A1_40_AnimationButtonsPlayPauseAndSpinTheCutter()
    {
        var ani = Add<Animator>(Go("XiDaoTou"));
        var p = Add<AssXiDaoTou_Aniplay>(ani.gameObject);
        p.ani01 = "chaizhuang";
        p.ani02 = "zhuangpei";
        p.myrctr = Add<AssXiDaoTou_RotateCtr>(Go("cutter"));
        p.mysource = Add<AudioSource>(ani.gameObject);
        // 5000 samples at 1000 Hz make a five second clip.
        p.myclips = AudioClip.Create("video", 5000, 1, 1000, false);
        var apply = Add<AssXiDaoTou_ApplyAnimationCtr>(Go("Apply"));
        apply.myAni = ani;
        apply.AniName = "apply";
        apply.modelone = Go("modelone");
        var model = apply.modelone;
        model.transform.position = new Vector3(1, 0, 0);
        var twoD = Add<Animator>(Go("ErWeiTu"));
        var e = Add<AssXiDaoTou_ErWeiTuAnimationPlay>(twoD.gameObject);
        e.AniName = "erweitu";
        StandInEngine.Step();

        // Each call is expected to switch layer 0 to the named state, and Playstop returns it to
        // New State.
        p.Playani01();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("chaizhuang"));
        p.Playani02();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("zhuangpei"));
        p.Playstop();
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("New State"));
        p.Playvideo();
        Assert.Same(p.myclips, p.mysource.clip);
        Assert.True(p.mysource.isPlaying);
        // Spinning for 0.2 s reaches a yaw of 72, which is 360 degrees per second; after
        // StopRotate another 0.2 s leaves it at 72.
        p.CanRotate();
        StandInEngine.Run(0.2f);
        Near(72, p.myrctr.transform.eulerAngles.y, 0.1f);
        p.StopRotate();
        StandInEngine.Run(0.2f);
        Near(72, p.myrctr.transform.eulerAngles.y, 0.1f);

        // The model is moved away so ApplyAnimationStart can be seen resetting it to (1, 0, 0)
        // with yaw 180, along with speed 1 and the apply state.
        model.transform.position = new Vector3(5, 5, 5);
        apply.ApplyAnimationPause();
        Assert.Equal(0f, ani.speed);
        apply.ApplyAnimationStart();
        Assert.Equal(1f, ani.speed);
        Assert.Equal(new Vector3(1, 0, 0), model.transform.position);
        Near(180, model.transform.eulerAngles.y);
        Assert.True(ani.GetCurrentAnimatorStateInfo(0).IsName("apply"));

        // The 2D animator follows the same pattern: start plays erweitu, pause sets speed 0.
        e.ErWeiTuAnimationStart();
        Assert.True(twoD.GetCurrentAnimatorStateInfo(0).IsName("erweitu"));
        e.ErWeiTuAnimationPause();
        Assert.Equal(0f, twoD.speed);
    }

    [Fact]
    public void A1_42_DrawingViewsSwitchAndTheChoiceButtonShowsItsPanel()
    {
        MainCamera();
        var m = Add<AssXianDaiGongChengTuXue_MainCtr>(Go("MainCtr"));
        m.canvas2 = Go("Canvas2", null, false);
        m.canvasOrigin = Go("CanvasOrigin");
        m.obj1 = new[] { Go("fenxi", null, false) };
        m.obj2 = new[] { Go("zuotu", null, false), Go("hint2") };
        m.objcommn = new[] { Go("common", null, false) };
        m.objNoShow1 = new[] { Go("hint1") };
        // objNoShow2 shares hint2 with obj2, so button2 is expected to leave it hidden even though
        // obj2 includes it.
        m.objNoShow2 = new[] { m.obj2[1] };
        m.cebianlan = Go("CeBianLan").AddComponent<Image>();
        m.otherAni = Add<Animator>(Go("Other"));
        // The 3D model gesture starts inactive with canReset set; backUp later puts it back at (1,
        // 0.5, -4).
        var gesture = Inactive<AssXianDaiGongChengTuXue_BallValveGesture>("Model3D", out var model3d);
        gesture.target = Go("QiuFa").transform;
        gesture.canReset = true;
        model3d.SetActive(true);
        m.ThreeDModel = new[] { model3d };
        var panels = Enumerable.Range(0, 6).Select(i => Go("panel" + i)).ToArray();
        var common = Go("Commmon");
        // The choice button is built inactive so obj, Commmon and mychoice are set when it starts;
        // starting is expected to hide all six panels.
        var choose = Go("kongjianBtn", null, false);
        choose.AddComponent<Button>();
        var bc = Add<AssXianDaiGongChengTuXue_ButtonCtr>(choose);
        bc.obj = panels;
        bc.Commmon = common;
        bc.mychoice = Choice.kongjian;
        choose.SetActive(true);
        Assert.All(panels, p => Assert.False(p.activeSelf));
        StandInEngine.Step();

        // button1 sets the side bar to 226 x 700, shows canvas2, obj1 and the common objects, and
        // hides the origin canvas, obj2, objNoShow1 and the 3D model.
        m.button1();
        Assert.Equal(new Vector2(226, 700), m.cebianlan.rectTransform.sizeDelta);
        Assert.True(m.canvas2.activeSelf && m.obj1[0].activeSelf && m.objcommn[0].activeSelf);
        Assert.False(m.canvasOrigin.activeSelf || m.obj2[0].activeSelf || m.objNoShow1[0].activeSelf || model3d.activeSelf);
        // button2 shrinks the side bar to 226 x 400 and swaps obj1 for obj2.
        m.button2();
        Assert.Equal(new Vector2(226, 400), m.cebianlan.rectTransform.sizeDelta);
        Assert.True(m.obj2[0].activeSelf);
        Assert.False(m.obj1[0].activeSelf || m.objNoShow2[0].activeSelf);

        // The model is moved to zero so backUp can be seen restoring it.
        model3d.transform.position = Vector3.zero;
        m.backUp();
        Assert.False(m.canvas2.activeSelf);
        Assert.True(m.canvasOrigin.activeSelf && model3d.activeSelf);
        Assert.Equal(new Vector3(1, 0.5f, -4), model3d.transform.position);
        Assert.True(m.otherAni.GetCurrentAnimatorStateInfo(0).IsName("New State"));

        // kongjian shows panel 4 only and hides Commmon; touying shows panel 5 only.
        StandInEngine.Click(choose);
        Assert.False(common.activeSelf);
        Assert.Equal(new[] { false, false, false, false, true, false }, panels.Select(p => p.activeSelf).ToArray());
        bc.mychoice = Choice.touying;
        StandInEngine.Click(choose);
        Assert.Equal(new[] { false, false, false, false, false, true }, panels.Select(p => p.activeSelf).ToArray());
    }

    [Fact]
    public void A1_45_AnyCutToggleClosesTheHintBox()
    {
        // The flag is static, so it is reset first or a value left by another test would carry
        // over.
        TiShiManager.m_IsCloseTiShiKuang = false;
        var hintGo = Go("TiShi", null, false);
        Add<Animator>(hintGo);
        var hint = Add<TiShiManager>(hintGo);
        hint.m_TiShiLan = Go("TiShiLan", hintGo.transform);
        hintGo.SetActive(true);
        var toggles = Enumerable.Range(0, 2).Select(i => { var t = Go("Dao" + i); t.AddComponent<Toggle>(); return t; }).ToArray();
        Add<AssQieXingDeJieQu>(Go("QieXing")).m_Dao = toggles;
        // After 0.1 s the hint bar is shown.
        StandInEngine.Run(0.1f);
        Assert.True(hint.m_TiShiLan.activeSelf);

        // Clicking toggle 1 sets the static close flag; one Step later the bar is hidden and the
        // Animator disabled.
        StandInEngine.Click(toggles[1]);
        Assert.True(TiShiManager.m_IsCloseTiShiKuang);
        StandInEngine.Step();
        Assert.False(hint.m_TiShiLan.activeSelf);
        Assert.False(hintGo.GetComponent<Animator>().enabled);
    }
}
