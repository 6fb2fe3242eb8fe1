/*
 * Provides the shared builders and checks of the area 3 tests, and uses them to test managers that
 * highlight, isolate and frame model parts chosen from a bottom menu. GameLoop builds one object
 * tree in which each part has a sound object, a button and a model object under the same name, so
 * a single name links all three. Each test builds the tree, adds its managers with Wired or
 * AddComponent, takes one StandInEngine step, then presses part buttons and checks material names,
 * activeSelf, camera pivot position and field of view as time runs.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Builders shared by the area 3 job tests.
public abstract class Area3Test : SceneTest
{
    /// <summary>
    /// Each material carries the given name, which the assertions read back.
    /// </summary>
    protected static Material Mat(string name) { return new Material(Shader.Find("Standard")) { name = name }; }

    protected static MeshRenderer Mesh(GameObject g, string material)
    {
        var r = g.AddComponent<MeshRenderer>();
        r.sharedMaterial = Mat(material);
        return r;
    }

    /// <summary>
    /// sharedMaterial returns the renderer's first material without making a copy, so reading a
    /// name does not change what is checked.
    /// </summary>
    protected static string MatName(GameObject g) { return g.GetComponent<MeshRenderer>().sharedMaterial.name; }

    protected static AudioSource Sound(GameObject g, float seconds)
    {
        var a = g.AddComponent<AudioSource>();
        // seconds × 1000 samples at 1000 Hz in one channel gives a clip of the given length; 3
        // seconds is 3000 samples.
        a.clip = AudioClip.Create(g.name, (int)(seconds * 1000), 1, 1000, false);
        return a;
    }

    // a component added while its object is inactive, fields set as the Inspector would, then the object shown
    protected static T Wired<T>(GameObject g, Action<T> fields) where T : Component
    {
        // Unity holds back Awake and OnEnable of a component on an inactive object until it is
        // activated, so the fields set in between are in place when they run.
        g.SetActive(false);
        var c = g.AddComponent<T>();
        fields(c);
        g.SetActive(true);
        return c;
    }

    protected static void SetStatic(Type t, string name, object value)
    {
        // GetField returns null for a missing name, so a wrong name throws NullReferenceException
        // here; the null target to SetValue is how a static field is written.
        t.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
    }

    protected static Touch Finger(TouchPhase phase, Vector2 position, int id = 0)
    {
        return new Touch { fingerId = id, phase = phase, position = position };
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the points are less than 0.001 apart; on failure the message shows both to
        // four decimals.
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected.ToString("F4") + ", got " + actual.ToString("F4"));
    }

    protected static void Swipe(string axis, float value)
    {
        // Both mouse axes are zeroed first so that a value left by an earlier swipe on the other
        // axis does not mix in.
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
        StandInEngine.SetAxis(axis, value);
        // A single moved touch is held for exactly one step, then the touch list is emptied.
        StandInEngine.SetTouches(Finger(TouchPhase.Moved, new Vector2(500, 500)));
        StandInEngine.Step();
        StandInEngine.SetTouches();
    }

    protected static void Hold(KeyCode key, float seconds)
    {
        // The key stays down for the whole run and is released afterwards.
        StandInEngine.SetKey(key, true);
        StandInEngine.Run(seconds);
        StandInEngine.SetKey(key, false);
    }

    /// <summary>
    /// Always returns true, so inside a predicate it only prints; placed after &amp;&amp;, it
    /// prints just the lines that already matched.
    /// </summary>
    static bool Dump(string l) { System.Console.WriteLine(l); return true; }

    protected static void NoExceptions()
    {
        // Fails on any log line starting with "Exception"; a matching line is printed to the
        // console.
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception") && Dump(l));
    }
}

public class Area3StructureTests : Area3Test
{
    /// <summary>
    /// A3_07 and A3_08 put the part buttons under this path plus "/AllBtn", A3_09 directly under
    /// it.
    /// </summary>
    const string BottomMenu = "UIManager/UI/CanvasMenu/BottomPanel/BottomMenuParent--8btn/BtnParent";

    // GameLoop with its sound, camera and model managers' objects; parts "Gear" (with a child "Bolt") and "Screen"
    static GameObject GameLoop(string buttons)
    {
        var loop = Go("GameLoop");
        var sound = At(loop, "SoundManager");
        // Sound objects share the parts' names, each with a 3-second clip; pressing a part is
        // expected to play the one of the same name.
        foreach (var n in new[] { "Gear", "Screen" }) Sound(Go(n, sound.transform), 3);
        At(loop, "CameraManager/CameraFinger/Main Camera").AddComponent<Camera>().fieldOfView = 60;
        var model = At(loop, "ModelManager/BaseModel/MoveObj/Model");
        var gear = Go("Gear", model.transform);
        // The gear sits at (3, 0, 0), the position the camera pivot is expected to reach when the
        // gear is chosen.
        gear.transform.position = new Vector3(3, 0, 0);
        Mesh(gear, "Gear");
        Mesh(Go("Bolt", gear.transform), "Bolt");
        Mesh(Go("Screen", model.transform), "Screen");
        // TouMing and Base supply the materials later expected on the other parts and on the
        // gear's child, reported with the " (Instance)" suffix Unity gives copied materials.
        Mesh(At(loop, "ModelManager/Shader/TouMing"), "TouMing");
        Mesh(At(loop, "ModelManager/Shader/Base"), "Base");
        var parent = At(loop, buttons);
        Button("Gear", parent.transform);
        Button("Screen", parent.transform);
        return loop;
    }

    /// <summary>
    /// Paths are relative to Model, so "Gear/Bolt" reaches the gear's child.
    /// </summary>
    static GameObject Part(GameObject loop, string path) { return loop.transform.Find("ModelManager/BaseModel/MoveObj/Model/" + path).gameObject; }
    static Transform Pivot(GameObject loop) { return loop.transform.Find("CameraManager/CameraFinger"); }
    static void Press(GameObject loop, string buttons, string name) { StandInEngine.Click(loop.transform.Find(buttons + "/" + name).gameObject); }

    [Fact]
    public void A3_07_ThreePressesHighlightIsolateAndReset()
    {
        var loop = GameLoop(BottomMenu + "/AllBtn");
        Wired<WxlManagerCtrl>(Go("ManagerCtrl"), m => { m.useSoundManager = true; m.useCameraManager = true; });
        loop.transform.Find("ModelManager").gameObject.AddComponent<JieGouRenZhiManagerNew>();
        StandInEngine.Step();
        string buttons = BottomMenu + "/AllBtn";
        GameObject gear = Part(loop, "Gear"), screen = Part(loop, "Screen");

        Press(loop, buttons, "Gear");
        Assert.True(loop.transform.Find("SoundManager/Gear").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("TouMing (Instance)", MatName(screen));
        Assert.Equal("Base (Instance)", MatName(Part(loop, "Gear/Bolt")));
        StandInEngine.Run(0.3f);
        // After the first press the gear is hidden at 0.3 seconds, the pivot reaches it by 0.7 and
        // the gear is shown again by 2.2.
        Assert.False(gear.activeSelf);
        StandInEngine.Run(0.4f);
        Near(new Vector3(3, 0, 0), Pivot(loop).position);
        StandInEngine.Run(1.5f);
        Assert.True(gear.activeSelf);

        // The second press restores both materials and leaves only the gear shown.
        Press(loop, buttons, "Gear");
        Assert.Equal("Screen (Instance)", MatName(screen));
        Assert.Equal("Bolt (Instance)", MatName(Part(loop, "Gear/Bolt")));
        Assert.False(screen.activeSelf);
        Assert.True(gear.activeSelf);

        // The third press shows the screen again and returns the pivot to the origin within 0.6
        // seconds, closing the three-press cycle.
        Press(loop, buttons, "Gear");
        StandInEngine.Run(0.6f);
        Assert.True(screen.activeSelf);
        Near(Vector3.zero, Pivot(loop).position);

        Press(loop, buttons, "Gear");
        Assert.Equal("TouMing (Instance)", MatName(screen));
        // Pressing Screen right after a new Gear press moves the choice: gear and bolt take
        // TouMing, the screen keeps its own material and the gear's sound is expected to stop.
        Press(loop, buttons, "Screen");
        Assert.Equal("TouMing (Instance)", MatName(gear));
        Assert.Equal("TouMing (Instance)", MatName(Part(loop, "Gear/Bolt")));
        Assert.Equal("Screen (Instance)", MatName(screen));
        Assert.False(loop.transform.Find("SoundManager/Gear").GetComponent<AudioSource>().isPlaying);
        NoExceptions();
    }

    [Fact]
    public void A3_08_OscilloscopeWalkthroughZoomsRestoresAndResets()
    {
        var loop = GameLoop(BottomMenu + "/AllBtn");
        Wired<WxlManagerCtrl>(Go("ManagerCtrl"), m => { m.useSoundManager = true; m.useCameraManager = true; });
        var gear = Part(loop, "Gear");
        // Two materials, so the checks cover both slots being swapped and restored.
        gear.GetComponent<MeshRenderer>().sharedMaterials = new[] { Mat("Gear"), Mat("Rim") };
        var ctr = loop.transform.Find("ModelManager").gameObject.AddComponent<JieGouRenZhiManager_shiboqi>();
        var cam = loop.transform.Find("CameraManager/CameraFinger/Main Camera").GetComponent<Camera>();
        ctr.m_Camera = cam;
        StandInEngine.Step();
        string buttons = BottomMenu + "/AllBtn";

        Press(loop, buttons, "Gear");
        Assert.Equal(new[] { "TouMing (Instance)", "TouMing (Instance)" }, Array.ConvertAll(gear.GetComponent<MeshRenderer>().sharedMaterials, m => m.name));
        Assert.Equal("Screen (Instance)", MatName(Part(loop, "Screen")));
        // The pivot turns to (34, 45, 0) at once; the field of view then falls from 60 to 35 by 1
        // second and to 10 by 2.2, while the pivot moves to the gear.
        Near(new Vector3(34, 45, 0), Pivot(loop).localEulerAngles);
        StandInEngine.Run(1f);
        Assert.Equal(35f, cam.fieldOfView);
        StandInEngine.Run(1.2f);
        Assert.Equal(10f, cam.fieldOfView);
        Near(new Vector3(3, 0, 0), Pivot(loop).position);

        Press(loop, buttons, "Gear");
        Assert.Equal(new[] { "Gear (Instance)", "Rim (Instance)" }, Array.ConvertAll(gear.GetComponent<MeshRenderer>().sharedMaterials, m => m.name));
        Press(loop, buttons, "Gear");
        StandInEngine.Run(2.2f);
        Assert.Equal(60f, cam.fieldOfView);
        Near(Vector3.zero, Pivot(loop).position);

        // The fourth press hides the gear again; ModelResh is expected to show it, restore its
        // material and turn the pivot back to (34, 45, 0), with the field of view at 42 two
        // seconds later.
        Press(loop, buttons, "Gear");
        StandInEngine.Run(0.3f);
        Assert.False(gear.activeSelf);
        ctr.ModelResh();
        Assert.True(gear.activeSelf);
        Assert.Equal("Gear (Instance)", MatName(gear));
        Near(new Vector3(34, 45, 0), Pivot(loop).localEulerAngles);
        StandInEngine.Run(2f);
        Assert.True(gear.activeSelf);
        Assert.Equal(42f, cam.fieldOfView);
        NoExceptions();
    }

    [Fact]
    public void A3_09_GaiWalkthroughTogglesAPartAndTheMenuButtonResets()
    {
        // Clears the static _instance so that a value left by an earlier test in the same process
        // does not carry over.
        SetStatic(typeof(UIMangerGai_shiboqi), "_instance", null);
        var loop = GameLoop(BottomMenu);
        var back = At(loop, "UIManager/UI/CanvasMenuCtr/Back");
        Wired<ManagerCtrlGai_shiboqi>(Go("ManagerCtrl"), m => { m.useUIManager = m.useSoundManager = m.useCameraManager = m.useJieGouRenZhiManager = true; });
        var main = Go("MainPanel", loop.transform);
        var windows = Go("mian_windows", main.transform).AddComponent<Animator>();
        main.AddComponent<mainpanel>();
        var menu = Go("Menu", loop.transform).AddComponent<MenuCtrlGai_shiboqi>();
        menu.jia = Go("jia", menu.transform).AddComponent<Image>();
        menu.Scale = Go("Scale", menu.transform).AddComponent<Image>();
        var sub = Go("SubPanel", loop.transform).AddComponent<WxlBaseUIPanel>();
        StandInEngine.Step();
        GameObject gear = Part(loop, "Gear"), screen = Part(loop, "Screen");

        // Here the bolt keeps its own material and both parts stay shown while the pivot moves to
        // the gear.
        Press(loop, BottomMenu, "Gear");
        Assert.Equal("TouMing (Instance)", MatName(gear));
        Assert.Equal("Bolt (Instance)", MatName(Part(loop, "Gear/Bolt")));
        Assert.True(gear.activeSelf && screen.activeSelf);
        StandInEngine.Run(0.6f);
        Near(new Vector3(3, 0, 0), Pivot(loop).position);
        Press(loop, BottomMenu, "Gear");
        Assert.True(gear.activeSelf && screen.activeSelf);
        Assert.Equal("Gear (Instance)", MatName(gear));
        StandInEngine.Run(0.6f);
        Near(Vector3.zero, Pivot(loop).position);

        // First ButtonCtr: jia turns to 45°, Scale shrinks to zero and fades out, Back is hidden
        // and the windows animator enters main_windows_out; the second call turns jia on to 90°
        // and brings Scale and Back back.
        menu.ButtonCtr();
        StandInEngine.Run(0.3f);
        Near(new Vector3(0, 0, 45), menu.jia.transform.localEulerAngles);
        Assert.Equal(Vector3.zero, menu.Scale.transform.localScale);
        Assert.Equal(0f, menu.Scale.color.a);
        Assert.False(back.activeSelf);
        Assert.True(windows.GetCurrentAnimatorStateInfo(0).IsName("main_windows_out"));
        menu.ButtonCtr();
        StandInEngine.Run(0.3f);
        Near(new Vector3(0, 0, 90), menu.jia.transform.localEulerAngles);
        Assert.True(menu.Scale.color.a >= 1f);
        Assert.True(back.activeSelf);
        Assert.True(gear.activeSelf);

        // ChangePanel shows the sub panel and hides Back, and 2.1 seconds later the menu itself;
        // Back after a Gear press shows the menu again and restores the gear's material.
        menu.ChangePanel(sub);
        Assert.True(sub.gameObject.activeSelf);
        Assert.False(back.activeSelf);
        StandInEngine.Run(2.1f);
        Assert.False(menu.gameObject.activeSelf);
        Press(loop, BottomMenu, "Gear");
        menu.Back();
        Assert.True(menu.gameObject.activeSelf);
        Assert.Equal("Gear (Instance)", MatName(gear));
        NoExceptions();
    }
}
