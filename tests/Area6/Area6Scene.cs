using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Builders shared by the area 6 job tests.
public abstract class Area6Scene : SceneTest
{
    protected static Image Img(string name, Transform parent = null) { return Go(name, parent).AddComponent<Image>(); }

    protected static Sprite Spr(string name) { return new Sprite { name = name }; }

    protected static GameObject[] Gos(Transform parent, string prefix, int n)
    {
        return Enumerable.Range(0, n).Select(i => Go(prefix + i, parent)).ToArray();
    }

    protected static Animator Ani(GameObject g, float length, params string[] states)
    {
        var a = g.AddComponent<Animator>();
        a.runtimeAnimatorController = new RuntimeAnimatorController { defaultState = "New State", animationClips = states.Select(s => new AnimationClip { name = s, length = length }).ToArray() };
        return a;
    }

    protected static bool In(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    protected static AudioSource Audio(GameObject g, float seconds = 5)
    {
        var a = g.AddComponent<AudioSource>();
        a.clip = AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false);
        return a;
    }

    // the lesson's sound manager: one child AudioSource per named clip
    protected static WxlSoundManager Sounds(params string[] names)
    {
        var g = Go("SoundManager");
        foreach (var n in names) Audio(Go(n, g.transform));
        return WxlManagerCtrl.SoundManager = g.AddComponent<WxlSoundManager>();
    }

    protected static bool Playing(WxlSoundManager m, string name) { return m.transform.Find(name).GetComponent<AudioSource>().isPlaying; }

    // "GameLoop" as a Wxl lab lesson holds it: menu UI with btn_1..btn_4, sounds, camera rig, model
    // (Model and ModelDo), tip box and backgrounds, with the hub's flags set as the Inspector sets
    // them; it is left inactive so the lesson's own component and fields can be added first
    protected static GameObject Lesson(params string[] sounds)
    {
        ArPcApkCtrl.State = 1;
        var loop = Go("GameLoop", null, false);
        var ui = At(loop, "UIManager/UI");
        At(ui, "CanvasMenuCtr/Back");
        Button("Button (1)", At(ui, "CanvasMenuCtr/Buttonbg/ChangeScene").transform);
        var win = At(ui, "CanvasMenu/MainPanel/mian_windows");
        Text("TitleText", win.transform);
        Text("TitleTextScale", At(win, "mian_windowsAni").transform);
        for (int i = 1; i <= 4; i++) Text("Text", Button("btn_" + i, At(win, "BtnParent").transform).transform);
        foreach (var n in sounds.Concat(new[] { "BG" })) Audio(Go(n, At(loop, "SoundManager").transform), 2);
        var cam = At(loop, "CameraManager/CameraFinger/Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().fieldOfView = 40;
        At(loop, "ModelManager/BaseModel/MoveObj").AddComponent<BoxCollider>();
        At(loop, "ModelManager/BaseModel/MoveObj/Model");
        At(loop, "ModelManager/BaseModel/MoveObj/ModelDo");
        var tip = At(loop, "TipManager/Tip");
        tip.AddComponent<Animator>();
        Text("Text", tip.transform);
        At(loop, "TipManager").AddComponent<WxlTipManager>().Tip = tip;
        foreach (var bg in new[] { "AR", "Lab" }) At(loop, "BGManager/" + bg);
        var hub = loop.AddComponent<WxlManagerCtrl>();
        hub.useUIManager = hub.useSoundManager = hub.useCameraManager = hub.useBGManager = true;
        hub.useModelManager = hub.useClassStateManager = hub.useTipManager = true;
        return loop;
    }

    protected static GameObject MenuButton(GameObject loop, int i) { return loop.transform.Find("UIManager/UI/CanvasMenu/MainPanel/mian_windows/BtnParent/btn_" + i).gameObject; }
    protected static string Tip(GameObject loop) { return loop.transform.Find("TipManager/Tip/Text").GetComponent<Text>().text.Replace("\n", ""); }
    protected static Transform CameraRig(GameObject loop) { return loop.transform.Find("CameraManager/CameraFinger"); }
    protected static GameObject ModelDo(GameObject loop) { return loop.transform.Find("ModelManager/BaseModel/MoveObj/ModelDo").gameObject; }

    // the data panel under a 2D UI root: ShowData/CheckData buttons and n answer cells
    protected static WxlDataPanelUI DataPanel(GameObject ctr, int cells)
    {
        Text("Text", Button("ShowData", At(ctr, "GongNengBtn/Button").transform).transform);
        Button("CheckData", At(ctr, "GongNengBtn/Button").transform);
        Cells(At(ctr, "GongNengBtn/ShowData/ShowWindow/Data"), cells, "Text");
        return ctr.AddComponent<WxlDataPanelUI>();
    }

    // answer cells: the text at textPath, and the Right and Wrong marks
    protected static void Cells(GameObject parent, int n, string textPath)
    {
        for (int i = 0; i < n; i++)
        {
            var cell = Go("Cell" + i, parent.transform);
            int k = textPath.LastIndexOf('/');
            Text(textPath.Substring(k + 1), k < 0 ? cell.transform : At(cell, textPath.Substring(0, k)).transform);
            Go("Right", cell.transform);
            Go("Wrong", cell.transform);
        }
    }

    // the second tip box, under the 2D UI
    protected static GameObject Tip2(GameObject loop)
    {
        var tip2 = At(loop, "UIManager/UI/CanvasMenuCtr/Tip2");
        Text("Text", At(tip2, "TipShow/ShowPanel").transform);
        Button("Close", At(tip2, "TipShow/ShowPanel").transform);
        return tip2;
    }

    // types the answers into the data panel's cells, checks them and returns the marks ('R', 'W', '-')
    protected static string Grade(GameObject ctr, params string[] answers)
    {
        var data = ctr.transform.Find("GongNengBtn/ShowData/ShowWindow/Data");
        for (int i = 0; i < answers.Length; i++) data.GetChild(i).Find("Text").GetComponent<Text>().text = answers[i];
        StandInEngine.Click(ctr.transform.Find("GongNengBtn/Button/CheckData").gameObject);
        return new string(data.Cast<Transform>().Select(c => c.Find("Right").gameObject.activeSelf ? 'R' : c.Find("Wrong").gameObject.activeSelf ? 'W' : '-').ToArray());
    }

    // drags a 3D object through the event system so it ends over the target, as seen by the main camera
    protected static void DragOnto(GameObject obj, Vector3 target)
    {
        var cam = Camera.main;
        StandInEngine.SetMousePosition(cam.WorldToScreenPoint(obj.transform.position));
        var delta = cam.WorldToScreenPoint(target) - cam.WorldToScreenPoint(obj.transform.position);
        StandInEngine.Drag(obj, new Vector2(delta.x, delta.y), 5);
    }

    // two fingers, their gap changing by step each frame from start
    protected static void Pinch(float start, float step, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            float d = start + step * i;
            StandInEngine.SetTouches(new Touch { position = new Vector2(500 - d / 2, 500), phase = TouchPhase.Moved },
                new Touch { fingerId = 1, position = new Vector2(500 + d / 2, 500), phase = TouchPhase.Moved });
            StandInEngine.Step();
        }
        StandInEngine.SetTouches();
    }

    // one finger moving for the given frames, the axes giving the direction
    protected static void Swipe(float x, float y, int frames = 1)
    {
        StandInEngine.SetAxis("Mouse X", x);
        StandInEngine.SetAxis("Mouse Y", y);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved });
        for (int i = 0; i < frames; i++) StandInEngine.Step();
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Ended });
        StandInEngine.Step();
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
    }

    // a keypad field: a Button with a child "Text"
    protected static T Field<T>(string name, Transform parent) where T : Component
    {
        var b = Button(name, parent);
        Text("Text", b.transform);
        return b.gameObject.AddComponent<T>();
    }

    // empties a private static collection of a src class, which outlives StandInEngine.Reset
    protected static void ClearStatic(System.Type type, string field)
    {
        var v = type.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).GetValue(null);
        v.GetType().GetMethod("Clear").Invoke(v, null);
    }

    protected static void SetStatic(System.Type type, string field, object value)
    {
        type.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).SetValue(null, value);
    }

    // a model group whose children grow one by one
    protected static GameObject Parts(string name, Transform parent, int n = 3, bool active = true)
    {
        var g = Go(name, parent, active);
        Gos(g.transform, name + "_", n);
        return g;
    }

    protected static bool[] Shown(GameObject parent) { return parent.transform.Cast<Transform>().Select(x => x.gameObject.activeSelf).ToArray(); }

    protected static bool On(params GameObject[] g) { return g.All(x => x.activeSelf); }
    protected static bool Off(params GameObject[] g) { return g.All(x => !x.activeSelf); }

    // no exception and no error but those containing one of the allowed texts
    protected static void NoErrors(params string[] allowed)
    {
        var bad = StandInEngine.Logs.Where(l => (l.StartsWith("Exception") || l.StartsWith("Error")) && !allowed.Any(l.Contains)).ToArray();
        Assert.True(bad.Length == 0, string.Join("\n", bad));
    }
}
