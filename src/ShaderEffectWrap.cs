/// <summary>
/// Binds ShaderEffect to Lua. Register builds a table of methods and a table of getter/setter pairs
/// and passes both to LuaScriptMgr.RegisterLib under the name "ShaderEffect", with MonoBehaviour as
/// its base type, so Register must run before scripts use that name. Each callback reads its
/// arguments from the Lua stack at L, works on the instance in slot 1, pushes any result and
/// returns how many values it pushed. All getters and setters share one null guard whose error text
/// depends on whether slot 1 holds a table or some other value. Scripts cannot create instances,
/// because New always raises an error.
/// </summary>
public class ShaderEffectWrap {
	public ShaderEffectWrap() {
	}
	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua gets the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(ShaderEffect);

	public static void Register(System.IntPtr L) {
		// "__eq" is registered as a metamethod, so Lua's == on two wrapped objects is routed to
		// Lua_Eq instead of raw reference comparison.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SetShader", new LuaInterface.LuaCSFunction(SetShader)),
			new LuaMethod("SetLuaFunc", new LuaInterface.LuaCSFunction(SetLuaFunc)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateShaderEffect)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// Each entry pairs a getter with a setter, so reading or assigning effect.shader,
		// effect.material, effect.enable or effect.luaFunc in Lua runs the matching static
		// callback below.
		LuaField[] fields = new LuaField[]{
			new LuaField("shader", new LuaInterface.LuaCSFunction(get_shader), new LuaInterface.LuaCSFunction(set_shader)),
			new LuaField("material", new LuaInterface.LuaCSFunction(get_material), new LuaInterface.LuaCSFunction(set_material)),
			new LuaField("enable", new LuaInterface.LuaCSFunction(get_enable), new LuaInterface.LuaCSFunction(set_enable)),
			new LuaField("luaFunc", new LuaInterface.LuaCSFunction(get_luaFunc), new LuaInterface.LuaCSFunction(set_luaFunc)),
		};

		// Passing MonoBehaviour as the base type lets members that are not listed here be resolved
		// through the base type's registration.
		LuaScriptMgr.RegisterLib(L, "ShaderEffect", typeof(ShaderEffect), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateShaderEffect(System.IntPtr L) {
		// luaL_error raises a Lua error and does not return normally, so the return below is never
		// reached and only satisfies the C# signature.
		LuaInterface.LuaDLL.luaL_error(L, "ShaderEffect class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		// The return value is the number of results left on the Lua stack, here the single pushed
		// Type.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_shader(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		// A null instance means slot 1 is not a live ShaderEffect. A plain Lua table there gets
		// "unknown member name", and anything else, such as nil, gets the nil-index message.
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name shader");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index shader on a nil value");
			}
		}

		// This dereference depends on luaL_error above not returning when obj is null.
		LuaScriptMgr.Push(L, obj.shader);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_material(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name material");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index material on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.material);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_enable(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name enable");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index enable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.enable);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_luaFunc(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name luaFunc");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index luaFunc on a nil value");
			}
		}

		// PushVarObject is the counterpart of the GetVarObject call in set_luaFunc, because
		// luaFunc holds an untyped value rather than a Unity object.
		LuaScriptMgr.PushVarObject(L, obj.luaFunc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_shader(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name shader");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index shader on a nil value");
			}
		}

		// Assignment in Lua arrives as (object, key, value), so the new value is in slot 3, and
		// slot 2 holds the member name.
		obj.shader = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Shader));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_material(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name material");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index material on a nil value");
			}
		}

		obj.material = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Material));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_enable(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name enable");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index enable on a nil value");
			}
		}

		// Same slot-3 rule as the other setters, with the value read as a boolean.
		obj.enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_luaFunc(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderEffect obj = (ShaderEffect)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name luaFunc");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index luaFunc on a nil value");
			}
		}

		obj.luaFunc = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetShader(System.IntPtr L) {
		// Two arguments means the instance plus the shader name, which matches the colon call
		// effect:SetShader(name).
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf resolves slot 1 as the instance, and the class name is passed along
		// for its error messages.
		ShaderEffect obj = (ShaderEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ShaderEffect");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetShader(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLuaFunc(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShaderEffect obj = (ShaderEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ShaderEffect");
		// GetVarObject accepts any Lua value, so the argument is passed to SetLuaFunc without a
		// type check here.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.SetLuaFunc(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object, so such values
		// enter the comparison as null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which compares object identity and treats
		// a destroyed object as equal to null.
		bool o = obj1 == obj2;
		// The boolean is pushed as the single result that Lua's == receives.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
