/*
 * Logs which overload ran. TestFunc and TestFunc2 each pair public overloads with a private double
 * overload, and TestFunc3 has only an int version.
 */
using UnityEngine;
using XLua;
namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public class PrivateOverrideClass
    {
        public void TestFunc(int i)
        {
            UnityEngine.Debug.Log("TestFunc(int i), i = " + i);
        }

        public void TestFunc(string i)
        {
            UnityEngine.Debug.Log("TestFunc(string i), i = " + i);
        }
        /// <summary>
        /// Outside this class only the public int and string overloads resolve, and double converts
        /// implicitly to neither, so a double argument does not compile there.
        /// </summary>
        private void TestFunc(double i)
        {
            UnityEngine.Debug.Log("TestFunc(double i), i = " + i);
        }

        public void TestFunc3(int i)
        {
            UnityEngine.Debug.Log("TestFunc(int i), i = " + i);
        }

        public void TestFunc2(string i)
        {
            UnityEngine.Debug.Log("TestFunc(string i), i = " + i);
        }
        private void TestFunc2(double i)
        {
            UnityEngine.Debug.Log("TestFunc(double i), i = " + i);
        }
    }
}
