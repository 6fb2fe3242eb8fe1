// Stand-in for the Bmob Unity SDK: cn.bmob.api.BmobUnity (the scene component that makes the data calls) and BmobCallback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using cn.bmob.exception;
using cn.bmob.io;
using cn.bmob.response;
using UnityEngine;

namespace cn.bmob.api
{
    public delegate void BmobCallback<T>(T resp, BmobException exception);

    /// <summary>
    /// The Bmob component of a scene. Its calls work on a local store (cn.bmob.BmobLocalStore) in
    /// <see cref="DataFolder"/>, else <see cref="StoreFolder"/>, else Application.persistentDataPath/bmob.
    /// The store changes at once; the callback runs one frame later through a coroutine on this
    /// component, as the SDK's request would answer (at once when the component is not active).
    /// On a failure the callback gets a null result and a BmobException.
    /// </summary>
    public class BmobUnity : MonoBehaviour
    {
        /// <summary>The store folder of this component (as set in the Inspector); empty → <see cref="StoreFolder"/>.</summary>
        public string DataFolder;
        /// <summary>The store folder the host names for every BmobUnity; null → persistentDataPath/bmob.</summary>
        public static string StoreFolder;

        public BmobLocalStore Store
        {
            get
            {
                var folder = !string.IsNullOrEmpty(DataFolder) ? DataFolder : !string.IsNullOrEmpty(StoreFolder) ? StoreFolder : Path.Combine(Application.persistentDataPath, "bmob");
                return new BmobLocalStore(folder);
            }
        }

        public void Find<T>(string tablename, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : IBmobReadable, new()
        {
            Answer(callback, () =>
            {
                var data = new QueryCallbackData<T>();
                foreach (var row in Store.Find(tablename, query)) data.results.Add(Read<T>(row));
                return data;
            });
        }

        public void Get<T>(string tablename, string objectId, BmobCallback<T> callback) where T : IBmobReadable, new()
        {
            Answer(callback, () => Read<T>(Store.Get(tablename, objectId)));
        }

        public void Create(string tablename, IBmobWritable data, BmobCallback<CreateCallbackData> callback)
        {
            Answer(callback, () =>
            {
                var row = Store.Create(tablename, BmobOutput.Of(data));
                var t = data as BmobTable;
                if (t != null) { t.objectId = (string)row["objectId"]; t.createdAt = t.updatedAt = (string)row["createdAt"]; }
                return new CreateCallbackData { objectId = (string)row["objectId"], createdAt = (string)row["createdAt"] };
            });
        }

        public void Update(string tablename, string objectId, IBmobWritable data, BmobCallback<UpdateCallbackData> callback)
        {
            Answer(callback, () =>
            {
                var row = Store.Update(tablename, objectId, BmobOutput.Of(data));
                if (data is BmobTable t) t.updatedAt = (string)row["updatedAt"];
                return new UpdateCallbackData { updatedAt = (string)row["updatedAt"] };
            });
        }

        static T Read<T>(Dictionary<string, object> row) where T : IBmobReadable, new()
        {
            var t = new T();
            t.readFields(new BmobInput(row));
            return t;
        }

        void Answer<R>(BmobCallback<R> callback, Func<R> call)
        {
            R result = default(R);
            BmobException error = null;
            try { result = call(); }
            catch (BmobException e) { error = e; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            { error = new BmobException(e.Message, e); }
            if (callback == null) return;
            if (isActiveAndEnabled) StartCoroutine(Later(() => callback(result, error)));
            else callback(result, error);
        }

        static IEnumerator Later(Action a)
        {
            yield return null;
            a();
        }
    }
}
