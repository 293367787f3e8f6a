/*
 * Exposes the LuaResource MonoBehaviour to Lua through the LuaInterface bridge. Register builds a
 * table of callable methods and a table of fields with getter and setter callbacks, then passes
 * both to LuaScriptMgr.RegisterLib under the Lua name "LuaResource", with MonoBehaviour as the
 * base type. Each callback reads its arguments from the Lua stack by index, forwards them to the
 * matching LuaResource member, pushes any results and returns the number of values pushed.
 * Instance members expect the LuaResource itself at stack index 1, so Lua calls them with colon
 * syntax. The cached classType is the only state kept here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class LuaResourceWrap
{
	public LuaResourceWrap()
	{
	}

	/// <summary>
	/// Read once at class load and pushed unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(LuaResource);

	/// <summary>
	/// Must run on a Lua state before any script refers to LuaResource, since the library table is
	/// created only here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each string is the name Lua scripts use, so renaming an entry breaks every script that
		// calls it even if the C# method keeps its name; "New" is wired to a callback that always
		// raises an error, and "__eq" becomes the equality metamethod.
		LuaMethod[] regs =
		{
			new LuaMethod("ClearLocalFile", ClearLocalFile),
			new LuaMethod("CheckVersion", CheckVersion),
			new LuaMethod("ReadVerion", ReadVerion),
			new LuaMethod("DownloadVersionConfig", DownloadVersionConfig),
			new LuaMethod("StartReadLuaConfig", StartReadLuaConfig),
			new LuaMethod("Encrypt", Encrypt),
			new LuaMethod("Decrypt", Decrypt),
			new LuaMethod("ComputeMD5Str", ComputeMD5Str),
			new LuaMethod("StartDownloadLua", StartDownloadLua),
			new LuaMethod("GetDownloadLuaSize", GetDownloadLuaSize),
			new LuaMethod("GetDownLuaConfigState", GetDownLuaConfigState),
			new LuaMethod("RestartReadConfig", RestartReadConfig),
			new LuaMethod("DownloadLuaConfig", DownloadLuaConfig),
			new LuaMethod("HandleError", HandleError),
			new LuaMethod("DownloadFileBytes", DownloadFileBytes),
			new LuaMethod("SaveLocalFile", SaveLocalFile),
			new LuaMethod("New", _CreateLuaResource),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// PlatformString and EncryptKey map to static members of LuaResource, while the other four
		// read and write a specific instance.
		LuaField[] fields =
		{
			new LuaField("PlatformString", get_PlatformString, set_PlatformString),
			new LuaField("hasLoginWin", get_hasLoginWin, set_hasLoginWin),
			new LuaField("showLuaPrint", get_showLuaPrint, set_showLuaPrint),
			new LuaField("showNetPrint", get_showNetPrint, set_showNetPrint),
			new LuaField("isLocal", get_isLocal, set_isLocal),
			new LuaField("EncryptKey", get_EncryptKey, set_EncryptKey),
		};

		LuaScriptMgr.RegisterLib(L, "LuaResource", typeof(LuaResource), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaResource(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return to this code, so a Lua script cannot
		// create a LuaResource through New.
		LuaDLL.luaL_error(L, "LuaResource class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlatformString(IntPtr L)
	{
		LuaScriptMgr.Push(L, LuaResource.PlatformString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasLoginWin(IntPtr L)
	{
		// For a field getter, stack index 1 holds the value being indexed; GetLuaObject yields
		// null when that value is not a wrapped LuaResource.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		// A null object gets one of two messages: a plain Lua table means the member was looked up
		// on something that is not a LuaResource, while any other type, such as nil, means the
		// script indexed a missing object.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name hasLoginWin");
			else
				LuaDLL.luaL_error(L, "attempt to index hasLoginWin on a nil value");
		}

		// Reached only with a non-null obj, because both luaL_error branches above leave the
		// function.
		LuaScriptMgr.Push(L, obj.hasLoginWin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showLuaPrint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name showLuaPrint");
			else
				LuaDLL.luaL_error(L, "attempt to index showLuaPrint on a nil value");
		}

		LuaScriptMgr.Push(L, obj.showLuaPrint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showNetPrint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name showNetPrint");
			else
				LuaDLL.luaL_error(L, "attempt to index showNetPrint on a nil value");
		}

		LuaScriptMgr.Push(L, obj.showNetPrint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isLocal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name isLocal");
			else
				LuaDLL.luaL_error(L, "attempt to index isLocal on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isLocal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EncryptKey(IntPtr L)
	{
		LuaScriptMgr.Push(L, LuaResource.EncryptKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlatformString(IntPtr L)
	{
		// Field setters receive the object at index 1, the key at index 2 and the new value at
		// index 3; for this static field index 1 is ignored.
		LuaResource.PlatformString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasLoginWin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name hasLoginWin");
			else
				LuaDLL.luaL_error(L, "attempt to index hasLoginWin on a nil value");
		}

		// GetBoolean reads the new value from index 3, after the null check on index 1 has passed.
		obj.hasLoginWin = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showLuaPrint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name showLuaPrint");
			else
				LuaDLL.luaL_error(L, "attempt to index showLuaPrint on a nil value");
		}

		obj.showLuaPrint = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showNetPrint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name showNetPrint");
			else
				LuaDLL.luaL_error(L, "attempt to index showNetPrint on a nil value");
		}

		obj.showNetPrint = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isLocal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaResource obj = (LuaResource)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			   LuaDLL.luaL_error(L, "unknown member name isLocal");
			else
				LuaDLL.luaL_error(L, "attempt to index isLocal on a nil value");
		}

		obj.isLocal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EncryptKey(IntPtr L)
	{
		// Replaces the static key seen by every LuaResource and by the static Encrypt and Decrypt
		// calls below.
		LuaResource.EncryptKey = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearLocalFile(IntPtr L)
	{
		// Counts the self argument, so Lua must call this as obj:ClearLocalFile() with no further
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Gets the LuaResource from index 1; the type name passed in is what the lookup uses when
		// it reports a wrong self.
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		obj.ClearLocalFile();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		obj.CheckVersion();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadVerion(IntPtr L)
	{
		// Four stack slots: self, a Lua string, then two values standing in for the C# ref
		// parameters.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The two ref inputs are read as .NET objects cast to string instead of through
		// GetLuaString.
		string arg1 = (string)LuaScriptMgr.GetNetObject(L, 3, typeof(string));
		string arg2 = (string)LuaScriptMgr.GetNetObject(L, 4, typeof(string));
		obj.ReadVerion(arg0, ref arg1, ref arg2);
		// Lua has no ref parameters, so the updated values come back as two return values; a
		// script writes local a, b = res:ReadVerion(s, a, b) to see the changes.
		LuaScriptMgr.Push(L, arg1);
		LuaScriptMgr.Push(L, arg2);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadVersionConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		// The IEnumerator is pushed to Lua as an object; nothing in this callback steps through
		// it.
		System.Collections.IEnumerator o = obj.DownloadVersionConfig();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartReadLuaConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		obj.StartReadLuaConfig();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Encrypt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A static method with no self, so its only argument sits at index 1 and Lua must call
		// LuaResource.Encrypt(s) with a dot, not a colon.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = LuaResource.Encrypt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decrypt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Same layout as Encrypt: one string at index 1 and one string result, using the static
		// key.
		string o = LuaResource.Decrypt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ComputeMD5Str(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Static like Encrypt; the string from index 1 is passed to LuaResource.ComputeMD5Str, and
		// its string result is pushed back.
		string o = LuaResource.ComputeMD5Str(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartDownloadLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		obj.StartDownloadLua();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDownloadLuaSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		// The long result is pushed through the long overload of Push, as a Lua number.
		long o = obj.GetDownloadLuaSize();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDownLuaConfigState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		// Returns the int from GetDownLuaConfigState to Lua; this wrapper does not interpret it.
		int o = obj.GetDownLuaConfigState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestartReadConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		obj.RestartReadConfig();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadLuaConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		System.Collections.IEnumerator o = obj.DownloadLuaConfig();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleError(IntPtr L)
	{
		// Two slots: self and a string that is passed on to HandleError.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.HandleError(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadFileBytes(IntPtr L)
	{
		// Three slots: self followed by two strings, forwarded in order as the two arguments of
		// DownloadFileBytes.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Collections.IEnumerator o = obj.DownloadFileBytes(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveLocalFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaResource obj = (LuaResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaResource");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The Lua array at index 3 is converted element by element into a new byte[] before it is
		// saved.
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		obj.SaveLocalFile(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal to null
		// and to a value that is not a UnityEngine.Object.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
