/*
 * Drives five lab scenes through scripted clicks, slider values, key presses and elapsed time, and
 * asserts what each lab shows. Lab<T> builds the tiles, back button and panel, and hands them to
 * an inactive lab through reflection. Each test then fills the lab's own fields, and Begin
 * auto-fills the rest, builds the shell on the same controls and activates both. Demo presses the
 * first tile and Back clicks the back button. The tiles, back and panel fields are shared between
 * these helpers, so Lab must run before Begin, Demo or Back, and Dispose resets the static state
 * after every test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The college-physics labs built on WL001Base. Each scene holds the standard shell (a WL001Base with
// the four tiles, their windows, the 3D panel and the back button), whose Start wires the tiles and
// keeps the shared state, and the lab component, which reads that state and adds its own handlers to
// the same tiles and back button (m_New4Btn, m_NewBack). The lab starts first, so its handler on the
// shared back button runs before the shell's.
public class Area5LabTests : SceneTest, IDisposable
{
    /// <summary>
    /// WL001Base state is read and set through static calls, so it is put back to TheEmpty here;
    /// otherwise one test's state would carry into the next.
    /// </summary>
    public void Dispose() { LookObjHelper.SetCanDo(true); WL001Base.SetState(WL001Base.State.TheEmpty); }

    /// <summary>
    /// Checks only animator layer 0, by state name.
    /// </summary>
    static bool IsIn(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }
    /// <summary>
    /// The 0.001 tolerance absorbs float error from slider-driven positions and quaternion ratios;
    /// the failure message shows both values.
    /// </summary>
    static void Near(float expected, float actual) { Assert.True(Math.Abs(expected - actual) < 1e-3f, expected + " != " + actual); }
    static void Tap() { Area5CircuitTests.Tap(); }

    /// <summary>
    /// The same four button instances go to the lab's m_New4Btn and the shell's m_4Btn, so one
    /// click reaches the handlers of both.
    /// </summary>
    readonly Button[] tiles = new Button[4];
    Button back;
    GameObject panel;

    /// <summary>
    /// Builds the shared controls and a lab of type T on an inactive object, so the test can fill
    /// its fields before the lab wakes.
    /// </summary>
    T Lab<T>() where T : WL001Base
    {
        Area5CircuitTests.MainCamera();
        panel = Go("3DUI");
        for (int i = 0; i < 4; i++) tiles[i] = Button("Tile" + i, panel.transform);
        back = Button("Back", Go("BackParent").transform);
        var lab = Go("Lab", null, false).AddComponent<T>();
        // GetField finds only public fields, so if either field is renamed or made non-public,
        // SetValue is called on null and throws.
        typeof(T).GetField("m_New4Btn").SetValue(lab, tiles);
        typeof(T).GetField("m_NewBack").SetValue(lab, back);
        return lab;
    }

    /// <summary>
    /// The lab's leftover object fields are filled first, then the shell is built inactive on the
    /// same tiles, back and panel. Both are activated, lab first, and one Step lets them start.
    /// </summary>
    void Begin(WL001Base lab)
    {
        Area5LessonTests.Auto(lab);
        var shell = Go("WL001", null, false).AddComponent<WL001Base>();
        shell.m_3DUIParent = panel;
        shell.m_4Btn = tiles;
        shell.m_Back = back;
        // The content arrays are set by hand because Auto leaves arrays alone.
        shell.m_Window = new[] { Go("W0", null, false), Go("W1", null, false), Go("W2", null, false) };
        // The chained assignment makes all five fields share one empty array.
        shell.m_YanShi = shell.m_GaiNian = shell.m_FenXi = shell.m_YingYong = shell.m_ObjCtrlNoAuto = new GameObject[0];
        // Runs after the explicit assignments because Auto only fills fields that are still null,
        // so it keeps these.
        Area5LessonTests.Auto(shell);
        lab.gameObject.SetActive(true);
        shell.gameObject.SetActive(true);
        StandInEngine.Step();
    }

    void Demo() { StandInEngine.Click(tiles[0].gameObject); }

    void Back()
    {
        // The parent is switched on before the click, so the button is active whatever the lab
        // left it in.
        back.transform.parent.gameObject.SetActive(true);
        StandInEngine.Click(back.gameObject);
    }

    [Fact]
    public void A5_06_InductionLightsTheLampsFromTheMagnetSpeed()
    {
        var d = Lab<ar_dianciganying_v1_s1_c1_2017_8_31>();
        // The first model set starts active and the second inactive, so the switch buttons can be
        // checked by which one is shown.
        d.m_1All = new[] { Go("Set1") };
        d.m_2All = new[] { Go("Set2", null, false) };
        d.m_Deng001 = Go("Deng1");
        // Both lamps get a Light, so their intensity can be read.
        var light = d.m_Deng001.AddComponent<Light>();
        d.m_Deng002 = Go("Deng2");
        d.m_Deng002.AddComponent<Light>();
        d.m_CiTie = Go("CiTie");
        // The magnet starts at x = 1. At slider 0.7 it is expected at 0.91, and the rheostat
        // slider moves from -2.969 to -2.669, which is 0.3 along.
        d.m_CiTie.transform.position = new Vector3(1, 0, 0);
        // The KaiGuan box is created before Begin, so it exists when the lab starts.
        Area5CircuitTests.Box("KaiGuan");
        Begin(d);

        Demo();
        Assert.Equal(WL001Base.State.YanShi, WL001Base.GetState());
        Assert.Equal(1f, d.m_CiTie.transform.position.x);
        Assert.Equal(-2.969f, d.m_BianZuQiHuaKuai.transform.localPosition.x, 4);
        d.m_HuaKuai.value = 0.7f;
        Near(0.91f, d.m_CiTie.transform.position.x);
        Near(-2.669f, d.m_BianZuQiHuaKuai.transform.localPosition.x);
        StandInEngine.Step();
        // The lamps may light a frame or more after the slider moves, so up to ten frames are
        // stepped until the first lamp shows light.
        for (int i = 0; i < 10 && light.intensity < 0.01f; i++) StandInEngine.Step();
        Near(2.5f, light.intensity);
        Near(2.5f, d.m_Deng002.GetComponent<Light>().intensity);
        Near(0.25f, d.m_DengFX01.transform.localScale.x);
        Near(2.5f, d.m_DengFX02.transform.localScale.z);
        // For a rotation only about z, z/w equals tan(half the angle), so -0.25 pins the needle
        // angle without comparing quaternions.
        Near(-0.25f, d.m_ZhiZhen002.transform.rotation.z / d.m_ZhiZhen002.transform.rotation.w);
        // With the slider left still for 0.6 s the lamp goes dark. Moving it to 0.9 gives 1.5,
        // weaker than the 2.5 reached at 0.7.
        StandInEngine.Run(0.6f);
        Near(0, light.intensity);
        d.m_HuaKuai.value = 0.9f;
        for (int i = 0; i < 10 && light.intensity < 0.01f; i++) StandInEngine.Step();
        Near(1.5f, light.intensity);
        Assert.True(d.m_ZhiZhen001.transform.rotation.z > 0);

        // m_KaiGuan2 opens the switch. The first tap closes it and a second tap keeps it closed,
        // and while it is closed a slider move no longer lights the lamp.
        StandInEngine.Click(d.m_KaiGuan2.gameObject);
        Assert.True(IsIn(d.m_KaiGuan, "Deng_Open"));
        Tap();
        Assert.True(IsIn(d.m_KaiGuan, "Deng_Close"));
        Tap();
        Assert.True(IsIn(d.m_KaiGuan, "Deng_Close"));
        d.m_HuaKuai.value = 0.2f;
        StandInEngine.Run(0.3f);
        Near(0, light.intensity);

        // The two switch buttons swap which model set is shown. Back on set one, a slider move
        // lights the lamp again.
        StandInEngine.Click(d.m_QieHuanModelBig.gameObject);
        Assert.False(d.m_1All[0].activeSelf);
        Assert.True(d.m_2All[0].activeSelf);
        StandInEngine.Click(d.m_QieHuanModel.gameObject);
        Assert.True(d.m_1All[0].activeSelf);
        d.m_HuaKuai.value = 0.5f;
        StandInEngine.Run(0.12f);
        Assert.True(light.intensity > 0);

        // After Back the lamp is dark, the slider is hidden, the FX scale is zero, the panel is
        // shown and the state is TheEmpty.
        Back();
        Near(0, light.intensity);
        Assert.False(d.m_HuaKuai.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, d.m_DengFX01.transform.localScale);
        Assert.True(panel.activeSelf);
        Assert.Equal(WL001Base.State.TheEmpty, WL001Base.GetState());
        // A slider move after Back leaves the lamp dark, while holding M for a single frame lights
        // it.
        d.m_HuaKuai.value = 0.1f;
        StandInEngine.Run(0.3f);
        Near(0, light.intensity);
        StandInEngine.SetKey(KeyCode.M, true);
        StandInEngine.Step();
        StandInEngine.SetKey(KeyCode.M, false);
        StandInEngine.Run(0.2f);
        Assert.True(light.intensity > 0);
        Area5LessonTests.NoErrors();
    }

    /// <summary>
    /// Left inactive so the caller can add the cart AI before the cart wakes. The TanHuang and
    /// Cube/SuduText children are the paths the tests read back.
    /// </summary>
    static GameObject Car(string name, Transform parent, float x)
    {
        var car = Go(name, parent, false);
        car.transform.localPosition = new Vector3(x, 0, 5);
        car.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.3f, 0.35f);
        car.AddComponent<Rigidbody>().isKinematic = true;
        Go("TanHuang", car.transform).AddComponent<Animator>();
        Go("SuduText", Go("Cube", car.transform).transform).AddComponent<TextMesh>();
        return car;
    }

    /// <summary>
    /// Returns the formatted speed label, such as 1.00m/s.
    /// </summary>
    static string Speed(GameObject car) { return car.transform.Find("Cube/SuduText").GetComponent<TextMesh>().text; }

    [Fact]
    public void A5_07_LeverLaunchesCartOneWhichPassesItsMomentumToCartTwo()
    {
        var m = Lab<ar_dongliangshouheng_v1_s1_c1_2017_8_31>();
        // The carts sit under the track object at _SceneName/OBJ/DongLiangShouHeng, one unit apart
        // in x.
        var track = At(Go("_SceneName"), "OBJ/DongLiangShouHeng").transform;
        m.m_Car = new[] { Car("Che1", track, 0), Car("Che2", track, 1) };
        foreach (var car in m.m_Car)
        {
            car.AddComponent<DongLiangShouHengCarAI>();
            car.SetActive(true);
        }
        var (che1, che2) = (m.m_Car[0], m.m_Car[1]);
        m.m_RightTanHuang = Area5CircuitTests.Box("RightTanHuang", null, 10);
        m.m_TanHuang = Go("TanHuang");
        m.m_TanHuang.AddComponent<Animator>();
        Begin(m);
        Demo();

        // While the pointer is down on m_SongObj, the right spring's collider and the spring
        // animator are expected off.
        StandInEngine.PointerDown(m.m_SongObj);
        Assert.False(m.m_RightTanHuang.GetComponent<BoxCollider>().enabled);
        Assert.False(m.m_TanHuang.GetComponent<Animator>().enabled);
        // The lever is moved past 0.5 and back, and only the last value counts. At 0.5 the label
        // reads 1.00m/s, spring z is 0.7 and the cart sits at -0.9/250 = -0.0036.
        m.m_LaGan.value = 0.3f;
        m.m_LaGan.value = 0.6f;
        m.m_LaGan.value = 0.5f;
        Assert.Equal("1.00m/s", Speed(che1));
        Assert.Equal(0.7f, m.m_TanHuang.transform.localScale.z, 4);
        Near(-0.9f / 250, che1.transform.localPosition.x);
        // Release hides the lever. Within 0.2 s the lever returns to 0, the spring springs back to
        // 1 to 1.05 and its collider is on again.
        StandInEngine.PointerUp(m.m_SongObj);
        Assert.False(m.m_LaGan.gameObject.activeSelf);
        StandInEngine.Run(0.2f);
        Assert.Equal(0f, m.m_LaGan.value, 4);
        Assert.InRange(m.m_TanHuang.transform.localScale.z, 1f, 1.05f);
        Assert.True(m.m_RightTanHuang.GetComponent<BoxCollider>().enabled);
        Assert.Equal("1.00m/s", Speed(che1));
        var x = che1.transform.localPosition.x;
        // At the label's 1.00m/s, one Step moves the cart 0.01 along x.
        StandInEngine.Step();
        Near(x + 0.01f, che1.transform.localPosition.x);

        // The first cart reaches the second: its spring animator plays, then cart one reads
        // 0.00m/s and stands still while cart two carries 1.00m/s.
        StandInEngine.Run(1.2f);
        Assert.True(IsIn(che1.transform.Find("TanHuang").GetComponent<Animator>(), "TanHuang"));
        StandInEngine.Run(3.5f);
        Assert.Equal("0.00m/s", Speed(che1));
        Assert.Equal("1.00m/s", Speed(che2));
        var x2 = che2.transform.localPosition.x;
        var x1 = che1.transform.localPosition.x;
        StandInEngine.Step();
        Near(x2 + 0.01f, che2.transform.localPosition.x);
        Assert.Equal(x1, che1.transform.localPosition.x);
        StandInEngine.Run(1f);
        Assert.Equal(0.8f, che1.GetComponent<BoxCollider>().size.x, 4);

        // Back returns both carts to the positions Car gave them, clears cart two's label and
        // brings the static force to zero.
        Back();
        Assert.True(m.m_LaGan.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 0, 5), che1.transform.localPosition);
        Assert.Equal(new Vector3(1, 0, 5), che2.transform.localPosition);
        Assert.Equal("0.00m/s", Speed(che2));
        Assert.Equal(0f, DongLiangShouHengCarAI.GetForce());
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_07_AlternateCartRampsOnHitsAndTheSpringCompresses()
    {
        // A single cart with no lab and no parent, so its local position (0, 0, 5) is also its
        // world position.
        var car = Car("Che2", null, 0);
        var ai = car.AddComponent<ar_dongliangshouheng_carai_2>();
        var spring = car.transform.Find("TanHuang").gameObject.AddComponent<ar_dongliangshouheng_tanhuang>();
        car.SetActive(true);
        StandInEngine.Step();
        // A tiny force, then a hit from an object named Che1, is expected to give 0.10m/s after
        // 0.1 s and a collider 0.1 wide. A second hit lowers the speed to 0.08m/s.
        ai.AddFourceToCar(0.001f);
        ai.CarOnCollisionDo(Go("Che1"));
        StandInEngine.Run(0.1f);
        Assert.Equal("0.10m/s", Speed(car));
        Assert.Equal(0.1f, car.GetComponent<BoxCollider>().size.x, 4);
        ai.CarOnCollisionDo(Go("Che1"));
        StandInEngine.Step();
        Assert.Equal("0.08m/s", Speed(car));

        // With a launcher force of 0.25, the spring trigger squeezes the spring to z 0.75 and the
        // collider to 0.6. After 0.2 s both return to 1 and 0.8.
        var launcher = Go("Che1", null, false).AddComponent<DongLiangShouHengCarAI>();
        launcher.AddFourceToCar(0.25f);
        spring.OnTriggerGetObj();
        StandInEngine.Step();
        Assert.Equal(0.75f, spring.transform.localScale.z, 4);
        Assert.Equal(0.6f, car.GetComponent<BoxCollider>().size.x, 4);
        StandInEngine.Run(0.2f);
        Assert.Equal(1f, spring.transform.localScale.z, 4);
        Assert.Equal(0.8f, car.GetComponent<BoxCollider>().size.x, 4);
        // Sets the launcher's force back to 0, so no force carries into later tests.
        launcher.AddFourceToCar(0);
    }

    [Fact]
    public void A5_09_PhotoelectricRubTheRodThenRunTheLightDemos()
    {
        var g = Lab<ar_guangdianxiaoying_v1_s1_c1_2017_8_31>();
        // Three 5 s sounds, three demo buttons, and boxes named Yanshi_1_Box to Yanshi_3_Box,
        // since Range(1, 3) yields 1, 2, 3.
        g.m_Sound = Enumerable.Range(0, 3).Select(i => Area5LessonTests.Sound("Sound" + i, null, 5)).ToArray();
        g.m_YanshiBtn = Enumerable.Range(0, 3).Select(i => Button("YanShi" + i, null)).ToArray();
        g.m_Yanshi_1_Box = Enumerable.Range(1, 3).Select(i => Area5CircuitTests.Box("Yanshi_" + i + "_Box").GetComponent<BoxCollider>()).ToArray();
        g.m_Yanshi_2_BoxClose = Area5CircuitTests.Box("Yanshi_2_BoxClose");
        g.m_Light = new[] { Go("Light0"), Go("Light1") };
        Begin(g);

        Demo();
        Assert.True(g.m_Sound[0].gameObject.activeSelf);
        // The first demo shows the slider, rod, cloth and hint, and hides the boxes, the first
        // light and the close box.
        StandInEngine.Click(g.m_YanshiBtn[0].gameObject);
        Assert.True(g.m_HuaDongTiao.gameObject.activeSelf && g.m_BoLiBang.activeSelf && g.m_Bu.activeSelf && g.m_UpDaownTiShi.activeSelf);
        Assert.False(g.m_Yanshi_1_Box[0].gameObject.activeSelf || g.m_Light[0].activeSelf || g.m_Yanshi_2_BoxClose.activeSelf);
        Assert.False(g.m_Sound[1].gameObject.activeSelf);
        // Slider 0.8 puts the rod at x 0.2, and the hint hides within 0.12 s.
        g.m_HuaDongTiao.value = 0.8f;
        Assert.Equal(0.2f, g.m_BoLiBang.transform.localPosition.x, 4);
        StandInEngine.Run(0.12f);
        Assert.False(g.m_UpDaownTiShi.activeSelf);
        // Five slider swings between 0 and 1 do not finish the rubbing; the slider stays shown.
        for (int i = 0; i < 5; i++)
        {
            g.m_HuaDongTiao.value = i % 2;
            StandInEngine.Run(0.1f);
        }
        Assert.True(g.m_HuaDongTiao.gameObject.activeSelf);
        // W and S are held in turn for 0.2 s each, at most 20 times, until the slider hides. Then
        // the rod, slider and cloth are gone and the rod animation plays.
        for (int i = 0; i < 20 && g.m_HuaDongTiao.gameObject.activeSelf; i++)
        {
            var key = i % 2 == 0 ? KeyCode.W : KeyCode.S;
            StandInEngine.SetKey(key, true);
            StandInEngine.Run(0.2f);
            StandInEngine.SetKey(key, false);
        }
        Assert.False(g.m_HuaDongTiao.gameObject.activeSelf || g.m_BoLiBang.activeSelf || g.m_Bu.activeSelf);
        Assert.True(IsIn(g.m_MainAnimator, "YanShi_1_RodMove"));
        // After 3 s the first box appears, and a tap closes it and starts the close animation.
        StandInEngine.Run(3f);
        Assert.True(g.m_Yanshi_1_Box[0].gameObject.activeSelf);
        Tap();
        Assert.False(g.m_Yanshi_1_Box[0].gameObject.activeSelf);
        Assert.True(g.m_BoLiBangAni.activeSelf);
        Assert.True(IsIn(g.m_MainAnimator, "YanShi_1_Close"));

        StandInEngine.Run(1f);
        // The second demo hides the rod animation and shows its box and sound. A tap turns on
        // light 0, which goes out after 2 s, and the next tap hides the close box.
        StandInEngine.Click(g.m_YanshiBtn[1].gameObject);
        Assert.False(g.m_BoLiBangAni.activeSelf);
        Assert.True(g.m_Yanshi_1_Box[1].gameObject.activeSelf && g.m_Sound[1].gameObject.activeSelf);
        Tap();
        Assert.True(g.m_Light[0].activeSelf);
        Assert.False(g.m_Yanshi_1_Box[1].gameObject.activeSelf);
        Assert.True(IsIn(g.m_MainAnimator, "YanShi_2"));
        StandInEngine.Run(2f);
        Assert.False(g.m_Light[0].activeSelf);
        Tap();
        Assert.False(g.m_Yanshi_2_BoxClose.activeSelf);
        Assert.True(IsIn(g.m_MainAnimator, "YanShi_2_ZhiZhenClose"));

        StandInEngine.Run(1f);
        // In the third demo the first tap lights light 1 and a second tap keeps it on. After 1 s a
        // tap turns it off.
        StandInEngine.Click(g.m_YanshiBtn[2].gameObject);
        Tap();
        Assert.True(g.m_Light[1].activeSelf);
        Tap();
        Assert.True(g.m_Light[1].activeSelf);
        StandInEngine.Run(1f);
        Tap();
        Assert.False(g.m_Light[1].activeSelf);

        // Back in mid-demo turns off light 0, the box and every sound. The close box stays hidden
        // 2.5 s later, so nothing delayed reappears.
        StandInEngine.Click(g.m_YanshiBtn[1].gameObject);
        StandInEngine.Run(1f);
        Tap();
        Back();
        Assert.False(g.m_Light[0].activeSelf || g.m_Yanshi_1_Box[1].gameObject.activeSelf);
        Assert.DoesNotContain(g.m_Sound, a => a.gameObject.activeSelf);
        StandInEngine.Run(2.5f);
        Assert.False(g.m_Yanshi_2_BoxClose.activeSelf);
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_12_MaxwellSwitchStartsTheFieldAndTheResultReplays()
    {
        var m = Lab<ar_maikesiwei_v1_s1_c1_2017_8_31>();
        // LiZi2 gets three inactive children, read by index, to check that they switch on one
        // after another.
        m.m_LiZi = new[] { Go("LiZi0", null, false), Go("LiZi1", null, false), Go("LiZi2", null, false) };
        for (int i = 0; i < 3; i++) Go("P" + i, m.m_LiZi[2].transform, false);
        m.m_YanShiShow = new[] { Go("YanShiShow") };
        // The result button starts with m_IsBtn false; Back is expected to set it true.
        var resultBtn = Go("ResultBtn", Go("Canvas").transform);
        resultBtn.AddComponent<BtnAnimatorHelper>().m_IsBtn = false;
        m.m_ShowResulBtn = new[] { resultBtn };
        m.m_LiZiResult = Go("LiZiResult", null, false);
        for (int i = 0; i < 2; i++) Go("R" + i, m.m_LiZiResult.transform).AddComponent<ParticleSystem>();
        m.m_ShowResult = new[] { Go("Result0", null, false), Go("Result1") };
        Area5CircuitTests.Box("LightSwitch");
        Begin(m);

        // A tap before Demo does not start the particles.
        Tap();
        Assert.False(m.m_LiZi[0].activeSelf);
        Demo();
        // After Demo a tap opens the switch, starts the cylinder and light animators and shows
        // every particle group.
        Tap();
        Assert.True(IsIn(m.m_SwitchButton, "MaiKeOpen") && IsIn(m.Cylider, "Tong") && IsIn(m.m_Light, "MainAnimator"));
        Assert.True(m.m_LiZi.All(o => o.activeSelf));
        // At 6.6 s the result plays and only child 0 is on; child 1 follows a second later.
        StandInEngine.Run(6.6f);
        Assert.True(IsIn(m.m_ResultObj, "Result"));
        Assert.True(m.m_LiZi[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(m.m_LiZi[2].transform.GetChild(1).gameObject.activeSelf);
        StandInEngine.Run(1f);
        Assert.True(m.m_LiZi[2].transform.GetChild(1).gameObject.activeSelf);

        // A second tap closes the switch, returns the three animators to New State and hides the
        // particles. Child 2 is still off 2 s later, and a third tap reopens the switch.
        Tap();
        Assert.True(IsIn(m.m_SwitchButton, "MaiKeClose"));
        Assert.True(IsIn(m.Cylider, "New State") && IsIn(m.m_Light, "New State") && IsIn(m.m_ResultObj, "New State"));
        Assert.False(m.m_LiZi.Any(o => o.activeSelf) || m.m_LiZi[2].transform.GetChild(0).gameObject.activeSelf);
        StandInEngine.Run(2f);
        Assert.False(m.m_LiZi[2].transform.GetChild(2).gameObject.activeSelf);
        Tap();
        Assert.True(IsIn(m.m_SwitchButton, "MaiKeOpen"));

        // The result button swaps between the two result views. Play shows the result animation
        // and its particle systems paused at time 0, and the swap leaves the switch closed.
        StandInEngine.Click(m.m_BtnShowResult.gameObject);
        Assert.True(m.m_ShowResult[0].activeSelf);
        Assert.False(m.m_ShowResult[1].activeSelf);
        StandInEngine.Click(m.m_ResultPlay.gameObject);
        Assert.True(IsIn(m.m_YanShiResultAni, "TongShow"));
        Assert.True(m.m_LiZiResult.activeSelf);
        Assert.All(m.m_LiZiResult.GetComponentsInChildren<ParticleSystem>(), p => Assert.True(p.isPaused && p.time == 0));
        StandInEngine.Click(m.m_BtnShowResult.gameObject);
        Assert.False(m.m_ShowResult[0].activeSelf);
        Assert.True(m.m_ShowResult[1].activeSelf);
        Assert.True(IsIn(m.m_SwitchButton, "MaiKeClose"));

        StandInEngine.Run(1f);
        // After Back the demo view is hidden and the result button is marked as a button again. A
        // tap afterwards still leaves the switch closed.
        Back();
        Assert.False(m.m_YanShiShow[0].activeSelf);
        Assert.True(resultBtn.GetComponent<BtnAnimatorHelper>().m_IsBtn);
        StandInEngine.Run(1f);
        Tap();
        Assert.True(IsIn(m.m_SwitchButton, "MaiKeClose"));
        Area5LessonTests.NoErrors();
    }

    [Fact]
    public void A5_15_PlaneFliesWithGuideLinesAndTheSlidersMoveIt()
    {
        var p = Lab<ar_particlemove_v1_s1_c1_2017_8_31>();
        p.m_VertexParent = Go("Vertex");
        // Six vertices along x at 0 to 5, with six inactive lines to join them.
        for (int i = 0; i < 6; i++) Go("V" + i, p.m_VertexParent.transform).transform.position = new Vector3(i, 0, 0);
        p.m_LineParent = Go("Lines");
        for (int i = 0; i < 6; i++) Go("L" + i, p.m_LineParent.transform, false).AddComponent<LineRenderer>();
        p.m_PlaneParent = Go("PlaneParent");
        var plane = Go("Plane", p.m_PlaneParent.transform);
        // The plane sits one unit forward of its parent, and the drop point is its child.
        plane.transform.localPosition = new Vector3(0, 0, 1);
        p.m_PlaneDrop = Go("Drop", plane.transform);
        p.m_PlaneMove = plane.AddComponent<Animator>();
        p.m_Earth = Go("Earth");
        var earth = p.m_Earth.AddComponent<Animator>();
        p.m_Sound_2 = Go("Sound2", null, false);
        Begin(p);

        Demo();
        // Demo puts the plane parent at (-0.3, 0.35, -0.3).
        Assert.Equal(new Vector3(-0.3f, 0.35f, -0.3f), p.m_PlaneParent.transform.position);
        StandInEngine.Step();
        var vertex = p.m_VertexParent.transform;
        Assert.Equal(7, vertex.childCount);
        Assert.Equal(p.m_PlaneDrop.transform.position, vertex.GetChild(6).position);
        Assert.True(p.m_LineParent.transform.Cast<Transform>().All(l => l.gameObject.activeSelf));
        var line = p.m_LineParent.transform.GetChild(5).GetComponent<LineRenderer>();
        Assert.Equal(vertex.GetChild(5).position, line.GetPosition(0));
        Assert.Equal(vertex.GetChild(6).position, line.GetPosition(1));
        Assert.Equal(0.02f, p.m_MainLine.startWidth);
        Assert.Equal(vertex.GetChild(0).position, p.m_MainLine.GetPosition(0));
        Assert.Equal(vertex.GetChild(6).position, p.m_MainLine.GetPosition(1));
        var look = (vertex.GetChild(0).position - plane.transform.position).normalized;
        Assert.True(Vector3.Distance(look, plane.transform.forward) < 1e-3f);

        // Height 0.6 gives y 0.25, and distance 0.5 gives x and z of -0.15, half of the start's
        // -0.3.
        p.m_PlaneHigh.value = 0.6f;
        Assert.Equal(0.25f, p.m_PlaneParent.transform.position.y, 4);
        p.m_PlaneFar.value = 0.5f;
        Assert.Equal(new Vector3(-0.15f, 0.25f, -0.15f), p.m_PlaneParent.transform.position);
        // On the next Step the main line's end follows the moved drop point.
        StandInEngine.Step();
        Assert.Equal(p.m_PlaneDrop.transform.position, p.m_MainLine.GetPosition(1));
        // The Earth animator reaches YanShi by 0.5 s, the plane animator is off by 2 s, and the
        // second sound is on by 6 s.
        StandInEngine.Run(0.5f);
        Assert.True(IsIn(earth, "YanShi"));
        StandInEngine.Run(1.5f);
        Assert.False(p.m_PlaneMove.enabled);
        StandInEngine.Run(4f);
        Assert.True(p.m_Sound_2.activeSelf);

        // Back hides the sound, re-enables the plane animator and returns Earth to its Earth
        // state. A height change after that no longer redraws the line.
        Back();
        Assert.False(p.m_Sound_2.activeSelf);
        Assert.True(p.m_PlaneMove.enabled);
        Assert.True(IsIn(earth, "Earth"));
        var drawn = p.m_MainLine.GetPosition(1);
        p.m_PlaneHigh.value = 0.2f;
        StandInEngine.Step();
        Assert.Equal(drawn, p.m_MainLine.GetPosition(1));

        // Going Back 3 s into a replay keeps the second sound off even 4 s later.
        Demo();
        StandInEngine.Run(3f);
        Back();
        StandInEngine.Run(4f);
        Assert.False(p.m_Sound_2.activeSelf);
        Assert.True(p.m_PlaneMove.enabled);
        Area5LessonTests.NoErrors();
    }
}
