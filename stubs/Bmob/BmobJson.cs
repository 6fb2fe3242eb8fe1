// Stand-in for the Bmob Unity SDK: cn.bmob.json (JSON of column values) and cn.bmob.http (REST method kinds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using cn.bmob.io;

namespace cn.bmob.json
{
    /// <summary>
    /// Column values as the cloud's JSON holds them: strings, numbers (long or double), booleans,
    /// null, arrays (List&lt;object&gt;), objects (Dictionary&lt;string, object&gt;), files as
    /// {"__type":"File","filename","group","url"} (BmobFile) and dates as {"__type":"Date","iso"} (DateTime).
    /// </summary>
    public static class JsonAdapter
    {
        static readonly JsonWriterOptions writerOptions = new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static readonly JsonSerializerOptions serializerOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true, PropertyNameCaseInsensitive = true };

        public static string ToJsonString(object value)
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms, writerOptions)) Write(w, value);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        public static object ToObject(string json)
        {
            using (var doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
        }
        public static object ToObject(string json, Type type) { return JsonSerializer.Deserialize(json, type, serializerOptions); }

        public static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (var x in e.EnumerateArray()) list.Add(Read(x));
                    return list;
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (var p in e.EnumerateObject()) d[p.Name] = Read(p.Value);
                    object type;
                    if (d.TryGetValue("__type", out type) && "File".Equals(type))
                        return new BmobFile { filename = d.GetValueOrDefault("filename") as string, url = d.GetValueOrDefault("url") as string, group = d.GetValueOrDefault("group") as string };
                    if ("Date".Equals(type) && DateTime.TryParse(d.GetValueOrDefault("iso") as string, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        return date;
                    return d;
                default: return null;
            }
        }

        public static void Write(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case float f: w.WriteNumberValue(f); break;
                case double d: w.WriteNumberValue(d); break;
                case decimal m: w.WriteNumberValue(m); break;
                case ulong u: w.WriteNumberValue(u); break;
                case Enum en: w.WriteNumberValue(Convert.ToInt64(en, CultureInfo.InvariantCulture)); break;
                case char c: w.WriteStringValue(c.ToString()); break;
                case DateTime dt:
                    w.WriteStartObject(); w.WriteString("__type", "Date"); w.WriteString("iso", dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)); w.WriteEndObject();
                    break;
                case BmobFile file:
                    w.WriteStartObject(); w.WriteString("__type", "File"); w.WriteString("filename", file.filename); w.WriteString("group", file.group); w.WriteString("url", file.url); w.WriteEndObject();
                    break;
                case IDictionary dict:
                    w.WriteStartObject();
                    foreach (DictionaryEntry kv in dict) { w.WritePropertyName(Convert.ToString(kv.Key, CultureInfo.InvariantCulture)); Write(w, kv.Value); }
                    w.WriteEndObject();
                    break;
                case IEnumerable seq:
                    w.WriteStartArray();
                    foreach (var x in seq) Write(w, x);
                    w.WriteEndArray();
                    break;
                default:
                    if (v.GetType().IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture)); break; }
                    if (v is IBmobWritable bw) { Write(w, BmobOutput.Of(bw, true)); break; }
                    JsonSerializer.Serialize(w, v, v.GetType(), serializerOptions);
                    break;
            }
        }
    }
}

namespace cn.bmob.http
{
    /// <summary>Here so that `using cn.bmob.http` resolves.</summary>
    public enum BmobMethod { }
}
