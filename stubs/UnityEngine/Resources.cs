// Stand-in for the Unity engine: Resources, answering with the assets that the host registered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        internal static void Clear() { assets.Clear(); }
        internal static void Add(string path, Object asset)
        {
            if (asset is GameObject g)
            {
                if (g.activeInHierarchy) g.Deactivate();
                g.isAsset = true;
            }
            assets[path] = asset;
        }
        internal static Object Find(string name, Type type)
        {
            foreach (var kv in assets)
                if ((kv.Key == name || kv.Key.EndsWith("/" + name) || kv.Value.name == name) && Fits(kv.Value, type)) return kv.Value;
            return null;
        }
        static bool Fits(Object o, Type type)
        {
            return type == null || type.IsInstanceOfType(o) || (o is GameObject g && typeof(Component).IsAssignableFrom(type) && g.GetComponent(type) != null);
        }
        static Object As(Object o, Type type)
        {
            if (o is GameObject g && type != null && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            return o;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            return assets.TryGetValue(path, out var o) && Fits(o, systemTypeInstance) ? As(o, systemTypeInstance) : null;
        }
        public static Object[] FindObjectsOfTypeAll(Type type) { return Object.FindObjectsOfType(type); }
        /// <summary>
        /// Finishes at once without unloading anything.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
    }

    /// <summary>
    /// Values live only in memory for the process and are lost when it ends, unlike Unity, which
    /// persists them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { values.Clear(); }
    }
}
