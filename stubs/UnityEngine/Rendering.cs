// Stand-in for the Unity engine: renderers, lights, render/quality settings, GUILayout, TextMesh, Handheld, Cursor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    // Static state of the parts below; StandInEngine.Reset calls Reset.
    static class StandInMedia
    {
        static readonly Dictionary<string, Material> defaults = new Dictionary<string, Material>();
        internal static Material DefaultMaterial(string name, string shader)
        {
            Material m;
            if (!defaults.TryGetValue(name, out m) || m == null) defaults[name] = m = new Material(Shader.Find(shader)) { name = name };
            return m;
        }
        internal static void Reset()
        {
            defaults.Clear();
            Shader.ResetGlobals();
            Texture2D.ResetBuiltins();
            RenderSettings.Reset();
            QualitySettings.Reset();
            Cursor.Reset();
            Handheld.Reset();
            AudioListener.Reset();
            RenderTexture.active = null;
            Camera.current = null;
        }
    }

    public class Renderer : Component
    {
        bool on = true;
        Material[] shared;
        [NonSerialized] List<Material> own = new List<Material>();

        internal virtual Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Default-Material", "Standard"); }
        Material[] Shared()
        {
            if (shared == null) { var d = DefaultMaterial(); shared = d == null ? new Material[0] : new[] { d }; }
            return shared;
        }
        Material Instance(int i)
        {
            var m = shared[i];
            if (m == null || own.Contains(m)) return m;
            var c = new Material(m) { name = m.name + " (Instance)" };
            own.Add(c);
            return shared[i] = c;
        }

        public bool enabled { get { return on; } set { on = value; } }
        public Material material
        {
            get { var s = Shared(); return s.Length == 0 ? null : Instance(0); }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { var s = Shared(); for (int i = 0; i < s.Length; i++) Instance(i); return (Material[])s.Clone(); }
            set { sharedMaterials = value; }
        }
        public Material sharedMaterial
        {
            get { var s = Shared(); return s.Length == 0 ? null : s[0]; }
            set { var s = Shared(); if (s.Length == 0) shared = new[] { value }; else s[0] = value; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])Shared().Clone(); }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Sprites-Default", "Sprites/Default"); }
        public Color color { get; set; } = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        List<Vector3> points = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Default-Line", "Sprites/Default"); }
        public int positionCount
        {
            get { return points.Count; }
            set { var n = Math.Max(0, value); while (points.Count > n) points.RemoveAt(points.Count - 1); while (points.Count < n) points.Add(Vector3.zero); }
        }
        [Obsolete] public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Count) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            points[index] = position;
        }
        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= points.Count) { Debug.LogError("LineRenderer.GetPosition index out of bounds!"); return Vector3.zero; }
            return points[index];
        }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
    }

    public sealed class TrailRenderer : Renderer
    {
        [NonSerialized] List<KeyValuePair<Vector3, float>> points = new List<KeyValuePair<Vector3, float>>();
        [NonSerialized] Vector3? last;
        [NonSerialized] bool hadPoints;
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Default-Trail", "Sprites/Default"); }
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        public float minVertexDistance { get; set; } = 0.1f;
        public void AddPosition(Vector3 position) { points.Add(new KeyValuePair<Vector3, float>(position, Time.time)); last = position; hadPoints = true; }
        public void Clear() { points.Clear(); last = null; }
        internal override void EngineUpdate()
        {
            points.RemoveAll(p => Time.time - p.Value > time);
            var pos = transform.position;
            if (emitting && (!last.HasValue || Vector3.Distance(last.Value, pos) >= minVertexDistance)) AddPosition(pos);
            if (autodestruct && hadPoints && points.Count == 0) Destroy(gameObject);
        }
    }

    /// <summary>
    /// Only stores color and intensity; nothing in this stub lights or renders with them, unlike a
    /// Unity light.
    /// </summary>
    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        internal static void Reset()
        {
            skybox = null; sun = null; fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogMode = FogMode.ExponentialSquared;
            fogDensity = 0.01f; fogStartDistance = 0f; fogEndDistance = 300f; ambientMode = AmbientMode.Skybox;
            ambientSkyColor = new Color(0.212f, 0.227f, 0.259f, 1f); ambientEquatorColor = new Color(0.114f, 0.125f, 0.133f, 1f);
            ambientGroundColor = new Color(0.047f, 0.043f, 0.035f, 1f); ambientIntensity = 1f; reflectionIntensity = 1f;
        }
        static RenderSettings() { Reset(); }
        public static Material skybox { get; set; }
        public static Light sun { get; set; }
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static AmbientMode ambientMode { get; set; }
        public static Color ambientSkyColor { get; set; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static float ambientIntensity { get; set; }
        public static float reflectionIntensity { get; set; }
    }

    public static class QualitySettings
    {
        static int level;
        internal static void Reset()
        {
            level = names.Length - 1; vSyncCount = 1; antiAliasing = 0; shadowDistance = 150f; pixelLightCount = 4; masterTextureLimit = 0; lodBias = 1f;
        }
        static QualitySettings() { Reset(); }
        /// <summary>
        /// A fixed list of six level names; Unity reads the levels from the project's quality
        /// settings.
        /// </summary>
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
        public static float shadowDistance { get; set; }
        public static int pixelLightCount { get; set; }
        public static int masterTextureLimit { get; set; }
        public static float lodBias { get; set; }
    }

    // OnGUI is never called by the stand-in; these answer as a GUI with no input.
    public sealed class GUILayoutOption
    {
        internal readonly string type; internal readonly float value;
        internal GUILayoutOption(string type, float value) { this.type = type; this.value = value; }
    }
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "Hello World";
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

    public static class Handheld
    {
        internal static readonly List<string> moviesPlayed = new List<string>();
        internal static int vibrations;
        internal static bool activityIndicator;
        internal static void Reset() { moviesPlayed.Clear(); vibrations = 0; activityIndicator = false; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }
        /// <summary>
        /// Only records the path and reports success at once; no movie plays and nothing waits for
        /// it, unlike on a Unity handheld device.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            moviesPlayed.Add(path);
            return true;
        }
        /// <summary>
        /// Counts calls instead of vibrating the device.
        /// </summary>
        public static void Vibrate() { vibrations++; }
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public static class Cursor
    {
        internal static Texture2D texture;
        internal static Vector2 hotspot;
        internal static void Reset() { visible = true; lockState = CursorLockMode.None; texture = null; hotspot = Vector2.zero; }
        /// <summary>
        /// visible and lockState are only stored and have no effect on any pointer, unlike in
        /// Unity.
        /// </summary>
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }
}
