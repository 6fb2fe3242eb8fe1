/*
 * Builds the AssHuaFaJiHe lesson components in code and checks them through StandInEngine clicks,
 * taps, touches and simulated time. The asserts cover which objects they show or hide, which
 * sprites, sounds and animator states they set, and how they move cameras and models. Light builds
 * the container that the menu and view buttons read. Cards builds a matching game whose components
 * start only once the whole board exists. Many asserts depend on the state left by earlier steps,
 * so the order inside each test matters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area1aHuaFaJiHeTests : Area1aScene
{
    /// <summary>
    /// Attaches the container to an object named Directional Light, fills it, then empties ObjShow
    /// so no menu entries are linked unless a test sets them, as A1_05 does.
    /// </summary>
    static AssHuaFaJiHe_GameObjContainers Light()
    {
        var c = Add<AssHuaFaJiHe_GameObjContainers>(Go("Directional Light"));
        Fill(c, null);
        c.ObjShow = new AssHuaFaJiHe_ObjShowConceal[0];
        return c;
    }

    [Fact]
    public void A1_04_MainCtrSwitchesViews()
    {
        var c = Add<AssHuaFaJiHe_MainCtr>(Go("MainCtr"));
        c.ASSG = Light();
        Fill(c, null);
        // Making one object belong to both objNoShow2 and objcommn means the Off(objNoShow2) check
        // after button2 also proves that objcommn[1] is hidden again, even though button1 shows
        // objcommn.
        c.objNoShow2[1] = c.objcommn[1];
        c.canvas2.SetActive(false);
        c.Obj610.SetActive(false);
        c.aniname = "zuotu";
        c.aniname2 = "fenxi";
        StandInEngine.Step();

        // button1 and button2 set the side bar height to 700 or 400 and swap obj1 and obj2,
        // playing aniname2 or aniname on ani56.
        c.button1();
        Assert.Equal(new Vector2(226, 700), c.cebianlan.rectTransform.sizeDelta);
        Assert.True(c.canvas2.activeSelf && !c.canvasOrigin.activeSelf && In(c.ani56, "fenxi"));
        Assert.True(On(c.obj1) && On(c.objcommn) && Off(c.obj2) && Off(c.objNoShow1));
        c.button2();
        Assert.Equal(new Vector2(226, 400), c.cebianlan.rectTransform.sizeDelta);
        Assert.True(On(c.obj2) && Off(c.obj1) && Off(c.objNoShow2) && In(c.ani56, "zuotu"));

        // backUp returns to the first canvas, hides the 3D model and both container groups and
        // puts otherAni in New State; backUp2 and Button610 then move between the canvases again.
        c.backUp();
        Assert.True(c.canvasOrigin.activeSelf && Off(c.ThreeDModel) && Off(c.ASSG.TheFirstObj) && Off(c.ASSG.TheSecendObj) && In(c.otherAni, "New State"));
        c.backUp2();
        Assert.True(c.canvas2.activeSelf && !c.canvasOrigin.activeSelf && In(c.otherAni, "none"));
        c.Button610();
        Assert.True(c.Obj610.activeSelf && !c.canvas2.activeSelf && c.canvasOrigin.activeSelf && In(c.otherAni, "New State") && In(c.Ani2, "none"));

        // The 813 and QiuFa buttons repeat the same show and hide pattern over obj1, obj2, obj3,
        // objcommn and the NoShow groups, and each back button restores canvasOrigin.
        c.button1813();
        Assert.True(!c.canvasOrigin.activeSelf && On(c.obj1) && Off(c.obj2));
        c.button2813();
        Assert.True(On(c.obj2) && Off(c.obj1));
        c.buttonBackUp813();
        Assert.True(c.canvasOrigin.activeSelf && Off(c.obj1) && Off(c.obj2));
        c.buttonQiuFa3d();
        Assert.True(On(c.obj1) && On(c.objcommn) && Off(c.obj3) && Off(c.objNoShow1));
        c.buttonQiuFa2d();
        Assert.True(On(c.obj2) && Off(c.obj1) && Off(c.objNoShow2));
        c.buttonQiuFalianliankan();
        Assert.True(On(c.obj3) && Off(c.objcommn) && Off(c.obj2));
        c.buttonQiuFaBackup();
        Assert.True(c.canvasOrigin.activeSelf && Off(c.obj3));
        // With aniname2 empty, button1 plays aniname (zuotu) instead of fenxi.
        c.aniname2 = "";
        c.button1();
        Assert.True(In(c.ani56, "zuotu"));
        NoExceptions();
    }

    [Fact]
    public void A1_05_PartMenuButtonsAndTogglesShowTheirGroups()
    {
        var light = Light();
        Sprite expan = Spr("expan"), back = Spr("back");
        var menu = Go("Menu");
        // Builds a menu button whose shown group starts inactive and whose hidden group starts
        // active, with the back sprite, so every change is visible after a click.
        AssHuaFaJiHe_ObjShowConceal Conceal(string name, bool canReset)
        {
            var g = Go(name, menu.transform);
            Add<Image>(g).sprite = back;
            Add<Button>(g);
            var s = Add<AssHuaFaJiHe_ObjShowConceal>(g);
            s.expanOne = expan; s.backOne = back; s.CanReset = canReset;
            s.m_ObjShow = new[] { Go(name + "Show", null, false) };
            s.m_ObjShowNot = new[] { Go(name + "Hide") };
            return s;
        }
        var a = Conceal("partA", false);
        var b = Conceal("partB", true);
        light.ObjShow = new[] { a, b };
        // Only a gets audio, animators and the click-again flag; b only needs to show how a click
        // on a collapses the other entries.
        a.m_ButtonClickAgain = true;
        a.Beijinaudio = Audio(Go("bg"), 1);
        a.Myaudio = Add<AudioSource>(Go("voice"));
        a.MyClip = Sound(3);
        a.myani = Ani(Go("model"));
        a.AninameFirst = "first"; a.Aniname = "second"; a.AniWaittime = 0.5f;
        a.OtherAni = Ani(Go("other"), "none");
        a.OtherName = "none";
        StandInEngine.Step();
        // b is made to look expanded after the first Step, so the click on a must reset b's sprite
        // to back and clear isshow.
        b.btn.GetComponent<Image>().sprite = expan;
        b.isshow = true;

        // Clicking a plays AninameFirst, its clip and the background sound at once. Its sprite
        // turns expan one frame later, Aniname plays after AniWaittime (0.5 s), and the shown
        // group appears 0.5 s after that.
        StandInEngine.Click(a.gameObject);
        Assert.True(In(a.OtherAni, "none") && In(a.myani, "first") && SpriteOf(b) == back && !b.isshow && Off(light.TheFirstObj));
        Assert.True(a.Myaudio.isPlaying && a.Myaudio.clip == a.MyClip && a.Beijinaudio.isPlaying);
        StandInEngine.Step();
        Assert.Equal(expan, SpriteOf(a));
        StandInEngine.Run(0.5f);
        Assert.True(In(a.myani, "second") && Off(a.m_ObjShow));
        StandInEngine.Run(0.5f);
        Assert.True(On(a.m_ObjShow) && Off(a.m_ObjShowNot));
        // A second tap, allowed by m_ButtonClickAgain, collapses the entry again within 1.1 s.
        Tap(a);
        StandInEngine.Run(1.1f);
        Assert.True(Off(a.m_ObjShow) && On(a.m_ObjShowNot) && SpriteOf(a) == back);

        // Fill is given the toggle's transform as parent; every showObjs and showMustObj entry
        // then starts hidden.
        AssHuaFaJiHe_ObjToggleCtrl Tog(string name)
        {
            var g = Go(name, menu.transform);
            Add<Image>(g).sprite = back;
            Add<Toggle>(g);
            var t = Add<AssHuaFaJiHe_ObjToggleCtrl>(g);
            t.expanOne = expan; t.backOne = back;
            Fill(t, g.transform);
            foreach (var o in t.showObjs.Concat(t.showMustObj)) o.SetActive(false);
            return t;
        }
        var t1 = Tog("tog1");
        var t2 = Tog("tog2");
        // Each toggle lists the other, so turning one on turns the other off, hides its ObjManager
        // and resets its sprite.
        t1.otherToggle = new[] { t2 }; t2.otherToggle = new[] { t1 };
        t1.OtherAni = Ani(Go("other2"), "none");
        t1.OtherAni.Play("none");
        t1.myAudio = Add<AudioSource>(Go("tog1Voice"));
        t1.CanBackToMenu = true;
        // TheFirstObj is switched on so the second tap on t1, with CanBackToMenu set, can be seen
        // to hide it.
        foreach (var o in light.TheFirstObj) o.SetActive(true);
        StandInEngine.Step();

        Tap(t2);
        Assert.True(On(t2.showObjs) && t2.isshow);
        Tap(t1);
        Assert.True(On(t1.showObjs) && On(t1.showMustObj) && Off(t1.showNotObjs) && SpriteOf(t1) == expan);
        Assert.True(Off(t2.showObjs) && Off(t2.ObjManager) && !t2.isshow && SpriteOf(t2) == back);
        Assert.True(t1.myAudio.enabled && In(t1.OtherAni, "New State"));
        // Turning t1 off hides showObjs and ObjManager but keeps showMustObj on, and disables its
        // audio source.
        Tap(t1);
        Assert.True(Off(t1.showObjs) && On(t1.showMustObj) && Off(t1.ObjManager) && Off(light.TheFirstObj));
        Assert.True(SpriteOf(t1) == back && !t1.myAudio.enabled);

        var sprites = Add<AssHuaFaJiHe_ButtonSpriteCtr>(Go("SpriteCtr"));
        var items = new Component[] { Button("btn", menu.transform), Go("tog", menu.transform).AddComponent<Toggle>() };
        foreach (var i in items) Add<Image>(i.gameObject);
        sprites.expanOne = expan; sprites.backOne = back;
        sprites.FirstItem = items.Select(i => i.gameObject).ToArray();
        StandInEngine.Step();
        // Each tap alternates the item's sprite, expan then back, for both the Button and the
        // Toggle listed in FirstItem.
        foreach (var i in items)
            foreach (var want in new[] { expan, back }) { Tap(i); Assert.Equal(want, SpriteOf(i)); }
        NoExceptions();
    }

    [Fact]
    public void A1_06_PlayButtonPlaysPausesResumesAndReplaysWithProgress()
    {
        Sprite play = Spr("play"), pause = Spr("pause"), replay = Spr("replay");
        var g = Go("PlayBtn");
        Add<Image>(g);
        Add<Button>(g);
        var c = Add<AssHuaFaJiHe_AnimatorPlayBtn>(g);
        // The asserts fit a run of 2 s: 1 s of play fills the progress to 0.5.
        c.ani = Ani(Go("model"), "qiufa", 2);
        c.AniName = "qiufa";
        c.playImg = play; c.pauseImg = pause; c.replayImg = replay;
        c.progressImg = Img("progress");
        c.obj = new[] { Go("intro") };
        var voice = Go("voice");
        var narration = Audio(voice, 10);
        Add<AssHuaFaJiHe_MusicPause>(voice);
        // isMusicPause is static, so the value set here stays for any later test in the same
        // process.
        AssHuaFaJiHe_AnimatorPlayBtn.isMusicPause = true;
        StandInEngine.Step();
        StandInEngine.Step();
        Assert.True(narration.isPlaying);

        // The first click plays the clip with the play sprite and hides obj. The second click
        // pauses it (speed 0, pause sprite); the narration then stops while the progress holds at
        // 0.5.
        StandInEngine.Click(g);
        Assert.True(In(c.ani, "qiufa") && Off(c.obj) && SpriteOf(c) == play);
        StandInEngine.Run(1);
        Assert.Equal(0.5f, c.progressImg.fillAmount, 1);
        StandInEngine.Click(g);
        Assert.True(SpriteOf(c) == pause && c.ani.speed == 0);
        StandInEngine.Run(0.5f);
        Assert.False(narration.isPlaying);
        Assert.Equal(0.5f, c.progressImg.fillAmount, 1);
        // A third click resumes both animation and narration; once the clip ends, the sprite
        // becomes replay and the speed drops to 0.
        StandInEngine.Click(g);
        StandInEngine.Step();
        Assert.True(SpriteOf(c) == play && narration.isPlaying);
        StandInEngine.Run(1.1f);
        Assert.True(SpriteOf(c) == replay && c.ani.speed == 0);
        // Clicking replay restarts at speed 1; after the next click and 0.5 s the fill reads 0.25,
        // half a second into a 2 s run.
        StandInEngine.Click(g);
        Assert.True(SpriteOf(c) == pause && c.ani.speed == 1);
        StandInEngine.Click(g);
        StandInEngine.Run(0.5f);
        Assert.Equal(0.25f, c.progressImg.fillAmount, 1);
        NoExceptions();
    }

    [Fact]
    public void A1_07_PartToggleKeepsItsPartSolidAndTheRestTransparent()
    {
        var transparent = new Material(Shader.Find("Standard")) { name = "transparent" };
        var metal = new Material(Shader.Find("Standard")) { name = "metal" };
        // The toggle's component loads this material from the BYMD/TransparentBalllvalue resource
        // path, so it is registered before the first Step.
        StandInEngine.AddResource("BYMD/TransparentBalllvalue", transparent);
        var valve = Go("BallValve");
        // The first part's name carries a trailing space, yet it is the one that gets metal when
        // the famen toggle turns on; the other two parts get the transparent material.
        var parts = new[] { "famen ", "fati", "luomu" }.Select(n => Add<MeshRenderer>(Go(n, valve.transform))).ToArray();
        var tog = Add<Toggle>(Go("famen"));
        Add<AssHuafaJiHe_BallValve>(tog.gameObject).GQ_MD_Mental = metal;
        StandInEngine.Step();

        tog.isOn = true;
        Assert.Equal(new[] { metal, transparent, transparent }, parts.Select(p => p.sharedMaterial));
        // Turning the toggle off leaves the parts' current materials alone, so parts[1] keeps
        // metal.
        parts[1].sharedMaterial = metal;
        tog.isOn = false;
        Assert.Equal(metal, parts[1].sharedMaterial);
        NoExceptions();
    }

    [Fact]
    public void A1_08_ToggleLoadsThePartPrefabAndRemovesIt()
    {
        var prefab = Go("famen");
        Add<MeshRenderer>(prefab);
        // The toggle's name is padded with spaces while the resource key is famen; the clone is
        // then found as famen(Clone).
        StandInEngine.AddResource("famen", prefab);
        var tog = Add<Toggle>(Go(" famen "));
        var c = Add<AssHuaFaJiHe_CreatePrefabsAndPlayAnimator>(tog.gameObject);
        c.obj = Go("label", null, false);
        StandInEngine.Step();

        // Turning on instantiates the prefab at (0, 1, −5) with rotation Euler(10, 120, −15) and
        // shows obj; turning off removes the clone by the next Step and hides obj.
        tog.isOn = true;
        var made = GameObject.Find("famen(Clone)");
        Assert.True(made.activeInHierarchy && c.obj.activeSelf && made.transform.position == new Vector3(0, 1, -5));
        Assert.True(Quaternion.Angle(Quaternion.Euler(10, 120, -15), made.transform.rotation) < 0.01f);
        tog.isOn = false;
        StandInEngine.Step();
        Assert.True(GameObject.Find("famen(Clone)") == null && !c.obj.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A1_09_LabelToggleHidesTheOtherLabelLayers()
    {
        var labels = new[] { Go("label0"), Go("label1"), Go("label2") };
        foreach (var l in labels) Add<AssXiDaoTou_None>(l);
        var model = Go("BallValve");
        // The model is tagged Player and carries an animator in zero3d; the second showObjs entry
        // appears only after zero3d has been played explicitly.
        model.tag = "Player";
        var ani = Ani(model, "zero3d");
        var tog = Add<Toggle>(Go("words"));
        var c = Add<AssHuaFaJiHe_Obj_ToggleCtrl>(tog.gameObject);
        c.showObjs = new[] { Go("words3d", null, false), Go("wordsExtra", null, false) };
        StandInEngine.Step();

        // Turning on hides every label carrying AssXiDaoTou_None and shows the first showObjs
        // entry; turning off shows the labels again.
        tog.isOn = true;
        Assert.True(Off(labels) && c.showObjs[0].activeSelf && !c.showObjs[1].activeSelf);
        tog.isOn = false;
        Assert.True(On(labels));
        ani.Play("zero3d");
        tog.isOn = true;
        Assert.True(Off(labels) && On(c.showObjs));
        NoExceptions();
    }

    /// <summary>
    /// Builds the cards under an inactive root and activates it only at the end. Unity defers Awake
    /// and OnEnable of components on an inactive object until activation, so the controller starts
    /// with every card present. Each card has a pointer handler, an audio source, a line and scale
    /// 2.5.
    /// </summary>
    static GameObject[] Cards(IEnumerable<string> names, out AssHuaFaJiHe_MyGameCtr core)
    {
        var root = Go("Game", null, false);
        core = Add<AssHuaFaJiHe_MyGameCtr>(root);
        core.NameList = new List<string>();
        core.errorMark = Go("errorMark");
        core.RightMark = Go("RightMark");
        var cards = names.Select(n => Go(n, root.transform)).ToArray();
        foreach (var card in cards)
        {
            Add<AssHuaFaJiHe_OnPointCtr>(card).isSprite = false;
            Audio(card, 1);
            Add<LineRenderer>(card);
            card.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        }
        root.SetActive(true);
        StandInEngine.Step();
        return cards;
    }

    [Fact]
    public void A1_10_MatchingGameShufflesCardsAndJudgesPairs()
    {
        // Card k is named by the letter 'a' + k/2 repeated five times, with "word" added for odd
        // k. Cards 0 and 1 are aaaaa and aaaaaword, a pair; cards 2 and 4 are bbbbb and ccccc, a
        // mismatch.
        var cards = Cards(Enumerable.Range(0, 24).Select(k => new string((char)('a' + k / 2), 5) + (k % 2 == 1 ? "word" : "")), out var core);

        // The expected grid has six columns and four rows, 2.8 apart; slot 7 is column 1 and row
        // 1, so it is (−6.5 + 2.8, 1.0 − 2.8, −3) = (−3.7, −1.8, −3).
        var slots = Enumerable.Range(0, 24).Select(i => new Vector3(-6.5f + 2.8f * (i % 6), 1.0f - 2.8f * (i / 6), -3)).ToList();
        // Maps each card to the slot it sits on (−1 if none). The sorted indices must be 0..23, so
        // the cards fill every slot once; the first six cards must stay in the top row and the
        // last six in the bottom row.
        var at = cards.Select(c => slots.FindIndex(s => Vector3.Distance(s, c.transform.localPosition) < 1e-4f)).ToArray();
        Assert.Equal(Enumerable.Range(0, 24), at.OrderBy(i => i));
        Assert.All(at.Take(6), i => Assert.True(i < 6));
        Assert.All(at.Skip(18), i => Assert.True(i >= 18));
        Assert.Equal(new Vector3(-3.7f, -1.8f, -3), slots[7]);

        // A clicked card grows above 2.5 and settles back by 0.7 s.
        StandInEngine.Click(cards[0]);
        StandInEngine.Run(0.1f);
        Assert.True(cards[0].transform.localScale.x > 2.5f);
        StandInEngine.Run(0.6f);
        Assert.Equal(2.5f, cards[0].transform.localScale.x, 2);
        // A matching second click plays its sound, draws a green line from the first card to it
        // and shows RightMark at their midpoint, moved 0.2 along z. Both cards vanish between 1.6
        // s and 1.8 s, and NameList is emptied.
        StandInEngine.Click(cards[1]);
        Assert.True(cards[1].GetComponent<AudioSource>().isPlaying);
        var line = cards[0].GetComponent<LineRenderer>();
        Assert.Equal(Color.green, line.material.color);
        Assert.Equal(cards[1].transform.position, line.GetPosition(0));
        Assert.True(core.RightMark.activeSelf);
        Assert.Equal((cards[0].transform.position + cards[1].transform.position) * 0.5f + new Vector3(0, 0, 0.2f), core.RightMark.transform.position);
        StandInEngine.Run(1.6f);
        Assert.True(cards[0].activeSelf);
        StandInEngine.Run(0.2f);
        Assert.True(!cards[0].activeSelf && !cards[1].activeSelf && !core.RightMark.activeSelf);
        Assert.Empty(core.NameList);

        // A non-matching pair draws a red line and shows errorMark; after 2 s the mark is gone and
        // both cards stay in play.
        StandInEngine.Click(cards[2]);
        StandInEngine.Click(cards[4]);
        Assert.True(core.errorMark.activeSelf);
        Assert.Equal(Color.red, cards[2].GetComponent<LineRenderer>().material.color);
        StandInEngine.Run(2);
        Assert.True(cards[2].activeSelf && cards[4].activeSelf && !core.errorMark.activeSelf);
        Assert.Empty(core.NameList);

        // Reset makes every card active again.
        core.Reset();
        Assert.True(cards.All(c => c.activeSelf));
        NoExceptions();
    }

    [Fact]
    public void A1_10_MatchingGamePairsOnlyDifferentCardsOfOnePart()
    {
        var cards = Cards(new[] { "luomu", "luomuxu", "dizuo", "dizuoword" }, out var core);
        // Clicking the same card twice shows neither mark; NameList is cleared by hand afterwards
        // so the next pair starts fresh.
        StandInEngine.Click(cards[0]);
        StandInEngine.Click(cards[0]);
        Assert.False(core.RightMark.activeSelf || core.errorMark.activeSelf);
        core.NameList.Clear();
        // luomu and luomuxu share a prefix yet count as a mismatch, while dizuo and dizuoword
        // match and are removed, leaving the other cards in place.
        StandInEngine.Click(cards[0]);
        StandInEngine.Click(cards[1]);
        Assert.True(core.errorMark.activeSelf && !core.RightMark.activeSelf);
        StandInEngine.Run(2);
        StandInEngine.Click(cards[2]);
        StandInEngine.Click(cards[3]);
        Assert.True(core.RightMark.activeSelf);
        StandInEngine.Run(2);
        Assert.True(!cards[2].activeSelf && !cards[3].activeSelf && cards[0].activeSelf);
        NoExceptions();
    }

    [Fact]
    public void A1_11_GesturesTurnPanAndScaleTheModel()
    {
        var cam = Add<Camera>(Go("Main Camera"));
        cam.tag = "MainCamera";
        // Kept inactive until its fields are set; the position (0.3, −0.3, −4) and scale 1.5 it
        // takes on activation are checked before any Step.
        var g = Go("Gesture", null, false);
        var c = Add<AssHuaFaJiHe_BallValveGesture>(g);
        c.target = Go("BallValve").transform;
        c.Camtg = Go("CamTarget");
        c.isQiuFa = true;
        c.canReset = true;
        g.SetActive(true);
        Assert.Equal(new Vector3(0.3f, -0.3f, -4), g.transform.position);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), g.transform.localScale);
        StandInEngine.Step();

        // Pinching in leaves the model at scale 1.5. A horizontal swipe turns it by 5° per frame
        // (3 frames → 15°), and a vertical swipe tilts it at the same rate (2 frames → 10°).
        Pinch(100, 10, 10);
        Assert.Equal(1.5f, c.target.localScale.x, 4);
        Swipe(-1, 0, 3);
        Assert.Equal(15f, c.target.eulerAngles.y, 2);
        Swipe(0, 1, 2);
        Assert.Equal(10f, Quaternion.Angle(Quaternion.Euler(0, 15, 0), c.target.rotation), 2);
        // With canMove set, a swipe pans CamTarget by −0.01 per frame (5 frames → −0.05);
        // MoveBttest raises the model's scale to 1.52 after a Step.
        c.canMove = true;
        Swipe(1, 0, 5);
        Assert.Equal(-0.05f, c.Camtg.transform.position.x, 4);
        c.MoveBttest();
        StandInEngine.Step();
        Assert.Equal(1.52f, c.target.localScale.x, 4);

        // With isQiuFa cleared, the pinches are checked against the camera's orthographic size:
        // 1.42 after the short pinch, and between 1.5 and 1.521 after the long one.
        c.isQiuFa = false;
        Pinch(300, 10, 5);
        Assert.Equal(1.42f, cam.orthographicSize, 4);
        Pinch(400, -5, 40);
        Assert.InRange(cam.orthographicSize, 1.5f, 1.521f);
        NoExceptions();
    }

    [Fact]
    public void A1_12_ModelSpinsOneTurnAndStops()
    {
        var c = Add<AssHuaFaJiHe_GameCtr>(Go("GameCtr"));
        c.Model = Go("Model");
        c.Model.transform.localRotation = Quaternion.Euler(0, 30, 0);
        StandInEngine.Step();
        // RotateModel turns the model through one full turn: a frame later it is more than 2° from
        // the start, after 2.4 s it is back within 0.5° of 30°, and it then holds still.
        c.RotateModel();
        StandInEngine.Step();
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 30, 0), c.Model.transform.localRotation) > 2);
        StandInEngine.Run(2.4f);
        var end = c.Model.transform.localRotation;
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 30, 0), end) < 0.5f);
        StandInEngine.Run(0.2f);
        Assert.Equal(end, c.Model.transform.localRotation);
    }

    [Fact]
    public void A1_13_ClickPlaysSoundAndShowsOrHides()
    {
        var b91 = Button("btn91", null);
        var a91 = Add<AssHuaFaJiHe_AniCtr91>(b91.gameObject);
        var voice = Add<AudioSource>(b91.gameObject);
        a91.myClip = Sound(2);
        a91.myani = Ani(Go("model"), "qudong");
        a91.AniName = "qudong";
        a91.Obj = Go("Obj", null, false);
        a91.NoObj = Go("NoObj");
        var b92 = Button("btn92", null);
        var a92 = Add<AssHuaFaJiHe_AniCtr92>(b92.gameObject);
        Fill(a92, null);
        StandInEngine.Step();

        // The click plays AniName and the clip on the button's own source, shows Obj and hides
        // NoObj; with AniName empty, a later click still plays the sound but leaves the animator
        // in New State.
        StandInEngine.Click(b91.gameObject);
        Assert.True(In(a91.myani, "qudong") && voice.isPlaying && voice.clip == a91.myClip);
        Assert.True(a91.Obj.activeSelf && !a91.NoObj.activeSelf);
        a91.AniName = "";
        a91.myani.Play("New State");
        voice.Stop();
        StandInEngine.Click(b91.gameObject);
        Assert.True(In(a91.myani, "New State") && voice.isPlaying);
        // With isShow false the click hides GQ_MD_GameObjShows; once isShow is true the click
        // shows them.
        StandInEngine.Click(b92.gameObject);
        Assert.True(Off(a92.GQ_MD_GameObjShows));
        a92.isShow = true;
        StandInEngine.Click(b92.gameObject);
        Assert.True(On(a92.GQ_MD_GameObjShows));
        NoExceptions();
    }
}
