/*
 * Helpers for the Area7b tests: they build UI objects and audio sources, set static fields by
 * reflection, and drive touch and mouse input frame by frame through StandInEngine. Swipe is
 * self-contained and leaves no touches behind. Pinch keeps the finger gap in an instance field, so
 * each call continues from the spacing the previous call left.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared builders of the Area7b tests.
public abstract class Area7bScene : SceneTest
{
    protected static void NoErrors()
    {
        // The log lines starting with "Exception" or "Error" are compared with an empty array, so
        // a failure prints the offending lines themselves.
        Assert.Equal(new string[0], StandInEngine.Logs.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")).ToArray());
    }

    protected static void SetStatic(System.Type type, string name, object value)
    {
        // Public and non-public static fields are both searched. A misspelled name makes GetField
        // return null, and SetValue then throws a NullReferenceException.
        type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
    }

    /// <summary>
    /// Only animator layer 0 is checked.
    /// </summary>
    protected static bool Playing(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    protected static Image Img(string name, Transform parent) { return Go(name, parent).AddComponent<Image>(); }

    protected static InputField Field(string name, Transform parent)
    {
        var f = Go(name, parent).AddComponent<InputField>();
        // The InputField gets a child Text as its text component.
        f.textComponent = Text("Text", f.transform);
        return f;
    }

    protected static Sprite Sprite(string name) { return new Sprite { name = name }; }

    protected static AudioSource Audio(GameObject g, float seconds)
    {
        var a = g.AddComponent<AudioSource>();
        // The clip is mono at 1000 samples per second, so the sample count equals milliseconds:
        // 2.5 s gives 2500 samples. The int cast drops any fraction of a millisecond.
        a.clip = AudioClip.Create(g.name, (int)(seconds * 1000), 1, 1000, false);
        return a;
    }

    // one finger moving for a frame with the mouse axes Unity feeds from it, then lifted
    protected static void Swipe(float x, float y = 0)
    {
        StandInEngine.SetAxis("Mouse X", x);
        StandInEngine.SetAxis("Mouse Y", y);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(x, y) });
        // The first step sees the moved touch together with the mouse axes. The second step sees
        // both axes zeroed and an Ended touch, so scripts register the lift.
        StandInEngine.Step();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
        StandInEngine.SetTouches(new Touch { phase = TouchPhase.Ended });
        StandInEngine.Step();
        // Called with no touches, this clears input so later steps see no finger.
        StandInEngine.SetTouches();
    }

    /// <summary>
    /// Starts at 300 px and is never reset inside the class, so it carries over between Pinch calls
    /// of one test instance.
    /// </summary>
    float gap = 300;

    // two fingers whose gap grows (spread > 0) or shrinks by `spread` px a frame, going on from the last pinch
    protected void Pinch(int frames, float spread)
    {
        for (int i = 1; i <= frames; i++)
        {
            // The gap changes before the fingers are placed, so the first frame already differs.
            // With spread 20 the gap becomes 320, and the fingers sit at x 340 and 660 on y 400,
            // centred on 500.
            gap += spread;
            StandInEngine.SetTouches(
                new Touch { fingerId = 0, phase = TouchPhase.Moved, position = new Vector2(500 - gap / 2, 400) },
                new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(500 + gap / 2, 400) });
            StandInEngine.Step();
        }
        // Touches are cleared without sending an Ended phase, unlike Swipe.
        StandInEngine.SetTouches();
    }
}
