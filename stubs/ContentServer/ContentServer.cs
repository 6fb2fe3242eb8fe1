// Stand-in for the content platform's REST server (resource_matchpic, book_resources_catalog, resources) that SetUrlHplper posts to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace StandIn
{
    /// <summary>
    /// HTTPS on 127.0.0.1 (a self-signed certificate made at Start), answering POSTs (or GETs with a
    /// query) from a JSON file read at each request:
    /// {"resource_matchpic": {"&lt;matchPicName&gt;": {..}}, "book_resources_catalog": {..}, "resources": {"&lt;textbookId&gt;": {..}}}.
    /// The stored object is sent as is; when page and pagesize are posted, the first list found in it
    /// (breadth first) is cut to that page (pages count from 1). An unknown key or section is a 404
    /// with a JSON body {"code":404,"msg":..}; so is an unknown path. One request per connection.
    /// </summary>
    public class ContentServer : IDisposable
    {
        public class Request
        {
            public string Path;
            public Dictionary<string, string> Form;
        }

        // path suffix → (section of the file, form field holding the key or null for a single answer)
        static readonly (string suffix, string section, string keyField)[] routes =
        {
            ("/v2/Resource/resource_matchpic", "resource_matchpic", "matchPicName"),
            ("/v2/Resource/book_resources_catalog", "book_resources_catalog", null),
            ("/v2/Resource/resources", "resources", "textbookId"),
        };
        static readonly JsonSerializerOptions jsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly string jsonPath;
        readonly List<Request> requests = new List<Request>();
        TcpListener listener;
        X509Certificate2 certificate;
        CancellationTokenSource cts;

        public ContentServer(string jsonPath) { this.jsonPath = Path.GetFullPath(jsonPath); }

        public int Port { get; private set; }
        public string Host { get { return "127.0.0.1:" + Port; } }
        /// <summary>The requests answered so far (method, path, form fields), oldest first.</summary>
        public Request[] Requests { get { lock (requests) return requests.ToArray(); } }

        public int Start()
        {
            if (listener != null) return Port;
            certificate = MakeCertificate();
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            cts = new CancellationTokenSource();
            var token = cts.Token;
            var l = listener;
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    TcpClient client;
                    try { client = await l.AcceptTcpClientAsync(token); }
                    catch (Exception) { break; }
                    _ = Task.Run(() => Serve(client));
                }
            });
            return Port;
        }

        public void Stop()
        {
            if (listener == null) return;
            cts.Cancel();
            listener.Stop();
            listener = null;
            certificate.Dispose();
            cts.Dispose();
        }
        public void Dispose() { Stop(); }

        static X509Certificate2 MakeCertificate()
        {
            using (var rsa = RSA.Create(2048))
            {
                var req = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                req.CertificateExtensions.Add(san.Build());
                req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                using (var cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1)))
                    return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
            }
        }

        async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = client.SendTimeout = 15000;
                    using (var ssl = new SslStream(client.GetStream(), false))
                    {
                        await ssl.AuthenticateAsServerAsync(certificate, false, false);
                        var (status, body) = await Handle(ssl);
                        var bytes = Encoding.UTF8.GetBytes(body);
                        var head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 404 ? "Not Found" : status == 500 ? "Internal Server Error" : "Bad Request") + "\r\n" +
                                   "Content-Type: application/json; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
                        await ssl.WriteAsync(Encoding.ASCII.GetBytes(head));
                        await ssl.WriteAsync(bytes);
                        await ssl.FlushAsync();
                    }
                }
                catch (Exception) { }
            }
        }

        async Task<(int status, string body)> Handle(Stream s)
        {
            // head up to the blank line, then a Content-Length body
            var buf = new List<byte>();
            var one = new byte[1];
            while (!(buf.Count >= 4 && buf[buf.Count - 4] == '\r' && buf[buf.Count - 3] == '\n' && buf[buf.Count - 2] == '\r' && buf[buf.Count - 1] == '\n'))
            {
                if (await s.ReadAsync(one, 0, 1) == 0 || buf.Count > 65536) return (400, Error(400, "bad request"));
                buf.Add(one[0]);
            }
            var lines = Encoding.ASCII.GetString(buf.ToArray()).Split("\r\n");
            var first = lines[0].Split(' ');
            if (first.Length < 2) return (400, Error(400, "bad request"));
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in lines.Skip(1))
            {
                int c = line.IndexOf(':');
                if (c > 0) headers[line.Substring(0, c).Trim()] = line.Substring(c + 1).Trim();
            }
            var body = new byte[headers.TryGetValue("Content-Length", out var cl) && int.TryParse(cl, out var n) && n > 0 ? n : 0];
            for (int read = 0; read < body.Length;)
            {
                int r = await s.ReadAsync(body, read, body.Length - read);
                if (r == 0) break;
                read += r;
            }
            string target = first[1], path = target, query = "";
            int q = target.IndexOf('?');
            if (q >= 0) { path = target.Substring(0, q); query = target.Substring(q + 1); }
            var form = ParseUrlEncoded(query);
            foreach (var kv in ParseUrlEncoded(Encoding.UTF8.GetString(body))) form[kv.Key] = kv.Value;
            lock (requests) requests.Add(new Request { Path = path, Form = form });
            return Answer(path, form);
        }

        /// <summary>The answer to a path and its form fields: (HTTP status, JSON body).</summary>
        public (int status, string body) Answer(string path, IDictionary<string, string> form)
        {
            var route = routes.FirstOrDefault(r => path.TrimEnd('/').EndsWith(r.suffix, StringComparison.Ordinal));
            if (route.suffix == null) return (404, Error(404, "no such path: " + path));
            JsonNode root;
            try { root = JsonNode.Parse(File.ReadAllText(jsonPath)); }
            catch (Exception e) { return (500, Error(500, "content file unreadable: " + e.Message)); }
            var node = (root as JsonObject)?[route.section];
            if (node == null) return (404, Error(404, "no " + route.section + " in the content file"));
            if (route.keyField != null)
            {
                form.TryGetValue(route.keyField, out var key);
                if (!(node is JsonObject byKey) || key == null || !byKey.TryGetPropertyValue(key, out node) || node == null)
                    return (404, Error(404, route.keyField + " not found: " + key));
            }
            node = node.DeepClone();
            if (form.TryGetValue("page", out var p) && int.TryParse(p, out var page) && form.TryGetValue("pagesize", out var ps) && int.TryParse(ps, out var size) && size > 0)
            {
                var list = FirstList(node);
                if (list != null)
                {
                    var keep = list.Skip((Math.Max(page, 1) - 1) * size).Take(size).Select(x => x?.DeepClone()).ToList();
                    list.Clear();
                    foreach (var x in keep) list.Add(x);
                }
            }
            return (200, node.ToJsonString(jsonOut));
        }

        static JsonArray FirstList(JsonNode node)
        {
            var queue = new Queue<JsonNode>();
            queue.Enqueue(node);
            while (queue.Count > 0)
            {
                var n = queue.Dequeue();
                if (n is JsonArray a) return a;
                if (n is JsonObject o) foreach (var kv in o) if (kv.Value != null) queue.Enqueue(kv.Value);
            }
            return null;
        }

        static string Error(int code, string msg) { return new JsonObject { ["code"] = code, ["msg"] = msg }.ToJsonString(jsonOut); }

        static Dictionary<string, string> ParseUrlEncoded(string text)
        {
            var d = new Dictionary<string, string>();
            foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int e = pair.IndexOf('=');
                string k = e < 0 ? pair : pair.Substring(0, e), v = e < 0 ? "" : pair.Substring(e + 1);
                d[Uri.UnescapeDataString(k.Replace('+', ' '))] = Uri.UnescapeDataString(v.Replace('+', ' '));
            }
            return d;
        }
    }
}
