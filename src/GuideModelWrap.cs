/*
 * Exposes GuideModel to Lua through LuaInterface. Register builds tables of method and field
 * callbacks and registers them under the name "GuideModel". Each static callback reads its
 * arguments off the Lua stack, calls into GuideModel, pushes any result and returns how many
 * values it pushed. Instance methods expect the GuideModel object in stack slot 1 and their own
 * arguments from slot 2 on.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class GuideModelWrap
{
	static Type classType = typeof(GuideModel);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("InitGuideUI", InitGuideUI),
			new LuaMethod("StrTexture", StrTexture),
			new LuaMethod("ParseVec4S", ParseVec4S),
			new LuaMethod("New", _CreateGuideModel),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Event_GuideOperateFinish and Instance pass null as the setter, so Lua can read them but
		// has no way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Event_GuideOperateFinish", get_Event_GuideOperateFinish, null),
			new LuaField("m_bGuiding", get_m_bGuiding, set_m_bGuiding),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "GuideModel", typeof(GuideModel), methods, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateGuideModel(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New only accepts an empty argument list; any argument at all raises a Lua error instead
		// of building an object.
		if (count == 0)
		{
			GuideModel obj = new GuideModel();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GuideModel.New");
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
	static int get_Event_GuideOperateFinish(IntPtr L)
	{
		// This getter pushes the literal name string, not a value read from GuideModel.
		LuaScriptMgr.Push(L, "Event_GuideOperateFinish");
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_bGuiding(IntPtr L)
	{
		LuaScriptMgr.Push(L, GuideModel.m_bGuiding);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, GuideModel.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_bGuiding(IntPtr L)
	{
		// The new value is read from stack slot 3, the third value on the setter's stack.
		GuideModel.m_bGuiding = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideModel obj = (GuideModel)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuideModel");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGuideUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GuideModel obj = (GuideModel)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuideModel");
		obj.InitGuideUI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StrTexture(IntPtr L)
	{
		// Exactly two values are required: the object and one string. The Vector4 list that
		// StrTexture returns goes back to Lua as a C# object.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuideModel obj = (GuideModel)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuideModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		List<UnityEngine.Vector4> o = obj.StrTexture(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseVec4S(IntPtr L)
	{
		// Same stack layout as StrTexture, but the string is handed to ParseVec4S.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GuideModel obj = (GuideModel)LuaScriptMgr.GetNetObjectSelf(L, 1, "GuideModel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		List<UnityEngine.Vector4> o = obj.ParseVec4S(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
