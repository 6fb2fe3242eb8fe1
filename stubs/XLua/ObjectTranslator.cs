// Stand-in for the xLua plug-in: ObjectTranslator and its pool, and Utils' registration calls, as the generated wrap files call them. No Lua state exists in this build, so they report that.
using System;
using XLua.LuaDLL;

namespace XLua
{
    public partial class ObjectTranslator
    {
        internal static NotSupportedException NoLua() { return new NotSupportedException("xLua stand-in: no Lua state in this build."); }
    }

    /// <summary>
    /// Every call here throws NotSupportedException; in xLua, Find returns the translator bound to
    /// the Lua state L, and these Utils calls register a type's members with Lua.
    /// </summary>
    public class ObjectTranslatorPool
    {
        static readonly ObjectTranslatorPool instance = new ObjectTranslatorPool();
        public static ObjectTranslatorPool Instance { get { return instance; } }

        public ObjectTranslator Find(IntPtr L) { throw ObjectTranslator.NoLua(); }
    }

    public static class Utils
    {
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id) { throw ObjectTranslator.NoLua(); }
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer) { throw ObjectTranslator.NoLua(); }
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count) { throw ObjectTranslator.NoLua(); }
        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator) { throw ObjectTranslator.NoLua(); }
        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj) { throw ObjectTranslator.NoLua(); }
        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func) { throw ObjectTranslator.NoLua(); }
    }
}
