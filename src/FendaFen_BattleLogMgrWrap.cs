/*
 * Exposes FendaFen.BattleLogMgr to Lua. Register builds a table of static callbacks and passes it
 * to LuaScriptMgr.RegisterLib under the name FendaFen.BattleLogMgr, with no fields and
 * System.Object as the base type. Each callback reads its arguments from the Lua stack, with the
 * instance at index 1, and converts numbers by plain casts. It then forwards the call to the
 * matching instance method and returns the count of values it pushed back to Lua.
 */
using System;
using LuaInterface;

public class FendaFen_BattleLogMgrWrap
{
	/// <summary>
	/// Cached type object that GetClassType pushes back to Lua.
	/// </summary>
	static Type classType = typeof(FendaFen.BattleLogMgr);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("createLog", createLog),
			new LuaMethod("useItemLog", useItemLog),
			new LuaMethod("getItemLog", getItemLog),
			new LuaMethod("onEnd", onEnd),
			new LuaMethod("LoadOnce", LoadOnce),
			new LuaMethod("sendLog2Server", sendLog2Server),
			new LuaMethod("SaveData", SaveData),
			new LuaMethod("parseData", parseData),
			new LuaMethod("New", _CreateFendaFen_BattleLogMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so no properties or fields of BattleLogMgr are reachable from Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FendaFen.BattleLogMgr", typeof(FendaFen.BattleLogMgr), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs Lua's New: only a call with no arguments builds and pushes an instance, and any
	/// argument raises a Lua error instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFendaFen_BattleLogMgr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FendaFen.BattleLogMgr obj = new FendaFen.BattleLogMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Names the method in the error so the Lua caller can see which constructor call was
			// rejected.
			LuaDLL.luaL_error(L, "invalid arguments to method: FendaFen.BattleLogMgr.New");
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
	static int createLog(IntPtr L)
	{
		// Expects three stack slots, self plus two numbers. Lua numbers are doubles and the cast
		// to ushort drops the fraction, so 7.9 becomes 7, and values outside 0..65535 are not
		// checked here.
		LuaScriptMgr.CheckArgsCount(L, 3);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
		ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 3);
		obj.createLog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int useItemLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		// The first argument is cast to uint and the second to ushort, the same shape that
		// getItemLog reads.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 3);
		obj.useItemLog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getItemLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 3);
		obj.getItemLog(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		// GetBoolean reads the flag at slot 2, and LoadOnce takes the same bool-then-uint pair.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		obj.onEnd(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadOnce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		obj.LoadOnce(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int sendLog2Server(IntPtr L)
	{
		// Only self is expected, since sendLog2Server, SaveData and parseData take no further
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		obj.sendLog2Server();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SaveData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		obj.SaveData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int parseData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		FendaFen.BattleLogMgr obj = (FendaFen.BattleLogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FendaFen.BattleLogMgr");
		obj.parseData();
		return 0;
	}

}
