// Stand-in for the Bmob cloud: the tables and files kept in a local folder (one JSON file per table).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using cn.bmob.exception;
using cn.bmob.io;
using cn.bmob.json;

namespace cn.bmob
{
    /// <summary>
    /// &lt;folder&gt;/&lt;table&gt;.json holds a JSON array of rows (objectId, createdAt, updatedAt and the columns).
    /// A file column whose url is a relative path (a hand-written table) is read as a path under the folder.
    /// </summary>
    public class BmobLocalStore
    {
        static readonly object gate = new object();
        static readonly string[] systemColumns = { "objectId", "createdAt", "updatedAt" };
        public const int DefaultLimit = 100, MaxLimit = 500;

        public string Folder { get; private set; }
        public BmobLocalStore(string folder) { Folder = Path.GetFullPath(folder); }

        public string TablePath(string table)
        {
            if (string.IsNullOrEmpty(table) || !Regex.IsMatch(table, "^[A-Za-z_][A-Za-z0-9_]*$")) throw new BmobException("invalid table name: " + table);
            return Path.Combine(Folder, table + ".json");
        }

        /// <summary>All rows of a table in stored order (an empty list for a table that does not exist).</summary>
        public List<Dictionary<string, object>> Rows(string table) { return Load(table).Select(Resolved).ToList(); }

        List<Dictionary<string, object>> Load(string table)
        {
            lock (gate)
            {
                var path = TablePath(table);
                var rows = new List<Dictionary<string, object>>();
                if (!File.Exists(path)) return rows;
                var text = File.ReadAllText(path);
                if (text.Trim().Length == 0) return rows;
                object root;
                try { root = JsonAdapter.ToObject(text); }
                catch (JsonException e) { throw new BmobException("table " + table + " is not valid JSON: " + e.Message, e); }
                // a {"results":[...]} answer saved from the cloud is read too
                if (root is Dictionary<string, object> d && d.TryGetValue("results", out var r)) root = r;
                foreach (var row in root as List<object> ?? new List<object>())
                    if (row is Dictionary<string, object> cols) rows.Add(cols);
                return rows;
            }
        }

        public List<Dictionary<string, object>> Find(string table, BmobQuery query)
        {
            query = query ?? new BmobQuery();
            int limit = query.limit < 0 ? DefaultLimit : Math.Min(query.limit, MaxLimit);
            return Rows(table).Where(r => query.conditions.All(c => c(r))).Take(limit).ToList();
        }

        public Dictionary<string, object> Get(string table, string objectId)
        {
            var row = Rows(table).FirstOrDefault(r => objectId != null && objectId.Equals(r.GetValueOrDefault("objectId")));
            if (row == null) throw NotFound(objectId);
            return row;
        }

        /// <summary>Adds a row; returns it with its new objectId and createdAt.</summary>
        public Dictionary<string, object> Create(string table, IDictionary<string, object> columns)
        {
            lock (gate)
            {
                var rows = Load(table);
                var now = Now();
                var row = new Dictionary<string, object> { ["objectId"] = NewId(rows), ["createdAt"] = now, ["updatedAt"] = now };
                foreach (var kv in Columns(columns)) row[kv.Key] = kv.Value;
                rows.Add(row);
                Save(table, rows);
                return Resolved(row);
            }
        }

        /// <summary>Sets the given columns of a row (others keep their values); returns the row.</summary>
        public Dictionary<string, object> Update(string table, string objectId, IDictionary<string, object> columns)
        {
            lock (gate)
            {
                var rows = Load(table);
                var row = rows.FirstOrDefault(r => objectId != null && objectId.Equals(r.GetValueOrDefault("objectId")));
                if (row == null) throw NotFound(objectId);
                foreach (var kv in Columns(columns)) row[kv.Key] = kv.Value;
                row["updatedAt"] = Now();
                Save(table, rows);
                return Resolved(row);
            }
        }

        public static BmobException NotFound(string objectId) { return new BmobException("object not found for " + objectId + "."); }

        Dictionary<string, object> Columns(IDictionary<string, object> columns)
        {
            var d = new Dictionary<string, object>();
            if (columns == null) return d;
            foreach (var kv in columns)
            {
                if (systemColumns.Contains(kv.Key) || kv.Value == null) continue;
                // stored as the JSON would give it back
                d[kv.Key] = JsonAdapter.ToObject(JsonAdapter.ToJsonString(kv.Value));
            }
            return d;
        }

        // a copy whose relative file urls are made file:// URLs under the folder
        Dictionary<string, object> Resolved(Dictionary<string, object> row)
        {
            var d = new Dictionary<string, object>(row);
            foreach (var k in row.Keys)
                if (row[k] is BmobFile f && !string.IsNullOrEmpty(f.url) && !f.url.Contains("://"))
                    d[k] = new BmobFile { filename = f.filename, group = f.group, url = new Uri(Path.GetFullPath(Path.Combine(Folder, f.url))).AbsoluteUri };
            return d;
        }

        void Save(string table, List<Dictionary<string, object>> rows)
        {
            Directory.CreateDirectory(Folder);
            var path = TablePath(table);
            var tmp = path + ".tmp";
            File.WriteAllText(tmp, JsonAdapter.ToJsonString(rows), new UTF8Encoding(false));
            File.Move(tmp, path, true);
        }

        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
        static string NewId(List<Dictionary<string, object>> rows)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            while (true)
            {
                var id = new string(Enumerable.Range(0, 10).Select(_ => chars[RandomNumberGenerator.GetInt32(chars.Length)]).ToArray());
                if (!rows.Any(r => id.Equals(r.GetValueOrDefault("objectId")))) return id;
            }
        }
    }
}
