// Stand-in for the xLua plug-in: the attributes that mark code for xLua's generator. They carry no behaviour.
using System;

namespace XLua
{
    public enum GenFlag { No = 0 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag) { }
    }

    // Marks a method that native code calls back (the wrap files' Lua entry points).
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
