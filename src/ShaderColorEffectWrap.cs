/*
 * Exposes the ShaderColorEffect component to Lua, with one instance method, an __eq metamethod and
 * five fields that each have a getter and a setter. Every accessor follows the same pattern: it
 * resolves the object at stack slot 1 and, if none is found, raises a Lua error. The error reports
 * an unknown member when slot 1 is a table and a nil index otherwise; after that the accessor
 * reads or writes the member. Setters take the new value from slot 3. New always raises an error,
 * so scripts can use only instances they receive from elsewhere.
 */
using System;
using LuaInterface;

public class ShaderColorEffectWrap
{
	/// <summary>
	/// Cached once and pushed unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(ShaderColorEffect);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetShader", SetShader),
			new LuaMethod("New", _CreateShaderColorEffect),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a member name with its getter and setter callbacks.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("shader", get_shader, set_shader),
			new LuaField("_Hue", get__Hue, set__Hue),
			new LuaField("_Saturation", get__Saturation, set__Saturation),
			new LuaField("_Value", get__Value, set__Value),
			new LuaField("enable", get_enable, set_enable),
		};

		// UnityEngine.MonoBehaviour is registered as the base type of this class.
		LuaScriptMgr.RegisterLib(L, "ShaderColorEffect", typeof(ShaderColorEffect), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShaderColorEffect(IntPtr L)
	{
		// There is no script-side construction; calling ShaderColorEffect.New() always fails.
		LuaDLL.luaL_error(L, "ShaderColorEffect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shader(IntPtr L)
	{
		// Slot 1 holds the indexed value. A missing object leaves obj null, which the branch below
		// turns into a Lua error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means a Lua-side object without this member, so the message names
			// the member instead of reporting a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shader on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.shader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__Hue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _Hue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _Hue on a nil value");
			}
		}

		// The float value is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj._Hue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__Saturation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _Saturation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _Saturation on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._Saturation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _Value on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj._Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shader on a nil value");
			}
		}

		// The assigned value is read from slot 3, skipping slot 2, and is converted to a Shader
		// through GetUnityObject.
		obj.shader = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Shader));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__Hue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _Hue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _Hue on a nil value");
			}
		}

		// The Lua number, a double, is narrowed to float, so a value such as 0.1 is stored as the
		// nearest float.
		obj._Hue = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__Saturation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _Saturation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _Saturation on a nil value");
			}
		}

		obj._Saturation = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name _Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index _Value on a nil value");
			}
		}

		obj._Value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderColorEffect obj = (ShaderColorEffect)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enable on a nil value");
			}
		}

		// GetBoolean converts the slot 3 value to a bool before it is stored.
		obj.enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShader(IntPtr L)
	{
		// The count includes self, so the method-call form obj:SetShader(name) passes exactly two
		// values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Self is resolved as a Unity object from slot 1, and the shader name string is read from
		// slot 2.
		ShaderColorEffect obj = (ShaderColorEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ShaderColorEffect");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetShader(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are converted with as, so any non-Unity value becomes null. The comparison
		// then uses UnityEngine.Object's == operator, which also treats destroyed objects as equal
		// to null; for example, two non-Unity values compare as true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
