/*
 * Builders and input helpers shared by the area 1 scene tests. Small factories add a preset
 * component to a game object, from images and audio clips to a legacy Animation or an Animator
 * with a one-clip controller. Fill gives each empty public reference field of a component a new
 * object of the matching kind. Swipe and Pinch set axes and touches on StandInEngine, step frames,
 * then clear them so later frames see no input.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Builders shared by the area 1 (part 1) job tests.
public abstract class Area1aScene : SceneTest
{
    protected static Image Img(string name, Transform parent = null) { return Go(name, parent).AddComponent<Image>(); }

    protected static Sprite Spr(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Sample count is seconds × 44100 at 44100 Hz on one channel, so Sound(5) gives 220500
    /// samples; the cast truncates, so very short lengths round down to 0 samples.
    /// </summary>
    protected static AudioClip Sound(float seconds) { return AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false); }

    protected static AudioSource Audio(GameObject g, float seconds = 5)
    {
        var a = g.AddComponent<AudioSource>();
        a.clip = Sound(seconds);
        return a;
    }

    protected static Animation Anim(GameObject g, params string[] clips)
    {
        var a = g.AddComponent<Animation>();
        // Each name gets a legacy clip 2 long, registered under that same name; with no names the
        // Animation has no clips.
        foreach (var c in clips) a.AddClip(new AnimationClip { name = c, legacy = true, length = 2 }, c);
        return a;
    }

    protected static Animator Ani(GameObject g, string state = "New State", float length = 2)
    {
        var a = g.AddComponent<Animator>();
        // The default state stays "New State" whatever state is passed; only the clip takes the
        // given name and length.
        a.runtimeAnimatorController = new RuntimeAnimatorController { defaultState = "New State", animationClips = new[] { new AnimationClip { name = state, length = length } } };
        return a;
    }

    protected static bool In(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }

    // every public object field still empty gets what the Inspector holds there, named after the field
    protected static void Fill(Component c, Transform parent)
    {
        foreach (var f in c.GetType().GetFields())
        {
            var t = f.FieldType;
            // Value-type fields box to a non-null value, so only null reference fields are filled,
            // and field types with no branch below stay null. An array field gets two objects, so
            // "m_Bg" gives "m_Bg0" and "m_Bg1".
            if (f.GetValue(c) != null || f.IsStatic) continue;
            if (t == typeof(GameObject)) f.SetValue(c, Go(f.Name, parent));
            else if (t == typeof(GameObject[])) f.SetValue(c, new[] { Go(f.Name + 0, parent), Go(f.Name + 1, parent) });
            else if (t == typeof(Transform)) f.SetValue(c, Go(f.Name, parent).transform);
            else if (t == typeof(Animator)) f.SetValue(c, Ani(Go(f.Name, parent)));
            else if (t.Namespace == "UnityEngine.UI" && typeof(Component).IsAssignableFrom(t)) f.SetValue(c, Go(f.Name, parent).AddComponent(t));
        }
    }

    /// <summary>
    /// Reads activeSelf only, not whether a parent is active; with no arguments both On and Off
    /// return true.
    /// </summary>
    protected static bool On(params GameObject[] g) { return g.All(x => x.activeSelf); }
    protected static bool Off(params GameObject[] g) { return g.All(x => !x.activeSelf); }
    protected static void Tap(Component c) { StandInEngine.Click(c.gameObject); }
    protected static Sprite SpriteOf(Component c) { return c.GetComponent<Image>().sprite; }

    protected static Touch Finger(Vector2 position, TouchPhase phase = TouchPhase.Moved, Vector2 delta = default(Vector2), int id = 0)
    {
        return new Touch { fingerId = id, position = position, deltaPosition = delta, phase = phase };
    }

    // one finger moving for the given frames, the axes giving the direction
    protected static void Swipe(float x, float y, int frames = 1)
    {
        StandInEngine.SetAxis("Mouse X", x);
        StandInEngine.SetAxis("Mouse Y", y);
        // One finger sits at the fixed point (500, 500); direction comes only from the axes.
        StandInEngine.SetTouches(Finger(new Vector2(500, 500)));
        for (int i = 0; i < frames; i++) StandInEngine.Step();
        StandInEngine.SetTouches();
        StandInEngine.SetAxis("Mouse X", 0);
        StandInEngine.SetAxis("Mouse Y", 0);
    }

    // two fingers, their distance changing by step each frame from start
    protected static void Pinch(float start, float step, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            // Distance is start + step × i around x 500: start 100, step 10, frames 3 gives 100,
            // 110, 120, the last pair at x 440 and 560.
            float d = start + step * i;
            StandInEngine.SetTouches(Finger(new Vector2(500 - d / 2, 500)), Finger(new Vector2(500 + d / 2, 500), id: 1));
            StandInEngine.Step();
        }
        StandInEngine.SetTouches();
    }

    protected static void NoExceptions()
    {
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception"));
    }
}
