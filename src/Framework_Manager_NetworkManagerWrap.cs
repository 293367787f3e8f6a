/*
 * Exposes Framework.Manager.NetworkManager to Lua scripts through LuaInterface callbacks. Register
 * builds one table of method callbacks and one of field accessors, and hands both to
 * LuaScriptMgr.RegisterLib. Each callback works the same way: it reads arguments from the Lua
 * stack by position, casts them to the C# parameter types, calls the matching NetworkManager
 * member, pushes any result and returns how many values it pushed. Instance members take the
 * NetworkManager as self at stack index 1, so Lua calls them with colon syntax. AddEvent, AddSend,
 * AddLoginEvent and AddLoginSend are static and read their arguments from index 1.
 */
using System;
using LuaInterface;

public class Framework_Manager_NetworkManagerWrap
{
	public Framework_Manager_NetworkManagerWrap()
	{
	}

	/// <summary>
	/// Cached once, so GetClassType can push the System.Type on each call without looking it up
	/// again.
	/// </summary>
	private static Type classType = typeof(Framework.Manager.NetworkManager);

	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to one of the static callbacks below. "New" is bound
		// to a callback that only raises an error, so Lua cannot construct a NetworkManager.
		// "__eq" is picked up as the metamethod for == between wrapped objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("Unload", Unload),
			new LuaMethod("CallMethod", CallMethod),
			new LuaMethod("AddEvent", AddEvent),
			new LuaMethod("AddSend", AddSend),
			new LuaMethod("AddLoginEvent", AddLoginEvent),
			new LuaMethod("AddLoginSend", AddLoginSend),
			new LuaMethod("ConnectPort", ConnectPort),
			new LuaMethod("ReConnectPort", ReConnectPort),
			new LuaMethod("ConnectGameServer", ConnectGameServer),
			new LuaMethod("ReConnectGameServer", ReConnectGameServer),
			new LuaMethod("DisConnect", DisConnect),
			new LuaMethod("LoginDisConnect", LoginDisConnect),
			new LuaMethod("DispatchRequest", DispatchRequest),
			new LuaMethod("GetRequestBuff", GetRequestBuff),
			new LuaMethod("PushArgsWithBuff", PushArgsWithBuff),
			new LuaMethod("SendBuff", SendBuff),
			new LuaMethod("PushArgs", PushArgs),
			new LuaMethod("ReadInt32", ReadInt32),
			new LuaMethod("ReadUInt32", ReadUInt32),
			new LuaMethod("ReadInt16", ReadInt16),
			new LuaMethod("ReadUInt16", ReadUInt16),
			new LuaMethod("ReadInt64", ReadInt64),
			new LuaMethod("ReadUInt64", ReadUInt64),
			new LuaMethod("ReadBool", ReadBool),
			new LuaMethod("ReadFloat", ReadFloat),
			new LuaMethod("ReadDouble", ReadDouble),
			new LuaMethod("ReadByte", ReadByte),
			new LuaMethod("ReadUInt8", ReadUInt8),
			new LuaMethod("ReadChar", ReadChar),
			new LuaMethod("ReadChars", ReadChars),
			new LuaMethod("ReadString", ReadString),
			new LuaMethod("New", _CreateFramework_Manager_NetworkManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter. A null setter makes GameSocket, LoginSocket and
		// IsConnect read-only from Lua. The _streamBuffer, session, GameSocket and LoginSocket
		// accessors read static members and ignore the stack. ConnectState and IsConnect are
		// instance members and need the object at index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("_streamBuffer", get__streamBuffer, set__streamBuffer),
			new LuaField("_loginSocketSession", get__loginSocketSession, set__loginSocketSession),
			new LuaField("_gameSocketSession", get__gameSocketSession, set__gameSocketSession),
			new LuaField("ConnectState", get_ConnectState, set_ConnectState),
			new LuaField("GameSocket", get_GameSocket, null),
			new LuaField("LoginSocket", get_LoginSocket, null),
			new LuaField("IsConnect", get_IsConnect, null),
		};

		// Registers everything under the full dotted name, so Lua reaches these members as
		// Framework.Manager.NetworkManager.Name. The final argument passes Framework.Core.View as
		// the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "Framework.Manager.NetworkManager", typeof(Framework.Manager.NetworkManager), regs, fields, typeof(Framework.Core.View));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFramework_Manager_NetworkManager(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally. The return below only
		// satisfies the method's int signature.
		LuaDLL.luaL_error(L, "Framework.Manager.NetworkManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One value is pushed, so the callback reports 1 result to Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__streamBuffer(System.IntPtr L)
	{
		// _streamBuffer is static, so no self argument is read. Whatever the caller passed on the
		// stack is ignored.
		LuaScriptMgr.PushObject(L, Framework.Manager.NetworkManager._streamBuffer);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__loginSocketSession(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, Framework.Manager.NetworkManager._loginSocketSession);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__gameSocketSession(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, Framework.Manager.NetworkManager._gameSocketSession);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ConnectState(System.IntPtr L)
	{
		// ConnectState is an instance member, so the object must come from stack index 1. If it
		// does not map to a NetworkManager, the cast result is null and the branch below raises an
		// error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)o;

		if (obj == null)
		{
			// Picks the error text by what index 1 holds. A plain Lua table gets "unknown member
			// name". Anything else, such as nil, gets "attempt to index". Neither call returns, so
			// the property read below never runs with a null object.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConnectState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConnectState on a nil value");
			}
		}

		// The int property is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.ConnectState);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GameSocket(System.IntPtr L)
	{
		// Same static pattern as the field getters above. The stack is not consulted.
		LuaScriptMgr.PushObject(L, Framework.Manager.NetworkManager.GameSocket);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LoginSocket(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, Framework.Manager.NetworkManager.LoginSocket);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsConnect(System.IntPtr L)
	{
		// Same null check as get_ConnectState, with IsConnect in the error messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsConnect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsConnect on a nil value");
			}
		}

		// The bool is pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.IsConnect);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__streamBuffer(System.IntPtr L)
	{
		// A field assignment from Lua arrives as (target, name, value), so the new value sits at
		// stack index 3. GetNetObject reads that slot as a Framework.StreamBuffer before the
		// static field is replaced.
		Framework.Manager.NetworkManager._streamBuffer = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.StreamBuffer));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__loginSocketSession(System.IntPtr L)
	{
		// Same index-3 rule as set__streamBuffer, read as a Framework.SocketSession.
		Framework.Manager.NetworkManager._loginSocketSession = (Framework.SocketSession)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.SocketSession));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__gameSocketSession(System.IntPtr L)
	{
		// Same as set__loginSocketSession, but writes the game session field.
		Framework.Manager.NetworkManager._gameSocketSession = (Framework.SocketSession)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.SocketSession));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ConnectState(System.IntPtr L)
	{
		// Unlike the static setters, this one needs the instance at index 1 as well as the value
		// at index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConnectState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConnectState on a nil value");
			}
		}

		// GetNumber yields a double, and the int cast truncates toward zero. For example,
		// assigning 2.9 from Lua stores 2 and assigning -1.5 stores -1.
		obj.ConnectState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Exactly one stack value is required: the NetworkManager itself. GetUnityObjectSelf reads
		// index 1 as the named type before the call.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unload(IntPtr L)
	{
		// Same one-argument layout as OnInit.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		obj.Unload();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CallMethod(IntPtr L)
	{
		// Variadic: the total stack size decides how many extra arguments follow the method name.
		// For nm:CallMethod("X", a, b) the stack holds 4 values, so GetParamsObject reads count -
		// 2 = 2 values starting at index 3.
		int count = LuaDLL.lua_gettop(L);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object[] args1 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		object[] objs = obj.CallMethod(arg0, args1);
		// The returned object array goes back to Lua as one value, so the callback reports a
		// single result.
		LuaScriptMgr.PushArray(L, objs);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Static member, so there is no self. Index 1 is the int and index 2 the StreamBuffer, and
		// Lua calls it with dot syntax. The number is truncated to int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Framework.StreamBuffer arg1 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		Framework.Manager.NetworkManager.AddEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddSend(IntPtr L)
	{
		// Same two-argument static layout as AddEvent.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Framework.StreamBuffer arg1 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		Framework.Manager.NetworkManager.AddSend(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddLoginEvent(IntPtr L)
	{
		// Same two-argument static layout as AddEvent.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Framework.StreamBuffer arg1 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		Framework.Manager.NetworkManager.AddLoginEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddLoginSend(IntPtr L)
	{
		// Same two-argument static layout as AddEvent.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Framework.StreamBuffer arg1 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		Framework.Manager.NetworkManager.AddLoginSend(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ConnectPort(IntPtr L)
	{
		// Four stack values: self, a System.Net.IPAddress object and two numbers truncated to int.
		// Index 2 is read as an IPAddress object, not as a Lua string.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		System.Net.IPAddress arg0 = (System.Net.IPAddress)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Net.IPAddress));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ConnectPort(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReConnectPort(IntPtr L)
	{
		// Same four-argument layout as ConnectPort.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		System.Net.IPAddress arg0 = (System.Net.IPAddress)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Net.IPAddress));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ReConnectPort(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ConnectGameServer(IntPtr L)
	{
		// Same four-argument layout as ConnectPort.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		System.Net.IPAddress arg0 = (System.Net.IPAddress)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Net.IPAddress));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ConnectGameServer(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReConnectGameServer(IntPtr L)
	{
		// Same four-argument layout as ConnectPort.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		System.Net.IPAddress arg0 = (System.Net.IPAddress)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Net.IPAddress));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ReConnectGameServer(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DisConnect(IntPtr L)
	{
		// Only self is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		obj.DisConnect();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoginDisConnect(IntPtr L)
	{
		// Only self is expected, as in DisConnect.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		obj.LoginDisConnect();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DispatchRequest(IntPtr L)
	{
		// Fixed part: self, two strings and two values of any type, at indices 1 to 5. Anything
		// beyond is gathered from index 6 on. With 7 stack values, count - 5 = 2 extras are
		// collected. With exactly 5 values, the array is empty.
		int count = LuaDLL.lua_gettop(L);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		object[] args4 = LuaScriptMgr.GetParamsObject(L, 6, count - 5);
		obj.DispatchRequest(arg0, arg1, arg2, arg3, args4);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRequestBuff(IntPtr L)
	{
		// Takes self and two values of any type. The StreamBuffer it returns is the same type that
		// PushArgsWithBuff, SendBuff and the Read callbacks accept.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		Framework.StreamBuffer o = obj.GetRequestBuff(arg0, arg1);
		// The buffer goes back as a wrapped object, so Lua can pass it into the other callbacks.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PushArgsWithBuff(IntPtr L)
	{
		// Argument order is self, buffer, int, then a value of any type.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		object arg2 = LuaScriptMgr.GetVarObject(L, 4);
		obj.PushArgsWithBuff(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendBuff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		// Here the int comes before the buffer, the reverse of PushArgsWithBuff. Callers must
		// match this order.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Framework.StreamBuffer arg1 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.StreamBuffer));
		obj.SendBuff(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PushArgs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		// Same as PushArgsWithBuff but without a buffer: self, an int, then a value of any type.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.PushArgs(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadInt32(IntPtr L)
	{
		// Every Read callback except ReadChars and ReadString takes exactly self and a
		// StreamBuffer. Each pushes the typed value the NetworkManager returns for that buffer.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		int o = obj.ReadInt32(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadUInt32(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		uint o = obj.ReadUInt32(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadInt16(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		short o = obj.ReadInt16(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadUInt16(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		ushort o = obj.ReadUInt16(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadInt64(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		long o = obj.ReadInt64(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadUInt64(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		ulong o = obj.ReadUInt64(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadBool(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32, but the result is pushed as a Lua boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		bool o = obj.ReadBool(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadFloat(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		float o = obj.ReadFloat(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadDouble(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		double o = obj.ReadDouble(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadByte(IntPtr L)
	{
		// Same self-and-buffer layout as ReadInt32.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		byte o = obj.ReadByte(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadUInt8(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		// ReadUInt8 is declared to return int, unlike ReadByte's byte, so the int overload of Push
		// is used.
		int o = obj.ReadUInt8(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadChar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		// The char is pushed through the char overload of Push.
		char o = obj.ReadChar(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadChars(IntPtr L)
	{
		// The count comes before the buffer here, while ReadString takes the buffer first.
		// Swapping them makes GetNumber or GetNetObject read the wrong slot.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		Framework.StreamBuffer arg1 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.StreamBuffer));
		char[] o = obj.ReadChars(arg0, arg1);
		// The char array is pushed as one array value, not as separate results.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.NetworkManager obj = (Framework.Manager.NetworkManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.NetworkManager");
		// The buffer comes first and the int second, the reverse of ReadChars.
		Framework.StreamBuffer arg0 = (Framework.StreamBuffer)LuaScriptMgr.GetNetObject(L, 2, typeof(Framework.StreamBuffer));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.ReadString(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		// Both operands are cast with "as", so any value that is not a UnityEngine.Object becomes
		// null. The comparison then uses UnityEngine.Object's overloaded ==. For example, two Lua
		// values that are both not Unity objects compare as null == null and give true.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
