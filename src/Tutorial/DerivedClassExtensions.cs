/*
 * Adds Lua-visible extension methods that log and return a DerivedClass or BaseClass property,
 * plus a wrapper that calls GenericMethod with string.
 */
using UnityEngine;
using XLua;
namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public static class DerivedClassExtensions
    {
        public static int GetSomeData(this DerivedClass obj)
        {
            UnityEngine.Debug.Log("GetSomeData ret = " + obj.DMF);
            return obj.DMF;
        }

        public static int GetSomeBaseData(this BaseClass obj)
        {
            UnityEngine.Debug.Log("GetSomeBaseData ret = " + obj.BMF);
            return obj.BMF;
        }

        public static void GenericMethodOfString(this DerivedClass obj)
        {
            // Fixes the type argument as string, so this entry point takes no type argument.
            obj.GenericMethod<string>();
        }
    }
}
