// Stand-in for the Bmob Unity SDK: cn.bmob.response (callback results) and cn.bmob.exception (BmobException).
using System;
using System.Collections.Generic;

namespace cn.bmob.response
{
    public class QueryCallbackData<T>
    {
        public List<T> results { get; set; } = new List<T>();
    }
    public class CreateCallbackData
    {
        public string objectId { get; set; }
        public string createdAt { get; set; }
    }
    public class UpdateCallbackData { public string updatedAt { get; set; } }
}

namespace cn.bmob.exception
{
    public class BmobException : Exception
    {
        public BmobException(string message) : base(message) { }
        public BmobException(string message, Exception inner) : base(message, inner) { }
    }
}
