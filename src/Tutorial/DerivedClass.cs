using XLua;
namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public class DerivedClass : BaseClass
    {
        /// <summary>
        /// Read by the GetSomeData extension.
        /// </summary>
        public int DMF { set; get; }

        public void GenericMethod<T>()
        {
            UnityEngine.Debug.Log("GenericMethod<" + typeof(T) + ">");
        }
    }
}
