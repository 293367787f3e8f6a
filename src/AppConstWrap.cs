/*
 * Exposes AppConst's static settings to Lua as a library named AppConst. Register builds two
 * tables, one of callable methods and one of named fields, each field paired with a getter and an
 * optional setter, and hands both to LuaScriptMgr.RegisterLib. After that, each field read or
 * write from Lua goes through one of the static callbacks below. Getters push one value and return
 * 1, while setters read the new value from stack index 3, store it in the matching AppConst static
 * and return 0. Some getters push fixed literals instead of reading AppConst, so Lua sees those
 * values whatever AppConst holds.
 */
using System;
using LuaInterface;


/// <summary>
/// Holds no instance state; every member is static and works only on the Lua state pointer it is
/// given.
/// </summary>
public class AppConstWrap
{
	/// <summary>
	/// Cached Type object handed to Lua by GetClassType, computed once when the class is first
	/// used.
	/// </summary>
	static System.Type classType = typeof(AppConst);

	/// <summary>
	/// Builds fresh method and field tables on each call and passes them, with the state L, to
	/// RegisterLib; it reads nothing from the Lua stack.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Entries here are called as functions from Lua, unlike the field entries below, whose
		// callbacks run when a name is read or assigned.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAppConst),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible name with a getter and a setter; a null setter gives that
		// name no write callback. The names with setters are the only AppConst values Lua can
		// change through this table.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AutoWrapMode", get_AutoWrapMode, null),
			new LuaField("UsePbc", get_UsePbc, null),
			new LuaField("UseLpeg", get_UseLpeg, null),
			new LuaField("UsePbLua", get_UsePbLua, null),
			new LuaField("UseCJson", get_UseCJson, null),
			new LuaField("UseSproto", get_UseSproto, null),
			new LuaField("LuaEncode", get_LuaEncode, null),
			new LuaField("TimerInterval", get_TimerInterval, null),
			new LuaField("GameFrameRate", get_GameFrameRate, null),
			new LuaField("AppName", get_AppName, null),
			new LuaField("AppPrefix", get_AppPrefix, null),
			new LuaField("WebUrl", get_WebUrl, null),
			new LuaField("Fonts_Path", get_Fonts_Path, null),
			new LuaField("WINDOWS_PATH", get_WINDOWS_PATH, null),
			new LuaField("SOUNDS_PATH", get_SOUNDS_PATH, null),
			new LuaField("TEXTURES_PATH", get_TEXTURES_PATH, null),
			new LuaField("ITEMRES_PATH", get_ITEMRES_PATH, null),
			new LuaField("BUNDLE_SUFFIX", get_BUNDLE_SUFFIX, null),
			new LuaField("DebugMode", get_DebugMode, set_DebugMode),
			new LuaField("LogMode", get_LogMode, set_LogMode),
			new LuaField("AllLogSwith", get_AllLogSwith, set_AllLogSwith),
			new LuaField("CommonLogSwith", get_CommonLogSwith, set_CommonLogSwith),
			new LuaField("SpecialLogSwith", get_SpecialLogSwith, set_SpecialLogSwith),
			new LuaField("ImportantLogSwith", get_ImportantLogSwith, set_ImportantLogSwith),
			new LuaField("OpenTimeStatsSwith", get_OpenTimeStatsSwith, set_OpenTimeStatsSwith),
			new LuaField("IsUseNewBundle", get_IsUseNewBundle, set_IsUseNewBundle),
			new LuaField("LoadType", get_LoadType, set_LoadType),
			new LuaField("IsSkillNoCD", get_IsSkillNoCD, set_IsSkillNoCD),
			new LuaField("isUseGameBarSDK", get_isUseGameBarSDK, set_isUseGameBarSDK),
			new LuaField("isUseResZip", get_isUseResZip, set_isUseResZip),
			new LuaField("isEditorReadOutPath", get_isEditorReadOutPath, set_isEditorReadOutPath),
			new LuaField("version", get_version, set_version),
			new LuaField("UpdateMode", get_UpdateMode, set_UpdateMode),
			new LuaField("ResInServer", get_ResInServer, set_ResInServer),
			new LuaField("UserId", get_UserId, set_UserId),
			new LuaField("DoMainId", get_DoMainId, set_DoMainId),
			new LuaField("Account", get_Account, set_Account),
			new LuaField("WebUrlPlatform", get_WebUrlPlatform, null),
			new LuaField("LuaBasePath", get_LuaBasePath, null),
			new LuaField("LuaWrapPath", get_LuaWrapPath, null),
		};

		// Until this call has run for a given state, none of the callbacks below are reachable
		// from Lua under the AppConst name.
		LuaScriptMgr.RegisterLib(L, "AppConst", typeof(AppConst), methods, fields, typeof(object));
	}

	/// <summary>
	/// Constructor callback for AppConst.New, which accepts no arguments at all. For example,
	/// AppConst.New() sees a count of 0 and pushes a new instance, while AppConst:New() passes
	/// AppConst itself as self, gives a count of 1 and raises the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAppConst(IntPtr L)
	{
		// lua_gettop gives the number of arguments the call placed on the stack.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AppConst obj = new AppConst();
			// Returning 1 tells Lua that one result, the pushed object, is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message, so the caller sees a failed call
			// rather than a nil result.
			LuaDLL.luaL_error(L, "invalid arguments to method: AppConst.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type rather than an AppConst instance, as one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This getter and the five after it up to UseSproto push the constant true, and LuaEncode
	/// pushes false. None of them read AppConst, so changing those members in C# does not change
	/// what Lua reads here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoWrapMode(IntPtr L)
	{
		LuaScriptMgr.Push(L, true);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UsePbc(IntPtr L)
	{
		LuaScriptMgr.Push(L, true);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseLpeg(IntPtr L)
	{
		LuaScriptMgr.Push(L, true);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UsePbLua(IntPtr L)
	{
		LuaScriptMgr.Push(L, true);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseCJson(IntPtr L)
	{
		LuaScriptMgr.Push(L, true);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseSproto(IntPtr L)
	{
		LuaScriptMgr.Push(L, true);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaEncode(IntPtr L)
	{
		LuaScriptMgr.Push(L, false);
		return 1;
	}

	/// <summary>
	/// TimerInterval and GameFrameRate push the literals 1 and 60 as numbers; they have no setters,
	/// so Lua cannot alter them through this table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimerInterval(IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameFrameRate(IntPtr L)
	{
		LuaScriptMgr.Push(L, 60);
		return 1;
	}

	/// <summary>
	/// AppName, AppPrefix, the five path getters and BUNDLE_SUFFIX push string literals. Each path
	/// value ends with a slash, so Lua code can append a file name directly, as in "Sounds/"
	/// followed by a name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppName(IntPtr L)
	{
		LuaScriptMgr.Push(L, "GJCrush");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppPrefix(IntPtr L)
	{
		LuaScriptMgr.Push(L, "GJCrush_");
		return 1;
	}

	/// <summary>
	/// Unlike its neighbours, WebUrl reads the current AppConst value on every access, so a change
	/// made in C# shows up in Lua on the next read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebUrl(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.WebUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Fonts_Path(IntPtr L)
	{
		LuaScriptMgr.Push(L, "Fonts/");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WINDOWS_PATH(IntPtr L)
	{
		LuaScriptMgr.Push(L, "Windows/");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOUNDS_PATH(IntPtr L)
	{
		LuaScriptMgr.Push(L, "Sounds/");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TEXTURES_PATH(IntPtr L)
	{
		LuaScriptMgr.Push(L, "Textures/");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ITEMRES_PATH(IntPtr L)
	{
		LuaScriptMgr.Push(L, "ItemRes/");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUNDLE_SUFFIX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ".AssetBundle");
		return 1;
	}

	/// <summary>
	/// From here to LuaWrapPath every getter reads AppConst at call time, so the ones with setters
	/// return whatever the last Lua or C# assignment stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DebugMode(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.DebugMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogMode(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.LogMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllLogSwith(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.AllLogSwith);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CommonLogSwith(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.CommonLogSwith);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpecialLogSwith(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.SpecialLogSwith);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImportantLogSwith(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.ImportantLogSwith);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenTimeStatsSwith(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.OpenTimeStatsSwith);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUseNewBundle(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.IsUseNewBundle);
		return 1;
	}

	/// <summary>
	/// LoadType is pushed as a number; its setter below truncates any fraction, so a Lua write of
	/// 2.7 reads back as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadType(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.LoadType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSkillNoCD(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.IsSkillNoCD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isUseGameBarSDK(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.isUseGameBarSDK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isUseResZip(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.isUseResZip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isEditorReadOutPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.isEditorReadOutPath);
		return 1;
	}

	/// <summary>
	/// version is a string value that Lua may replace through set_version below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_version(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateMode(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.UpdateMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResInServer(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.ResInServer);
		return 1;
	}

	/// <summary>
	/// UserId and Account are strings and DoMainId is a number; all three have setters, so values
	/// Lua stores here become visible to C# code that reads AppConst.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserId(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.UserId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DoMainId(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.DoMainId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Account(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.Account);
		return 1;
	}

	/// <summary>
	/// WebUrlPlatform, LuaBasePath and LuaWrapPath are read live from AppConst but have null
	/// setters in Register, so Lua can read them but not write them through this table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebUrlPlatform(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.WebUrlPlatform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaBasePath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.LuaBasePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaWrapPath(IntPtr L)
	{
		LuaScriptMgr.Push(L, AppConst.LuaWrapPath);
		return 1;
	}

	/// <summary>
	/// Each setter takes the assigned value as the third stack item and ignores the first two;
	/// GetBoolean converts it to a C# bool before the static is overwritten. Returning 0 means no
	/// results are pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DebugMode(IntPtr L)
	{
		AppConst.DebugMode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LogMode(IntPtr L)
	{
		AppConst.LogMode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllLogSwith(IntPtr L)
	{
		AppConst.AllLogSwith = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CommonLogSwith(IntPtr L)
	{
		AppConst.CommonLogSwith = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpecialLogSwith(IntPtr L)
	{
		AppConst.SpecialLogSwith = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ImportantLogSwith(IntPtr L)
	{
		AppConst.ImportantLogSwith = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OpenTimeStatsSwith(IntPtr L)
	{
		AppConst.OpenTimeStatsSwith = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsUseNewBundle(IntPtr L)
	{
		AppConst.IsUseNewBundle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The Lua number arrives as a double, and the cast truncates toward zero: 2.7 becomes 2 and
	/// -1.5 becomes -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LoadType(IntPtr L)
	{
		AppConst.LoadType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSkillNoCD(IntPtr L)
	{
		AppConst.IsSkillNoCD = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isUseGameBarSDK(IntPtr L)
	{
		AppConst.isUseGameBarSDK = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isUseResZip(IntPtr L)
	{
		AppConst.isUseResZip = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isEditorReadOutPath(IntPtr L)
	{
		AppConst.isEditorReadOutPath = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// GetString reads the assigned value as a string and replaces the stored version outright.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_version(IntPtr L)
	{
		AppConst.version = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateMode(IntPtr L)
	{
		AppConst.UpdateMode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResInServer(IntPtr L)
	{
		AppConst.ResInServer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserId(IntPtr L)
	{
		AppConst.UserId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The double is cast to UInt16, so a whole number in range such as 42 stores 42, and a
	/// fraction such as 42.9 is cut to 42.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DoMainId(IntPtr L)
	{
		AppConst.DoMainId = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Account is overwritten with the string read from stack index 3, the same way as UserId
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Account(IntPtr L)
	{
		AppConst.Account = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
