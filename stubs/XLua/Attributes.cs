// Stand-in for the xLua plug-in: the attributes that mark code for xLua's generator. They carry no behaviour.
using System;

namespace XLua
{
    public enum GenFlag { No = 0, GCOptimize = 1 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public GenFlag Flag { get; }
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { Flag = flag; }
    }

    [AttributeUsage(AttributeTargets.All)] public class CSharpCallLuaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class HotfixAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class ReflectionUseAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class BlackListAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class GCOptimizeAttribute : Attribute { }

    // Marks a method that native code calls back (the wrap files' Lua entry points).
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public Type DelegateType { get; }
        public MonoPInvokeCallbackAttribute(Type type) { DelegateType = type; }
    }
}
