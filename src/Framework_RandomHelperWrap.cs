/*
 * Exposes the static members of Framework.RandomHelper to Lua scripts. Register must run against a
 * Lua state before scripts can use the "Framework.RandomHelper" table. Each wrapper reads its
 * arguments from the Lua stack, calls the matching static method and pushes one result back.
 */
using System;
using LuaInterface;

public class Framework_RandomHelperWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to its callback. New maps to a function that only
		// raises an error, so scripts cannot create instances.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInt32WithoutMax", GetInt32WithoutMax),
			new LuaMethod("GetInt32", GetInt32),
			new LuaMethod("GetBoolean", GetBoolean),
			new LuaMethod("GetPercentage", GetPercentage),
			new LuaMethod("CheckPercentagePow", CheckPercentagePow),
			new LuaMethod("CheckPercentage", CheckPercentage),
			new LuaMethod("GetPercentagePow", GetPercentagePow),
			new LuaMethod("New", _CreateFramework_RandomHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Seed", get_Seed, null),
		};

		LuaScriptMgr.RegisterLib(L, "Framework.RandomHelper", typeof(Framework.RandomHelper), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFramework_RandomHelper(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Framework.RandomHelper class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(Framework.RandomHelper);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The return value tells Lua how many values were pushed, here one.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Seed(IntPtr L)
	{
		LuaScriptMgr.Push(L, Framework.RandomHelper.Seed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInt32WithoutMax(IntPtr L)
	{
		// Exactly two arguments are required. Lua stack indices start at 1, so min is at 1 and max
		// at 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Lua numbers arrive as doubles and the cast truncates toward zero, so 3.9 becomes 3 and
		// -1.5 becomes -1.
		int min = (int)LuaScriptMgr.GetNumber(L, 1);
		int max = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = Framework.RandomHelper.GetInt32WithoutMax(min, max);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInt32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int min = (int)LuaScriptMgr.GetNumber(L, 1);
		int max = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = Framework.RandomHelper.GetInt32(min, max);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBoolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Framework.RandomHelper.GetBoolean();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPercentage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = Framework.RandomHelper.GetPercentage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPercentagePow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int percentage = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = Framework.RandomHelper.CheckPercentagePow(percentage);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPercentage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike CheckPercentagePow, this keeps the full double, so 12.5 is passed as 12.5.
		double percentage = LuaScriptMgr.GetNumber(L, 1);
		bool o = Framework.RandomHelper.CheckPercentage(percentage);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPercentagePow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = Framework.RandomHelper.GetPercentagePow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

}
