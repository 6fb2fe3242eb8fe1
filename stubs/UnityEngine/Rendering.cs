// Stand-in for the Unity engine: renderers, lights and render/quality settings, TextMesh, Gizmos, GUILayout, Handheld, Cursor, SystemInfo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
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
        public bool isVisible { get { return on && go != null && go.activeInHierarchy; } }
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
        public void GetMaterials(List<Material> m) { m.Clear(); m.AddRange(materials); }
        public void GetSharedMaterials(List<Material> m) { m.Clear(); m.AddRange(sharedMaterials); }

        internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.one); }
        internal virtual bool WorldSpaceBounds { get { return false; } }
        public Bounds bounds
        {
            get
            {
                var lb = LocalBounds();
                if (WorldSpaceBounds || transform == null) return lb;
                var m = transform.localToWorldMatrix;
                Vector3 mn = lb.min, mx = lb.max;
                var b = new Bounds(m.MultiplyPoint3x4(mn), Vector3.zero);
                for (int i = 1; i < 8; i++)
                    b.Encapsulate(m.MultiplyPoint3x4(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
                return b;
            }
        }
        public Matrix4x4 localToWorldMatrix { get { return transform.localToWorldMatrix; } }
        public Matrix4x4 worldToLocalMatrix { get { return transform.worldToLocalMatrix; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        [Obsolete] public bool castShadows { get { return shadowCastingMode != ShadowCastingMode.Off; } set { shadowCastingMode = value ? ShadowCastingMode.On : ShadowCastingMode.Off; } }
        public int lightmapIndex { get; set; } = -1;
    }

    public class MeshRenderer : Renderer
    {
        internal override Bounds LocalBounds()
        {
            var mf = go == null ? null : go.GetComponent<MeshFilter>();
            return mf != null && mf.sharedMesh != null ? mf.sharedMesh.bounds : base.LocalBounds();
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> blend = new Dictionary<int, float>();
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public float GetBlendShapeWeight(int index) { float v; return blend.TryGetValue(index, out v) ? v : 0f; }
        public void SetBlendShapeWeight(int index, float value) { blend[index] = value; }
        public void BakeMesh(Mesh mesh)
        {
            if (mesh == null || sharedMesh == null) return;
            mesh.Clear(); mesh.vertices = sharedMesh.vertices; mesh.normals = sharedMesh.normals; mesh.uv = sharedMesh.uv; mesh.triangles = sharedMesh.triangles;
        }
        internal override Bounds LocalBounds() { return sharedMesh != null ? sharedMesh.bounds : base.LocalBounds(); }
    }

    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }

    public sealed class SpriteRenderer : Renderer
    {
        Vector2? sz;
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Sprites-Default", "Sprites/Default"); }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size
        {
            get { if (sz.HasValue) return sz.Value; if (sprite == null) return Vector2.zero; var s = sprite.bounds.size; return new Vector2(s.x, s.y); }
            set { sz = value; }
        }
        internal override Bounds LocalBounds()
        {
            if (sprite == null) return new Bounds(Vector3.zero, Vector3.zero);
            var b = sprite.bounds;
            if (drawMode != SpriteDrawMode.Simple && sz.HasValue) b.size = new Vector3(sz.Value.x, sz.Value.y, 0f);
            return b;
        }
    }

    public enum LineTextureMode { Stretch = 0, Tile = 1, DistributePerSegment = 2, RepeatPerSegment = 3 }

    public sealed class LineRenderer : Renderer
    {
        List<Vector3> points = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Default-Line", "Sprites/Default"); }
        public int positionCount
        {
            get { return points.Count; }
            set { var n = Math.Max(0, value); while (points.Count > n) points.RemoveAt(points.Count - 1); while (points.Count < n) points.Add(Vector3.zero); }
        }
        [Obsolete] public int numPositions { get { return positionCount; } set { positionCount = value; } }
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
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < Math.Min(positions.Length, points.Count); i++) points[i] = positions[i]; }
        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, points.Count);
            for (int i = 0; i < n; i++) positions[i] = points[i];
            return n;
        }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        [Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        [Obsolete] public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public int numCornerVertices { get; set; }
        public int numCapVertices { get; set; }
        public LineTextureMode textureMode { get; set; }
        internal override bool WorldSpaceBounds { get { return useWorldSpace; } }
        internal override Bounds LocalBounds()
        {
            if (points.Count == 0) return new Bounds(useWorldSpace && transform != null ? transform.position : Vector3.zero, Vector3.zero);
            var b = new Bounds(points[0], Vector3.zero);
            foreach (var p in points) b.Encapsulate(p);
            return b;
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        [NonSerialized] List<KeyValuePair<Vector3, float>> points = new List<KeyValuePair<Vector3, float>>();
        [NonSerialized] Vector3? last;
        [NonSerialized] bool hadPoints;
        internal override Material DefaultMaterial() { return StandInMedia.DefaultMaterial("Default-Trail", "Sprites/Default"); }
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        public float minVertexDistance { get; set; } = 0.1f;
        public int numCornerVertices { get; set; }
        public int numCapVertices { get; set; }
        public LineTextureMode textureMode { get; set; }
        public int positionCount { get { return points.Count; } }
        [Obsolete] public int numPositions { get { return points.Count; } }
        public Vector3 GetPosition(int index) { return points[index].Key; }
        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, points.Count);
            for (int i = 0; i < n; i++) positions[i] = points[i].Key;
            return n;
        }
        public void AddPosition(Vector3 position) { points.Add(new KeyValuePair<Vector3, float>(position, Time.time)); last = position; hadPoints = true; }
        public void Clear() { points.Clear(); last = null; }
        internal override bool WorldSpaceBounds { get { return true; } }
        internal override Bounds LocalBounds()
        {
            var p0 = transform.position;
            var b = new Bounds(p0, Vector3.zero);
            foreach (var p in points) b.Encapsulate(p.Key);
            return b;
        }
        internal override void EngineUpdate()
        {
            points.RemoveAll(p => Time.time - p.Value > time);
            var pos = transform.position;
            if (emitting && (!last.HasValue || Vector3.Distance(last.Value, pos) >= minVertexDistance)) AddPosition(pos);
            if (autodestruct && hadPoints && points.Count == 0) Destroy(gameObject);
        }
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3, Rectangle = 3, Disc = 4 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float bounceIntensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; } = LightShadows.None;
        public float shadowStrength { get; set; } = 1f;
        public float shadowBias { get; set; } = 0.05f;
        public Texture cookie { get; set; }
        public float cookieSize { get; set; } = 10f;
        public int cullingMask { get; set; } = -1;
        public LightRenderMode renderMode { get; set; }
        public float colorTemperature { get; set; } = 6570f;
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
        public static Color ambientLight { get { return ambientSkyColor; } set { ambientSkyColor = value; } }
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
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel() { IncreaseLevel(false); }
        public static void IncreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(level + 1); }
        public static void DecreaseLevel() { DecreaseLevel(false); }
        public static void DecreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(level - 1); }
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
        public static float shadowDistance { get; set; }
        public static int pixelLightCount { get; set; }
        public static int masterTextureLimit { get; set; }
        public static float lodBias { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawRay(Ray r) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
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
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
        public static string TextField(string text, params GUILayoutOption[] options) { return text; }
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return value; }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("MinWidth", minWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand ? 1 : 0); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand ? 1 : 0); }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "Hello World";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1f;
        public float lineSpacing { get; set; } = 1f;
        public float tabSize { get; set; } = 4f;
        public float offsetZ { get; set; }
        public bool richText { get; set; } = true;
        public Color color { get; set; } = Color.white;
    }

    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

    public static class Handheld
    {
        internal static readonly List<string> moviesPlayed = new List<string>();
        internal static int vibrations;
        internal static bool activityIndicator;
        internal static void Reset() { moviesPlayed.Clear(); vibrations = 0; activityIndicator = false; }
        public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            moviesPlayed.Add(path);
            return true;
        }
        public static void Vibrate() { vibrations++; }
        public static void StartActivityIndicator() { activityIndicator = true; }
        public static void StopActivityIndicator() { activityIndicator = false; }
        public static bool use32BitDisplayBuffer { get; set; } = true;
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }
    public enum CursorMode { Auto = 0, ForceSoftware = 1 }

    public static class Cursor
    {
        internal static Texture2D texture;
        internal static Vector2 hotspot;
        internal static void Reset() { visible = true; lockState = CursorLockMode.None; texture = null; hotspot = Vector2.zero; }
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; Cursor.hotspot = hotspot; }
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

    public static class SystemInfo
    {
        public const string unsupportedIdentifier = "n/a";
        public static string deviceUniqueIdentifier
        {
            get
            {
                var b = Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName);
                var sb = new StringBuilder();
                for (uint i = 0; i < 5; i++) sb.Append(StandInCrc.Compute(b, 0, b.Length, i * 0x9E3779B9u).ToString("x8"));
                return sb.ToString();
            }
        }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "Stand-in device"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return "None"; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static int maxTextureSize { get { return 8192; } }
        public static bool supportsGyroscope { get { return true; } }
        public static bool supportsAccelerometer { get { return true; } }
        public static bool supportsVibration { get { return true; } }
        public static bool supportsLocationService { get { return false; } }
        public static float batteryLevel { get { return -1f; } }
        public static bool SupportsTextureFormat(TextureFormat format) { return true; }
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
    }
}
