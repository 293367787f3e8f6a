/*
 * Exposes the PlotResource component to Lua scripts through LuaInterface. Register builds tables
 * that map Lua names to callbacks and passes them to LuaScriptMgr.RegisterLib under the global
 * name "PlotResource". Each callback reads its arguments from the Lua stack, calls the matching
 * PlotResource member, pushes any results, and returns how many values it pushed, following the
 * Lua C function convention. Property getters find the object at stack index 1 and setters find
 * the new value at index 3, matching the (table, key) and (table, key, value) arguments of Lua's
 * __index and __newindex. Instance methods take the receiver at index 1, so their argument counts
 * include it; static methods count only their own arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds no per-object state. Every callback is static and marked MonoPInvokeCallback, so it can be
/// handed to the native Lua side as a LuaCSFunction delegate.
/// </summary>
public class PlotResourceWrap
{
	/// <summary>
	/// Must run on a Lua state before any script there uses PlotResource, because the names below
	/// exist in that state only after RegisterLib returns.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name scripts call, so renaming a C# method leaves the
		// script API unchanged, while editing a string here changes it. "New" and "__eq" are the
		// constructor and equality hooks that Lua looks up by those exact names.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetInternetState", new LuaCSFunction(PlotResourceWrap.GetInternetState)),
			new LuaMethod("StartReadPlotConfig", new LuaCSFunction(PlotResourceWrap.StartReadPlotConfig)),
			new LuaMethod("GetFileMD5", new LuaCSFunction(PlotResourceWrap.GetFileMD5)),
			new LuaMethod("GetWWWFilePath", new LuaCSFunction(PlotResourceWrap.GetWWWFilePath)),
			new LuaMethod("GetServerWWWPath", new LuaCSFunction(PlotResourceWrap.GetServerWWWPath)),
			new LuaMethod("GetFilePath", new LuaCSFunction(PlotResourceWrap.GetFilePath)),
			new LuaMethod("IsLocalPath", new LuaCSFunction(PlotResourceWrap.IsLocalPath)),
			new LuaMethod("ComputeMD5", new LuaCSFunction(PlotResourceWrap.ComputeMD5)),
			new LuaMethod("DeleteLocalFile", new LuaCSFunction(PlotResourceWrap.DeleteLocalFile)),
			new LuaMethod("DownloadPlotConfig", new LuaCSFunction(PlotResourceWrap.DownloadPlotConfig)),
			new LuaMethod("DownloadManifest", new LuaCSFunction(PlotResourceWrap.DownloadManifest)),
			new LuaMethod("HandleError", new LuaCSFunction(PlotResourceWrap.HandleError)),
			new LuaMethod("StopDownloadPlot", new LuaCSFunction(PlotResourceWrap.StopDownloadPlot)),
			new LuaMethod("DownloadFileBytes", new LuaCSFunction(PlotResourceWrap.DownloadFileBytes)),
			new LuaMethod("ReadPlotConfig", new LuaCSFunction(PlotResourceWrap.ReadPlotConfig)),
			new LuaMethod("GetPlotSection", new LuaCSFunction(PlotResourceWrap.GetPlotSection)),
			new LuaMethod("StartDownLoad", new LuaCSFunction(PlotResourceWrap.StartDownLoad)),
			new LuaMethod("StartLoading", new LuaCSFunction(PlotResourceWrap.StartLoading)),
			new LuaMethod("DeleteLocalResource", new LuaCSFunction(PlotResourceWrap.DeleteLocalResource)),
			new LuaMethod("GetPlotLocalSize", new LuaCSFunction(PlotResourceWrap.GetPlotLocalSize)),
			new LuaMethod("GetPlotDownSize", new LuaCSFunction(PlotResourceWrap.GetPlotDownSize)),
			new LuaMethod("ReadLocalMd5", new LuaCSFunction(PlotResourceWrap.ReadLocalMd5)),
			new LuaMethod("SaveLocalMd5", new LuaCSFunction(PlotResourceWrap.SaveLocalMd5)),
			new LuaMethod("UpdateLocalMd5", new LuaCSFunction(PlotResourceWrap.UpdateLocalMd5)),
			new LuaMethod("SaveLocalFile", new LuaCSFunction(PlotResourceWrap.SaveLocalFile)),
			new LuaMethod("LoadTexture", new LuaCSFunction(PlotResourceWrap.LoadTexture)),
			new LuaMethod("LoadAudioClip", new LuaCSFunction(PlotResourceWrap.LoadAudioClip)),
			new LuaMethod("LoadResource", new LuaCSFunction(PlotResourceWrap.LoadResource)),
			new LuaMethod("Clear", new LuaCSFunction(PlotResourceWrap.Clear)),
			new LuaMethod("DownloadAdConfig", new LuaCSFunction(PlotResourceWrap.DownloadAdConfig)),
			new LuaMethod("ClearCacheAd", new LuaCSFunction(PlotResourceWrap.ClearCacheAd)),
			new LuaMethod("GetAdList", new LuaCSFunction(PlotResourceWrap.GetAdList)),
			new LuaMethod("LoadAllAd", new LuaCSFunction(PlotResourceWrap.LoadAllAd)),
			new LuaMethod("GetAdTexture", new LuaCSFunction(PlotResourceWrap.GetAdTexture)),
			new LuaMethod("GetAdTextureSize", new LuaCSFunction(PlotResourceWrap.GetAdTextureSize)),
			new LuaMethod("DownLoadAllAd", new LuaCSFunction(PlotResourceWrap.DownLoadAllAd)),
			new LuaMethod("New", new LuaCSFunction(PlotResourceWrap._CreatePlotResource)),
			new LuaMethod("GetClassType", new LuaCSFunction(PlotResourceWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(PlotResourceWrap.Lua_Eq))
		};
		// Every field is registered with both a getter and a setter, so each listed member is
		// writable from Lua. That includes the static ones (PlatformString, ServerPath,
		// streamBundlePath, Delimiter, wwwList), whose values are shared by every PlotResource.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PlatformString", new LuaCSFunction(PlotResourceWrap.get_PlatformString), new LuaCSFunction(PlotResourceWrap.set_PlatformString)),
			new LuaField("ServerPath", new LuaCSFunction(PlotResourceWrap.get_ServerPath), new LuaCSFunction(PlotResourceWrap.set_ServerPath)),
			new LuaField("streamBundlePath", new LuaCSFunction(PlotResourceWrap.get_streamBundlePath), new LuaCSFunction(PlotResourceWrap.set_streamBundlePath)),
			new LuaField("Delimiter", new LuaCSFunction(PlotResourceWrap.get_Delimiter), new LuaCSFunction(PlotResourceWrap.set_Delimiter)),
			new LuaField("isLocal", new LuaCSFunction(PlotResourceWrap.get_isLocal), new LuaCSFunction(PlotResourceWrap.set_isLocal)),
			new LuaField("plotConfig", new LuaCSFunction(PlotResourceWrap.get_plotConfig), new LuaCSFunction(PlotResourceWrap.set_plotConfig)),
			new LuaField("manifest", new LuaCSFunction(PlotResourceWrap.get_manifest), new LuaCSFunction(PlotResourceWrap.set_manifest)),
			new LuaField("wwwList", new LuaCSFunction(PlotResourceWrap.get_wwwList), new LuaCSFunction(PlotResourceWrap.set_wwwList)),
			new LuaField("bAdConfigDownload", new LuaCSFunction(PlotResourceWrap.get_bAdConfigDownload), new LuaCSFunction(PlotResourceWrap.set_bAdConfigDownload)),
			new LuaField("bDownloadAdFinish", new LuaCSFunction(PlotResourceWrap.get_bDownloadAdFinish), new LuaCSFunction(PlotResourceWrap.set_bDownloadAdFinish)),
			new LuaField("bLoadAdFinish", new LuaCSFunction(PlotResourceWrap.get_bLoadAdFinish), new LuaCSFunction(PlotResourceWrap.set_bLoadAdFinish)),
			new LuaField("bDownloadingAd", new LuaCSFunction(PlotResourceWrap.get_bDownloadingAd), new LuaCSFunction(PlotResourceWrap.set_bDownloadingAd)),
			new LuaField("AdState", new LuaCSFunction(PlotResourceWrap.get_AdState), new LuaCSFunction(PlotResourceWrap.set_AdState))
		};
		// The library name "PlotResource" is the global that scripts index. typeof(PlotResource)
		// ties these tables to the C# type, and MonoBehaviour is given as its base type.
		LuaScriptMgr.RegisterLib(L, "PlotResource", typeof(PlotResource), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to "New", so calling PlotResource.New() from Lua always ends in this error. Scripts
	/// can only use PlotResource objects that are pushed to them from C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatePlotResource(IntPtr L)
	{
		LuaDLL.luaL_error(L, "PlotResource class does not have a constructor function");
		// In the Lua C API, luaL_error raises the error and does not return, so this return only
		// satisfies the C# signature.
		return 0;
	}

	/// <summary>
	/// Pushes the cached System.Type, which lets scripts reach the C# type object for PlotResource.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlotResourceWrap.classType);
		return 1;
	}

	/// <summary>
	/// Static getters never read the stack, so obj.PlatformString and PlotResource.PlatformString
	/// yield the same shared value whatever object is indexed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlatformString(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlotResource.PlatformString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlotResource.ServerPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_streamBundlePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlotResource.streamBundlePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Delimiter(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlotResource.Delimiter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isLocal(IntPtr L)
	{
		// Index 1 holds whatever value was indexed. If no PlotResource is found there, the error
		// text tells a Lua table (the name is not a member) apart from any other value such as
		// nil. Because luaL_error does not return, the push below runs only when an object was
		// found.
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name isLocal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isLocal on a nil value");
			}
		}
		LuaScriptMgr.Push(L, plotResource.isLocal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_plotConfig(IntPtr L)
	{
		// Same receiver check as the other instance getters; the member name is repeated in both
		// messages so errors point at the field that was read.
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name plotConfig");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index plotConfig on a nil value");
			}
		}
		// The list is pushed with PushObject, as is the nested section type elsewhere. Booleans,
		// numbers, strings and Unity objects go through Push.
		LuaScriptMgr.PushObject(L, plotResource.plotConfig);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_manifest(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name manifest");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index manifest on a nil value");
			}
		}
		// manifest is a Unity AssetBundleManifest, so it is pushed with the Unity-object overload
		// of Push.
		LuaScriptMgr.Push(L, plotResource.manifest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_wwwList(IntPtr L)
	{
		// wwwList is static, so there is no receiver check. Reading it through any instance, or
		// through the class table, returns the one shared dictionary.
		LuaScriptMgr.PushObject(L, PlotResource.wwwList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bAdConfigDownload(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bAdConfigDownload");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bAdConfigDownload on a nil value");
			}
		}
		// The b-prefixed ad flags below each follow the same pattern: check the receiver, then
		// push the bool field.
		LuaScriptMgr.Push(L, plotResource.bAdConfigDownload);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bDownloadAdFinish(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bDownloadAdFinish");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bDownloadAdFinish on a nil value");
			}
		}
		LuaScriptMgr.Push(L, plotResource.bDownloadAdFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bLoadAdFinish(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bLoadAdFinish");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bLoadAdFinish on a nil value");
			}
		}
		LuaScriptMgr.Push(L, plotResource.bLoadAdFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bDownloadingAd(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bDownloadingAd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bDownloadingAd on a nil value");
			}
		}
		LuaScriptMgr.Push(L, plotResource.bDownloadingAd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AdState(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name AdState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AdState on a nil value");
			}
		}
		// AdState is an int field and is pushed as a Lua number.
		LuaScriptMgr.Push(L, plotResource.AdState);
		return 1;
	}

	/// <summary>
	/// Setters ignore the key at index 2 and take the assigned value from index 3, the third
	/// argument of a __newindex call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PlatformString(IntPtr L)
	{
		PlotResource.PlatformString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ServerPath(IntPtr L)
	{
		// Assigning ServerPath through any instance changes it for all instances, because the
		// field is static.
		PlotResource.ServerPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_streamBundlePath(IntPtr L)
	{
		PlotResource.streamBundlePath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Delimiter(IntPtr L)
	{
		// The Lua number is truncated to ushort and then reinterpreted as a UTF-16 char. For
		// example, 44 or 44.9 both become 44, which is ','. Scripts therefore assign the character
		// code, not a string.
		PlotResource.Delimiter = (char)((ushort)LuaScriptMgr.GetNumber(L, 3));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isLocal(IntPtr L)
	{
		// Instance setters repeat the getters' receiver check before writing. Nothing is assigned
		// when the error is raised.
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name isLocal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isLocal on a nil value");
			}
		}
		// The boolean comes from stack index 3, the assigned value.
		plotResource.isLocal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_plotConfig(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name plotConfig");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index plotConfig on a nil value");
			}
		}
		// GetNetObject is asked for a List of PlotResource.PlotSection, so the value assigned from
		// Lua must be usable as that list type.
		plotResource.plotConfig = (List<PlotResource.PlotSection>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<PlotResource.PlotSection>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_manifest(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name manifest");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index manifest on a nil value");
			}
		}
		// The value is fetched as a Unity object of type AssetBundleManifest before it is stored.
		plotResource.manifest = (UnityEngine.AssetBundleManifest)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.AssetBundleManifest));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wwwList(IntPtr L)
	{
		// Replaces the shared dictionary for every PlotResource, not just the indexed one, because
		// wwwList is static.
		PlotResource.wwwList = (Dictionary<string, UnityEngine.WWW>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string, UnityEngine.WWW>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bAdConfigDownload(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bAdConfigDownload");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bAdConfigDownload on a nil value");
			}
		}
		// Each ad-state setter below writes one bool field on the receiver taken from index 1.
		plotResource.bAdConfigDownload = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bDownloadAdFinish(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bDownloadAdFinish");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bDownloadAdFinish on a nil value");
			}
		}
		plotResource.bDownloadAdFinish = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bLoadAdFinish(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bLoadAdFinish");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bLoadAdFinish on a nil value");
			}
		}
		plotResource.bLoadAdFinish = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bDownloadingAd(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name bDownloadingAd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bDownloadingAd on a nil value");
			}
		}
		plotResource.bDownloadingAd = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AdState(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		PlotResource plotResource = (PlotResource)luaobject;
		bool flag = plotResource == null;
		if (flag)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
			if (flag2)
			{
				LuaDLL.luaL_error(L, "unknown member name AdState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AdState on a nil value");
			}
		}
		// The number is truncated toward zero when cast, so 2.7 stores 2 and -2.7 stores -2.
		plotResource.AdState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Static method. The expected argument count is zero, so scripts call it with a dot; a colon
	/// call would add the receiver as an extra argument. The int result is pushed as one return
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInternetState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int num = PlotResource.GetInternetState();
		LuaScriptMgr.Push(L, num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartReadPlotConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches the receiver from index 1 as a PlotResource. The count of 1
		// means the colon call passes no other arguments.
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		plotResource.StartReadPlotConfig();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFileMD5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// The path string is the second stack slot because the receiver fills the first. The MD5
		// string from the instance method is returned as one value.
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		string @string = plotResource.GetFileMD5(luaString);
		LuaScriptMgr.Push(L, @string);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWWWFilePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static path helper. Its single argument sits at index 1 because no receiver is passed;
		// the resulting path string is pushed back.
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		string wwwfilePath = PlotResource.GetWWWFilePath(luaString);
		LuaScriptMgr.Push(L, wwwfilePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetServerWWWPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same shape as GetWWWFilePath: one string in, one string out, no receiver.
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		string serverWWWPath = PlotResource.GetServerWWWPath(luaString);
		LuaScriptMgr.Push(L, serverWWWPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFilePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static too, so a call with a dot passes exactly the one path argument the count check
		// expects.
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		string filePath = PlotResource.GetFilePath(luaString);
		LuaScriptMgr.Push(L, filePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsLocalPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		// The bool result is pushed as a Lua boolean.
		bool flag = PlotResource.IsLocalPath(luaString);
		LuaScriptMgr.Push(L, flag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ComputeMD5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		// Argument 2 is read as a Lua number and truncated toward zero before the call.
		long num = (long)LuaScriptMgr.GetNumber(L, 2);
		// num is passed by ref, and whatever value the call leaves in it is pushed as a second
		// return value after the hash. For example, local hash, n = PlotResource.ComputeMD5(path,
		// 0) gets both.
		string text = PlotResource.ComputeMD5(luaString, ref num);
		LuaScriptMgr.Push(L, text);
		LuaScriptMgr.Push(L, num);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeleteLocalFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		// Static method with no result, so it returns zero values to Lua.
		PlotResource.DeleteLocalFile(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownloadPlotConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Only the enumerator object is handed back to Lua; nothing in this callback starts or
		// steps it. The caller decides how it is driven.
		IEnumerator o = plotResource.DownloadPlotConfig();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownloadManifest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Same shape as DownloadPlotConfig: the receiver is the only argument and the enumerator
		// is the one return value.
		IEnumerator o = plotResource.DownloadManifest();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HandleError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		// The message string from index 2 is passed through unchanged.
		plotResource.HandleError(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopDownloadPlot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Takes only the receiver and returns nothing to Lua.
		plotResource.StopDownloadPlot();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownloadFileBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		string luaString2 = LuaScriptMgr.GetLuaString(L, 3);
		// The second and third Lua arguments are passed to DownloadFileBytes in that order, and
		// the enumerator it returns is pushed for the script.
		IEnumerator o = plotResource.DownloadFileBytes(luaString, luaString2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReadPlotConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Argument 2 is fetched with GetNetObject as a List of string before the call.
		List<string> list = (List<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<string>));
		plotResource.ReadPlotConfig(list);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPlotSection(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// The section index is a Lua number truncated to int, so 3.8 selects index 3. The section
		// is pushed as an object, not copied into a Lua table.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		PlotResource.PlotSection plotSection = plotResource.GetPlotSection(index);
		LuaScriptMgr.PushObject(L, plotSection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartDownLoad(IntPtr L)
	{
		// Overloads are chosen by hand. lua_gettop counts the receiver, so 2 means receiver plus
		// one argument. The string overload is tested first, so an argument that passes both type
		// checks goes to it.
		int num = LuaDLL.lua_gettop(L);
		bool flag = num == 2 && LuaScriptMgr.CheckTypes(L, 1, new Type[]
		{
			typeof(PlotResource),
			typeof(string)
		});
		int result;
		if (flag)
		{
			PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
			string @string = LuaScriptMgr.GetString(L, 2);
			plotResource.StartDownLoad(@string);
			result = 0;
		}
		else
		{
			// Reached only when the string check fails. The number is read with lua_tonumber and
			// truncated, so 3.9 calls StartDownLoad(3).
			bool flag2 = num == 2 && LuaScriptMgr.CheckTypes(L, 1, new Type[]
			{
				typeof(PlotResource),
				typeof(int)
			});
			if (flag2)
			{
				PlotResource plotResource2 = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
				int num2 = (int)LuaDLL.lua_tonumber(L, 2);
				plotResource2.StartDownLoad(num2);
				result = 0;
			}
			else
			{
				// Any other argument count or types end here. Zero values are reported because
				// luaL_error does not return.
				LuaDLL.luaL_error(L, "invalid arguments to method: PlotResource.StartDownLoad");
				result = 0;
			}
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		plotResource.StartLoading(index);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeleteLocalResource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		plotResource.DeleteLocalResource(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPlotLocalSize(IntPtr L)
	{
		// Same two-way dispatch as StartDownLoad, with the string form tried first. The long
		// result of either form is pushed as one return value.
		int num = LuaDLL.lua_gettop(L);
		bool flag = num == 2 && LuaScriptMgr.CheckTypes(L, 1, new Type[]
		{
			typeof(PlotResource),
			typeof(string)
		});
		int result;
		if (flag)
		{
			PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
			string @string = LuaScriptMgr.GetString(L, 2);
			long plotLocalSize = plotResource.GetPlotLocalSize(@string);
			LuaScriptMgr.Push(L, plotLocalSize);
			result = 1;
		}
		else
		{
			bool flag2 = num == 2 && LuaScriptMgr.CheckTypes(L, 1, new Type[]
			{
				typeof(PlotResource),
				typeof(int)
			});
			if (flag2)
			{
				PlotResource plotResource2 = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
				// The int form truncates the Lua number before lookup, for example 2.5 becomes 2.
				int num2 = (int)LuaDLL.lua_tonumber(L, 2);
				long plotLocalSize2 = plotResource2.GetPlotLocalSize(num2);
				LuaScriptMgr.Push(L, plotLocalSize2);
				result = 1;
			}
			else
			{
				// No overload matched, so an error is raised and no size is returned.
				LuaDLL.luaL_error(L, "invalid arguments to method: PlotResource.GetPlotLocalSize");
				result = 0;
			}
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPlotDownSize(IntPtr L)
	{
		// Mirrors GetPlotLocalSize, choosing between the string and int forms of GetPlotDownSize
		// in the same order.
		int num = LuaDLL.lua_gettop(L);
		bool flag = num == 2 && LuaScriptMgr.CheckTypes(L, 1, new Type[]
		{
			typeof(PlotResource),
			typeof(string)
		});
		int result;
		if (flag)
		{
			PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
			string @string = LuaScriptMgr.GetString(L, 2);
			long plotDownSize = plotResource.GetPlotDownSize(@string);
			LuaScriptMgr.Push(L, plotDownSize);
			result = 1;
		}
		else
		{
			bool flag2 = num == 2 && LuaScriptMgr.CheckTypes(L, 1, new Type[]
			{
				typeof(PlotResource),
				typeof(int)
			});
			if (flag2)
			{
				PlotResource plotResource2 = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
				// The truncated index selects the int overload, and its long result is pushed.
				int num2 = (int)LuaDLL.lua_tonumber(L, 2);
				long plotDownSize2 = plotResource2.GetPlotDownSize(num2);
				LuaScriptMgr.Push(L, plotDownSize2);
				result = 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: PlotResource.GetPlotDownSize");
				result = 0;
			}
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReadLocalMd5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Both this and SaveLocalMd5 take only the receiver and return nothing, so any state they
		// use lives on the PlotResource object.
		plotResource.ReadLocalMd5();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveLocalMd5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		plotResource.SaveLocalMd5();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateLocalMd5(IntPtr L)
	{
		// Receiver, path string and flag make the three expected arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		bool boolean = LuaScriptMgr.GetBoolean(L, 3);
		plotResource.UpdateLocalMd5(luaString, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveLocalFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		// Argument 3 is converted to a byte array by GetArrayNumber before the call, and the flag
		// comes from argument 4.
		byte[] arrayNumber = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		bool boolean = LuaScriptMgr.GetBoolean(L, 4);
		plotResource.SaveLocalFile(luaString, arrayNumber, boolean);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		bool boolean = LuaScriptMgr.GetBoolean(L, 3);
		// Returns the loaded texture to Lua as a Unity object.
		UnityEngine.Texture o = plotResource.LoadTexture(luaString, boolean);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAudioClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		bool boolean = LuaScriptMgr.GetBoolean(L, 3);
		// Same argument layout as LoadTexture (path, then flag), but the result is an AudioClip.
		UnityEngine.AudioClip o = plotResource.LoadAudioClip(luaString, boolean);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadResource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		bool boolean = LuaScriptMgr.GetBoolean(L, 3);
		// The general loader returns the base UnityEngine.Object type, so scripts receive whatever
		// subtype the call produced.
		UnityEngine.Object @object = plotResource.LoadResource(luaString, boolean);
		LuaScriptMgr.Push(L, @object);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Takes no arguments beyond the receiver.
		plotResource.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownloadAdConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// Returns nothing to Lua; any progress is visible through the ad flag fields above, not
		// through a return value.
		plotResource.DownloadAdConfig();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearCacheAd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		plotResource.ClearCacheAd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		// The ad list comes back to Lua as one string, not as a table.
		string adList = plotResource.GetAdList();
		LuaScriptMgr.Push(L, adList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAllAd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		plotResource.LoadAllAd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		// Looks up an ad texture by the string key at index 2 and returns it as a Unity object.
		UnityEngine.Object adTexture = plotResource.GetAdTexture(luaString);
		LuaScriptMgr.Push(L, adTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdTextureSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		// The size is returned as a string, so scripts must parse it if they need numbers.
		string adTextureSize = plotResource.GetAdTextureSize(luaString);
		LuaScriptMgr.Push(L, adTextureSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownLoadAllAd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlotResource plotResource = (PlotResource)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlotResource");
		plotResource.DownLoadAllAd();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are cast with as, so an argument that is not a UnityEngine.Object becomes
		// null before the comparison. The == below is Unity's overloaded Object equality, which
		// also treats a destroyed object as equal to null.
		UnityEngine.Object first = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object second = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool flag = first == second;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}

	/// <summary>
	/// Cached type returned by GetClassType; it is set once when the class is initialized.
	/// </summary>
	private static Type classType = typeof(PlotResource);
}
