/*
 * Exposes a static field and method and an instance property and method to Lua, and each method
 * logs its value.
 */
using System;
using UnityEngine;
using XLua;
namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public class BaseClass
    {
        public static int BSF = 1;
        public static void BSFunc()
        {
            UnityEngine.Debug.Log("Derived Static Func, BSF = " + BSF);
        }

        public int BMF { set; get; }
        public void BMFunc()
        {
            UnityEngine.Debug.Log("Derived Member Func, BMF = " + BMF);
        }
    }
}
