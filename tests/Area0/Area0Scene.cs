/*
 * Scene helpers for the tests: factories for images, animators, one-channel audio clips and a
 * camera tagged MainCamera, a check of an animator's current layer-0 state, a vector comparison
 * within 0.001, and a scan of StandInEngine.Logs. Build links public engine-typed fields by
 * reflection before the host is activated.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared builders for the area-0 scenes.
public abstract class Area0Test : SceneTest
{
    protected static Image Img(string name, Transform parent = null) { return Go(name, parent).AddComponent<Image>(); }
    protected static Animator Ani(string name, Transform parent = null) { return Go(name, parent).AddComponent<Animator>(); }
    /// <summary>
    /// Samples at 1000 per second, so the count seconds × 1000 sets the length; 1.5 seconds gives
    /// 1500 samples, and the cast drops any fraction.
    /// </summary>
    protected static AudioClip Clip(string name, float seconds = 1f) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }
    protected static Camera MainCamera(string name = "Main Camera")
    {
        var cam = Go(name).AddComponent<Camera>();
        cam.gameObject.tag = "MainCamera";
        return cam;
    }
    protected static bool IsIn(Animator a, string state) { return a.GetCurrentAnimatorStateInfo(0).IsName(state); }
    static readonly Type[] wired = { typeof(Image), typeof(Text), typeof(Slider), typeof(Button), typeof(Toggle), typeof(Animator), typeof(Camera),
        typeof(AudioSource), typeof(TextMesh), typeof(ParticleSystem), typeof(RectTransform), typeof(Transform), typeof(GameObject) };

    // Adds T to an inactive host, gives each empty engine-typed public field its own object (as the
    // Inspector would link them), lets the caller set the rest, then activates the host.
    protected static T Build<T>(string name, Action<T> set = null, params string[] leaveEmpty) where T : MonoBehaviour
    {
        var host = Go(name, null, false);
        var c = host.AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field is left alone if its type is not in wired, if it already holds an object
            // (the UnityEngine.Object comparison also counts destroyed objects as null), or if its
            // name is in leaveEmpty.
            if (!wired.Contains(f.FieldType) || f.GetValue(c) as UnityEngine.Object != null || leaveEmpty.Contains(f.Name)) continue;
            var g = Go(f.Name);
            // GameObject fields get the new object, Transform fields get its transform, and other
            // listed types get a new component of that type on it.
            f.SetValue(c, f.FieldType == typeof(GameObject) ? g : f.FieldType == typeof(Transform) ? g.transform : (object)g.AddComponent(f.FieldType));
        }
        // set runs after the automatic links and may replace any of them; activation comes last.
        set?.Invoke(c);
        host.SetActive(true);
        return c;
    }

    protected static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

    protected static void NoErrors()
    {
        Assert.DoesNotContain(StandInEngine.Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
    }
}
