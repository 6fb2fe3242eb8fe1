// Stand-in for the Unity engine: UnityEngine.SceneManagement (scenes are builders that the host registers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;
        internal int index;
        public string name { get { return sceneName; } }
        /// <summary>
        /// Scenes compare by name only, so two loads of one scene compare equal; Unity compares
        /// scene handles.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return (sceneName ?? "").GetHashCode(); }
    }

    public static class SceneManager
    {
        static readonly List<string> order = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active = new Scene { sceneName = "", index = -1 };
        static (string name, LoadSceneMode mode, AsyncOperation op)? pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static void Register(string name, Action build)
        {
            if (!builders.ContainsKey(name)) order.Add(name);
            builders[name] = build;
        }
        internal static bool Has(string name) { return builders.ContainsKey(Short(name)); }
        internal static void Reset()
        {
            order.Clear(); builders.Clear(); pending = null;
            active = new Scene { sceneName = "", index = -1 };
            sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
        }
        static string Short(string name) { return name == null ? null : Path.GetFileNameWithoutExtension(name); }

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Engine.inFrame) Perform(Short(sceneName), mode);
            else pending = (Short(sceneName), mode, null);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameAt(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Has(sceneName)) { NotFound(sceneName); return null; }
            var op = new AsyncOperation();
            // Only one load can be pending: a newer call replaces this one, whose operation then
            // never completes, unlike Unity, which queues loads.
            pending = (Short(sceneName), mode, op);
            return op;
        }

        static string NameAt(int index) { return index >= 0 && index < order.Count ? order[index] : "#" + index; }
        static void NotFound(string name)
        {
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }

        internal static void ProcessPending()
        {
            if (pending == null) return;
            var p = pending.Value;
            if (p.op != null)
            {
                p.op.prog = 0.9f;
                if (!p.op.allowSceneActivation) return;
            }
            pending = null;
            Perform(p.name, p.mode);
            p.op?.Complete();
        }

        static void Perform(string name, LoadSceneMode mode)
        {
            if (!builders.TryGetValue(name, out var build)) { NotFound(name); return; }
            var old = active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Engine.LiveObjects())
                    if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad && !g.isAsset) Engine.DestroyNow(g);
                sceneUnloaded?.Invoke(old);
                active = new Scene { sceneName = name, index = order.IndexOf(name) };
                Time.levelLoadTime = Time.time;
            }
            build?.Invoke();
            var loaded = new Scene { sceneName = name, index = order.IndexOf(name) };
            sceneLoaded?.Invoke(loaded, mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, active);
        }
    }
}
