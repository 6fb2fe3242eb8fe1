// Stand-in for the Unity engine: assets (Texture, Texture2D, WebCamTexture, RenderTexture, Sprite, Shader, Material, TextAsset).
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
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;
        Texture2D pixelsFor;   // pixels belong to this instance; a shallow clone copies them before use
        byte[] encoded;
        bool dirty;
        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            w = width; h = height; format = textureFormat;
            mipmapCount = mipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(width, height)), 2)) : 1;
        }

        static Texture2D white, black;
        internal static void ResetBuiltins() { white = black = null; }

        public bool Resize(int width, int height)
        {
            w = width; h = height; pixels = null; pixelsFor = this; encoded = null; dirty = true;
            return true;
        }

        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        /// <summary>
        /// markNonReadable is ignored, unlike Unity, which frees the texture's CPU-side copy when
        /// it is set.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length == 0) return false;
            int iw, ih;
            // Only the size is read, from the PNG IHDR fields or a JPEG start-of-frame marker.
            // Unlike Unity, no pixels are decoded and the bytes are just kept.
            bool ok = ReadPngSize(data, out iw, out ih) || ReadJpegSize(data, out iw, out ih);
            if (!ok) { Resize(8, 8); return false; }
            format = data[0] == 0x89 ? TextureFormat.RGBA32 : TextureFormat.RGB24;
            w = iw; h = ih; pixels = null; pixelsFor = this; encoded = (byte[])data.Clone(); dirty = false;
            return true;
        }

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
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        /// <summary>
        /// readWrite is ignored, unlike Unity, where it selects linear or sRGB conversion. No GPU
        /// buffer is created.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            w = width; h = height; this.depth = depth; this.format = format;
        }
    }

    public sealed class Sprite : Object
    {
        Vector2 normalizedPivot;
        public Sprite() { }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, Vector4.zero); }
        /// <summary>
        /// extrude is ignored and no sprite mesh is built, unlike Unity.
        /// </summary>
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
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
        static readonly HashSet<string> globalKeywords = new HashSet<string>();
        Shader() { }

        /// <summary>
        /// Any name, known or not, gets a cached Shader, unlike Unity, where Shader.Find returns
        /// null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            if (!found.TryGetValue(name, out s) || s == null) found[name] = s = new Shader { name = name };
            return s;
        }
        /// <summary>
        /// The queue is guessed from the name. Transparent anywhere in it, or a Sprites/, UI/ or
        /// Particles/ prefix, gives 3000; anything else gives 2000. Unity reads the queue from the
        /// shader's own Queue tag instead.
        /// </summary>
        public int renderQueue
        {
            get
            {
                string n = name ?? "";
                return n.Contains("Transparent") || n.StartsWith("Sprites/") || n.StartsWith("UI/") || n.StartsWith("Particles/") ? 3000 : 2000;
            }
        }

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

        public Shader shader { get; set; }
        public int renderQueue { get { return queue >= 0 ? queue : (shader != null ? shader.renderQueue : 2000); } set { queue = value; } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetColor(string name, Color value) { S().colors[name] = value; }
        public Color GetColor(string name)
        {
            var s = S(); Color c; Vector4 v;
            if (s.colors.TryGetValue(name, out c)) return c;
            if (s.vectors.TryGetValue(name, out v)) return new Color(v.x, v.y, v.z, v.w);
            return Color.clear;
        }
        public void SetTexture(string name, Texture value) { S().textures[name] = value; }
        public Texture GetTexture(string name) { Texture t; return S().textures.TryGetValue(name, out t) ? t : null; }
        public void SetTextureOffset(string name, Vector2 value) { S().offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return S().offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
    }

    public class TextAsset : Object
    {
        readonly string txt;
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { txt = text ?? ""; }
        public string text { get { return txt ?? Encoding.UTF8.GetString(data); } }
        public override string ToString() { return text; }
    }
}
