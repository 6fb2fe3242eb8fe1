// Stand-in for the Bmob Unity SDK: cn.bmob.io (BmobTable, BmobInput/BmobOutput, BmobFile, BmobQuery).
using System;
using System.Collections.Generic;
using System.Globalization;
using cn.bmob.json;

namespace cn.bmob.io
{
    public interface IBmobReadable { void readFields(BmobInput input); }
    public interface IBmobWritable { void write(BmobOutput output, bool all); }

    /// <summary>A row of a table: subclasses read and write their own columns.</summary>
    public class BmobTable : IBmobReadable, IBmobWritable
    {
        public string objectId { get; set; }
        public string createdAt { get; set; }
        public string updatedAt { get; set; }

        public virtual void readFields(BmobInput input)
        {
            objectId = input.getString("objectId");
            createdAt = input.getString("createdAt");
            updatedAt = input.getString("updatedAt");
        }
        // The system columns are written only with all = true; the store sets them itself.
        public virtual void write(BmobOutput output, bool all)
        {
            if (!all) return;
            output.Put("objectId", objectId);
            output.Put("createdAt", createdAt);
            output.Put("updatedAt", updatedAt);
        }
    }

    /// <summary>A row's columns as read from the store: name → value.</summary>
    public class BmobInput
    {
        readonly IDictionary<string, object> values;
        public BmobInput(IDictionary<string, object> values) { this.values = values ?? new Dictionary<string, object>(); }

        public T Get<T>(string name)
        {
            object v;
            if (!values.TryGetValue(name, out v) || v == null) return default(T);
            if (v is T t) return t;
            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type == typeof(string)) return (T)(object)Convert.ToString(v is BmobFile f ? f.url : v, CultureInfo.InvariantCulture);
                if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(type) && !(v is string s && type != typeof(string) && s.Length == 0))
                    return (T)Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
                return (T)JsonAdapter.ToObject(JsonAdapter.ToJsonString(v), typeof(T));
            }
            catch (Exception) { return default(T); }
        }
        public string getString(string name) { return Get<string>(name); }
    }

    /// <summary>The columns a row writes: name → value. A null value is left out.</summary>
    public class BmobOutput
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Put(string name, object value)
        {
            if (value == null) values.Remove(name);
            else values[name] = value;
        }
        public static Dictionary<string, object> Of(IBmobWritable data, bool all = false)
        {
            var o = new BmobOutput();
            if (data != null) data.write(o, all);
            return new Dictionary<string, object>(o.values);
        }
    }

    /// <summary>A file column: the stored file's name and URL.</summary>
    public class BmobFile
    {
        public string filename { get; set; }
        public string url { get; set; }
        public string group { get; set; }
    }

    /// <summary>Conditions and limit of a Find.</summary>
    public class BmobQuery
    {
        internal readonly List<Func<IDictionary<string, object>, bool>> conditions = new List<Func<IDictionary<string, object>, bool>>();
        internal int limit = -1;

        BmobQuery Where(string column, Func<object, bool> test, bool whenMissing)
        {
            conditions.Add(row => row.TryGetValue(column, out var v) && v != null ? test(Norm(v)) : whenMissing);
            return this;
        }
        public BmobQuery WhereEqualTo(string column, object value) { var n = Norm(value); return Where(column, v => Equals(v, n), n == null); }
        public BmobQuery Limit(int n) { limit = n; return this; }

        // values compare as the cloud's JSON does: numbers as numbers, files by url
        internal static object Norm(object v)
        {
            if (v == null) return null;
            if (v is BmobFile f) return f.url;
            if (v is string || v is bool) return v;
            if (v is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (v.GetType().IsPrimitive || v is decimal) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            return JsonAdapter.ToJsonString(v);
        }
    }
}
