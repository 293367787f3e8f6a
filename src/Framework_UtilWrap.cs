/*
 * Exposes the members of Framework.Util to Lua scripts, so that Lua code can call its helpers and
 * read or assign its static fields. Register builds two tables and hands them to
 * LuaScriptMgr.RegisterLib under the name "Framework.Util": one maps Lua-visible names to
 * callbacks, the other maps field names to getter and setter callbacks. Every callback follows the
 * same path. It reads its arguments from the Lua stack by position, converts them to the C# types
 * the Util method expects, calls the method, pushes any result back onto the stack and returns how
 * many values it pushed. Overloaded members are resolved here, by argument count and sometimes by
 * runtime type checks. Where Lua passes a callback, it is turned into a C# delegate that re-enters
 * Lua through the same state pointer. Register must run on a live Lua state before any script
 * touches Framework.Util.
 */
using System;
using LuaInterface;
using Framework;

/// <summary>
/// Holds no per-call state. Every callback works only through the Lua state pointer it receives.
/// The one field, classType, is fixed when the type is initialised.
/// </summary>
public class Framework_UtilWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands to Lua. It is assigned once at type
	/// initialisation and never reassigned here.
	/// </summary>
	private static Type classType = typeof(Framework.Util);

	/// <summary>
	/// Publishes the library to the given Lua state. The quoted strings are the exact names Lua
	/// code uses, so editing one renames the scripted API. Some differ from the C# callback, for
	/// example "New" is bound to _CreateFramework_Util.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua name with its callback. Most callbacks forward to static Util
		// members. NumEasingEffect and Invoke instead expect a Util instance at stack slot 1, so
		// Lua must call them with colon syntax on an object from New or Instance.
		LuaMethod[] regs =
		{
			new LuaMethod("Int", Int),
			new LuaMethod("Float", Float),
			new LuaMethod("Long", Long),
			new LuaMethod("Random", Random),
			new LuaMethod("Uid", Uid),
			new LuaMethod("GetTime", GetTime),
			new LuaMethod("FindChild", FindChild),
			new LuaMethod("FindPeer", FindPeer),
			new LuaMethod("Newobject", Newobject),
			new LuaMethod("Vibrate", Vibrate),
			new LuaMethod("Encode", Encode),
			new LuaMethod("Decode", Decode),
			new LuaMethod("IsNumeric", IsNumeric),
			new LuaMethod("HashToMD5Hex", HashToMD5Hex),
			new LuaMethod("MD5", MD5),
			new LuaMethod("GetFixString", GetFixString),
			new LuaMethod("GetMD5Code", GetMD5Code),
			new LuaMethod("FileSize", FileSize),
			new LuaMethod("ClearChild", ClearChild),
			new LuaMethod("GetKey", GetKey),
			new LuaMethod("GetInt", GetInt),
			new LuaMethod("HasKey", HasKey),
			new LuaMethod("SetInt", SetInt),
			new LuaMethod("GetString", GetString),
			new LuaMethod("SetString", SetString),
			new LuaMethod("RemoveData", RemoveData),
			new LuaMethod("ClearMemory", ClearMemory),
			new LuaMethod("IsNumber", IsNumber),
			new LuaMethod("GetFileText", GetFileText),
			new LuaMethod("AppContentPath", AppContentPath),
			new LuaMethod("AddClick", AddClick),
			new LuaMethod("AddClick2", AddClick2),
			new LuaMethod("AddClick3", AddClick3),
			new LuaMethod("AddDrag", AddDrag),
			new LuaMethod("AddDragStart", AddDragStart),
			new LuaMethod("AddDragEnd", AddDragEnd),
			new LuaMethod("AddWrapLuaFunc", AddWrapLuaFunc),
			new LuaMethod("AddTweenerLuaFunc", AddTweenerLuaFunc),
			new LuaMethod("AddTyperFinish", AddTyperFinish),
			new LuaMethod("AddiTweenLuaFunc", AddiTweenLuaFunc),
			new LuaMethod("CreateVecList", CreateVecList),
			new LuaMethod("ChangeVecList", ChangeVecList),
			new LuaMethod("GetUICamera", GetUICamera),
			new LuaMethod("GetUIRoot", GetUIRoot),
			new LuaMethod("ClearScreen", ClearScreen),
			new LuaMethod("AddPress", AddPress),
			new LuaMethod("KeyFrameToStr", KeyFrameToStr),
			new LuaMethod("StrToFrame", StrToFrame),
			new LuaMethod("CurveToStr", CurveToStr),
			new LuaMethod("StrToCurve", StrToCurve),
			new LuaMethod("LuaPath", LuaPath),
			new LuaMethod("SearchLuaPath", SearchLuaPath),
			new LuaMethod("AddLuaPath", AddLuaPath),
			new LuaMethod("RemoveLuaPath", RemoveLuaPath),
			new LuaMethod("Log", Log),
			new LuaMethod("Log2", Log2),
			new LuaMethod("LogImportant", LogImportant),
			new LuaMethod("LogWarning", LogWarning),
			new LuaMethod("LogError", LogError),
			new LuaMethod("GetSphereRandom", GetSphereRandom),
			new LuaMethod("ChangeLayer", ChangeLayer),
			new LuaMethod("SetParent", SetParent),
			new LuaMethod("ResetTransorm", ResetTransorm),
			new LuaMethod("AddComponent", AddComponent),
			new LuaMethod("CallMethod", CallMethod),
			new LuaMethod("ExcuteLuaString", ExcuteLuaString),
			new LuaMethod("LoadAudioClip", LoadAudioClip),
			new LuaMethod("LoadResource", LoadResource),
			new LuaMethod("SetSprite", SetSprite),
			new LuaMethod("LoadResourceAsynLua", LoadResourceAsynLua),
			new LuaMethod("LoadResourceAsyn", LoadResourceAsyn),
			new LuaMethod("LoadResourceLocal", LoadResourceLocal),
			new LuaMethod("SetLuaFeild", SetLuaFeild),
			new LuaMethod("GetLuaFeild", GetLuaFeild),
			new LuaMethod("GetMD5HashFromFile", GetMD5HashFromFile),
			new LuaMethod("IsRealDevice", IsRealDevice),
			new LuaMethod("IsAndroidDevice", IsAndroidDevice),
			new LuaMethod("IsIOSDevice", IsIOSDevice),
			new LuaMethod("IsEditor", IsEditor),
			new LuaMethod("GetPlatformPath", GetPlatformPath),
			new LuaMethod("strsConvertArr", strsConvertArr),
			new LuaMethod("StrConvertInt", StrConvertInt),
			new LuaMethod("IsOutBoundary", IsOutBoundary),
			new LuaMethod("GetDifferenceDay", GetDifferenceDay),
			new LuaMethod("GetTimeDay", GetTimeDay),
			new LuaMethod("SetPlayerKey", SetPlayerKey),
			new LuaMethod("GetPlayerKey", GetPlayerKey),
			new LuaMethod("SetAccont", SetAccont),
			new LuaMethod("DestroyAllChild", DestroyAllChild),
			new LuaMethod("NumEasingEffect", NumEasingEffect),
			new LuaMethod("RemoveHuizhui", RemoveHuizhui),
			new LuaMethod("GetNameByPath", GetNameByPath),
			new LuaMethod("GePathRemoveName", GePathRemoveName),
			new LuaMethod("GetPathRemoveFirstName", GetPathRemoveFirstName),
			new LuaMethod("GetPathRemoveLastName", GetPathRemoveLastName),
			new LuaMethod("IsExsitInArr", IsExsitInArr),
			new LuaMethod("ExecuteGM", ExecuteGM),
			new LuaMethod("Invoke", Invoke),
			new LuaMethod("EnterBattle", EnterBattle),
			new LuaMethod("ExitBattle", ExitBattle),
			new LuaMethod("GetSkillAttr", GetSkillAttr),
			new LuaMethod("GenerateComb", GenerateComb),
			new LuaMethod("GuidTo16String", GuidTo16String),
			new LuaMethod("GuidToLongId", GuidToLongId),
			new LuaMethod("GetMillisecond", GetMillisecond),
			new LuaMethod("SetBoxCollider2DSize", SetBoxCollider2DSize),
			new LuaMethod("GetBundlePath", GetBundlePath),
			new LuaMethod("TrimSpace", TrimSpace),
			new LuaMethod("RegexName", RegexName),
			new LuaMethod("FilterCtor", FilterCtor),
			new LuaMethod("FilterReplace", FilterReplace),
			new LuaMethod("ChangeScene", ChangeScene),
			new LuaMethod("CloseLoading", CloseLoading),
			new LuaMethod("ShowDbgLog", ShowDbgLog),
			new LuaMethod("SetUiGridPivot", SetUiGridPivot),
			new LuaMethod("SetCameraRt", SetCameraRt),
			new LuaMethod("CheckfbChargeStep", CheckfbChargeStep),
			new LuaMethod("GetPoltSize", GetPoltSize),
			new LuaMethod("DownloadPlot", DownloadPlot),
			new LuaMethod("StartLoading", StartLoading),
			new LuaMethod("SetAsyncImage", SetAsyncImage),
			new LuaMethod("SetPayComment", SetPayComment),
			new LuaMethod("GetFileDescription", GetFileDescription),
			new LuaMethod("IsUnityEditor", IsUnityEditor),
			new LuaMethod("unityAndroid", unityAndroid),
			new LuaMethod("Str2Clipbrd", Str2Clipbrd),
			new LuaMethod("DnsGetHost", DnsGetHost),
			new LuaMethod("New", _CreateFramework_Util),
			new LuaMethod("GetClassType", GetClassType),		
		};

		// Field bindings as name, getter, setter. Only m_objGuiRoot, m_transjUICamera and wwwlist
		// are given a setter. Every other entry passes null and offers Lua no assignment path
		// through this wrapper.
		LuaField[] fields =
		{
			new LuaField("LAYER_DEFAULT", get_LAYER_DEFAULT, null),
			new LuaField("LAYER_GUI_LAYER", get_LAYER_GUI_LAYER, null),
			new LuaField("LAYER_EFFECT_LAYER", get_LAYER_EFFECT_LAYER, null),
			new LuaField("m_objGuiRoot", get_m_objGuiRoot, set_m_objGuiRoot),
			new LuaField("m_transjUICamera", get_m_transjUICamera, set_m_transjUICamera),
			new LuaField("wwwlist", get_wwwlist, set_wwwlist),
			new LuaField("Instance", get_Instance, null),
			new LuaField("DataPath", get_DataPath, null),
			new LuaField("WritePath", get_WritePath, null),
			new LuaField("ReadPath", get_ReadPath, null),
			new LuaField("ResourceUrl", get_ResourceUrl, null),
			new LuaField("BundlePath", get_BundlePath, null),
			new LuaField("ResourceBundleUrl", get_ResourceBundleUrl, null),
			new LuaField("AssetDataPath", get_AssetDataPath, null),
			new LuaField("NetAvailable", get_NetAvailable, null),
			new LuaField("IsWifi", get_IsWifi, null),
			new LuaField("IsLogin", get_IsLogin, null),
			new LuaField("IsMain", get_IsMain, null),
			new LuaField("IsFight", get_IsFight, null),
			new LuaField("IsApplePlatform", get_IsApplePlatform, null),
		};

        // Registers both tables under "Framework.Util" with typeof(object) as the base type. Names
        // in regs and fields therefore share one Lua namespace and must not collide.
        LuaScriptMgr.RegisterLib(L, "Framework.Util", typeof(Framework.Util), regs, fields, typeof(object));
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets an ahead-of-time compiled runtime hand this static
	/// method to native Lua as a C function pointer. Every callback below carries it for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFramework_Util(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, because the callback's stack holds
		// only those arguments on entry.
		int count = LuaDLL.lua_gettop(L);

		// "New" only accepts an empty argument list. Any argument at all, even nil, falls through
		// to the error branch.
		if (count == 0)
		{
			Framework.Util obj = new Framework.Util();
			// The new object goes out through PushObject, the same call get_Instance uses, so Lua
			// receives an object handle rather than a copied value.
			LuaScriptMgr.PushObject(L, obj);
			// The return value tells Lua how many results were pushed. One here, zero for the
			// callbacks that push nothing.
			return 1;
		}
		else
		{
			// Raises a Lua error carrying this message to the calling script. No value is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Util.New");
		}

		// Reports zero results if control comes back after the error call.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Ignores whatever arguments Lua passed and always pushes the cached classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LAYER_DEFAULT(IntPtr L)
	{
		// The three layer getters push the current value of the corresponding Util member on every
		// read. They take no arguments from the stack.
		LuaScriptMgr.Push(L, Framework.Util.LAYER_DEFAULT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LAYER_GUI_LAYER(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.LAYER_GUI_LAYER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LAYER_EFFECT_LAYER(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.LAYER_EFFECT_LAYER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_objGuiRoot(IntPtr L)
	{
		// For the assignable fields, the getter reads the static value at access time. A change
		// made by set_m_objGuiRoot, or by C# code, shows up on the next Lua read.
		LuaScriptMgr.Push(L, Framework.Util.m_objGuiRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_transjUICamera(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.m_transjUICamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_wwwlist(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.wwwlist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is pushed with PushObject, unlike the neighbouring getters, which use Push.
		// This object is what Lua passes as self to NumEasingEffect and Invoke.
		LuaScriptMgr.PushObject(L, Framework.Util.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataPath(IntPtr L)
	{
		// The path getters (DataPath through AssetDataPath) forward the value of the Util member
		// at the moment of the Lua access. Nothing is cached in this wrapper.
		LuaScriptMgr.Push(L, Framework.Util.DataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WritePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.WritePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReadPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.ReadPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceUrl(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.ResourceUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BundlePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.BundlePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceBundleUrl(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.ResourceBundleUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssetDataPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.AssetDataPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NetAvailable(IntPtr L)
	{
		// The status flags (NetAvailable, IsWifi, IsLogin, IsMain, IsFight, IsApplePlatform) are
		// likewise read from Util each time Lua accesses them.
		LuaScriptMgr.Push(L, Framework.Util.NetAvailable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWifi(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.IsWifi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLogin(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.IsLogin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMain(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.IsMain);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFight(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.IsFight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsApplePlatform(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.Util.IsApplePlatform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_objGuiRoot(IntPtr L)
	{
		// The new value is read from stack slot 3, the position of the assigned value after the
		// table and key in a (table, key, value) assignment call. GetUnityObject is asked for a
		// GameObject before the cast.
		Framework.Util.m_objGuiRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_transjUICamera(IntPtr L)
	{
		// Same slot-3 rule as set_m_objGuiRoot, but the value must be a Transform.
		Framework.Util.m_transjUICamera = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_wwwlist(IntPtr L)
	{
		// wwwlist is assigned the string at slot 3 through GetString, not GetLuaString as the
		// method wrappers use.
		Framework.Util.wwwlist = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Int(IntPtr L)
	{
		// Exactly one argument is required. GetVarObject passes the raw converted object, so any
		// parsing or rejection of non-numeric input happens inside Util.Int. Float and Long follow
		// the same pattern.
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		int o = Framework.Util.Int(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Float(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		float o = Framework.Util.Float(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Long(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		long o = Framework.Util.Long(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Random(IntPtr L)
	{
		// Random is overloaded on argument type, so the wrapper inspects the count and the types
		// before choosing a Util overload.
		int count = LuaDLL.lua_gettop(L);

		// The float pair is tested first. The int branch below runs only when this check fails for
		// a two-argument call.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(float), typeof(float)))
		{
			// lua_tonumber yields a double, which is narrowed to float here.
			float arg0 = (float)LuaDLL.lua_tonumber(L, 1);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
			float o = Framework.Util.Random(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
		{
			// Casting to int truncates toward zero, so Lua values 2.9 and -2.9 arrive as 2 and -2.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			int o = Framework.Util.Random(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for any count other than two, or for two arguments that pass neither type
			// check.
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Util.Random");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Uid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.Uid(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTime(IntPtr L)
	{
		// GetTime chooses its overload by argument count alone, with no type check.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// With no arguments, the Util overload returns a long, which is pushed as a number.
			long o = Framework.Util.GetTime();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1)
		{
			// With one argument, the value at slot 1 is read as a string and parsed by the other
			// Util overload.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			DateTime o = Framework.Util.GetTime(arg0);
			// The DateTime result is a struct, so it goes out through PushValue, as the other
			// struct results in this file do.
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Util.GetTime");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChild(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The Transform overload is tried before the GameObject one. A first argument that passes
		// the Transform check never reaches the second branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(string)))
		{
			// GetLuaObject returns the object already checked by CheckTypes, so the cast matches
			// the branch's type test.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.GameObject o = Framework.Util.FindChild(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string)))
		{
			// GameObject variant of the same lookup. The name at slot 2 is read with GetString in
			// both branches.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.GameObject o = Framework.Util.FindChild(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Util.FindChild");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindPeer(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// FindPeer uses the same two-branch dispatch as FindChild: Transform first, then
		// GameObject, and an error for anything else.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(string)))
		{
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.GameObject o = Framework.Util.FindPeer(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.GameObject o = Framework.Util.FindPeer(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Util.FindPeer");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Newobject(IntPtr L)
	{
		// CheckArgsCount enforces the exact argument count before any slot is read. Most of the
		// fixed-signature wrappers below begin this way.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = Framework.Util.Newobject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Vibrate(IntPtr L)
	{
		// Takes no arguments and pushes nothing, so it returns 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Framework.Util.Vibrate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Encode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Encode and Decode each take one string and return one string. Any transformation rules
		// live in Util.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.Encode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.Decode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNumeric(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// IsNumeric and IsNumber are separate Util members, each wrapped one-to-one. Neither
		// wrapper adds any checks of its own.
		bool o = Framework.Util.IsNumeric(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HashToMD5Hex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.HashToMD5Hex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MD5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.MD5(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFixString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The length-like second argument is truncated to int, so a Lua value of 10.5 reaches
		// GetFixString as 10.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = Framework.Util.GetFixString(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMD5Code(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// HashToMD5Hex, MD5 and GetMD5Code are three distinct Util members, each taking one string
		// and pushing one string.
		string o = Framework.Util.GetMD5Code(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FileSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// FileSize returns a string, not a number, so Lua receives text.
		string o = Framework.Util.FileSize(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObject is given the expected type, Transform, and its result is cast to that
		// type.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		Framework.Util.ClearChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetKey, GetInt, HasKey and GetString look up by a single string key. SetInt, SetString
		// and RemoveData change the same kind of keyed entry.
		string o = Framework.Util.GetKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int o = Framework.Util.GetInt(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = Framework.Util.HasKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The value is truncated to int before storage, so 7.8 from Lua is stored as 7.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Framework.Util.SetInt(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.GetString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Both the key and the value are read as strings, so the stored value is whatever text
		// conversion GetLuaString gives for slot 2.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Framework.Util.SetString(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.RemoveData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearMemory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// ClearMemory takes no arguments and pushes nothing.
		Framework.Util.ClearMemory();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = Framework.Util.IsNumber(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFileText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The file path goes to Util as given, and the text result is pushed as one string.
		string o = Framework.Util.GetFileText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppContentPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// AppContentPath is a method taking no arguments. It is separate from the path fields
		// exposed through the field table.
		string o = Framework.Util.AppContentPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The handler is taken with GetVarObject and passed on unconverted, so it is Util.AddClick
		// that decides what kinds of handler it accepts.
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddClick(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClick2(IntPtr L)
	{
		// AddClick2 takes a GameObject plus two loosely typed values. Both are read with
		// GetVarObject and passed in slot order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Framework.Util.AddClick2(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClick3(IntPtr L)
	{
		// AddClick3 extends the same pattern to three loosely typed values in slots 2 to 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		object arg3 = LuaScriptMgr.GetVarObject(L, 4);
		Framework.Util.AddClick3(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// AddDrag, AddDragStart and AddDragEnd share this shape: a GameObject in slot 1 and an
		// untyped handler object in slot 2.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddDrag(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddDragStart(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddDragEnd(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddWrapLuaFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Same two-argument shape: a GameObject and a loosely typed object forwarded to Util.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddWrapLuaFunc(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTweenerLuaFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unlike its neighbours, this wrapper requires the first argument to be a UITweener
		// component, not a GameObject.
		UITweener arg0 = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddTweenerLuaFunc(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTyperFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// AddTyperFinish and AddiTweenLuaFunc repeat the GameObject-plus-object shape.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddTyperFinish(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddiTweenLuaFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddiTweenLuaFunc(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateVecList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The count is truncated to int, and the Vector3 array Util returns is pushed with
		// PushArray as one value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Vector3[] o = Framework.Util.CreateVecList(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeVecList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Reads a Vector3 array from slot 1, an int index from slot 2 and a Vector3 from slot 3,
		// then passes them to Util in that order.
		UnityEngine.Vector3[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
		Framework.Util.ChangeVecList(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUICamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// GetUICamera and GetUIRoot take no arguments and push the single Unity object that Util
		// returns.
		UnityEngine.Camera o = Framework.Util.GetUICamera();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = Framework.Util.GetUIRoot();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearScreen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// ClearScreen takes no arguments and pushes nothing.
		Framework.Util.ClearScreen();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// AddPress follows the same GameObject-plus-handler-object shape as AddClick.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		Framework.Util.AddPress(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int KeyFrameToStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Keyframe is a Unity struct, so the object from GetNetObject is unboxed by this cast.
		// Slot 1 must hold a boxed Keyframe for the cast to succeed.
		UnityEngine.Keyframe arg0 = (UnityEngine.Keyframe)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Keyframe));
		string o = Framework.Util.KeyFrameToStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StrToFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The Keyframe result is pushed with PushValue because it is a struct.
		UnityEngine.Keyframe o = Framework.Util.StrToFrame(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurveToStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// AnimationCurve is a class, so this cast is a reference conversion on the object
		// GetNetObject returns.
		UnityEngine.AnimationCurve arg0 = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.AnimationCurve));
		string o = Framework.Util.CurveToStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StrToCurve(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AnimationCurve o = Framework.Util.StrToCurve(arg0);
		// StrToCurve pushes its AnimationCurve with PushObject. StrToFrame pushes its Keyframe
		// struct with PushValue.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// LuaPath and SearchLuaPath each map one string to one string.
		string o = Framework.Util.LuaPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SearchLuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.SearchLuaPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// AddLuaPath and RemoveLuaPath take one string and return nothing to Lua.
		Framework.Util.AddLuaPath(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.RemoveLuaPath(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Log, Log2, LogImportant, LogWarning and LogError each forward one string and push
		// nothing. The Lua caller must pass exactly one argument.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.Log2(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogImportant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.LogImportant(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.LogWarning(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Framework.Util.LogError(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSphereRandom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The Vector3 result is pushed with Push, which has an overload for it.
		UnityEngine.Vector3 o = Framework.Util.GetSphereRandom();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The layer is passed by name as a string, not as a numeric layer index.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Framework.Util.ChangeLayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		// Both slots must hold GameObjects. They are passed to Util in slot order.
		Framework.Util.SetParent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetTransorm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// ResetTransorm keeps its spelling in both the Lua name and the Util call. It takes a
		// single GameObject.
		Framework.Util.ResetTransorm(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The component is described by two strings from slots 2 and 3. The Component instance
		// Util returns is pushed back to Lua.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Component o = Framework.Util.AddComponent(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallMethod(IntPtr L)
	{
		// Unlike most wrappers, CallMethod does not check the argument count. It takes every
		// argument past the first two as parameters.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// The parameter list starts at slot 3 and holds count - 2 entries. A Lua call with four
		// arguments passes two parameters, and a call with exactly two passes zero.
		object[] objs2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		object[] o = Framework.Util.CallMethod(arg0, arg1, objs2);
		// Whatever array Util returns is pushed as a single array value, not spread into separate
		// Lua results.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExcuteLuaString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The whole Lua source text arrives as one string and is handed to Util to run.
		Framework.Util.ExcuteLuaString(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAudioClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The result is typed as UnityEngine.Object and pushed as such. Lua gets whatever object
		// Util returns.
		UnityEngine.Object o = Framework.Util.LoadAudioClip(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResource(IntPtr L)
	{
		// LoadResource picks its overload by argument count only. No type check is done on either
		// slot.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Object o = Framework.Util.LoadResource(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// With two arguments, slot 2 is read as a boolean and passed as the second parameter
			// of the two-argument overload.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			UnityEngine.Object o = Framework.Util.LoadResource(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Util.LoadResource");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// SetSprite takes one string and pushes nothing.
		Framework.Util.SetSprite(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceAsynLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// This variant requires slot 2 to be a Lua function and passes the LuaFunction object
		// itself. Unlike LoadResourceAsyn, it accepts no delegate.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Framework.Util.LoadResourceAsynLua(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceAsyn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The callback may arrive in two forms, so its type is read before deciding how to convert
		// it.
		callBackFunc arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// A non-function value is assumed to be an existing callBackFunc delegate object and is
		// cast directly.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (callBackFunc)LuaScriptMgr.GetNetObject(L, 2, typeof(callBackFunc));
		}
		else
		{
			// A Lua function is wrapped in a closure that captures both the LuaFunction and the
			// state pointer L. When Util later invokes the delegate, the callback re-enters that
			// same state.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0) =>
			{
				// BeginPCall marks the stack top. The delegate's single parameter is pushed, PCall
				// runs the function with one argument, and EndPCall restores the stack to the
				// recorded top.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// The callback may run after this wrapper has already returned 0. That is why the Lua
		// function is held by the closure rather than read from the stack later.
		Framework.Util.LoadResourceAsyn(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadResourceLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// LoadResourceLocal has a single fixed signature, so there is no count dispatch like
		// LoadResource.
		UnityEngine.Object o = Framework.Util.LoadResourceLocal(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLuaFeild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// The value to store is read with GetVarObject, so any Lua type is passed through as an
		// object.
		object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		Framework.Util.SetLuaFeild(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaFeild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		object o = Framework.Util.GetLuaFeild(arg0, arg1);
		// The result's type is unknown at compile time, so it is pushed with PushVarObject, which
		// takes a plain object.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMD5HashFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The file path goes in as a string, and the hash comes back as one string.
		string o = Framework.Util.GetMD5HashFromFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRealDevice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// IsRealDevice, IsAndroidDevice, IsIOSDevice and IsEditor take no arguments and each push
		// one boolean.
		bool o = Framework.Util.IsRealDevice();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAndroidDevice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Framework.Util.IsAndroidDevice();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsIOSDevice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Framework.Util.IsIOSDevice();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEditor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Framework.Util.IsEditor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlatformPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// GetPlatformPath is a no-argument method returning a string.
		string o = Framework.Util.GetPlatformPath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int strsConvertArr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The separator arrives as a number and is cast to char, so Lua must pass a character
		// code, for example 44 for a comma, not a one-character string.
		char arg1 = (char)LuaScriptMgr.GetNumber(L, 2);
		// The int array result is pushed with PushArray as a single value.
		int[] o = Framework.Util.strsConvertArr(arg0, arg1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StrConvertInt(IntPtr L)
	{
		// The count check demands two arguments, but only slot 1 is read. The out value comes from
		// the Util call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1;
		bool o = Framework.Util.StrConvertInt(arg0, out arg1);
		// Two results are pushed: first the boolean from Util, then the parsed int. A Lua caller
		// writes local ok, n = Framework.Util.StrConvertInt(s, 0).
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg1);
		// Returning 2 tells Lua that both pushed values are results.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOutBoundary(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must convert to a string array. Slot 2 is truncated to int.
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = Framework.Util.IsOutBoundary(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDifferenceDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes one number, truncated to int, and pushes the int Util returns.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int o = Framework.Util.GetDifferenceDay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTimeDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetTimeDay maps one string to one string.
		string o = Framework.Util.GetTimeDay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// SetPlayerKey stores two strings. GetPlayerKey reads one back by its first string.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Framework.Util.SetPlayerKey(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.GetPlayerKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccont(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// SetAccont takes one string and pushes nothing.
		Framework.Util.SetAccont(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyAllChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must be a Transform. Util receives it directly.
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		Framework.Util.DestroyAllChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NumEasingEffect(IntPtr L)
	{
		// The count of three includes the instance at slot 1, so Lua calls this as
		// obj:NumEasingEffect(from, to) on a Util object.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf fetches the receiver by the type name "Framework.Util" before the
		// instance method is called.
		Framework.Util obj = (Framework.Util)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.Util");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.NumEasingEffect(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveHuizhui(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// RemoveHuizhui takes one string and pushes the string Util returns.
		string o = Framework.Util.RemoveHuizhui(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNameByPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetNameByPath, GePathRemoveName, GetPathRemoveFirstName and GetPathRemoveLastName each
		// take one path string and push one string. All splitting rules are in Util.
		string o = Framework.Util.GetNameByPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GePathRemoveName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.GePathRemoveName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPathRemoveFirstName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.GetPathRemoveFirstName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPathRemoveLastName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Framework.Util.GetPathRemoveLastName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsExsitInArr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The array in slot 2 is converted with GetArrayNumber<int>, so each element becomes an
		// int before Util searches it for the value in slot 1.
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
		bool o = Framework.Util.IsExsitInArr(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExecuteGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// ExecuteGM takes one command string and pushes nothing.
		Framework.Util.ExecuteGM(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		// Five slots: the Util instance, a number, a callback, a Unity object and a string. Lua
		// therefore calls this with colon syntax and four arguments.
		LuaScriptMgr.CheckArgsCount(L, 5);
		Framework.Util obj = (Framework.Util)LuaScriptMgr.GetNetObjectSelf(L, 1, "Framework.Util");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Action<UnityEngine.Object,string> arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// As in LoadResourceAsyn, a non-function value at slot 3 is treated as an existing
		// Action<Object,string> delegate.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action<UnityEngine.Object,string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object,string>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// A Lua function is wrapped so that both delegate parameters are pushed in order and
			// PCall is told there are two arguments. The stack is restored with EndPCall
			// afterward.
			arg1 = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// The Unity object is read after the callback, from slot 4, and the string from slot 5.
		// Util receives them in that order.
		UnityEngine.Object arg2 = LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Object));
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.Invoke(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// EnterBattle and ExitBattle take no arguments and push nothing.
		Framework.Util.EnterBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Framework.Util.ExitBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillAttr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is truncated to int, and the attribute text is returned as a string.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = Framework.Util.GetSkillAttr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GenerateComb(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Guid o = Framework.Util.GenerateComb();
		// Guid is a struct, so it goes out with PushValue, as the other struct results do.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuidTo16String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// GuidTo16String and GuidToLongId both take no arguments and push a string.
		string o = Framework.Util.GuidTo16String();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GuidToLongId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Framework.Util.GuidToLongId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMillisecond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Pushes the int Util returns. There is no argument.
		int o = Framework.Util.GetMillisecond();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoxCollider2DSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.BoxCollider2D arg0 = (UnityEngine.BoxCollider2D)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.BoxCollider2D));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The two sizes are narrowed from Lua doubles to float. The collider Util returns is
		// pushed back, so Lua can chain on it.
		UnityEngine.BoxCollider2D o = Framework.Util.SetBoxCollider2DSize(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBundlePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// A method returning a string, registered separately from the BundlePath field getter.
		string o = Framework.Util.GetBundlePath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TrimSpace(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// TrimSpace maps one string to one string.
		string o = Framework.Util.TrimSpace(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegexName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both bounds are truncated to int before reaching Util, so 2.5 and 12.9 become 2 and 12.
		bool o = Framework.Util.RegexName(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FilterCtor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// FilterCtor takes one string and pushes nothing. FilterReplace below takes two strings
		// and returns one.
		Framework.Util.FilterCtor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FilterReplace(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string o = Framework.Util.FilterReplace(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Slot 2 must be a Lua function. It is passed as a LuaFunction object, and Util decides
		// when to call it.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Framework.Util.ChangeScene(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// CloseLoading takes no arguments and pushes nothing.
		Framework.Util.CloseLoading();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDbgLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// ShowDbgLog forwards one string and pushes nothing.
		Framework.Util.ShowDbgLog(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUiGridPivot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The GameObject Util returns is pushed back to the caller.
		UnityEngine.GameObject o = Framework.Util.SetUiGridPivot(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCameraRt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must be a Camera. Slot 2 is passed as a string.
		UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Framework.Util.SetCameraRt(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckfbChargeStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The first number is cast to ushort, and the fractional part is dropped, so 3.7 becomes
		// 3. The second is truncated to int.
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = Framework.Util.CheckfbChargeStep(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPoltSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetPoltSize and DownloadPlot share one signature: a string, a Lua function and an int,
		// passed in that order.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		Framework.Util.GetPoltSize(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadPlot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		Framework.Util.DownloadPlot(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// StartLoading takes one number, truncated to int.
		Framework.Util.StartLoading(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAsyncImage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The texture target must be a UITexture in slot 2, after the string in slot 1.
		UITexture arg1 = (UITexture)LuaScriptMgr.GetUnityObject(L, 2, typeof(UITexture));
		Framework.Util.SetAsyncImage(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPayComment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int is truncated from the Lua number, and the resulting string is pushed.
		string o = Framework.Util.SetPayComment(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFileDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetFileDescription maps one string to one string.
		string o = Framework.Util.GetFileDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUnityEditor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Pushes the boolean Util returns. There is no argument.
		bool o = Framework.Util.IsUnityEditor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unityAndroid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is read as a boolean and passed straight to Util.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Framework.Util.unityAndroid(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Str2Clipbrd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Str2Clipbrd takes one string and pushes nothing.
		Framework.Util.Str2Clipbrd(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DnsGetHost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Net.IPAddress o = Framework.Util.DnsGetHost(arg0);
		// The IPAddress result is pushed with PushObject, so Lua receives an object handle rather
		// than a string.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
