/*
 * Gives each scene test a fresh start and builds the objects a scene would hold. The constructor
 * sets the invariant culture, resets StandInEngine and puts every static field of the assembly
 * that holds PcScene back to the value it had after its class constructor ran. The snapshot is
 * taken by the first test and reused by all later ones, which do not run in parallel, so they
 * never share statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the objects a scene would hold, as the Inspector would wire them.
public abstract class SceneTest
{
    protected SceneTest()
    {
        // Number and text formatting then do not depend on the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        StandInEngine.Reset();
        RestoreStatics();
    }

    // each test starts the program afresh: the scripts' static fields get back their first values
    static List<(FieldInfo field, object value)> statics;

    static void RestoreStatics()
    {
        if (statics == null)
        {
            statics = new List<(FieldInfo, object)>();
            foreach (var t in typeof(PcScene).Assembly.GetTypes())
            {
                // Open generic types have no static fields to read, so they are skipped.
                if (t.ContainsGenericParameters) continue;
                // Running the class constructor first makes the snapshot hold initialised values;
                // a type whose constructor throws is left out.
                try { RuntimeHelpers.RunClassConstructor(t.TypeHandle); } catch (Exception) { continue; }
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral) statics.Add((f, Copy(f.GetValue(null))));
            }
        }
        foreach (var (f, v) in statics)
        {
            // Writable fields get a fresh copy each time, so a test's changes never reach the
            // snapshot; readonly lists and dictionaries are cleared and refilled instead, and
            // other readonly fields are left as they are.
            if (!f.IsInitOnly) f.SetValue(null, Copy(v));
            else if (f.GetValue(null) is IList l && v is IList first) { l.Clear(); foreach (var e in first) l.Add(e); }
            else if (f.GetValue(null) is IDictionary d && v is IDictionary firstD) { d.Clear(); foreach (DictionaryEntry e in firstD) d.Add(e.Key, e.Value); }
        }
    }

    static object Copy(object v)
    {
        // A list or dictionary is copied through a constructor taking its own type, such as new
        // List<string>(list); arrays are cloned shallowly, and anything else is returned as is.
        if ((v is IList || v is IDictionary) && !(v is Array) && v.GetType().GetConstructor(new[] { v.GetType() }) != null)
            return Activator.CreateInstance(v.GetType(), v);
        return v is Array a ? a.Clone() : v;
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
            // Each segment is looked up among direct children only, so for A/B/C a missing B is
            // created under A while an existing one is reused.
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
