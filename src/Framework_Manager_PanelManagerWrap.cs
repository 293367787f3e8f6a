/*
 * Exposes PanelManager to Lua as the library "Framework.Manager.PanelManager", with View's type
 * given as its base. It registers static callbacks that read self and arguments from the Lua
 * stack, call the matching PanelManager member and push any result. Each callback returns how many
 * values it pushed, 0 or 1. Lua cannot construct a PanelManager, since New raises an error, and
 * Parent is read-only, so scripts act on an existing component passed as self.
 */
using System;
using UnityEngine;
using LuaInterface;
using Framework.Manager;

public class Framework_Manager_PanelManagerWrap
{
    /// <summary>
    /// Type object pushed by GetClassType.
    /// </summary>
    private static Type classType = typeof(PanelManager);

    public static void Register(IntPtr L)
    {
        // Maps Lua-visible names to callbacks. The "__eq" entry gives Lua's == on two of these
        // objects the Unity comparison in Lua_Eq.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ShowPrefab", ShowPrefab),
            new LuaMethod("ShowWin", ShowWin),
            new LuaMethod("CreatePrefab", CreatePrefab),
            new LuaMethod("CreateAtlas", CreateAtlas),
            new LuaMethod("GetObjAssetBundleObj", GetObjAssetBundleObj),
            new LuaMethod("New", _CreateFramework_Manager_PanelManager),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Getter only: the null setter leaves Parent without write access from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Parent", get_Parent, null),
        };

        LuaScriptMgr.RegisterLib(L, "Framework.Manager.PanelManager", typeof(PanelManager), regs, fields, typeof(Framework.Core.View));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateFramework_Manager_PanelManager(IntPtr L)
    {
        LuaDLL.luaL_error(L, "Framework.Manager.PanelManager class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Parent(IntPtr L)
    {
        // When slot 1 does not resolve to a PanelManager, its Lua type picks the error message: a
        // table gets "unknown member name", and any other value gets the nil-index message.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PanelManager obj = (PanelManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Parent");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Parent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ShowPrefab(IntPtr L)
    {
        // Takes five stack values: self, prefab, name, function and table, matching ShowPrefab's
        // parameter order. The table becomes the self argument of the Lua callback.
        LuaScriptMgr.CheckArgsCount(L, 5);
        PanelManager obj = (PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.PanelManager");
        GameObject prefab = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        string name = LuaScriptMgr.GetLuaString(L, 3);
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
        LuaTable table = LuaScriptMgr.GetLuaTable(L, 5);
        obj.ShowPrefab(prefab, name, func, table);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ShowWin(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PanelManager obj = (PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.PanelManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        GameObject result = obj.ShowWin(path);
        // Pushes the clone, or nil when the load failed.
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreatePrefab(IntPtr L)
    {
        // The overload is picked by stack size. Two values call CreatePrefab(name) and push its
        // clone. Three values call the void overload with no goparent, so the clone goes under
        // Parent and is registered. Any other count raises an error, and Lua has no way to pass
        // goparent.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            PanelManager obj = (PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.PanelManager");
            string name = LuaScriptMgr.GetLuaString(L, 2);
            GameObject result = obj.CreatePrefab(name);
            LuaScriptMgr.Push(L, result);
            return 1;
        }

        if (count == 3)
        {
            PanelManager obj = (PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.PanelManager");
            string name = LuaScriptMgr.GetLuaString(L, 2);
            string luaScriptName = LuaScriptMgr.GetLuaString(L, 3);
            obj.CreatePrefab(name, luaScriptName);
            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: Framework.Manager.PanelManager.CreatePrefab");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreateAtlas(IntPtr L)
    {
        // goparent is left null, so the atlas object is always registered and placed under this
        // manager.
        LuaScriptMgr.CheckArgsCount(L, 3);
        PanelManager obj = (PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.PanelManager");
        string name = LuaScriptMgr.GetLuaString(L, 2);
        string luaScriptName = LuaScriptMgr.GetLuaString(L, 3);
        obj.CreateAtlas(name, luaScriptName);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetObjAssetBundleObj(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PanelManager obj = (PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.PanelManager");
        string objname = LuaScriptMgr.GetLuaString(L, 2);
        GameObject result = obj.GetObjAssetBundleObj(objname);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as-casts turn non-Unity values into null, and Unity's == then counts a destroyed
        // object as equal to null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
