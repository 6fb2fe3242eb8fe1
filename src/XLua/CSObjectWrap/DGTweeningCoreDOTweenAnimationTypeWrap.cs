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
    public class DGTweeningCoreDOTweenAnimationTypeWrap 
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DG.Tweening.Core.DOTweenAnimationType);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, null, 23, 0, 0);
			Utils.RegisterObject(L, translator, -4, "None", DG.Tweening.Core.DOTweenAnimationType.None);
		    
			Utils.RegisterObject(L, translator, -4, "Move", DG.Tweening.Core.DOTweenAnimationType.Move);
		    
			Utils.RegisterObject(L, translator, -4, "LocalMove", DG.Tweening.Core.DOTweenAnimationType.LocalMove);
		    
			Utils.RegisterObject(L, translator, -4, "Rotate", DG.Tweening.Core.DOTweenAnimationType.Rotate);
		    
			Utils.RegisterObject(L, translator, -4, "LocalRotate", DG.Tweening.Core.DOTweenAnimationType.LocalRotate);
		    
			Utils.RegisterObject(L, translator, -4, "Scale", DG.Tweening.Core.DOTweenAnimationType.Scale);
		    
			Utils.RegisterObject(L, translator, -4, "Color", DG.Tweening.Core.DOTweenAnimationType.Color);
		    
			Utils.RegisterObject(L, translator, -4, "Fade", DG.Tweening.Core.DOTweenAnimationType.Fade);
		    
			Utils.RegisterObject(L, translator, -4, "Text", DG.Tweening.Core.DOTweenAnimationType.Text);
		    
			Utils.RegisterObject(L, translator, -4, "PunchPosition", DG.Tweening.Core.DOTweenAnimationType.PunchPosition);
		    
			Utils.RegisterObject(L, translator, -4, "PunchRotation", DG.Tweening.Core.DOTweenAnimationType.PunchRotation);
		    
			Utils.RegisterObject(L, translator, -4, "PunchScale", DG.Tweening.Core.DOTweenAnimationType.PunchScale);
		    
			Utils.RegisterObject(L, translator, -4, "ShakePosition", DG.Tweening.Core.DOTweenAnimationType.ShakePosition);
		    
			Utils.RegisterObject(L, translator, -4, "ShakeRotation", DG.Tweening.Core.DOTweenAnimationType.ShakeRotation);
		    
			Utils.RegisterObject(L, translator, -4, "ShakeScale", DG.Tweening.Core.DOTweenAnimationType.ShakeScale);
		    
			Utils.RegisterObject(L, translator, -4, "CameraAspect", DG.Tweening.Core.DOTweenAnimationType.CameraAspect);
		    
			Utils.RegisterObject(L, translator, -4, "CameraBackgroundColor", DG.Tweening.Core.DOTweenAnimationType.CameraBackgroundColor);
		    
			Utils.RegisterObject(L, translator, -4, "CameraFieldOfView", DG.Tweening.Core.DOTweenAnimationType.CameraFieldOfView);
		    
			Utils.RegisterObject(L, translator, -4, "CameraOrthoSize", DG.Tweening.Core.DOTweenAnimationType.CameraOrthoSize);
		    
			Utils.RegisterObject(L, translator, -4, "CameraPixelRect", DG.Tweening.Core.DOTweenAnimationType.CameraPixelRect);
		    
			Utils.RegisterObject(L, translator, -4, "CameraRect", DG.Tweening.Core.DOTweenAnimationType.CameraRect);
		    
			Utils.RegisterObject(L, translator, -4, "UIWidthHeight", DG.Tweening.Core.DOTweenAnimationType.UIWidthHeight);
		    
			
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
				translator.PushDGTweeningCoreDOTweenAnimationType(L, (DG.Tweening.Core.DOTweenAnimationType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.None);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Move"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.Move);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "LocalMove"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.LocalMove);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Rotate"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.Rotate);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "LocalRotate"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.LocalRotate);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Scale"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.Scale);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Color"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.Color);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Fade"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.Fade);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Text"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.Text);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "PunchPosition"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.PunchPosition);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "PunchRotation"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.PunchRotation);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "PunchScale"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.PunchScale);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ShakePosition"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.ShakePosition);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ShakeRotation"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.ShakeRotation);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ShakeScale"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.ShakeScale);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraAspect"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.CameraAspect);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraBackgroundColor"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.CameraBackgroundColor);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraFieldOfView"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.CameraFieldOfView);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraOrthoSize"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.CameraOrthoSize);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraPixelRect"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.CameraPixelRect);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraRect"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.CameraRect);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "UIWidthHeight"))
				{
					translator.PushDGTweeningCoreDOTweenAnimationType(L, DG.Tweening.Core.DOTweenAnimationType.UIWidthHeight);
				}
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for DG.Tweening.Core.DOTweenAnimationType!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DG.Tweening.Core.DOTweenAnimationType! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
