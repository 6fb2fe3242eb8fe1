using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The narrated lessons: the finance blackboard, the circular-motion analysis and the Earth orbit.
public class Area5LessonTests : SceneTest, IDisposable
{
    public void Dispose() { Time.timeScale = 1; }

    internal static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }

    internal static AudioSource Sound(string name, Transform parent, float seconds = 3)
    {
        var s = Go(name, parent).AddComponent<AudioSource>();
        s.playOnAwake = false;
        s.clip = Clip(name, seconds);
        return s;
    }

    internal static void NoErrors()
    {
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
    }

    static bool Playing(string path) { return GameObject.Find(path).GetComponent<AudioSource>().isPlaying; }

    [Fact]
    public void A5_01_PageTypesTheQuestionThenTheAnswerOnClick()
    {
        GameObject ans = null;
        StandInEngine.RegisterScene("ar_caijing_xiaoboshi_p5_v1_2017_8_15", () =>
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
        });
        UnityEngine.SceneManagement.SceneManager.LoadScene("ar_caijing_xiaoboshi_p5_v1_2017_8_15");
        var board = GameObject.Find("HeiBan/Text").GetComponent<Text>();

        StandInEngine.Run(1.1f);
        Assert.True(Playing("SondManager/Q"));
        Assert.Equal("", board.text);
        StandInEngine.Run(1f);
        Assert.StartsWith("　　潜", board.text);
        Assert.False(ans.activeSelf);
        StandInEngine.Run(3.5f);
        Assert.Equal("　　潜在义务能否确认为一项负债？", board.text);
        Assert.True(ans.activeSelf);

        StandInEngine.Click(ans);
        Assert.False(ans.activeSelf);
        Assert.False(Playing("SondManager/Q"));
        Assert.True(Playing("SondManager/A"));
        StandInEngine.Run(2f);
        Assert.StartsWith("　　根据负债", board.text);
        StandInEngine.Run(30f);
        Assert.EndsWith("潜在义务不能确认为一项负债。", board.text);
        Assert.Equal(22, board.text.Split('\n')[0].Length);
        NoErrors();
    }

    // The analyze scene: arrows and letters with legacy Animations, the trail and the red-arrow children
    // forward their animation events, the ball on its string around the centre.
    sealed class Analyze
    {
        public analyze_analyseCtr Ctr;
        public GameObject Trail, Down, Up, Center, Ball, Middle, Hand;
        public Transform String;
    }

    static Animation Anim(GameObject g, params string[] clips)
    {
        var a = g.AddComponent<Animation>();
        foreach (var c in clips) a.AddClip(new AnimationClip { name = c, length = 1 }, c);
        return a;
    }

    static Analyze AnalyzeScene()
    {
        var cam = Go("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        var s = new Analyze();
        var go = Go("analyse", null, false);
        go.AddComponent<AudioSource>();
        var c = s.Ctr = go.AddComponent<analyze_analyseCtr>();
        var shader = Shader.Find("Standard");
        c.transparent = new Material(shader);
        c.redMat = new Material(shader);
        c.FbackMat = new Material(shader);
        c.myClip21 = Clip("21", 10);
        c.myClip22 = Clip("22", 4);
        c.myClip23 = Clip("23", 4);
        c.concept = Go("concept").AddComponent<Image>();
        c.concept1 = Go("concept1").AddComponent<Image>();
        s.Trail = Go("trail");
        Anim(s.Trail, "TrailAnimation");
        s.Trail.AddComponent<Image>();
        s.Trail.AddComponent<anim0103_AnimationEventBehaviour>();
        c.trail = s.Trail.transform;
        GameObject Arrow(string name, string clip, string childClip, out GameObject child)
        {
            var arrow = Go(name);
            Anim(arrow, clip);
            child = Go(name + "child", arrow.transform);
            Anim(child, childClip);
            child.AddComponent<anim0103_AnimationEventBehaviour>();
            child.AddComponent<MeshRenderer>();
            return arrow;
        }
        c.redArrowDown = s.Down = Arrow("redArrowDown", "redarrowP", "redarrowPchild", out c.redArrowDownChild);
        c.redArrowUp = s.Up = Arrow("redArrowUp", "redarrowN", "redarrowNchild", out c.redArrowUpChild);
        c.redArrowCenter = s.Center = Arrow("redArrowCenter", "redarrowF", "redarrowFchild", out c.redArrowCenterChild);
        c.alphabetP = Go("P");
        c.alphabetN = Go("N");
        c.alphabetF = Go("F");
        Go("Fmesh", c.alphabetF.transform).AddComponent<MeshRenderer>();
        c.blueArrowVO = Go("blueArrowV0");
        Anim(c.blueArrowVO, "bluearrowV0");
        c.blueArrowV = Go("blueArrowV");
        Anim(c.blueArrowV, "bluearrowV");
        c.yellowArrowRO = Go("yellowArrowR0");
        Anim(c.yellowArrowRO, "yellowarrowR0");
        c.yellowArrowR = Go("yellowArrowR");
        Anim(c.yellowArrowR, "yellowarrowR");
        c.alphabetOobj = Go("O");
        Anim(c.alphabetOobj, "alphabetO");
        c.alphabetO = c.alphabetOobj;
        c.alphabetV0 = Go("V0");
        c.alphabetV = Go("V");
        c.alphabetRO = Go("R0");
        c.alphabetR = Go("R");
        s.Ball = Go("ball");
        s.Ball.transform.position = new Vector3(10, 0, 0);
        c.ball = s.Ball.transform;
        c.cirtf = Go("cir").transform;
        s.Middle = Go("shengzimiddle");
        c.shengzimiddle = s.Middle.transform;
        c.shengzi = s.String = Go("shengzi").transform;
        c.hand = s.Hand = Go("hand");
        s.Hand.transform.position = new Vector3(0, 5, 0);
        c.others = Go("others").transform;
        c.speed = 2;
        c.maxspeed = 0.01f;
        go.SetActive(true);
        return s;
    }

    static void Event(GameObject g) { g.GetComponent<anim0103_AnimationEventBehaviour>().OnAttack(); }

    static int Handlers(GameObject g)
    {
        var f = typeof(AssWuliNew_anim0103_AnimationEventBehaviour).GetField("attackHandler", BindingFlags.Instance | BindingFlags.NonPublic);
        var d = (Delegate)f.GetValue(g.GetComponent<anim0103_AnimationEventBehaviour>());
        return d == null ? 0 : d.GetInvocationList().Length;
    }

    static void Chain(Analyze s)
    {
        Event(s.Trail);
        Event(s.Down.transform.GetChild(0).gameObject);
        Event(s.Up.transform.GetChild(0).gameObject);
        Event(s.Center.transform.GetChild(0).gameObject);
    }

    [Fact]
    public void A5_02_AnalysisRunsItsArrowChainMovesTheBallAndRestarts()
    {
        var s = AnalyzeScene();
        var c = s.Ctr;
        StandInEngine.Step();
        Assert.False(s.Down.activeSelf);
        Assert.False(c.alphabetP.activeSelf);
        StandInEngine.Run(1f);
        Assert.True(s.Trail.GetComponent<Animation>().IsPlaying("TrailAnimation"));

        Event(s.Trail);
        Assert.False(s.Trail.GetComponent<Image>().enabled);
        Assert.True(s.Down.activeSelf);
        Assert.True(s.Down.transform.GetChild(0).GetComponent<Animation>().IsPlaying("redarrowPchild"));
        StandInEngine.Run(1f);
        Assert.True(c.alphabetP.activeSelf);
        Event(s.Down.transform.GetChild(0).gameObject);
        Assert.True(s.Up.activeSelf);
        Event(s.Up.transform.GetChild(0).gameObject);
        Assert.True(s.Center.activeSelf);
        Event(s.Center.transform.GetChild(0).gameObject);
        Assert.True(c.GetComponent<AudioSource>().isPlaying);

        StandInEngine.Run(3.6f);
        Assert.True(s.Down.GetComponent<Animation>().IsPlaying("redarrowP"));
        StandInEngine.Run(6f);
        Assert.True(c.concept.gameObject.activeSelf);
        Assert.True(c.alphabetF.activeSelf);
        StandInEngine.Run(15f);
        Assert.True(c.blueArrowVO.activeSelf);
        Assert.False(c.alphabetV0.activeSelf);
        StandInEngine.Run(2.2f);
        Assert.True(c.yellowArrowRO.activeSelf);
        Assert.Same(c.transparent, s.Center.GetComponentInChildren<Renderer>().sharedMaterial);
        StandInEngine.Run(3f);
        Assert.Same(c.redMat, s.Center.GetComponentInChildren<Renderer>().sharedMaterial);
        Assert.Same(c.FbackMat, c.alphabetF.GetComponentInChildren<Renderer>().sharedMaterial);

        StandInEngine.Run(13f);
        var ratio = Vector3.Distance(s.Ball.transform.position, s.Middle.transform.position) / 10f;
        Assert.True(ratio > 1.4f, "the ball moved out: " + ratio);
        Assert.Equal(30 * ratio, s.String.localScale.z, 3);
        Assert.Equal(70 + 30 * (1 - ratio), s.Middle.transform.localScale.z, 3);
        Assert.Equal(5 + 12 * (ratio - 1), s.Hand.transform.position.y, 3);
        Assert.Equal(2 / (20 / (ratio * 10)), s.Center.transform.localScale.y, 3);
        Assert.Equal(20 / (ratio * 10), c.speed, 3);
        StandInEngine.Run(12f);
        Assert.True(c.concept1.gameObject.activeSelf);
        Assert.False(c.concept.gameObject.activeSelf);

        c.Pauseani0101();
        Assert.Equal(0, Time.timeScale);
        c.Pauseani0101();
        Assert.Equal(1, Time.timeScale);

        c.ReStart();
        Assert.False(c.concept1.gameObject.activeSelf);
        Assert.False(s.Center.activeSelf);
        Assert.Equal(new Vector3(10, 0, 0), s.Ball.transform.position);
        Assert.Equal(new Vector3(8, 8, 30), s.String.localScale);
        Assert.Equal(new Vector3(0, 5, 0), s.Hand.transform.position);
        StandInEngine.Run(1.1f);
        Chain(s);
        Assert.True(s.Center.activeSelf);
        foreach (var g in new[] { s.Trail, s.Down.transform.GetChild(0).gameObject, s.Up.transform.GetChild(0).gameObject, s.Center.transform.GetChild(0).gameObject })
            Assert.Equal(1, Handlers(g));
        NoErrors();
    }

    // The apply scene: the Earth with its narration, the waypoint ellipse, the trail and line images and
    // the captions.
    static apply_earthCtr ApplyScene()
    {
        var gen = Go("Ellipse", null, false).AddComponent<apply_EarthEllipseGenerate>();
        gen.a = 2.142f;
        gen.b = 1f;
        gen.nodeCount = 600;
        gen.gameObject.AddComponent<LineRenderer>();
        gen.gameObject.SetActive(true);
        var earth = Go("Earth", null, false);
        earth.AddComponent<AudioSource>().playOnAwake = false;
        var e = earth.AddComponent<apply_earthCtr>();
        var canvas = Go("Canvas");
        Image Img(string n) { return Go(n, canvas.transform).AddComponent<Image>(); }
        e.wenzi = Img("wenzi");
        e.trail1 = Img("trail1");
        e.trail2 = Img("trail2");
        e.line1 = Img("line1");
        e.line2 = Img("line2");
        e.line1.fillAmount = e.line2.fillAmount = 0;
        e.s1 = Text("s1", canvas.transform);
        e.s2 = Text("s2", canvas.transform);
        e.clip1 = Clip("clip1", 30);
        e.trailspeed1 = e.trailspeed2 = 0.01f;
        e.linespeed = 0.05f;
        e.waittime = 0.5f;
        e.moveSpeed = 1;
        earth.SetActive(true);
        return e;
    }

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

        StepUntil(() => e.index2 == 221);
        var at = e.transform.position;
        StandInEngine.Step();
        StandInEngine.Step();
        Assert.Equal(at, e.transform.position);
        Assert.Equal(0.1f, e.line1.fillAmount, 4);
        StandInEngine.Run(0.6f);
        Assert.False(e.line1.gameObject.activeSelf);
        Assert.True(e.index2 > 221);
        Assert.True(e.trail2.fillAmount > 0);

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

        e.Pauseani();
        Assert.Equal(0, Time.timeScale);
        var still = e.transform.position;
        StandInEngine.Run(0.2f);
        Assert.Equal(still, e.transform.position);
        e.Pauseani();
        Assert.Equal(1, Time.timeScale);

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
