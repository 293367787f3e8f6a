/*
 * Exposes the static members of FendaFen.PluginsProxy, plus a parameterless constructor and a type
 * query, to Lua scripts. Register builds a table that maps each script-visible name to a callback
 * and passes it to LuaScriptMgr.RegisterLib. Each callback checks how many values are on the Lua
 * stack, converts the arguments by position starting at 1, and forwards them to the matching
 * static method. SendNotification chooses between two overloads by argument count, and
 * CallActivityFunction gathers a variable-length argument tail into an array.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for FendaFen.PluginsProxy. Every wrapper returns the number of values it leaves on
/// the Lua stack, which is zero for all calls except the clipboard read.
/// </summary>
public class FendaFen_PluginsProxyWrap
{
	/// <summary>
	/// Cached once and pushed unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(FendaFen.PluginsProxy);

	/// <summary>
	/// Script names match the C# names exactly, including the lower-case clipboard pair, and "New"
	/// is bound to the constructor wrapper.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ShowSdkLogin", ShowSdkLogin),
			new LuaMethod("SwitchLogin", SwitchLogin),
			new LuaMethod("Exit", Exit),
			new LuaMethod("GetPhoneInfo", GetPhoneInfo),
			new LuaMethod("SetLoginInfo", SetLoginInfo),
			new LuaMethod("StartPay", StartPay),
			new LuaMethod("NotificationMessage", NotificationMessage),
			new LuaMethod("SendNotification", SendNotification),
			new LuaMethod("SendRepeatingNotification", SendRepeatingNotification),
			new LuaMethod("CancelNotification", CancelNotification),
			new LuaMethod("CancelAllNotifications", CancelAllNotifications),
			new LuaMethod("CallActivityFunction", CallActivityFunction),
			new LuaMethod("copyTextToClipboard", copyTextToClipboard),
			new LuaMethod("getTextFromClipboard", getTextFromClipboard),
			new LuaMethod("New", _CreateFendaFen_PluginsProxy),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The field list is empty, so scripts reach only the static methods listed above, under
		// the dotted name "FendaFen.PluginsProxy".
		LuaScriptMgr.RegisterLib(L, "FendaFen.PluginsProxy", typeof(FendaFen.PluginsProxy), methods, fields, typeof(object));
	}

	/// <summary>
	/// Accepts only an empty call: New() pushes a fresh instance and reports one result, while
	/// New(x) raises a Lua error through luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFendaFen_PluginsProxy(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FendaFen.PluginsProxy obj = new FendaFen.PluginsProxy();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FendaFen.PluginsProxy.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSdkLogin(IntPtr L)
	{
		// Any argument makes this call fail, because the check requires zero values on the stack.
		LuaScriptMgr.CheckArgsCount(L, 0);
		FendaFen.PluginsProxy.ShowSdkLogin();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FendaFen.PluginsProxy.SwitchLogin();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FendaFen.PluginsProxy.Exit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPhoneInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FendaFen.PluginsProxy.GetPhoneInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLoginInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Stack slots 1 and 2 map in order to the first and second parameters.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		FendaFen.PluginsProxy.SetLoginInfo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		FendaFen.PluginsProxy.StartPay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NotificationMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The time must arrive as a boxed .NET DateTime object, not as a Lua number; GetNetObject
		// fetches it and the cast unboxes it.
		DateTime arg1 = (DateTime)LuaScriptMgr.GetNetObject(L, 2, typeof(DateTime));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		FendaFen.PluginsProxy.NotificationMessage(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendNotification(IntPtr L)
	{
		// The overload is chosen by count alone. For example, SendNotification(1, span, "t", "m")
		// has count 4 and takes the TimeSpan form, adding a color makes 5, and any other count
		// raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			// The cast truncates toward zero, so 2.9 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			string arg3 = LuaScriptMgr.GetLuaString(L, 4);
			FendaFen.PluginsProxy.SendNotification(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// In the five-argument form, the second value is a plain Lua number cast to long
			// rather than a TimeSpan object.
			long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			string arg3 = LuaScriptMgr.GetLuaString(L, 4);
			UnityEngine.Color32 arg4 = (UnityEngine.Color32)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.Color32));
			FendaFen.PluginsProxy.SendNotification(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FendaFen.PluginsProxy.SendNotification");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRepeatingNotification(IntPtr L)
	{
		// Exactly six values are required: an int, two longs, two strings and a Color32 object.
		LuaScriptMgr.CheckArgsCount(L, 6);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
		long arg2 = (long)LuaScriptMgr.GetNumber(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		UnityEngine.Color32 arg5 = (UnityEngine.Color32)LuaScriptMgr.GetNetObject(L, 6, typeof(UnityEngine.Color32));
		FendaFen.PluginsProxy.SendRepeatingNotification(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelNotification(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		FendaFen.PluginsProxy.CancelNotification(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CancelAllNotifications(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		FendaFen.PluginsProxy.CancelAllNotifications();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallActivityFunction(IntPtr L)
	{
		// No count check is made here. The name comes from slot 1, and the remaining count - 1
		// values are collected from slot 2 onward. For example, ("f", 1, "a") gives count 3 and a
		// two-item array, while the name alone gives count - 1 = 0.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		FendaFen.PluginsProxy.CallActivityFunction(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int copyTextToClipboard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		FendaFen.PluginsProxy.copyTextToClipboard(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getTextFromClipboard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This is the only wrapper that leaves a value for Lua, so the call yields one string.
		string o = FendaFen.PluginsProxy.getTextFromClipboard();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
