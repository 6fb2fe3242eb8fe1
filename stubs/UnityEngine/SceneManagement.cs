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
        public int buildIndex { get { return index; } }
        public string path { get { return sceneName == null ? null : "Assets/Scenes/" + sceneName + ".unity"; } }
        public bool isLoaded { get { return sceneName != null; } }
        public int handle { get { return index; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }
        public bool IsValid() { return sceneName != null; }
        public GameObject[] GetRootGameObjects()
        {
            return Engine.LiveObjects().Where(g => g.transform.parent == null && !g.isAsset).ToArray();
        }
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

        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return order.Count; } }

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
        public static bool SetActiveScene(Scene scene) { return scene.IsValid(); }
        public static Scene GetSceneAt(int index) { return active; }
        public static Scene GetSceneByName(string name) { return Short(name) == active.name ? active : new Scene { index = -1 }; }
        public static Scene GetSceneByBuildIndex(int buildIndex) { return buildIndex == active.index ? active : new Scene { index = -1 }; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameAt(sceneBuildIndex), mode); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Engine.inFrame) Perform(Short(sceneName), mode);
            else pending = (Short(sceneName), mode, null);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameAt(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameAt(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Has(sceneName)) { NotFound(sceneName); return null; }
            var op = new AsyncOperation();
            pending = (Short(sceneName), mode, op);
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); op.Complete(); return op; }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(""); }
        public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(""); }
        [Obsolete] public static bool UnloadScene(string sceneName) { return true; }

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
