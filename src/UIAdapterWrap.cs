using System;
using UnityEngine;
using LuaInterface;

public class UIAdapterWrap {
	/// <summary>
	/// Cached type object that GetClassType hands back to Lua, so each call avoids a fresh typeof
	/// lookup.
	/// </summary>
	private static Type classType = typeof(UIAdapter);

	public UIAdapterWrap() {}

	public static void Register(IntPtr L) {
		// Methods callable on the UIAdapter table from Lua; New is listed only so that calling it
		// gives a clear error.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", _CreateUIAdapter),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter; a null setter (DEFAULT_ASPECT_RATIO,
		// ScaleAdapter) makes that member read-only from Lua.
		LuaField[] fields = new LuaField[] {
			new LuaField("DEFAULT_ASPECT_RATIO", get_DEFAULT_ASPECT_RATIO, null),
			new LuaField("Method", get_Method, set_Method),
			new LuaField("AdaptNow", get_AdaptNow, set_AdaptNow),
			new LuaField("Elements", get_Elements, set_Elements),
			new LuaField("AdaptValue", get_AdaptValue, set_AdaptValue),
			new LuaField("ScaleAdapter", get_ScaleAdapter, null),
		};

		// Registers the tables under the global name UIAdapter and names MonoBehaviour as the base
		// type.
		LuaScriptMgr.RegisterLib(L, "UIAdapter", typeof(UIAdapter), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIAdapter(IntPtr L) {
		// Lua scripts cannot construct this component this way, so any call to UIAdapter.New
		// raises a Lua error.
		LuaDLL.luaL_error(L, "UIAdapter class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFAULT_ASPECT_RATIO(IntPtr L) {
		// Static value, so no instance is read from the stack.
		LuaScriptMgr.Push(L, UIAdapter.DEFAULT_ASPECT_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Method(IntPtr L) {
		// Stack slot 1 is the object being indexed; GetLuaObject yields null when it is nil or not
		// a wrapped C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			// A Lua table in slot 1 means the script indexed a plain table, so the message reports
			// an unknown member rather than a nil value.
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Method");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Method on a nil value");
			}
		}
		// Pushed as a Lua number through an int cast.
		LuaScriptMgr.Push(L, (int)v.Method);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AdaptNow(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdaptNow");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdaptNow on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.AdaptNow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Elements(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Elements");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Elements on a nil value");
			}
		}
		// PushObject passes the list as a C# object reference, so Lua code that changes it works
		// on the component's own list.
		LuaScriptMgr.PushObject(L, v.Elements);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AdaptValue(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdaptValue");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdaptValue on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.AdaptValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScaleAdapter(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ScaleAdapter");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ScaleAdapter on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.ScaleAdapter);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Method(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Method");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Method on a nil value");
			}
		}
		// Slot 3 holds the assigned value; GetNumber gives a double and the int cast truncates
		// toward zero, so assigning 2.7 stores 2 and -1.5 stores -1.
		v.Method = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AdaptNow(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdaptNow");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdaptNow on a nil value");
			}
		}
		v.AdaptNow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Elements(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Elements");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Elements on a nil value");
			}
		}
		// GetNetObject is asked for a List<Transform>, so the value must be that list type.
		v.Elements = (System.Collections.Generic.List<Transform>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Transform>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AdaptValue(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIAdapter v = (UIAdapter)o;
		if (v == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name AdaptValue");
			} else {
				LuaDLL.luaL_error(L, "attempt to index AdaptValue on a nil value");
			}
		}
		// The assigned value is read as a Vector2.
		v.AdaptValue = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		// The __eq metamethod must receive exactly two operands.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast turns anything that is not a UnityEngine.Object into null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded equality treats a destroyed object as null, so a destroyed adapter
		// compares equal to a non-Unity operand, and two non-Unity operands compare equal because
		// both became null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
