/*
 * Builds the GameLoop hierarchy that the area-7 lab tests share: menu UI, one audio source per
 * clip, a tagged camera rig, model parents, backgrounds, a tip manager and the WxlManagerCtrl hub.
 * Tests call Loop, attach the lab and its parts through Part, Ui, Btn and Parts, then call Begin.
 * The remaining helpers send input through StandInEngine, mostly stepping frames after each input,
 * and read the scene back with Shown, Tip, Mark and Fov.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The "GameLoop" of a Wxl lab scene (area 7, part 1): UI, sounds, camera rig, model, backgrounds and
// tip box under one root, as the lab scenes hold them.
public abstract class Area7aScene : SceneTest
{
    /// <summary>
    /// Ctr is the path prefix for Ui and Btn; ModelDo is the prefix for Part.
    /// </summary>
    protected const string Ctr = "UIManager/UI/CanvasMenuCtr/";
    protected const string ModelDo = "ModelManager/BaseModel/MoveObj/ModelDo/";

    /// <summary>
    /// Each name becomes a child AudioSource under SoundManager, and Plays looks sources up by
    /// these names.
    /// </summary>
    static readonly string[] Clips = { "BG", "Main (1)", "Main (2)", "Main (3)", "Main (4)", "B(1)", "B(2)", "B(3)", "B(4)",
        "B (1)", "B (2)", "B (3)", "B (4)", "C (1)", "C (2)", "C (3)", "C (8)", "D (1)", "D (2)", "D (3)", "D (4)" };

    /// <summary>
    /// Sets ArPcApkCtrl.State to 1 before any test builds its scene.
    /// </summary>
    protected Area7aScene() { ArPcApkCtrl.State = 1; }

    // the root, inactive until the job's parts are in; the hub's flags are set as the Inspector sets them
    protected static GameObject Loop()
    {
        var loop = Go("GameLoop", null, false);
        var ui = At(loop, "UIManager/UI");
        At(ui, "CanvasMenuCtr/Back");
        Button("Button (1)", At(ui, "CanvasMenuCtr/Buttonbg/ChangeScene").transform);
        At(ui, "CanvasMenuCtr/GongNengBtn");
        var win = At(ui, "CanvasMenu/MainPanel/mian_windows");
        Text("TitleText", win.transform);
        Text("TitleTextScale", At(win, "mian_windowsAni").transform);
        for (int i = 1; i <= 4; i++) Text("Text", Button("btn_" + i, At(win, "BtnParent").transform).transform);
        foreach (var c in Clips)
        {
            var s = Go(c, At(loop, "SoundManager").transform).AddComponent<AudioSource>();
            // Each clip has 3000 mono samples at 1000 Hz, so it lasts three seconds.
            s.clip = AudioClip.Create(c, 3000, 1, 1000, false);
        }
        var cam = At(loop, "CameraManager/CameraFinger/Main Camera");
        // The MainCamera tag lets Camera.main find this camera once the root is active; 40 is the
        // field of view Fov reads until a lab changes it.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().fieldOfView = 40;
        At(loop, "ModelManager/BaseModel/MoveObj").AddComponent<BoxCollider>();
        At(loop, "ModelManager/BaseModel/MoveObj/Model");
        // ModelDo without its trailing slash, so the node that Part's paths start from exists.
        At(loop, ModelDo.TrimEnd('/'));
        foreach (var bg in new[] { "AR", "Lab" }) At(loop, "BGManager/" + bg);
        var tip = At(loop, "TipManager/Tip");
        tip.AddComponent<Animator>();
        Text("Text", tip.transform);
        // The tip manager sits on TipManager, and its Tip points at the Tip child whose Text the
        // Tip helper reads.
        Add<WxlTipManager>(tip.transform.parent.gameObject).Tip = tip;
        var hub = Add<WxlManagerCtrl>(loop);
        hub.useUIManager = hub.useSoundManager = hub.useCameraManager = hub.useBGManager = true;
        hub.useModelManager = hub.useClassStateManager = hub.useTipManager = true;
        return loop;
    }

    protected static void Begin(GameObject loop)
    {
        loop.SetActive(true);
        // One second of run lets the components start and their first timed steps pass before a
        // test acts.
        StandInEngine.Run(1);
    }

    protected static GameObject Part(GameObject loop, string path) { return At(loop, ModelDo + path); }
    protected static GameObject Ui(GameObject loop, string path) { return At(loop, Ctr + path); }
    protected static Button Btn(GameObject loop, string path)
    {
        var g = Ui(loop, path);
        // Reuses a Button already on the object rather than adding a second one.
        return g.GetComponent<Button>() ?? g.AddComponent<Button>();
    }
    protected static TextMesh Mesh(GameObject parent, string path) { return At(parent, path).AddComponent<TextMesh>(); }

    protected static void Menu(GameObject loop, int n)
    {
        // Clicks menu button n, one of the four Loop creates, and steps a frame so the click takes
        // effect; tests enter with 3 and leave with 1.
        StandInEngine.Click(loop.transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + n).gameObject);
        StandInEngine.Step();
    }

    protected static void Press(Component button) { StandInEngine.Click(button.gameObject); }

    protected static bool Plays(GameObject loop, string clip) { return loop.transform.Find("SoundManager/" + clip).GetComponent<AudioSource>().isPlaying; }

    protected static string Tip(GameObject loop)
    {
        var tip = loop.transform.Find("TipManager/Tip");
        // Returns null when the tip is hidden, so a comparison with Wrapped fails unless the tip
        // is shown.
        return tip.gameObject.activeSelf ? tip.Find("Text").GetComponent<Text>().text : null;
    }
    /// <summary>
    /// Formats the expected tip with the same helper and a default hang of 7, so it matches the
    /// shown text.
    /// </summary>
    protected static string Wrapped(string tip, int hang = 7) { return WxlHelper.PaiBanText(tip, hang); }

    /// <summary>
    /// activeInHierarchy, so an object under a hidden parent counts as not shown.
    /// </summary>
    protected static bool Shown(GameObject g) { return g.activeInHierarchy; }
    protected static bool Shown(Component c) { return c.gameObject.activeInHierarchy; }

    protected static float Fov(GameObject loop) { return loop.transform.Find("CameraManager/CameraFinger/Main Camera").GetComponent<Camera>().fieldOfView; }

    // drags an object through the event system to a world point, at its own depth
    protected static void DragTo(GameObject g, Vector3 world)
    {
        // Screen-space offset from the object to the target, for example from (100,100) to
        // (160,80) gives (60,-20); z is dropped and the drag runs in 4 steps.
        var d = Camera.main.WorldToScreenPoint(world) - Camera.main.WorldToScreenPoint(g.transform.position);
        StandInEngine.Drag(g, new Vector2(d.x, d.y), 4);
        StandInEngine.Step();
    }

    protected static GameObject[] Parts(GameObject loop, string name, int n, Func<int, Vector3> at = null)
    {
        return Enumerable.Range(0, n).Select(i =>
        {
            var g = Part(loop, name + i);
            // With no position function the parts keep their default position.
            if (at != null) g.transform.localPosition = at(i);
            return g;
        }).ToArray();
    }

    protected static GameObject Trigger(GameObject g)
    {
        // A trigger collider with a rigidbody, so objects moved into it produce trigger events.
        g.AddComponent<BoxCollider>().isTrigger = true;
        g.AddComponent<Rigidbody>();
        return g;
    }

    // held, moved there (as the drag moves it) for a physics frame, then let go
    protected static void HoldAt(GameObject g, Vector3 at)
    {
        StandInEngine.PointerDown(g);
        // Setting the position while held means the next step's physics sees the object at the
        // target before it is let go.
        g.transform.position = at;
        StandInEngine.Step();
        StandInEngine.PointerUp(g);
        StandInEngine.Step();
    }

    // one-finger swipe frames along an axis
    protected static void Swipe(string axis, float value, int frames)
    {
        // A moved touch plus an axis value held for the given frames; both are cleared after, so
        // later steps do not keep swiping.
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved });
        StandInEngine.SetAxis(axis, value);
        for (int i = 0; i < frames; i++) StandInEngine.Step();
        StandInEngine.SetTouches();
        StandInEngine.SetAxis(axis, 0);
    }

    protected static bool In(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    // an answer cell: child 0 "Text", children 2 and 3 the wrong and right marks (Image)
    protected static GameObject Cell(string name, Transform parent)
    {
        // Children are found by name: Type writes to "Text" and Mark reads "Right" and "Wrong".
        var g = Go(name, parent);
        Text("Text", g.transform);
        Go("Placeholder", g.transform);
        Go("Wrong", g.transform).AddComponent<Image>();
        Go("Right", g.transform).AddComponent<Image>();
        return g;
    }
    protected static void Type(GameObject cell, string text) { cell.transform.Find("Text").GetComponent<Text>().text = text; }
    // which mark a cell shows: "right", "wrong" or ""
    protected static string Mark(GameObject cell)
    {
        // Right is checked before Wrong, so a cell showing both reads "right".
        return cell.transform.Find("Right").gameObject.activeSelf ? "right" : cell.transform.Find("Wrong").gameObject.activeSelf ? "wrong" : "";
    }

    protected static void NoErrors()
    {
        // Collects every log line that starts with "Exception" or "Error"; comparing with an empty
        // array shows any such lines in the failure.
        Assert.Equal(new string[0], StandInEngine.Logs.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")).ToArray());
    }
}
