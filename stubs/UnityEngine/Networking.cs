// Stand-in for the Unity engine: WWW, WWWForm, AssetBundle (a plain text list of scene and asset names) and Caching.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<(string name, string value, byte[] data, string file, string mime)> fields = new List<(string, string, byte[], string, string)>();
        public void AddField(string fieldName, string value) { fields.Add((fieldName, value, null, null, null)); }
        internal HttpContent Content()
        {
            if (fields.All(f => f.data == null))
                return new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.name, f.value)));
            var mp = new MultipartFormDataContent();
            foreach (var f in fields)
                if (f.data == null) mp.Add(new StringContent(f.value), f.name);
                else mp.Add(new ByteArrayContent(f.data), f.name, f.file);
            return mp;
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        // the stand-in servers on this machine answer https with a certificate of their own
        static readonly HttpClient client = new HttpClient(new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = (req, cert, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None || req.RequestUri.IsLoopback
        }) { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<(byte[] data, string error, Dictionary<string, string> headers)> task;
        AssetBundle bundle;

        public string url { get; private set; }
        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, form.Content()) { }
        WWW(string url, HttpContent post)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://")) task = Fetch(url, post);
            else task = Task.FromResult(ReadFile(url));
        }
        static (byte[], string, Dictionary<string, string>) ReadFile(string url)
        {
            string path = url.StartsWith("file://") ? Uri.UnescapeDataString(url.Substring(7)) : url;
            if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
            if (!File.Exists(path)) return (new byte[0], "Couldn't open file " + path, new Dictionary<string, string>());
            return (File.ReadAllBytes(path), null, new Dictionary<string, string>());
        }
        static async Task<(byte[], string, Dictionary<string, string>)> Fetch(string url, HttpContent post)
        {
            try
            {
                using (var resp = post == null ? await client.GetAsync(url) : await client.PostAsync(url, post))
                {
                    var data = await resp.Content.ReadAsByteArrayAsync();
                    var h = resp.Headers.Concat(resp.Content.Headers).ToDictionary(x => x.Key.ToUpperInvariant(), x => string.Join(",", x.Value));
                    h["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    string err = resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    return (data, err, h);
                }
            }
            catch (Exception e) { return (new byte[0], "Cannot connect to destination host (" + e.GetBaseException().Message + ")", new Dictionary<string, string>()); }
        }

        /// <summary>
        /// The version argument is ignored and nothing is cached, so every call downloads again;
        /// Unity keeps the downloaded bundle in its cache under that version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        // as in Unity, a request is not done in the frame it was made; after that, a request to this
        // machine finishes at the first look, so that frames stay deterministic
        readonly int madeInFrame = Time.frameCount;
        /// <summary>
        /// Unity's isDone only polls and never waits, but here a look after the creating frame
        /// blocks for up to 30 seconds until the request ends.
        /// </summary>
        public bool isDone { get { if (Time.frameCount == madeInFrame) return false; task.Wait(TimeSpan.FromSeconds(30)); return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 here, whereas Unity reports partial progress while
        /// the download runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? task.Result.error : null; } }
        public byte[] bytes { get { return isDone ? task.Result.data : new byte[0]; } }
        public string text
        {
            get
            {
                var s = Encoding.UTF8.GetString(bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && error == null) bundle = AssetBundle.FromBytes(bytes, url);
                return bundle;
            }
        }
        public void Dispose() { }
    }

    public class AssetBundleCreateRequest : AsyncOperation { internal AssetBundle result; public AssetBundle assetBundle { get { return result; } } }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();
        string[] entries = new string[0];

        public string[] GetAllAssetNames() { return entries.Where(e => !e.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)).ToArray(); }
        string Entry(string name)
        {
            var n = name.ToLowerInvariant();
            return GetAllAssetNames().FirstOrDefault(e => e.ToLowerInvariant() == n || Path.GetFileNameWithoutExtension(e).ToLowerInvariant() == Path.GetFileNameWithoutExtension(n));
        }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type)
        {
            var e = Entry(name);
            return e == null ? null : Resources.Find(Path.GetFileNameWithoutExtension(e), type);
        }
        /// <summary>
        /// The argument is ignored and only the bundle's registration is dropped, while Unity,
        /// given true, also destroys the objects loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { loaded.Remove(this); }

        internal static AssetBundle FromBytes(byte[] data, string source)
        {
            var entries = Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Trim().TrimStart('\uFEFF')).Where(l => l.Length > 0).ToArray();
            if (loaded.Any(b => b.entries.SequenceEqual(entries)))
            {
                Debug.LogError("The AssetBundle '" + source + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var bundle = new AssetBundle { entries = entries, name = Path.GetFileName(source) };
            loaded.Add(bundle);
            return bundle;
        }
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return FromBytes(File.ReadAllBytes(path), path);
        }
        /// <summary>
        /// The file is read synchronously before the request is returned, whereas Unity loads the
        /// bundle in the background.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var r = new AssetBundleCreateRequest { result = LoadFromFile(path) };
            r.Complete();
            return r;
        }
        internal static void Reset() { loaded.Clear(); }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }
    }
}

namespace UnityEngine.Networking
{
    // the scripts import this namespace without calling into it
    public class UnityWebRequest : IDisposable
    {
        public void Dispose() { }
    }
}
