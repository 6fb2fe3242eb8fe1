/*
 * Tests three narrated lessons and holds helpers that the lab tests also use. Clip and Sound make
 * silent mono clips of a given length, Auto fills a component's unset public object fields by
 * reflection, and NoErrors scans the engine log. The finance test registers one builder under two
 * scene names and loads them in turn. The analysis and apply tests build their scenes by hand, run
 * time forward against expected timings, then pause, resume and restart. Dispose puts
 * Time.timeScale back to 1, since the pause calls change it.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The narrated lessons: the finance blackboard, the circular-motion analysis and the Earth orbit.
public class Area5LessonTests : SceneTest, IDisposable
{
    public void Dispose() { Time.timeScale = 1; }

    /// <summary>
    /// At 1000 samples per second, seconds * 1000 samples gives a clip exactly that long; for
    /// example, 20 s gives 20000 samples.
    /// </summary>
    internal static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }

    internal static AudioSource Sound(string name, Transform parent, float seconds = 3)
    {
        var s = Go(name, parent).AddComponent<AudioSource>();
        // Nothing plays until the scene code starts it.
        s.playOnAwake = false;
        s.clip = Clip(name, seconds);
        return s;
    }

    // fills the component's unset public fields of object types with new objects named after the field,
    // as the scene's Inspector holds them; arrays and values are left to the caller
    internal static T Auto<T>(T c) where T : Component
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Skips fields that already hold an object. Unity's overloaded != also counts
            // destroyed objects as unset, so those are refilled.
            if (f.GetValue(c) is UnityEngine.Object o && o != null) continue;
            var t = f.FieldType;
            if (t == typeof(GameObject)) f.SetValue(c, Go(f.Name));
            else if (t == typeof(Transform)) f.SetValue(c, Go(f.Name).transform);
            else if (t == typeof(Sprite)) f.SetValue(c, new Sprite { name = f.Name });
            else if (t == typeof(Material)) f.SetValue(c, new Material(Shader.Find("Standard")));
            else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(c, Go(f.Name).AddComponent(t));
        }
        return c;
    }

    internal static void NoErrors()
    {
        // Any log line starting with Exception or Error fails the test.
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
    }

    static bool Playing(string path) { return GameObject.Find(path).GetComponent<AudioSource>().isPlaying; }

    [Fact]
    public void A5_01_PageTypesTheQuestionThenTheAnswerOnClick()
    {
        // Captured by the builder, so after each load it holds that load's button.
        GameObject ans = null;
        // Runs on each load of either registered scene name, building the sound manager, board,
        // hidden answer button and page.
        System.Action build = () =>
        {
            var sound = Go("SondManager");
            Sound("Q", sound.transform, 20);
            Sound("A", sound.transform, 20);
            Text("Text", Go("HeiBan").transform);
            ans = Button("AnsBtn", Go("Canvas").transform).gameObject;
            ans.SetActive(false);
            var page = Go("Page", null, false);
            page.AddComponent<ZhongJiCaiWu_BoShi>().m_AnsBtn = ans;
            page.SetActive(true);
        };
        StandInEngine.RegisterScene("ar_caijing_xiaoboshi_p5_v1_2017_8_15", build);
        StandInEngine.RegisterScene("ar_caijing_xiaoboshi_p186_v1_2017_8_15", build);
        UnityEngine.SceneManagement.SceneManager.LoadScene("ar_caijing_xiaoboshi_p5_v1_2017_8_15");
        var board = GameObject.Find("HeiBan/Text").GetComponent<Text>();

        // At 1.1 s the question sound plays but the board is empty. By 2.1 s typing has begun, and
        // by 5.6 s the full question and the answer button are shown.
        StandInEngine.Run(1.1f);
        Assert.True(Playing("SondManager/Q"));
        Assert.Equal("", board.text);
        StandInEngine.Run(1f);
        Assert.StartsWith("　　潜", board.text);
        StandInEngine.Run(3.5f);
        Assert.Equal("　　潜在义务能否确认为一项负债？", board.text);
        Assert.True(ans.activeSelf);

        // The click hides the button, stops the question sound and starts the answer.
        StandInEngine.Click(ans);
        Assert.False(ans.activeSelf);
        Assert.False(Playing("SondManager/Q"));
        Assert.True(Playing("SondManager/A"));
        StandInEngine.Run(2f);
        Assert.StartsWith("　　根据负债", board.text);
        StandInEngine.Run(30f);
        Assert.EndsWith("潜在义务不能确认为一项负债。", board.text);
        // The answer's first line is expected to hold exactly 22 characters.
        Assert.Equal(22, board.text.Split('\n')[0].Length);

        // The second scene name reuses the same builder, and its board has text after 5.6 s.
        UnityEngine.SceneManagement.SceneManager.LoadScene("ar_caijing_xiaoboshi_p186_v1_2017_8_15");
        StandInEngine.Run(5.6f);
        Assert.NotEqual("", GameObject.Find("HeiBan/Text").GetComponent<Text>().text);
        NoErrors();
    }

    // The analyze scene: arrows and letters with legacy Animations; the trail and the red-arrow children
    // forward their animation events; the ball on its string around the centre.
    static GameObject Anim(string name, string clip, Transform parent = null)
    {
        var g = Go(name, parent);
        g.AddComponent<Animation>().AddClip(new AnimationClip { name = clip, length = 1 }, clip);
        return g;
    }

    /// <summary>
    /// Built inactive so every field is set before the controller wakes. The ball at distance 10,
    /// hand at y 5 and speed 2 are the base values the ratio checks below are built on.
    /// </summary>
    static analyze_analyseCtr AnalyzeScene()
    {
        Area5CircuitTests.MainCamera();
        var go = Go("analyse", null, false);
        go.AddComponent<AudioSource>();
        var c = go.AddComponent<analyze_analyseCtr>();
        var shader = Shader.Find("Standard");
        c.transparent = new Material(shader);
        c.redMat = new Material(shader);
        c.FbackMat = new Material(shader);
        c.myClip21 = Clip("21", 10);
        // Clips 22 and 23 share one 4 s clip.
        c.myClip22 = c.myClip23 = Clip("22", 4);
        c.concept = Go("concept").AddComponent<Image>();
        c.concept1 = Go("concept1").AddComponent<Image>();
        c.trail = Anim("trail", "TrailAnimation").transform;
        c.trail.gameObject.AddComponent<Image>();
        c.trail.gameObject.AddComponent<anim0103_AnimationEventBehaviour>();
        // Each red arrow gets a child with an event forwarder and a renderer. For name P the clips
        // are redarrowP and redarrowPchild.
        GameObject Arrow(string name, out GameObject child)
        {
            var arrow = Anim(name, "redarrow" + name);
            child = Anim(name + "child", "redarrow" + name + "child", arrow.transform);
            child.AddComponent<anim0103_AnimationEventBehaviour>();
            child.AddComponent<MeshRenderer>();
            return arrow;
        }
        c.redArrowDown = Arrow("P", out c.redArrowDownChild);
        c.redArrowUp = Arrow("N", out c.redArrowUpChild);
        c.redArrowCenter = Arrow("F", out c.redArrowCenterChild);
        c.alphabetP = Go("P");
        c.alphabetN = Go("N");
        c.alphabetF = Go("F");
        Go("Fmesh", c.alphabetF.transform).AddComponent<MeshRenderer>();
        c.blueArrowVO = Anim("blueArrowV0", "bluearrowV0");
        c.blueArrowV = Anim("blueArrowV", "bluearrowV");
        c.yellowArrowRO = Anim("yellowArrowR0", "yellowarrowR0");
        c.yellowArrowR = Anim("yellowArrowR", "yellowarrowR");
        c.alphabetO = c.alphabetOobj = Anim("O", "alphabetO");
        c.alphabetV0 = Go("V0");
        c.alphabetV = Go("V");
        c.alphabetRO = Go("R0");
        c.alphabetR = Go("R");
        c.ball = Go("ball").transform;
        c.ball.position = new Vector3(10, 0, 0);
        c.cirtf = Go("cir").transform;
        c.shengzimiddle = Go("shengzimiddle").transform;
        c.shengzi = Go("shengzi").transform;
        c.hand = Go("hand");
        c.hand.transform.position = new Vector3(0, 5, 0);
        c.others = Go("others").transform;
        c.speed = 2;
        c.maxspeed = 0.01f;
        go.SetActive(true);
        return c;
    }

    /// <summary>
    /// The four event forwarders: trail, then the P, N and F arrow children.
    /// </summary>
    static GameObject[] Events(analyze_analyseCtr c) { return new[] { c.trail.gameObject, c.redArrowDownChild, c.redArrowUpChild, c.redArrowCenterChild }; }
    static void Event(GameObject g) { g.GetComponent<anim0103_AnimationEventBehaviour>().OnAttack(); }

    /// <summary>
    /// Counts subscribers of the private attackHandler field, read from the AssWuliNew base type,
    /// to show a restart does not subscribe twice.
    /// </summary>
    static int Handlers(GameObject g)
    {
        var f = typeof(AssWuliNew_anim0103_AnimationEventBehaviour).GetField("attackHandler", BindingFlags.Instance | BindingFlags.NonPublic);
        var d = (Delegate)f.GetValue(g.GetComponent<anim0103_AnimationEventBehaviour>());
        return d == null ? 0 : d.GetInvocationList().Length;
    }

    [Fact]
    public void A5_02_AnalysisRunsItsArrowChainMovesTheBallAndRestarts()
    {
        var c = AnalyzeScene();
        StandInEngine.Run(1.02f);
        Assert.False(c.redArrowDown.activeSelf || c.alphabetP.activeSelf);
        Assert.True(c.trail.GetComponent<Animation>().IsPlaying("TrailAnimation"));
        // The trail event hides the trail image and starts the P child. The P and N events then
        // bring the F arrow, and the F event starts the narration.
        Event(c.trail.gameObject);
        Assert.False(c.trail.GetComponent<Image>().enabled);
        Assert.True(c.redArrowDownChild.GetComponent<Animation>().IsPlaying("redarrowPchild"));
        StandInEngine.Run(1f);
        Assert.True(c.alphabetP.activeSelf);
        Event(c.redArrowDownChild);
        Event(c.redArrowUpChild);
        Assert.True(c.redArrowCenter.activeSelf);
        Event(c.redArrowCenterChild);
        Assert.True(c.GetComponent<AudioSource>().isPlaying);

        StandInEngine.Run(3.6f);
        Assert.True(c.redArrowDown.GetComponent<Animation>().IsPlaying("redarrowP"));
        StandInEngine.Run(6f);
        Assert.True(c.concept.gameObject.activeSelf && c.alphabetF.activeSelf);
        StandInEngine.Run(17.2f);
        Assert.True(c.yellowArrowRO.activeSelf);
        Assert.Same(c.transparent, c.redArrowCenterChild.GetComponent<Renderer>().sharedMaterial);
        StandInEngine.Run(3f);
        Assert.Same(c.redMat, c.redArrowCenterChild.GetComponent<Renderer>().sharedMaterial);
        Assert.Same(c.FbackMat, c.alphabetF.GetComponentInChildren<Renderer>().sharedMaterial);

        // ratio is the ball's distance from the string middle over its starting 10. The checks tie
        // the rest to it; for example, ratio 1.5 gives string z 45, middle z 55 (the two sum to
        // 100), hand y 11, speed 20/15 ≈ 1.333 and arrow y 2/speed = 1.5.
        StandInEngine.Run(13f);
        var ratio = Vector3.Distance(c.ball.position, c.shengzimiddle.position) / 10f;
        Assert.True(ratio > 1.4f, "the ball moved out: " + ratio);
        Assert.Equal(30 * ratio, c.shengzi.localScale.z, 3);
        Assert.Equal(70 + 30 * (1 - ratio), c.shengzimiddle.localScale.z, 3);
        Assert.Equal(5 + 12 * (ratio - 1), c.hand.transform.position.y, 3);
        Assert.Equal(20 / (ratio * 10), c.speed, 3);
        Assert.Equal(2 / c.speed, c.redArrowCenter.transform.localScale.y, 3);
        StandInEngine.Run(12f);
        Assert.True(c.concept1.gameObject.activeSelf);
        Assert.False(c.concept.gameObject.activeSelf);

        // The pause toggle sets timeScale to 0, and a second call sets it back to 1.
        c.Pauseani0101();
        Assert.Equal(0, Time.timeScale);
        c.Pauseani0101();
        Assert.Equal(1, Time.timeScale);
        // ReStart hides the last caption and arrow and restores the ball, string, hand and yellow
        // arrow to their starting values.
        c.ReStart();
        Assert.False(c.concept1.gameObject.activeSelf || c.redArrowCenter.activeSelf);
        Assert.Equal(new Vector3(10, 0, 0), c.ball.position);
        Assert.Equal(new Vector3(8, 8, 30), c.shengzi.localScale);
        Assert.Equal(new Vector3(0, 5, 0), c.hand.transform.position);
        Assert.Equal(Vector3.zero, c.yellowArrowR.transform.localPosition);
        StandInEngine.Run(1.1f);
        // After the restart each forwarder has exactly one handler, and the event chain still
        // reaches the F arrow.
        foreach (var g in Events(c)) Event(g);
        Assert.True(c.redArrowCenter.activeSelf);
        Assert.All(Events(c), g => Assert.Equal(1, Handlers(g)));
        NoErrors();
    }

    // The apply scene: the Earth with its narration, the waypoint ellipse, the trail and line images and
    // the captions.
    static apply_earthCtr ApplyScene()
    {
        // An ellipse with a 2.142 and b 1 over 600 nodes. The Earth starts near x = -a.
        var gen = Go("Ellipse", null, false).AddComponent<apply_EarthEllipseGenerate>();
        gen.a = 2.142f;
        gen.b = 1f;
        gen.nodeCount = 600;
        gen.gameObject.AddComponent<LineRenderer>();
        gen.gameObject.SetActive(true);
        var earth = Go("Earth", null, false);
        earth.AddComponent<AudioSource>().playOnAwake = false;
        // Auto runs while the Earth is inactive, so the images and captions exist before it wakes.
        var e = Auto(earth.AddComponent<apply_earthCtr>());
        // Both line images start empty so their fill can be traced.
        e.line1.fillAmount = e.line2.fillAmount = 0;
        e.clip1 = Clip("clip1", 30);
        e.trailspeed1 = e.trailspeed2 = 0.01f;
        e.linespeed = 0.05f;
        e.waittime = 0.5f;
        e.moveSpeed = 1;
        earth.SetActive(true);
        return e;
    }

    /// <summary>
    /// Steps until done or the frame cap, then asserts done, so a missed waypoint fails instead of
    /// hanging.
    /// </summary>
    static void StepUntil(Func<bool> done, int frames = 2000)
    {
        for (int i = 0; i < frames && !done(); i++) StandInEngine.Step();
        Assert.True(done());
    }

    [Fact]
    public void A5_03_EarthFollowsTheWaypointsThroughItsPhasesAndRestarts()
    {
        var e = ApplyScene();
        StandInEngine.Step();
        Assert.True(Vector3.Distance(new Vector3(-2.142f, 0.025f, 0), e.transform.localPosition) < 0.05f);
        Assert.False(e.s1.gameObject.activeSelf);
        StandInEngine.Run(1f);
        Assert.True(e.GetComponent<AudioSource>().isPlaying);
        Assert.True(e.index2 > 40);
        Assert.True(e.transform.eulerAngles.z > 300, "spins about -z: " + e.transform.eulerAngles.z);

        // At waypoint 221 the Earth halts while line1 fills. After Restart a single Step there
        // gives 0.05, the linespeed value.
        StepUntil(() => e.index2 == 221);
        var at = e.transform.position;
        StandInEngine.Run(0.04f);
        Assert.Equal(at, e.transform.position);
        Assert.Equal(0.1f, e.line1.fillAmount, 4);
        StandInEngine.Run(0.6f);
        Assert.False(e.line1.gameObject.activeSelf);
        Assert.True(e.index2 > 221);
        Assert.True(e.trail2.fillAmount > 0);

        // At 280 caption s1 appears, at 443 line2 is done and trail1 fills, and at 561 caption s2
        // appears, with wenzi following 0.6 s later.
        StepUntil(() => e.index2 == 280);
        StandInEngine.Step();
        Assert.True(e.s1.gameObject.activeSelf);
        StepUntil(() => e.index2 == 443);
        StandInEngine.Run(0.6f);
        Assert.False(e.line2.gameObject.activeSelf);
        Assert.True(e.trail1.fillAmount > 0);
        StepUntil(() => e.index2 == 561);
        StandInEngine.Step();
        Assert.True(e.s2.gameObject.activeSelf);
        Assert.False(e.wenzi.gameObject.activeSelf);
        StandInEngine.Run(0.6f);
        Assert.True(e.wenzi.gameObject.activeSelf);

        // Paused, the Earth holds still for 0.2 s. The second call restores timeScale to 1.
        e.Pauseani();
        var still = e.transform.position;
        StandInEngine.Run(0.2f);
        Assert.Equal(still, e.transform.position);
        e.Pauseani();
        Assert.Equal(1, Time.timeScale);

        // Restart rewinds to waypoint 0, hides the captions, clears trail1 and shows both lines
        // again.
        e.Restart();
        Assert.Equal(0, e.index2);
        Assert.False(e.s1.gameObject.activeSelf || e.s2.gameObject.activeSelf || e.wenzi.gameObject.activeSelf);
        Assert.Equal(0, e.trail1.fillAmount);
        Assert.True(e.line1.gameObject.activeSelf && e.line2.gameObject.activeSelf);
        StepUntil(() => e.index2 == 221);
        StandInEngine.Step();
        Assert.Equal(0.05f, e.line1.fillAmount, 4);
        NoErrors();
    }
}
