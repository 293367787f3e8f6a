/*
 * Makes UnityEngine.ResourceRequest visible to Lua as a subclass of AsyncOperation, with New,
 * GetClassType and an asset field that can only be read, because its setter slot is null.
 */
using System;
using LuaInterface;

public class ResourceRequestWrap
{
	static Type classType = typeof(UnityEngine.ResourceRequest);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateResourceRequest),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("asset", get_asset, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.ResourceRequest", typeof(UnityEngine.ResourceRequest), regs, fields, typeof(UnityEngine.AsyncOperation));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateResourceRequest(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the form with no arguments is accepted, and any argument raises a Lua error.
		if (count == 0)
		{
			UnityEngine.ResourceRequest obj = new UnityEngine.ResourceRequest();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ResourceRequest.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_asset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ResourceRequest obj = (UnityEngine.ResourceRequest)o;

		// A null object becomes a Lua error: a table in slot 1 means the member name was unknown,
		// and anything else means asset was read on nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name asset");
			else
				LuaDLL.luaL_error(L, "attempt to index asset on a nil value");
		}

		LuaScriptMgr.Push(L, obj.asset);
		return 1;
	}
}
