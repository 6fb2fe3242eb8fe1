// Stand-in for the xLua plug-in: the Lua native API (XLua.LuaDLL.Lua) that the generated wrap files call. No Lua runtime is part of this build, so every call reports that.
using System;

namespace XLua
{
    // Lua's value types, numbered as in the Lua C API.
    public enum LuaTypes
    {
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        static NotSupportedException NoLua() { return new NotSupportedException("xLua stand-in: no Lua runtime in this build."); }

        public static LuaTypes lua_type(IntPtr L, int index) { throw NoLua(); }
        public static int xlua_tointeger(IntPtr L, int index) { throw NoLua(); }
        public static bool xlua_is_eq_str(IntPtr L, int index, string str) { throw NoLua(); }
        public static int luaL_error(IntPtr L, string message) { throw NoLua(); }
    }
}
