#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class DGTweeningCoreOnDisableBehaviourWrap 
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DG.Tweening.Core.OnDisableBehaviour);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, null, 7, 0, 0);
			Utils.RegisterObject(L, translator, -4, "None", DG.Tweening.Core.OnDisableBehaviour.None);
		    
			Utils.RegisterObject(L, translator, -4, "Pause", DG.Tweening.Core.OnDisableBehaviour.Pause);
		    
			Utils.RegisterObject(L, translator, -4, "Rewind", DG.Tweening.Core.OnDisableBehaviour.Rewind);
		    
			Utils.RegisterObject(L, translator, -4, "Kill", DG.Tweening.Core.OnDisableBehaviour.Kill);
		    
			Utils.RegisterObject(L, translator, -4, "KillAndComplete", DG.Tweening.Core.OnDisableBehaviour.KillAndComplete);
		    
			Utils.RegisterObject(L, translator, -4, "DestroyGameObject", DG.Tweening.Core.OnDisableBehaviour.DestroyGameObject);
		    
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
			
			
            Utils.EndClassRegister(type, L, translator);
        }
		
		
        
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushDGTweeningCoreOnDisableBehaviour(L, (DG.Tweening.Core.OnDisableBehaviour)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushDGTweeningCoreOnDisableBehaviour(L, DG.Tweening.Core.OnDisableBehaviour.None);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Pause"))
				{
					translator.PushDGTweeningCoreOnDisableBehaviour(L, DG.Tweening.Core.OnDisableBehaviour.Pause);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Rewind"))
				{
					translator.PushDGTweeningCoreOnDisableBehaviour(L, DG.Tweening.Core.OnDisableBehaviour.Rewind);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Kill"))
				{
					translator.PushDGTweeningCoreOnDisableBehaviour(L, DG.Tweening.Core.OnDisableBehaviour.Kill);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "KillAndComplete"))
				{
					translator.PushDGTweeningCoreOnDisableBehaviour(L, DG.Tweening.Core.OnDisableBehaviour.KillAndComplete);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "DestroyGameObject"))
				{
					translator.PushDGTweeningCoreOnDisableBehaviour(L, DG.Tweening.Core.OnDisableBehaviour.DestroyGameObject);
				}
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for DG.Tweening.Core.OnDisableBehaviour!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DG.Tweening.Core.OnDisableBehaviour! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
