/*
 * Each test builds the objects one Area6 maths lesson component reads, Steps or clicks through
 * StandInEngine, and asserts titles, active flags, sprites, animator states, transforms and texts.
 * Serve gives the video lesson a local HTTP source, and Rig builds camera hierarchies of the form
 * the lessons move. Some tests set or clear static fields first, because those values outlive a
 * single test. Each test ends by checking that no errors were logged.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RenderHeads.Media.AVProVideo;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area6MathsTests : Area6Scene
{
    // an HTTP server on 127.0.0.1 answering every request with the given bytes
    static string Serve(byte[] body, out HttpListener listener)
    {
        // Port 0 asks the OS for a free port, which is read back and released so the HttpListener
        // can bind the same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var l = listener = new HttpListener();
        l.Prefixes.Add("http://127.0.0.1:" + port + "/");
        l.Start();
        new Thread(() =>
        {
            try
            {
                // Every request gets the same body whatever its path; Stop on the listener makes
                // GetContext throw HttpListenerException, which ends the loop, and IsBackground
                // keeps this thread from holding the process open.
                while (true)
                {
                    var ctx = l.GetContext();
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }
            catch (HttpListenerException) { }
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + port + "/";
    }

    [Fact]
    public void A6_03_CardsCycleByArrowsAndSwipesAndPlayOpensOrDownloadsTheVideo()
    {
        var root = Go("MiDu");
        var bg = Go("BG", root.transform);
        var bgAni = Ani(bg, 1, "BG1", "BG2");
        var cards = new[] { "BG (1)", "BG (2)" }.Select(n => Img(n, bg.transform)).ToArray();
        cards[0].sprite = Spr("bg1"); cards[1].sprite = Spr("bg2");
        foreach (var card in cards)
        {
            Button("Button", At(card.gameObject, "Play/PlayBtn").transform);
            Img("Show", At(card.gameObject, "Play").transform);
        }
        var shows = Enumerable.Range(1, 3).Select(i => Img("image" + i, At(bg, "BgShow").transform)).ToArray();
        foreach (var s in shows) s.sprite = Spr(s.name);
        var name = Text("Name", root.transform);
        var progress = Text("Progress", root.transform);
        Button("Button", At(root, "Back").transform);
        var panel = Go("Panel", root.transform, false);
        var vcr = Go("VCR", panel.transform).AddComponent<VCR>();
        vcr._mediaPlayer = Go("Player", root.transform).AddComponent<MediaPlayer>();
        Button("CloseButton", panel.transform);
        Button("SliderShow", panel.transform);
        var slider = Go("VideoSeekSlider", panel.transform);
        Button("Button", At(root, "JianTou1").transform);
        Button("Button", At(root, "JianTou2").transform);
        var c = root.AddComponent<ar_shuxue_Lxxsjbldglmdyfbhs_v1s1c1>();
        // All three video URLs return the same 50000 zero bytes, so a finished download can be
        // checked by its file length.
        var url = Serve(new byte[50000], out var server);
        c.moivePath = new[] { url + "1.mp4", url + "2.mp4", url + "3.mp4" };
        StandInEngine.Step();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal("一.概率密度的定义", name.text);
        Image Shown(int i) { return cards[i].transform.Find("Play/Show").GetComponent<Image>(); }

        // The forward arrow moves the title from the first section to the second and copies the
        // first two show images into the cards.
        StandInEngine.Click(root.transform.Find("JianTou1/Button").gameObject);
        Assert.Equal("二.概率密度的性质", name.text);
        Assert.Same(shows[0].sprite, Shown(0).sprite);
        Assert.Same(shows[1].sprite, Shown(1).sprite);
        Assert.True(In(bgAni, "BG1"));
        Assert.Equal("bg1", cards[0].sprite.name);
        // One back-arrow click swaps the two card sprites, and a second moves the title on to the
        // third section; a swipe then leads from the third title to the first.
        StandInEngine.Click(root.transform.Find("JianTou2/Button").gameObject);
        Assert.Equal(new[] { "bg2", "bg1" }, cards.Select(x => x.sprite.name).ToArray());
        StandInEngine.Click(root.transform.Find("JianTou2/Button").gameObject);
        Assert.Equal("三.概率密度的理解", name.text);
        Assert.True(In(bgAni, "BG2"));
        Swipe(-1, 0, 5);
        Assert.Equal("一.概率密度的定义", name.text);

        // With this file already on disk, playing card 1 opens the video panel at once with that
        // local path instead of downloading.
        File.WriteAllBytes(Application.persistentDataPath + "/ShuXueMiDu0.mp4", new byte[10]);
        StandInEngine.Click(cards[1].transform.Find("Play/PlayBtn/Button").gameObject);
        Assert.True(panel.activeSelf);
        Assert.Equal(Application.persistentDataPath + "/ShuXueMiDu0.mp4", vcr._mediaPlayer.m_VideoPath);
        // SliderShow toggles the seek slider on each click, and CloseButton hides the panel.
        StandInEngine.Click(panel.transform.Find("SliderShow").gameObject);
        Assert.False(slider.activeSelf);
        StandInEngine.Click(panel.transform.Find("SliderShow").gameObject);
        Assert.True(slider.activeSelf);
        StandInEngine.Click(panel.transform.Find("CloseButton").gameObject);
        Assert.False(panel.activeSelf);

        StandInEngine.Click(root.transform.Find("JianTou1/Button").gameObject);
        // The file for this card is absent, so the panel stays closed until the download ends; the
        // loop waits up to 250 frames of 10 ms each, about 2.5 s.
        StandInEngine.Click(cards[0].transform.Find("Play/PlayBtn/Button").gameObject);
        Assert.False(panel.activeSelf);
        for (int i = 0; i < 250 && !panel.activeSelf; i++) { Thread.Sleep(10); StandInEngine.Step(); }
        server.Stop();
        // The progress text reaches 100%, and the saved file holds exactly the 50000 bytes that
        // were served.
        Assert.Equal("100%", progress.text);
        Assert.True(panel.activeSelf);
        Assert.Equal(Application.persistentDataPath + "/ShuXueMiDu1.mp4", vcr._mediaPlayer.m_VideoPath);
        Assert.Equal(50000, new FileInfo(vcr._mediaPlayer.m_VideoPath).Length);
        NoErrors();
    }

    /// <summary>
    /// Every button gets an Image so the lesson can tint the selected and unselected titles.
    /// </summary>
    static GameObject TitleButtons(Transform parent, params string[] names)
    {
        var p = Go("Buttons", parent);
        foreach (var n in names) Button(n, p.transform).gameObject.AddComponent<Image>();
        return p;
    }

    /// <summary>
    /// Find matches a child path under the parent, so the name must be exact.
    /// </summary>
    static void ClickChild(GameObject parent, string name) { StandInEngine.Click(parent.transform.Find(name).gameObject); }

    [Fact]
    public void A6_04_SarrusRuleExpandsOneLinePerPressAndCaptionsFollowTheAnimation()
    {
        // The sound manager is a static shared across tests, so it is cleared before this lesson
        // starts.
        WxlManagerCtrl.SoundManager = null;
        var root = Go("DuiJiaoXian");
        var t = root.transform;
        var c = root.AddComponent<ar_shuxue_duijiaoxian_2018517>();
        c.m_ButtonParent = c.titleBtnParent = TitleButtons(t, "Button (1)", "Button (2)");
        c.duiJiaoXianPanel = Go("duiJiaoXian", t);
        c.jiSuanPanel = Go("jiSuan", t);
        c.m_RePlay = Button("RePlay", t);
        c.m_InputKeyboard = Go("Keyboard", t, false);
        c.bianLiang9 = Go("bianLiang9", t);
        for (int i = 0; i < 9; i++) Field<WxlKeyboardItem>("in" + i, c.bianLiang9.transform);
        c.resultShow7 = Go("result7", t);
        for (int i = 0; i < 7; i++) Text("Text", Go("line" + i, c.resultShow7.transform).transform);
        c.jiSuanInit = Button("Init", t);
        c.jiSuanNext = Button("Next", t);
        var label = Text("label", c.jiSuanNext.transform);
        c.inputZheZhao = Img("ZheZhao", t);
        c.m_AllShowText = Go("Captions", t);
        var captions = Gos(c.m_AllShowText.transform, "caption", 3);
        StandInEngine.Step();
        var keys = c.bianLiang9.GetComponentsInChildren<WxlKeyboardItem>();
        var lines = Enumerable.Range(0, 7).Select(i => c.resultShow7.transform.GetChild(i).gameObject).ToArray();
        Assert.True(c.m_InputKeyboard.activeSelf && c.duiJiaoXianPanel.activeSelf && !c.jiSuanPanel.activeSelf);

        // Button (1) hides every caption but keeps their container active; each ShowText call
        // moves on one caption, so two calls leave only caption 1 showing, and RePlay hides them
        // so the next call starts at caption 0.
        ClickChild(c.m_ButtonParent, "Button (1)");
        Assert.True(Off(captions) && c.m_AllShowText.activeSelf);
        c.ShowText(); c.ShowText();
        Assert.Equal(new[] { false, true, false }, captions.Select(x => x.activeSelf).ToArray());
        StandInEngine.Click(c.m_RePlay.gameObject);
        Assert.True(Off(captions));
        c.ShowText();
        Assert.True(captions[0].activeSelf);

        // Button (2) swaps the diagonal panel for the calculation panel, hides the captions and
        // dims the other title to grey 0.6 with alpha 0.6.
        ClickChild(c.m_ButtonParent, "Button (2)");
        Assert.True(c.jiSuanPanel.activeSelf && !c.duiJiaoXianPanel.activeSelf && !c.m_AllShowText.activeSelf);
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 0.6f), c.m_ButtonParent.transform.GetChild(0).GetComponent<Image>().color);
        var v = new[] { "1", "2", "3", "4", "5", "6", "7", "8", "-10" };
        // The keys form the rows 1 2 3, 4 5 6 and 7 8 -10; negative entries are written in
        // parentheses in the products.
        for (int i = 0; i < 9; i++) keys[i].SetValue(v[i]);
        Assert.Equal("展开", label.text);
        StandInEngine.Click(c.jiSuanNext.gameObject);
        Assert.True(lines[0].activeSelf && !lines[1].activeSelf && c.inputZheZhao.gameObject.activeSelf);
        Assert.Equal("计算结果", label.text);
        for (int i = 1; i < 7; i++) StandInEngine.Click(c.jiSuanNext.gameObject);
        Assert.True(On(lines));
        Assert.Equal(new[] { "1*5*(-10)", "2*6*7", "3*8*4", "3*5*7", "6*8*1", "(-10)*4*2", "57" },
            lines.Select(l => l.GetComponentInChildren<Text>().text).ToArray());
        Assert.Equal("返回", label.text);
        StandInEngine.Click(c.jiSuanNext.gameObject);
        Assert.True(Off(lines) && !c.inputZheZhao.gameObject.activeSelf);
        Assert.Equal(new[] { "展开", "-10" }, new[] { label.text, keys[8].transform.Find("Text").GetComponent<Text>().text });
        StandInEngine.Click(c.jiSuanNext.gameObject);
        Assert.Equal("1*5*(-10)", lines[0].GetComponentInChildren<Text>().text);
        // The init button hides the lines and resets every key to 0, both its value and its text.
        StandInEngine.Click(c.jiSuanInit.gameObject);
        Assert.True(Off(lines));
        Assert.Equal(new[] { 0.0, 0.0 }, new[] { keys[0].Value, keys[8].Value });
        Assert.Equal("0", keys[8].transform.Find("Text").GetComponent<Text>().text);
        NoErrors();
    }

    [Fact]
    public void A6_05_ButtonsSwitchTheMethodOrPlayAClipFromTheBasePose()
    {
        // This test sets up the ErJie1 sound so it can check that a method switch stops it.
        var sounds = Sounds("ErJie1");
        var root = Go("ErJie");
        var c = root.AddComponent<ar_shuxue_erjiehangleishi_2018526>();
        c.m_ButtonParent = TitleButtons(root.transform, "Btn (1)", "Btn (2)", "Btn (3)", "Btn (4)", "Btn (5)");
        c.mainAnimator = Ani(Go("Main", root.transform), 3, "Base", "A", "B", "C");
        c.allCtrl = new[] { Go("AnimatorCtrl_001", root.transform), Go("AnimatorCtrl_002", root.transform) };
        c.m_AllShowUiWhenChnge = Gos(root.transform, "ui", 2);
        StandInEngine.Step();
        var images = c.m_ButtonParent.GetComponentsInChildren<Image>();
        // The first title starts white and the others at alpha 0.6.
        Assert.Equal(Color.white, images[0].color);
        Assert.Equal(0.6f, images[1].color.a);

        c.PlaySound("ErJie1");
        Assert.True(Playing(sounds, "ErJie1"));
        // Btn (2) stops the sound, returns the main animator to Base, shows control 1 instead of
        // control 0 and shows the change UI; Btn (1) reverses the controls and hides that UI.
        ClickChild(c.m_ButtonParent, "Btn (2)");
        Assert.False(Playing(sounds, "ErJie1"));
        Assert.True(In(c.mainAnimator, "Base") && !c.allCtrl[0].activeSelf && c.allCtrl[1].activeSelf && On(c.m_AllShowUiWhenChnge));
        Assert.Equal(Color.white, images[1].color);
        ClickChild(c.m_ButtonParent, "Btn (1)");
        Assert.True(c.allCtrl[0].activeSelf && !c.allCtrl[1].activeSelf && Off(c.m_AllShowUiWhenChnge));
        StandInEngine.Run(1);
        // Btn (4) hides both controls and starts clip B at normalized time 0, even after a second
        // has run, and Btn (5) moves on to C.
        ClickChild(c.m_ButtonParent, "Btn (4)");
        Assert.True(In(c.mainAnimator, "B") && Off(c.allCtrl) && On(c.m_AllShowUiWhenChnge));
        Assert.Equal(0f, c.mainAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
        ClickChild(c.m_ButtonParent, "Btn (5)");
        Assert.True(In(c.mainAnimator, "C"));
        NoErrors();
    }

    [Fact]
    public void A6_06_AllEightExpansionsUnlockTheTypedSummary()
    {
        // The FxManager static caption store is cleared before and after this test so text left by
        // another test cannot leak into this one.
        ClearStatic(typeof(FxManager), "m_AllShowText");
        var sounds = Sounds("BG (1)");
        var root = Go("JiangJie");
        var t = root.transform;
        var c = root.AddComponent<ar_shuxue_jiangjiehangleishi_2018525>();
        c.AllBtn = Enumerable.Range(1, 8).Select(i => { var b = Button("Button " + i, t); b.gameObject.AddComponent<Image>(); return b.gameObject; }).ToArray();
        c.allState = Go("allState", t);
        var states = Enumerable.Range(1, 8).Select(i => Go("Button " + i, c.allState.transform)).ToArray();
        c.btnOn = Spr("on"); c.btnOff = Spr("off");
        c.resultPanel = Go("result", t);
        var text = Text("Text", c.resultPanel.transform);
        c.m_ShowResultBtm = Button("ShowResult", t);
        c.m_Back = Go("Back", t);
        c.m_BackToMain = Go("BackToMain", t);
        Button("Button", c.m_BackToMain.transform);
        StandInEngine.Step();
        Assert.True(Off(states) && !c.m_ShowResultBtm.gameObject.activeSelf && c.m_Back.activeSelf && !c.m_BackToMain.activeSelf && !c.resultPanel.activeSelf);

        // The buttons are pressed in reverse order: each click shows only its own state object and
        // its on sprite, and the result button appears only once all eight have been pressed.
        for (int i = 7; i >= 0; i--)
        {
            Assert.False(c.m_ShowResultBtm.gameObject.activeSelf);
            StandInEngine.Click(c.AllBtn[i]);
            Assert.Equal(Enumerable.Range(0, 8).Select(k => k == i).ToArray(), states.Select(x => x.activeSelf).ToArray());
            Assert.Same(c.btnOn, c.AllBtn[i].GetComponent<Image>().sprite);
        }
        Assert.True(c.m_ShowResultBtm.gameObject.activeSelf);
        // Showing the result hides every state, sets the buttons back to the off sprite, swaps
        // Back for BackToMain and opens the result panel.
        StandInEngine.Click(c.m_ShowResultBtm.gameObject);
        Assert.True(Off(states) && !c.m_ShowResultBtm.gameObject.activeSelf && !c.m_Back.activeSelf && c.m_BackToMain.activeSelf && c.resultPanel.activeSelf);
        Assert.Same(c.btnOff, c.AllBtn[0].GetComponent<Image>().sprite);
        // After about a second the sound plays and the text is still typing, 2 to 20 characters
        // long; 33 seconds later the whole passage is in place.
        StandInEngine.Run(1.1f);
        Assert.True(Playing(sounds, "BG (1)"));
        Assert.InRange(text.text.Length, 2, 20);
        StandInEngine.Run(33);
        Assert.StartsWith("　　从以上按照不同行、不同列分别展开的计算结果看，选择有较多零元素的行\n", text.text);
        Assert.EndsWith("减少较\n多计算量。", text.text);

        // Leaving the result also clears the pressed set, so one click does not bring back the
        // result button.
        StandInEngine.Click(c.m_BackToMain.transform.Find("Button").gameObject);
        Assert.True(!c.resultPanel.activeSelf && c.m_Back.activeSelf);
        StandInEngine.Click(c.AllBtn[0]);
        Assert.False(c.m_ShowResultBtm.gameObject.activeSelf);
        NoErrors();
        ClearStatic(typeof(FxManager), "m_AllShowText");
    }

    [Fact]
    public void A6_07_EachPlayButtonResetsTheModelsAndGrowsItsSection()
    {
        // This static flag on ShengZhangHelper is set before the scene is built because static
        // values persist between tests.
        SetStatic(typeof(ShengZhangHelper), "m_Flog", true);
        var root = Go("JieQuQiuTi");
        var t = root.transform;
        var c = root.AddComponent<ar_shuxue_jiequqiuti_v1_s1_c1_t2017_9_26_10_53_48_2>();
        c.m_AllBtn = Go("AllBtn", t);
        c.m_PlayYuanZhu = Button("YuanZhu", c.m_AllBtn.transform).gameObject;
        c.m_PlayYuanQiu = Button("YuanQiu", c.m_AllBtn.transform).gameObject;
        c.m_PlayJieQu = Button("JieQu", c.m_AllBtn.transform).gameObject;
        c.m_CloseGongShi = Button("CloseGongShi", t);
        c.m_GongShi = Go("GongShi", t, false);
        var gongShi = Ani(c.m_GongShi, 1, "Zhe_01");
        c.m_ObjAnimator = Go("ObjAnimator", t);
        var ani = Ani(c.m_ObjAnimator, 10, "YuanZhu", "YuanQiu", "RongHe");
        c.m_YuanQuan = Parts("YuanQuan", t, 4);
        c.m_QiuYuanHuan = Parts("QiuYuanHuan", t, 4);
        c.m_YuanZhu = Go("YuanZhu", t);
        c.m_YuanZhuMian = Parts("Mian", c.m_YuanZhu.transform);
        c.m_YuanZhuXian = Parts("Xian", c.m_YuanZhu.transform);
        var qiuGroup = Go("QiuGroup", t, false);
        c.m_Qiu = Parts("Qiu", qiuGroup.transform);
        c.m_Qiu_002 = Parts("Qiu_002", qiuGroup.transform);
        c.m_Qiu_003 = Parts("Qiu_003", qiuGroup.transform);
        StandInEngine.Step();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

        // The first play hides the buttons and starts YuanZhu with only the last circle part
        // showing; by 0.3 s all parts are shown, and a second play while the buttons are hidden
        // leaves the animator unchanged.
        StandInEngine.Click(c.m_PlayYuanZhu);
        Assert.True(!c.m_AllBtn.activeSelf && c.m_YuanQuan.activeSelf && In(ani, "YuanZhu"));
        Assert.Equal(new[] { false, false, false, true }, Shown(c.m_YuanQuan));
        StandInEngine.Run(0.3f);
        Assert.True(On(c.m_YuanQuan.transform.Cast<Transform>().Select(x => x.gameObject).ToArray()));
        StandInEngine.Click(c.m_PlayYuanQiu);
        Assert.True(In(ani, "YuanZhu"));

        // Closing the formula plays Zhe_01 with the buttons still hidden, and about 1.3 s later
        // the formula goes away and the buttons return.
        c.OpenGongShi();
        StandInEngine.Click(c.m_CloseGongShi.gameObject);
        Assert.True(In(gongShi, "Zhe_01") && c.m_GongShi.activeSelf && !c.m_AllBtn.activeSelf);
        StandInEngine.Run(1.3f);
        Assert.True(!c.m_GongShi.activeSelf && c.m_AllBtn.activeSelf);
        StandInEngine.Click(c.m_PlayYuanQiu);
        Assert.True(!c.m_YuanQuan.activeSelf && c.m_QiuYuanHuan.activeSelf && !c.m_Qiu.activeSelf && In(ani, "YuanQiu"));
        // The sphere group shows up by 3.05 s with only its last part, and all three parts are
        // shown 0.4 s later.
        StandInEngine.Run(3.05f);
        Assert.True(qiuGroup.activeSelf && c.m_Qiu.activeSelf);
        Assert.Equal(new[] { false, false, true }, Shown(c.m_Qiu));
        Assert.Equal(new[] { false, false, true }, Shown(c.m_Qiu_003));
        StandInEngine.Run(0.4f);
        Assert.Equal(new[] { true, true, true }, Shown(c.m_Qiu));
        Assert.Equal(new[] { false, false, false }, Shown(c.m_Qiu_002));

        c.BtnShow();
        // During the JieQu play the sphere stays hidden at 4.8 s and is back by 5.1 s, with every
        // cylinder face shown.
        StandInEngine.Click(c.m_PlayJieQu);
        Assert.True(!c.m_QiuYuanHuan.activeSelf && !c.m_Qiu.activeSelf && c.m_YuanZhu.activeSelf && In(ani, "RongHe"));
        Assert.Equal(new[] { false, false, true }, Shown(c.m_YuanZhuXian));
        StandInEngine.Run(4.8f);
        Assert.False(c.m_Qiu.activeSelf);
        StandInEngine.Run(0.3f);
        Assert.True(c.m_Qiu.activeSelf && On(c.m_YuanZhuMian.transform.Cast<Transform>().Select(x => x.gameObject).ToArray()));
        NoErrors();
    }

    /// <summary>
    /// Yaw sits on the outer object and pitch on the inner pivot, and the camera is placed
    /// position.x units behind the pivot, so each view rig sits at its own distance.
    /// </summary>
    static GameObject Rig(string name, Transform parent, Vector3 position, float yaw, float pitch)
    {
        var g = Go(name, parent);
        g.transform.position = position;
        g.transform.eulerAngles = new Vector3(0, yaw, 0);
        var upDown = Go("CameraCtr(UPDown)", g.transform);
        upDown.transform.localEulerAngles = new Vector3(pitch, 0, 0);
        var cam = Go("Main Camera", upDown.transform);
        cam.transform.localPosition = new Vector3(0, 0, -position.x);
        return g;
    }

    [Fact]
    public void A6_08_SurfaceScenesMoveTheViewAndGrowTheirCurvesOnTime()
    {
        SetStatic(typeof(ShengZhangHelper), "m_Flog", true);
        var root = Go("JieQuQuMian");
        var t = root.transform;
        var ani = Ani(root, 20, "YuanZhui", "PaoWuXian", "RongHeQuMian");
        var c = root.AddComponent<ar_shuxue_jieququmian_v1_s1_c1_t2017_9_26_10_53_48_2>();
        c.m_BtnParent = Go("Btns", t);
        c.m_ShengChengYuanZhui = Button("YuanZhui", c.m_BtnParent.transform);
        c.m_ShengChengPaoWuXian = Button("PaoWuXian", c.m_BtnParent.transform);
        c.m_RongHe = Button("RongHe", c.m_BtnParent.transform);
        c.m_MainObj = Gos(t, "model", 2);
        c.m_YuanZhui = Enumerable.Range(0, 4).Select(i => Parts("YuanZhui" + i, t)).ToArray();
        var paoGroup = Go("PaoGroup", t);
        c.m_PaoWuXian = Parts("PaoWuXian", paoGroup.transform);
        c.m_PaoWuXian_001 = Parts("PaoWuXian_001", paoGroup.transform);
        // The base rig is what LookObjHelper turns; each button moves it onto one of the three
        // view rigs below.
        c.m_BaseObj = Rig("Base", t, Vector3.zero, 0, 0);
        var look = c.m_BaseObj.AddComponent<LookObjHelper>();
        look.m_LeftRight = c.m_BaseObj;
        look.m_Camera = c.m_BaseObj.transform.Find("CameraCtr(UPDown)/Main Camera").gameObject;
        var fov = look.m_Camera.AddComponent<Camera>();
        c.m_ObjTransform = new[] { Rig("View0", t, new Vector3(1, 0, 0), 30, 10), Rig("View1", t, new Vector3(2, 0, 0), 60, 20), Rig("View2", t, new Vector3(3, 0, 0), 90, 40) };
        c.m_RongHeQuan = Parts("RongHeQuan", t);
        c.m_ZuoBiao = Go("ZuoBiao", t);
        c.m_ZuoBiao_002 = Go("ZuoBiao_002", t);
        c.m_Title = Go("Title", t);
        StandInEngine.Step();
        var pivot = c.m_BaseObj.transform.Find("CameraCtr(UPDown)");
        var cam = pivot.Find("Main Camera");

        // The cone button copies View0 onto the base, position 1,0,0 and yaw 30, matches the pivot
        // rotation and camera position, and stores 30 and 10 in LookObjHelper's statics; the field
        // of view becomes 18 on the next Step.
        StandInEngine.Click(c.m_ShengChengYuanZhui.gameObject);
        Assert.True(Off(c.m_Title, c.m_BtnParent, c.m_ZuoBiao) && c.m_ZuoBiao_002.activeSelf && Off(c.m_MainObj) && Off(c.m_YuanZhui));
        Assert.True(In(ani, "YuanZhui"));
        Assert.Equal(new Vector3(1, 0, 0), c.m_BaseObj.transform.position);
        Assert.Equal(30f, c.m_BaseObj.transform.eulerAngles.y, 3);
        Assert.True(Quaternion.Angle(c.m_ObjTransform[0].transform.Find("CameraCtr(UPDown)").rotation, pivot.rotation) < 0.01f);
        Assert.Equal(c.m_ObjTransform[0].transform.Find("CameraCtr(UPDown)/Main Camera").position, cam.position);
        Assert.Equal(new[] { 30f, 10f }, new[] { LookObjHelper.m_LeftRightTemp, LookObjHelper.m_UpDownTemp }.Select(x => (float)System.Math.Round(x, 3)).ToArray());
        StandInEngine.Step();
        Assert.Equal(18f, fov.fieldOfView);
        // The cone parts stay hidden until somewhere between 5.43 and 5.51 s, and 7.5 s later
        // parts 0 and 1 are on and parts 2 and 3 are off.
        StandInEngine.Run(5.43f);
        Assert.True(Off(c.m_YuanZhui));
        StandInEngine.Run(0.08f);
        Assert.True(On(c.m_YuanZhui));
        Assert.Equal(new[] { true, false, false }, Shown(c.m_YuanZhui[0]));
        Assert.Equal(new[] { false, false, true }, Shown(c.m_YuanZhui[2]));
        StandInEngine.Run(7.5f);
        Assert.True(On(c.m_YuanZhui[0], c.m_YuanZhui[1]) && Off(c.m_YuanZhui[2], c.m_YuanZhui[3]));
        Assert.Equal(new[] { true, true, true }, Shown(c.m_YuanZhui[0]));

        StandInEngine.Run(7);
        // Each button hides the button bar, so OpenAllBtn brings it back before the next click.
        c.OpenAllBtn();
        // The parabola button moves the base to View1 at 2,0,0, and its curve group appears by
        // 12.05 s.
        StandInEngine.Click(c.m_ShengChengPaoWuXian.gameObject);
        Assert.True(c.m_ZuoBiao.activeSelf && !c.m_ZuoBiao_002.activeSelf && !paoGroup.activeSelf && In(ani, "PaoWuXian"));
        Assert.Equal(new Vector3(2, 0, 0), c.m_BaseObj.transform.position);
        StandInEngine.Run(12.05f);
        Assert.True(paoGroup.activeSelf && c.m_PaoWuXian.activeSelf);
        Assert.Equal(new[] { true, false, false }, Shown(c.m_PaoWuXian));
        Assert.Equal(new[] { true, false, false }, Shown(c.m_PaoWuXian_001));

        StandInEngine.Run(1);
        c.OpenAllBtn();
        // The blend button moves to View2 at 3,0,0; its ring shows all parts at 16.4 s, only the
        // first 0.12 s later and all again 0.15 s after that.
        StandInEngine.Click(c.m_RongHe.gameObject);
        Assert.True(In(ani, "RongHeQuMian") && c.m_ZuoBiao.activeSelf);
        Assert.Equal(new Vector3(3, 0, 0), c.m_BaseObj.transform.position);
        StandInEngine.Run(16.4f);
        Assert.Equal(new[] { true, true, true }, Shown(c.m_RongHeQuan));
        StandInEngine.Run(0.12f);
        Assert.Equal(new[] { true, false, false }, Shown(c.m_RongHeQuan));
        StandInEngine.Run(0.15f);
        Assert.Equal(new[] { true, true, true }, Shown(c.m_RongHeQuan));
        NoErrors();
    }

    [Fact]
    public void A6_09_InversionNumberCountsEachEntryAndSumsAfterTheNinth()
    {
        var root = Go("NiXuShu", null, false);
        var t = root.transform;
        var c = root.AddComponent<ar_shuxue_nixushu>();
        c.keys = Enumerable.Range(0, 9).Select(i => Text("Text", Img("Field" + i, t).transform)).ToArray();
        var play = Img("PlayBtn", t).gameObject.AddComponent<Button>();
        var clear = Img("Clear", t).gameObject.AddComponent<Button>();
        c.myText = Enumerable.Range(0, 6).Select(i => Text("myText" + i, t)).ToArray();
        c.BtnColor = new[] { Spr("done"), Spr("current"), Spr("todo") };
        c.PlayColor = new[] { Spr("clear"), Spr("shown") };
        c.bgSounds = Audio(Go("bg", t));
        c.PanelHintWindows = Go("Hint", t, false);
        c.panel = Img("panel", t).transform;
        c.close = new[] { Text("close", t) };
        c.ScaleBg = Go("ScaleBg", t, false);
        // Activating the root after every field is set lets the background sound start on the
        // first Step.
        root.SetActive(true);
        StandInEngine.Step();
        Assert.True(c.bgSounds.isPlaying);
        string Field(int i) { return c.keys[i].GetComponentInParent<Image>().sprite?.name; }

        // The entries run 9 down to 1, so the entry at index i has i larger numbers before it; the
        // count fields show that i, and the ninth entry writes T=0+1+...+8 = 36.
        for (int i = 0; i < 9; i++)
        {
            c.keys[i].text = (9 - i).ToString();
            StandInEngine.Click(play.gameObject);
            Assert.Equal(new[] { (9 - i).ToString(), i.ToString(), i.ToString() }, c.myText.Take(3).Select(x => x.text).ToArray());
            if (i == 4) Assert.Equal(new[] { "done", "current", "todo" }, new[] { Field(3), Field(4), Field(5) });
            if (i < 8) Assert.Equal("", c.myText[5].text);
        }
        Assert.Equal(new[] { "T=0+1+2+3+4+5+6+7+8", " =36" }, new[] { c.myText[4].text, c.myText[5].text });
        Assert.Equal(new[] { "clear", "shown" }, new[] { play.GetComponent<Image>().sprite.name, clear.GetComponent<Image>().sprite.name });

        StandInEngine.Click(clear.gameObject);
        Assert.True(c.keys.All(k => k.text == "") && c.myText[5].text == "" && Field(0) == "todo");
        // With 2, 1, 3...9 only the 1 has a larger number before it, so T sums to 1.
        var entries = new[] { "2", "1", "3", "4", "5", "6", "7", "8", "9" };
        for (int i = 0; i < 9; i++) { c.keys[i].text = entries[i]; StandInEngine.Click(play.gameObject); }
        Assert.Equal(new[] { "T=0+1+0+0+0+0+0+0+0", " =1" }, new[] { c.myText[4].text, c.myText[5].text });

        // The first ScaleBtn call grows the panel to 1.2 within about a second and hides the close
        // text and panel image; the second moves it to 250,0,0 and restores them.
        c.ScaleBtn();
        StandInEngine.Run(1.1f);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), c.panel.localScale);
        Assert.True(c.ScaleBg.activeSelf && !c.close[0].gameObject.activeSelf && !c.panel.GetComponent<Image>().enabled);
        c.ScaleBtn();
        StandInEngine.Run(1.1f);
        Assert.Equal(new Vector3(250, 0, 0), c.panel.localPosition);
        Assert.True(!c.ScaleBg.activeSelf && c.panel.GetComponent<Image>().enabled);
        NoErrors();
    }

    [Fact]
    public void A6_09_OnlyWholeNumbersOneToNinetyNineAreTaken()
    {
        var root = Go("NiXuShu");
        var t = root.transform;
        Img("PlayBtn", t).gameObject.AddComponent<Button>();
        Img("Clear", t).gameObject.AddComponent<Button>();
        var c = root.AddComponent<ar_shuxue_nixushu>();
        c.keys = Enumerable.Range(0, 9).Select(i => Text("Text", Img("Field" + i, t).transform)).ToArray();
        c.myText = Enumerable.Range(0, 6).Select(i => Text("myText" + i, t)).ToArray();
        c.BtnColor = new[] { Spr("done"), Spr("current"), Spr("todo") };
        c.PlayColor = new[] { Spr("clear"), Spr("shown") };
        c.PanelHintWindows = Go("Hint", t, false);
        StandInEngine.Step();
        var play = GameObject.Find("PlayBtn");
        // 5 is taken first, so each rejected entry can be checked against a board that still shows
        // 5.
        c.keys[0].text = "5";
        StandInEngine.Click(play);
        // Each rejected value clears the field and shows the hint for less than 1.6 s while the
        // first entry stays 5.
        foreach (var bad in new[] { "0", "100", "2.5", "", "x" })
        {
            c.keys[1].text = bad;
            StandInEngine.Click(play);
            Assert.Equal("", c.keys[1].text);
            Assert.True(c.PanelHintWindows.activeSelf);
            Assert.Equal("5", c.myText[0].text);
            StandInEngine.Run(1.6f);
            Assert.False(c.PanelHintWindows.activeSelf);
        }
        // 99 is accepted, and its count is 0 because no earlier entry is larger than it.
        c.keys[1].text = "99";
        StandInEngine.Click(play);
        Assert.Equal(new[] { "99", "0" }, new[] { c.myText[0].text, c.myText[1].text });
        NoErrors();
    }

    [Fact]
    public void A6_10_EachPartialDerivativeShowsItsSurfaceAndHomesTheView()
    {
        var finger = Rig("CameraFinger", null, Vector3.zero, 0, 0);
        var cam = finger.transform.Find("CameraCtr(UPDown)/Main Camera").gameObject.AddComponent<Camera>();
        var look = finger.AddComponent<LookObjHelper>();
        look.m_LeftRight = finger;
        look.m_Camera = cam.gameObject;
        var root = Go("PianDaoShu");
        var t = root.transform;
        var c = root.AddComponent<ar_shuxue_piandaoshu_v1_s1_c1_t2017_9_26>();
        c.m_MainAnimaotr = Ani(Go("Main", t), 5, "MainAnimator", "Pian_1", "Pian_2");
        c.m_AllState = Gos(t, "state", 2);
        c.m_PianBtn1 = Button("Pian1", c.m_AllState[0].transform);
        c.m_PianBtn2 = Button("Pian2", c.m_AllState[1].transform);
        c.m_Result1 = Go("Result1", t);
        c.m_Result2 = Go("Result2", t);
        c.m_QuMian = Gos(t, "QuMian", 2);
        c.backBtn = Button("Button", Go("Back", t).transform);
        // After 0.1 s the lesson has set its home view: yaw 45 on the outer rig and field of view
        // 50.
        StandInEngine.Run(0.1f);
        var back = c.backBtn.transform.parent.gameObject;
        Assert.True(c.m_Result1.activeSelf && !c.m_Result2.activeSelf && On(c.m_AllState) && !back.activeSelf && c.m_QuMian[0].activeSelf && !c.m_QuMian[1].activeSelf);
        Assert.True(In(c.m_MainAnimaotr, "MainAnimator"));
        Assert.Equal(45f, finger.transform.eulerAngles.y, 3);
        Assert.Equal(50f, cam.fieldOfView);

        // The second derivative shows its own result and surface, hides the state buttons and
        // shows Back; after one Step the rig reads pitch 22, yaw 41 and field of view 27, and
        // CameraMove2 then brings it to 15, 50 within 0.6 s.
        StandInEngine.Click(c.m_PianBtn2.gameObject);
        StandInEngine.Step();
        Assert.True(!c.m_Result1.activeSelf && c.m_Result2.activeSelf && Off(c.m_AllState) && back.activeSelf && !c.m_QuMian[0].activeSelf && c.m_QuMian[1].activeSelf);
        Assert.True(In(c.m_MainAnimaotr, "Pian_2"));
        Assert.Equal(new Vector3(22, 41, 0), new Vector3(Mathf.Round(finger.transform.eulerAngles.x), Mathf.Round(finger.transform.eulerAngles.y), 0));
        Assert.Equal(27f, cam.fieldOfView);
        c.CameraMove2();
        StandInEngine.Run(0.6f);
        Assert.Equal(new Vector3(15, 50, 0), new Vector3(Mathf.Round(finger.transform.localEulerAngles.x), Mathf.Round(finger.transform.localEulerAngles.y), 0));

        // Back restores the home yaw 45 and field of view 50, while the first derivative turns the
        // rig to yaw 50.
        StandInEngine.Click(c.backBtn.gameObject);
        StandInEngine.Step();
        Assert.True(On(c.m_AllState) && !back.activeSelf && c.m_QuMian[0].activeSelf && In(c.m_MainAnimaotr, "MainAnimator"));
        Assert.Equal(45f, finger.transform.eulerAngles.y, 3);
        Assert.Equal(50f, cam.fieldOfView);
        StandInEngine.Click(c.m_PianBtn1.gameObject);
        StandInEngine.Step();
        Assert.True(c.m_Result1.activeSelf && !c.m_Result2.activeSelf && c.m_QuMian[0].activeSelf && In(c.m_MainAnimaotr, "Pian_1"));
        Assert.Equal(50f, finger.transform.eulerAngles.y, 3);
        NoErrors();
    }

    [Fact]
    public void A6_11_ViewButtonsSlideTheMenuAndShowOneGroupBackHidesThemAfterASecond()
    {
        var root = Go("SinX");
        var t = root.transform;
        var c = root.AddComponent<ar_shuxue_sinxdemijishuzhankai_v1_s1_c1_t2017_9_15_17_58_04_w5>();
        c.m_MenuGroup = Go("Menu", t);
        var menu = Ani(c.m_MenuGroup, 1, "Left", "Right");
        c.m_ChaKan = Enumerable.Range(0, 5).Select(i => Button("ChaKan" + i, c.m_MenuGroup.transform)).ToArray();
        c.m_Group = Enumerable.Range(0, 5).Select(i => Go("Group" + i, t, false)).ToArray();
        foreach (var g in c.m_Group) Ani(g, 1, "RightAll");
        c.m_BackToMunu = c.m_Group.Select(g => Button("Back", g.transform)).ToArray();
        StandInEngine.Step();

        // View button 3 slides the menu left and shows only group 3.
        StandInEngine.Click(c.m_ChaKan[3].gameObject);
        Assert.True(In(menu, "Left"));
        Assert.Equal(new[] { false, false, false, true, false }, c.m_Group.Select(g => g.activeSelf).ToArray());
        // Back slides the menu right and plays the group's exit animation; the group stays active
        // for about a second before every group is off.
        StandInEngine.Click(c.m_BackToMunu[3].gameObject);
        Assert.True(In(menu, "Right") && In(c.m_Group[3].GetComponent<Animator>(), "RightAll") && c.m_Group[3].activeSelf);
        StandInEngine.Run(1.05f);
        Assert.True(Off(c.m_Group));
        StandInEngine.Click(c.m_ChaKan[0].gameObject);
        Assert.Equal(new[] { true, false, false, false, false }, c.m_Group.Select(g => g.activeSelf).ToArray());
        NoErrors();
    }
}
