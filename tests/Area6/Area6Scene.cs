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

    // a keypad field: a Button with a child "Text"
    protected static T Field<T>(string name, Transform parent) where T : Component
    {
        var b = Button(name, parent);
        Text("Text", b.transform);
        return b.gameObject.AddComponent<T>();
    }

    protected static bool On(params GameObject[] g) { return g.All(x => x.activeSelf); }
    protected static bool Off(params GameObject[] g) { return g.All(x => !x.activeSelf); }

    protected static void NoErrors()
    {
        var bad = StandInEngine.Logs.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")).ToArray();
        Assert.True(bad.Length == 0, string.Join("\n", bad));
    }
}
