// Stand-in for the Bmob Unity SDK: cn.bmob.response (callback results) and cn.bmob.exception (BmobException).
using System;
using System.Collections.Generic;
using cn.bmob.io;

namespace cn.bmob.response
{
    public class QueryCallbackData<T>
    {
        public List<T> results { get; set; } = new List<T>();
        /// <summary>How many rows match the conditions, before Skip and Limit.</summary>
        public int count { get; set; }
    }
    public class CreateCallbackData
    {
        public string objectId { get; set; }
        public string createdAt { get; set; }
    }
    public class UpdateCallbackData { public string updatedAt { get; set; } }
    public class DeleteCallbackData { public string msg { get; set; } }
    public class EmptyCallbackData { public string msg { get; set; } }
    /// <summary>The uploaded file (filename, url, group).</summary>
    public class UploadCallbackData : BmobFile
    {
        public BmobFile file { get { return new BmobFile { filename = filename, url = url, group = group }; } }
    }
}

namespace cn.bmob.exception
{
    public class BmobException : Exception
    {
        public BmobException(string message) : base(message) { }
        public BmobException(string message, Exception inner) : base(message, inner) { }
    }
}
