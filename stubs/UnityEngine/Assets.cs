// Stand-in for the Unity engine: assets (Texture, Texture2D, RenderTexture, Sprite, Material, Shader, Mesh, MeshFilter, Font, TextAsset, ScriptableObject).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14,
        RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, YUY2 = 21, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31,
        PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ETC2_RGB = 45, ETC2_RGBA1 = 46, ETC2_RGBA8 = 47, ASTC_RGB_4x4 = 48, ASTC_RGBA_4x4 = 54
    }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    // CRC-32 (IEEE), used for PNG chunks and Animator.StringToHash.
    static class StandInCrc
    {
        static readonly uint[] table = Enumerable.Range(0, 256).Select(n =>
        {
            uint c = (uint)n;
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            return c;
        }).ToArray();
        public static uint Compute(byte[] data, int offset, int count, uint crc = 0)
        {
            crc ^= 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++) crc = table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
        public static uint Compute(string s) { var b = Encoding.UTF8.GetBytes(s ?? ""); return Compute(b, 0, b.Length); }
    }

    public class Texture : Object
    {
        internal int w, h;
        protected Texture() { }
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(w == 0 ? 0f : 1f / w, h == 0 ? 0f : 1f / h); } }
        public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
    }

    public sealed class Texture2D : Texture
    {
        static readonly Color initial = new Color(205f / 255f, 205f / 255f, 205f / 255f, 205f / 255f);
        Color[] pixels;
        Texture2D pixelsFor;   // pixels belong to this instance; a shallow clone copies them before use
        byte[] encoded;
        bool dirty;
        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }
        public bool isReadable { get { return true; } }
        public bool alphaIsTransparency { get; set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            w = width; h = height; format = textureFormat;
            mipmapCount = mipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(width, height)), 2)) : 1;
        }

        Color[] Px()
        {
            if (!ReferenceEquals(pixelsFor, this)) { pixels = pixels == null ? null : (Color[])pixels.Clone(); pixelsFor = this; }
            if (pixels == null || pixels.Length != w * h) { pixels = new Color[w * h]; for (int i = 0; i < pixels.Length; i++) pixels[i] = initial; }
            return pixels;
        }
        int Wrap(int v, int n)
        {
            if (n <= 0) return 0;
            if (wrapMode == TextureWrapMode.Clamp) return v < 0 ? 0 : v >= n ? n - 1 : v;
            return ((v % n) + n) % n;
        }

        static Texture2D white, black;
        internal static void ResetBuiltins() { white = black = null; }
        public static Texture2D whiteTexture { get { return white ?? (white = Filled("UnityWhite", Color.white)); } }
        public static Texture2D blackTexture { get { return black ?? (black = Filled("UnityBlack", Color.black)); } }
        static Texture2D Filled(string name, Color c)
        {
            var t = new Texture2D(4, 4, TextureFormat.RGBA32, false) { name = name };
            var p = t.Px();
            for (int i = 0; i < p.Length; i++) p[i] = c;
            return t;
        }

        public Color GetPixel(int x, int y) { return Px()[Wrap(y, h) * w + Wrap(x, w)]; }
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)Math.Floor(u * w), (int)Math.Floor(v * h)); }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= w || y >= h) return;
            Px()[y * w + x] = color; dirty = true;
        }
        public Color[] GetPixels() { return GetPixels(0); }
        public Color[] GetPixels(int miplevel) { return (Color[])Px().Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) { return GetPixels(x, y, blockWidth, blockHeight, 0); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
        {
            var p = Px();
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = p[Wrap(y + j, h) * w + Wrap(x + i, w)];
            return r;
        }
        public void SetPixels(Color[] colors) { SetPixels(0, 0, w, h, colors, 0); }
        public void SetPixels(Color[] colors, int miplevel) { SetPixels(0, 0, w, h, colors, miplevel); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) { SetPixels(x, y, blockWidth, blockHeight, colors, 0); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
        {
            if (colors == null) throw new ArgumentNullException("colors");
            if (colors.Length < blockWidth * blockHeight) { Debug.LogError("Texture2D.SetPixels: size of data to be filled was larger than the size of data available"); return; }
            var p = Px();
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                {
                    int px = x + i, py = y + j;
                    if (px >= 0 && py >= 0 && px < w && py < h) p[py * w + px] = colors[j * blockWidth + i];
                }
            dirty = true;
        }
        public Color32[] GetPixels32() { return GetPixels32(0); }
        public Color32[] GetPixels32(int miplevel) { return Px().Select(c => (Color32)c).ToArray(); }
        public void SetPixels32(Color32[] colors) { SetPixels32(colors, 0); }
        public void SetPixels32(Color32[] colors, int miplevel) { SetPixels(colors.Select(c => (Color)c).ToArray()); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public void Compress(bool highQuality) { }
        public bool Resize(int width, int height)
        {
            w = width; h = height; pixels = null; pixelsFor = this; encoded = null; dirty = true;
            return true;
        }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }

        // nothing is rendered: the screen (or the active render texture) reads as opaque black
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            int bw = (int)source.width, bh = (int)source.height;
            var black = new Color[Math.Max(0, bw * bh)];
            for (int i = 0; i < black.Length; i++) black[i] = Color.black;
            SetPixels(destX, destY, bw, bh, black);
        }

        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length == 0) return false;
            int iw, ih;
            bool ok = ReadPngSize(data, out iw, out ih) || ReadJpegSize(data, out iw, out ih);
            if (!ok) { Resize(8, 8); return false; }
            format = data[0] == 0x89 ? TextureFormat.RGBA32 : TextureFormat.RGB24;
            w = iw; h = ih; pixels = null; pixelsFor = this; encoded = (byte[])data.Clone(); dirty = false;
            return true;
        }
        public bool LoadRawTextureData(byte[] data) { return data != null; }

        static bool ReadPngSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (d.Length < 24 || !sig.SequenceEqual(d.Take(8))) return false;
            width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
            height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
            return width > 0 && height > 0;
        }
        static bool ReadJpegSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF) { i++; continue; }
                byte m = d[i + 1];
                if (m == 0xFF) { i++; continue; }
                if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
                int len = (d[i + 2] << 8) | d[i + 3];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    height = (d[i + 5] << 8) | d[i + 6];
                    width = (d[i + 7] << 8) | d[i + 8];
                    return width > 0 && height > 0;
                }
                i += 2 + len;
            }
            return false;
        }

        public byte[] EncodeToPNG()
        {
            if (!dirty && encoded != null && encoded.Length > 8 && encoded[0] == 0x89) return (byte[])encoded.Clone();
            var p = Px();
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    Color32 c = p[y * w + x];
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var o = new MemoryStream();
            o.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new byte[13];
            BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(o, "IHDR", ihdr); Chunk(o, "IDAT", z.ToArray()); Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }
        static void BE(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(Stream o, string type, byte[] data)
        {
            var len = new byte[4]; BE(len, 0, data.Length); o.Write(len, 0, 4);
            var td = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            o.Write(td, 0, td.Length);
            var crc = new byte[4]; BE(crc, 0, (int)StandInCrc.Compute(td, 0, td.Length)); o.Write(crc, 0, 4);
        }
    }

    // the device camera is not rebuilt: the texture only keeps whether it plays
    public class WebCamTexture : Texture
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class RenderTexture : Texture
    {
        bool created;
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            w = width; h = height; this.depth = depth; this.format = format;
        }
        public RenderTexture(RenderTexture textureToCopy) : this(textureToCopy.width, textureToCopy.height, textureToCopy.depth, textureToCopy.format) { }
        public bool Create() { created = true; return true; }
        public void Release() { created = false; }
        public bool IsCreated() { return created; }
        public void DiscardContents() { }
        public static RenderTexture GetTemporary(int width, int height) { return GetTemporary(width, height, 0, RenderTextureFormat.Default); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { var r = new RenderTexture(width, height, depthBuffer, format); r.Create(); return r; }
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null) temp.Release(); }
    }

    public sealed class Sprite : Object
    {
        Vector2 normalizedPivot;
        public Sprite() { }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public bool packed { get { return false; } }
        public Vector2 pivot { get { return new Vector2(normalizedPivot.x * rect.width, normalizedPivot.y * rect.height); } }
        public Bounds bounds
        {
            get
            {
                var size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
                var center = new Vector3((0.5f - normalizedPivot.x) * size.x, (0.5f - normalizedPivot.y) * size.y, 0f);
                return new Bounds(center, size);
            }
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, Vector4 border)
        {
            if (texture == null) return null;
            if (rect.x < 0 || rect.y < 0 || rect.xMax > texture.width || rect.yMax > texture.height)
                throw new ArgumentException("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
            return new Sprite { texture = texture, rect = rect, normalizedPivot = pivot, pixelsPerUnit = pixelsPerUnit <= 0f ? 100f : pixelsPerUnit, border = border, name = texture.name };
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly List<string> idNames = new List<string>();
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
        static readonly HashSet<string> globalKeywords = new HashSet<string>();
        Shader() { }

        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            if (!found.TryGetValue(name, out s) || s == null) found[name] = s = new Shader { name = name };
            return s;
        }
        public bool isSupported { get { return true; } }
        public int maximumLOD { get; set; } = -1;
        public static int globalMaximumLOD { get; set; } = int.MaxValue;
        public int renderQueue
        {
            get
            {
                string n = name ?? "";
                return n.Contains("Transparent") || n.StartsWith("Sprites/") || n.StartsWith("UI/") || n.StartsWith("Particles/") ? 3000 : 2000;
            }
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id)) { id = idNames.Count + 1; ids[name] = id; idNames.Add(name); }
            return id;
        }
        internal static string IdToName(int id) { return id >= 1 && id <= idNames.Count ? idNames[id - 1] : "#" + id; }

        static T Global<T>(string n, T d) { object v; return globals.TryGetValue(n, out v) && v is T ? (T)v : d; }
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static void SetGlobalFloat(int nameID, float value) { SetGlobalFloat(IdToName(nameID), value); }
        public static void SetGlobalInt(string name, int value) { globals[name] = (float)value; }
        public static void SetGlobalColor(string name, Color value) { globals[name] = value; }
        public static void SetGlobalColor(int nameID, Color value) { SetGlobalColor(IdToName(nameID), value); }
        public static void SetGlobalVector(string name, Vector4 value) { globals[name] = value; }
        public static void SetGlobalVector(int nameID, Vector4 value) { SetGlobalVector(IdToName(nameID), value); }
        public static void SetGlobalTexture(string name, Texture value) { globals[name] = value; }
        public static void SetGlobalTexture(int nameID, Texture value) { SetGlobalTexture(IdToName(nameID), value); }
        public static float GetGlobalFloat(string name) { return Global(name, 0f); }
        public static int GetGlobalInt(string name) { return (int)Global(name, 0f); }
        public static Color GetGlobalColor(string name) { return Global(name, Color.clear); }
        public static Vector4 GetGlobalVector(string name) { return Global(name, Vector4.zero); }
        public static Texture GetGlobalTexture(string name) { return Global<Texture>(name, null); }
        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return globalKeywords.Contains(keyword); }
        public static void WarmupAllShaders() { }
        internal static void ResetGlobals() { globals.Clear(); globalKeywords.Clear(); }
    }

    public class Material : Object
    {
        sealed class Store
        {
            public Dictionary<string, Color> colors = new Dictionary<string, Color>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
            public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
            public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
            public Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
            public HashSet<string> keywords = new HashSet<string>();
            public Store Copy()
            {
                return new Store
                {
                    colors = new Dictionary<string, Color>(colors), floats = new Dictionary<string, float>(floats), vectors = new Dictionary<string, Vector4>(vectors),
                    textures = new Dictionary<string, Texture>(textures), offsets = new Dictionary<string, Vector2>(offsets),
                    scales = new Dictionary<string, Vector2>(scales), keywords = new HashSet<string>(keywords)
                };
            }
        }
        static readonly HashSet<string> standard = new HashSet<string> { "_Color", "_MainTex", "_TintColor", "_EmissionColor", "_EmissionMap", "_BumpMap", "_Glossiness", "_Metallic", "_Cutoff", "_SpecColor", "_Mode", "_Shininess" };

        Store store = new Store();
        Material storeFor;   // the store belongs to this instance; a shallow clone copies it before use
        int queue = -1;

        Store S()
        {
            if (!ReferenceEquals(storeFor, this)) { if (storeFor != null) store = store.Copy(); storeFor = this; }
            return store;
        }

        public Material(Shader shader)
        {
            if (ReferenceEquals(shader, null)) throw new ArgumentNullException("shader");
            this.shader = shader;
            name = "";
            S().colors["_Color"] = Color.white;
        }
        public Material(Material source)
        {
            if (ReferenceEquals(source, null)) throw new ArgumentNullException("source");
            shader = source.shader; name = source.name; queue = source.queue;
            store = source.S().Copy(); storeFor = this;
        }
        [Obsolete] public Material(string contents) : this(Shader.Find("Standard")) { }

        public Shader shader { get; set; }
        public int renderQueue { get { return queue >= 0 ? queue : (shader != null ? shader.renderQueue : 2000); } set { queue = value; } }
        public int passCount { get { return 1; } }
        public bool enableInstancing { get; set; }
        public bool doubleSidedGI { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        static string N(int id) { return Shader.IdToName(id); }
        public bool HasProperty(string name)
        {
            var s = S();
            return standard.Contains(name) || s.colors.ContainsKey(name) || s.floats.ContainsKey(name) || s.vectors.ContainsKey(name) || s.textures.ContainsKey(name);
        }
        public bool HasProperty(int nameID) { return HasProperty(N(nameID)); }

        public void SetColor(string name, Color value) { S().colors[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(N(nameID), value); }
        public Color GetColor(string name)
        {
            var s = S(); Color c; Vector4 v;
            if (s.colors.TryGetValue(name, out c)) return c;
            if (s.vectors.TryGetValue(name, out v)) return new Color(v.x, v.y, v.z, v.w);
            return Color.clear;
        }
        public Color GetColor(int nameID) { return GetColor(N(nameID)); }
        public void SetFloat(string name, float value) { S().floats[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(N(nameID), value); }
        public float GetFloat(string name) { float f; return S().floats.TryGetValue(name, out f) ? f : 0f; }
        public float GetFloat(int nameID) { return GetFloat(N(nameID)); }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public int GetInt(int nameID) { return (int)GetFloat(nameID); }
        public void SetVector(string name, Vector4 value) { S().vectors[name] = value; }
        public void SetVector(int nameID, Vector4 value) { SetVector(N(nameID), value); }
        public Vector4 GetVector(string name)
        {
            var s = S(); Vector4 v; Color c;
            if (s.vectors.TryGetValue(name, out v)) return v;
            if (s.colors.TryGetValue(name, out c)) return new Vector4(c.r, c.g, c.b, c.a);
            return Vector4.zero;
        }
        public Vector4 GetVector(int nameID) { return GetVector(N(nameID)); }
        public void SetTexture(string name, Texture value) { S().textures[name] = value; }
        public void SetTexture(int nameID, Texture value) { SetTexture(N(nameID), value); }
        public Texture GetTexture(string name) { Texture t; return S().textures.TryGetValue(name, out t) ? t : null; }
        public Texture GetTexture(int nameID) { return GetTexture(N(nameID)); }
        public void SetTextureOffset(string name, Vector2 value) { S().offsets[name] = value; }
        public void SetTextureOffset(int nameID, Vector2 value) { SetTextureOffset(N(nameID), value); }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return S().offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public Vector2 GetTextureOffset(int nameID) { return GetTextureOffset(N(nameID)); }
        public void SetTextureScale(string name, Vector2 value) { S().scales[name] = value; }
        public void SetTextureScale(int nameID, Vector2 value) { SetTextureScale(N(nameID), value); }
        public Vector2 GetTextureScale(string name) { Vector2 v; return S().scales.TryGetValue(name, out v) ? v : Vector2.one; }
        public Vector2 GetTextureScale(int nameID) { return GetTextureScale(N(nameID)); }

        public string[] shaderKeywords { get { return S().keywords.ToArray(); } set { S().keywords = new HashSet<string>(value ?? new string[0]); } }
        public void EnableKeyword(string keyword) { S().keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { S().keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return S().keywords.Contains(keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (ReferenceEquals(mat, null)) throw new ArgumentNullException("mat");
            store = mat.S().Copy(); storeFor = this;
        }
        public void Lerp(Material start, Material end, float t)
        {
            var a = start.S(); var b = end.S(); var s = S();
            foreach (var k in a.colors.Keys.Intersect(b.colors.Keys).ToList()) s.colors[k] = Color.Lerp(a.colors[k], b.colors[k], t);
            foreach (var k in a.floats.Keys.Intersect(b.floats.Keys).ToList()) s.floats[k] = Mathf.Lerp(a.floats[k], b.floats[k], t);
        }
        public bool SetPass(int pass) { return true; }
    }

    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0], norms = new Vector3[0];
        Vector4[] tans = new Vector4[0];
        Vector2[] uv0 = new Vector2[0], uv1 = new Vector2[0];
        Color[] cols = new Color[0];
        List<int[]> subs = new List<int[]> { new int[0] };
        Bounds bnds;

        public Mesh() { }
        static T[] C<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        public Vector3[] vertices { get { return C(verts); } set { verts = C(value); } }
        public Vector3[] normals { get { return C(norms); } set { norms = C(value); } }
        public Vector4[] tangents { get { return C(tans); } set { tans = C(value); } }
        public Vector2[] uv { get { return C(uv0); } set { uv0 = C(value); } }
        public Vector2[] uv2 { get { return C(uv1); } set { uv1 = C(value); } }
        public Color[] colors { get { return C(cols); } set { cols = C(value); } }
        public Color32[] colors32 { get { return cols.Select(c => (Color32)c).ToArray(); } set { cols = (value ?? new Color32[0]).Select(c => (Color)c).ToArray(); } }
        public int[] triangles
        {
            get { return subs.SelectMany(s => s).ToArray(); }
            set { subs = new List<int[]> { C(value) }; RecalculateBounds(); }
        }
        public int vertexCount { get { return verts.Length; } }
        public int subMeshCount
        {
            get { return subs.Count; }
            set { var n = new List<int[]>(); for (int i = 0; i < Math.Max(1, value); i++) n.Add(i < subs.Count ? subs[i] : new int[0]); subs = n; }
        }
        public Bounds bounds { get { return bnds; } set { bnds = value; } }
        public bool isReadable { get { return true; } }

        public int[] GetTriangles(int submesh) { return C(subs[submesh]); }
        public int[] GetIndices(int submesh) { return GetTriangles(submesh); }
        public void SetTriangles(int[] triangles, int submesh) { SetTriangles(triangles, submesh, true); }
        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds)
        {
            if (submesh >= subs.Count) subMeshCount = submesh + 1;
            var n = new List<int[]>(subs); n[submesh] = C(triangles); subs = n;
            if (calculateBounds) RecalculateBounds();
        }
        public void SetTriangles(List<int> triangles, int submesh) { SetTriangles(triangles.ToArray(), submesh, true); }
        public void SetVertices(List<Vector3> inVertices) { verts = inVertices.ToArray(); }
        public void SetNormals(List<Vector3> inNormals) { norms = inNormals.ToArray(); }
        public void SetColors(List<Color> inColors) { cols = inColors.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv0 = uvs.ToArray(); else if (channel == 1) uv1 = uvs.ToArray(); }
        public void GetVertices(List<Vector3> result) { result.Clear(); result.AddRange(verts); }
        public void GetNormals(List<Vector3> result) { result.Clear(); result.AddRange(norms); }
        public void GetTriangles(List<int> result, int submesh) { result.Clear(); result.AddRange(subs[submesh]); }

        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout)
        {
            verts = new Vector3[0]; norms = new Vector3[0]; tans = new Vector4[0]; uv0 = new Vector2[0]; uv1 = new Vector2[0]; cols = new Color[0];
            subs = new List<int[]> { new int[0] }; bnds = new Bounds();
        }
        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bnds = new Bounds(); return; }
            var b = new Bounds(verts[0], Vector3.zero);
            foreach (var v in verts) b.Encapsulate(v);
            bnds = b;
        }
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            foreach (var t in subs)
                for (int i = 0; i + 2 < t.Length; i += 3)
                {
                    int a = t[i], b = t[i + 1], c = t[i + 2];
                    if (a >= n.Length || b >= n.Length || c >= n.Length) continue;
                    var f = Vector3.Cross(verts[b] - verts[a], verts[c] - verts[a]);
                    n[a] += f; n[b] += f; n[c] += f;
                }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            norms = n;
        }
        public void RecalculateTangents() { }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLongerReadable) { }
        public void Optimize() { }

        internal Mesh Copy()
        {
            return new Mesh { name = name + " Instance", verts = C(verts), norms = C(norms), tans = C(tans), uv0 = C(uv0), uv1 = C(uv1), cols = C(cols), subs = subs.Select(s => C(s)).ToList(), bnds = bnds };
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        [NonSerialized] Mesh own;
        public Mesh sharedMesh { get { return shared; } set { shared = value; } }
        public Mesh mesh
        {
            get
            {
                if (shared == null) { shared = own = new Mesh(); return own; }
                if (!ReferenceEquals(shared, own)) shared = own = shared.Copy();
                return own;
            }
            set { shared = value; }
        }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public static event Action<Font> textureRebuilt { add { } remove { } }
        public string[] fontNames { get; set; } = new string[0];
        public int fontSize { get; internal set; }
        public bool dynamic { get { return true; } }
        public int ascent { get { return (int)(fontSize * 0.8f); } }
        public int lineHeight { get { return (int)Math.Ceiling(fontSize * 1.15f); } }
        public Material material { get; set; }
        public bool HasCharacter(char c) { return true; }
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public static string[] GetOSInstalledFontNames() { return new string[0]; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return CreateDynamicFontFromOSFont(new[] { fontname }, size); }
        public static Font CreateDynamicFontFromOSFont(string[] fontnames, int size)
        {
            return new Font(fontnames != null && fontnames.Length > 0 ? fontnames[0] : "") { fontNames = fontnames ?? new string[0], fontSize = size };
        }
    }

    public class TextAsset : Object
    {
        readonly string txt;
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { txt = text ?? ""; }
        public TextAsset(ReadOnlySpan<byte> bytes) { data = bytes.ToArray(); }
        public string text { get { return txt ?? Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data != null ? (byte[])data.Clone() : Encoding.UTF8.GetBytes(txt); } }
        public long dataSize { get { return data != null ? data.Length : Encoding.UTF8.GetByteCount(txt); } }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public ScriptableObject() { }
        [Obsolete] public void SetDirty() { }
        public static ScriptableObject CreateInstance(string className) { var t = Engine.FindType(className); return t == null ? null : CreateInstance(t); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            foreach (var m in new[] { "Awake", "OnEnable" })
            {
                MethodInfo mi = null;
                for (var t = type; t != null && mi == null && t != typeof(ScriptableObject); t = t.BaseType)
                    mi = t.GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                try { mi?.Invoke(so, null); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            }
            return so;
        }
    }
}
