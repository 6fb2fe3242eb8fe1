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
    public class DGTweeningCoreTargetTypeWrap 
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DG.Tweening.Core.TargetType);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, null, 17, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Unset", DG.Tweening.Core.TargetType.Unset);
		    
			Utils.RegisterObject(L, translator, -4, "Camera", DG.Tweening.Core.TargetType.Camera);
		    
			Utils.RegisterObject(L, translator, -4, "CanvasGroup", DG.Tweening.Core.TargetType.CanvasGroup);
		    
			Utils.RegisterObject(L, translator, -4, "Image", DG.Tweening.Core.TargetType.Image);
		    
			Utils.RegisterObject(L, translator, -4, "Light", DG.Tweening.Core.TargetType.Light);
		    
			Utils.RegisterObject(L, translator, -4, "RectTransform", DG.Tweening.Core.TargetType.RectTransform);
		    
			Utils.RegisterObject(L, translator, -4, "Renderer", DG.Tweening.Core.TargetType.Renderer);
		    
			Utils.RegisterObject(L, translator, -4, "SpriteRenderer", DG.Tweening.Core.TargetType.SpriteRenderer);
		    
			Utils.RegisterObject(L, translator, -4, "Rigidbody", DG.Tweening.Core.TargetType.Rigidbody);
		    
			Utils.RegisterObject(L, translator, -4, "Rigidbody2D", DG.Tweening.Core.TargetType.Rigidbody2D);
		    
			Utils.RegisterObject(L, translator, -4, "Text", DG.Tweening.Core.TargetType.Text);
		    
			Utils.RegisterObject(L, translator, -4, "Transform", DG.Tweening.Core.TargetType.Transform);
		    
			Utils.RegisterObject(L, translator, -4, "tk2dBaseSprite", DG.Tweening.Core.TargetType.tk2dBaseSprite);
		    
			Utils.RegisterObject(L, translator, -4, "tk2dTextMesh", DG.Tweening.Core.TargetType.tk2dTextMesh);
		    
			Utils.RegisterObject(L, translator, -4, "TextMeshPro", DG.Tweening.Core.TargetType.TextMeshPro);
		    
			Utils.RegisterObject(L, translator, -4, "TextMeshProUGUI", DG.Tweening.Core.TargetType.TextMeshProUGUI);
		    
			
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
				translator.PushDGTweeningCoreTargetType(L, (DG.Tweening.Core.TargetType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "Unset"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Unset);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Camera"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Camera);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CanvasGroup"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.CanvasGroup);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Image"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Image);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Light"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Light);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "RectTransform"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.RectTransform);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Renderer"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Renderer);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "SpriteRenderer"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.SpriteRenderer);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Rigidbody"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Rigidbody);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Rigidbody2D"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Rigidbody2D);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Text"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Text);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Transform"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.Transform);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "tk2dBaseSprite"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.tk2dBaseSprite);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "tk2dTextMesh"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.tk2dTextMesh);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TextMeshPro"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.TextMeshPro);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "TextMeshProUGUI"))
				{
					translator.PushDGTweeningCoreTargetType(L, DG.Tweening.Core.TargetType.TextMeshProUGUI);
				}
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for DG.Tweening.Core.TargetType!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DG.Tweening.Core.TargetType! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
