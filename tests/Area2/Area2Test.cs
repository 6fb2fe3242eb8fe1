using System;
using UnityEngine;
using UnityEngine.UI;

// Area 2 builders: components whose Awake/OnEnable read Inspector fields, touches and swipes.
public abstract class Area2Test : SceneTest, IDisposable
{
    // an exception the engine caught in a message, listener or coroutine fails the test
    public void Dispose()
    {
        Xunit.Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception: "));
    }

    // adds a component with its Inspector fields set before Awake, as a scene loads it
    protected static T Wired<T>(GameObject g, Action<T> set) where T : Component
    {
        bool was = g.activeSelf;
        g.SetActive(false);
        var c = g.AddComponent<T>();
        set(c);
        g.SetActive(was);
        return c;
    }

    protected static GameObject[] Gos(Transform parent, params string[] names)
    {
        return Array.ConvertAll(names, n => Go(n, parent));
    }

    protected static Button[] Buttons(Transform parent, params string[] names)
    {
        return Array.ConvertAll(names, n => Button(n, parent));
    }

    protected static Sprite Sprite(string name) { return new Sprite { name = name }; }

    // the orbit camera rig of the physics scenes: yaw/pitch on the rig, field of view on its camera
    protected static Camera LookRig<T>(out GameObject rig) where T : LookObjHelper
    {
        LookObjHelper.SetCanDo(true);
        rig = Go("CameraFinger");
        var upDown = Go("CameraCtr(UPDown)", rig.transform);
        var cam = Add<Camera>(Go("Main Camera", upDown.transform));
        var look = Add<T>(rig);
        look.m_LeftRight = rig; look.m_UpDown = upDown; look.m_Camera = cam.gameObject;
        look.m_FuDu = 2; look.m_MaxUp = 60; look.m_MaxYuan = 80; look.m_Mixjin = 20;
        return cam;
    }

    protected static Touch Finger(TouchPhase phase, float x = 600, float y = 600, int id = 0)
    {
        return new Touch { fingerId = id, phase = phase, position = new Vector2(x, y) };
    }

    // one finger moving for the given frames, its direction read from the Mouse X/Y axes
    protected static void Swipe(float mouseX, float mouseY, int frames = 1, float x = 600, float y = 600)
    {
        StandInEngine.SetTouches(Finger(TouchPhase.Moved, x, y));
        StandInEngine.SetAxis("Mouse X", mouseX);
        StandInEngine.SetAxis("Mouse Y", mouseY);
        StandInEngine.Run(frames * 0.02f);
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
        StandInEngine.SetTouches();
    }

    // two fingers moving apart to each of the given spans, one frame each
    protected static void Pinch(params float[] spans)
    {
        foreach (var s in spans)
        {
            StandInEngine.SetTouches(Finger(TouchPhase.Moved, 960 - s / 2, 540), Finger(TouchPhase.Moved, 960 + s / 2, 540, 1));
            StandInEngine.Step();
        }
        StandInEngine.SetTouches();
    }

    protected static void Lift()
    {
        StandInEngine.SetTouches(Finger(TouchPhase.Ended));
        StandInEngine.Step();
        StandInEngine.SetTouches();
    }

    // runs frames until the condition holds, failing after max seconds
    protected static void RunUntil(Func<bool> done, float max, string what)
    {
        for (float t = 0; !done(); t += 0.02f)
        {
            Xunit.Assert.True(t < max, what + " not within " + max + " s");
            StandInEngine.Step();
        }
    }

    protected static void Near(float expected, float actual, float eps = 1e-3f)
    {
        Xunit.Assert.True(Math.Abs(expected - actual) < eps, "expected " + expected + " got " + actual);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float eps = 1e-3f)
    {
        Xunit.Assert.True((expected - actual).magnitude < eps, "expected " + expected.ToString("F4") + " got " + actual.ToString("F4"));
    }
}
