using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the objects a scene would hold, as the Inspector would wire them.
public abstract class SceneTest
{
    protected SceneTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        StandInEngine.Reset();
    }

    protected static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        if (!active) g.SetActive(false);
        return g;
    }

    // a child at a path "A/B/C" under root, created as needed
    protected static GameObject At(GameObject root, string path)
    {
        var t = root.transform;
        foreach (var part in path.Split('/'))
        {
            var c = t.Find(part);
            t = c != null ? c : Go(part, t).transform;
        }
        return t.gameObject;
    }

    protected static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }

    protected static Button Button(string name, Transform parent) { return Go(name, parent).AddComponent<Button>(); }

    protected static Text Text(string name, Transform parent, string text = "")
    {
        var t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }
}
