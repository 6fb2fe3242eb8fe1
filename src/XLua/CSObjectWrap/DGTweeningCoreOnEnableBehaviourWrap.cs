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
    public class DGTweeningCoreOnEnableBehaviourWrap 
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DG.Tweening.Core.OnEnableBehaviour);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, -4, "None", DG.Tweening.Core.OnEnableBehaviour.None);
		    
			Utils.RegisterObject(L, translator, -4, "Play", DG.Tweening.Core.OnEnableBehaviour.Play);
		    
			Utils.RegisterObject(L, translator, -4, "Restart", DG.Tweening.Core.OnEnableBehaviour.Restart);
		    
			Utils.RegisterObject(L, translator, -4, "RestartFromSpawnPoint", DG.Tweening.Core.OnEnableBehaviour.RestartFromSpawnPoint);
		    
			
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
				translator.PushDGTweeningCoreOnEnableBehaviour(L, (DG.Tweening.Core.OnEnableBehaviour)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushDGTweeningCoreOnEnableBehaviour(L, DG.Tweening.Core.OnEnableBehaviour.None);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Play"))
				{
					translator.PushDGTweeningCoreOnEnableBehaviour(L, DG.Tweening.Core.OnEnableBehaviour.Play);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Restart"))
				{
					translator.PushDGTweeningCoreOnEnableBehaviour(L, DG.Tweening.Core.OnEnableBehaviour.Restart);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "RestartFromSpawnPoint"))
				{
					translator.PushDGTweeningCoreOnEnableBehaviour(L, DG.Tweening.Core.OnEnableBehaviour.RestartFromSpawnPoint);
				}
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for DG.Tweening.Core.OnEnableBehaviour!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DG.Tweening.Core.OnEnableBehaviour! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
