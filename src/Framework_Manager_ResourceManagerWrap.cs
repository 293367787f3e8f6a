/*
 * Binds ResourceManager into Lua as "Framework.Manager.ResourceManager", registered with View's
 * type as its base, so scripts can load typed assets, read folder prefixes, replace resouceInfo
 * and start the download check. Each loader callback takes self and a path from the stack, calls
 * the matching ResourceManager method and pushes its result, which is nil when loading failed. The
 * prefix getters push literal strings without touching self, so each must be kept equal to its
 * ResourceManager property by hand. resouceInfo is the only field with a setter, and New raises an
 * error, so scripts always work on an existing instance.
 */
using System;
using System.Collections;
using UnityEngine;
using LuaInterface;
using Framework.Manager;

public class Framework_Manager_ResourceManagerWrap
{
    /// <summary>
    /// Type object pushed by GetClassType.
    /// </summary>
    private static Type classType = typeof(ResourceManager);

    public static void Register(IntPtr L)
    {
        // The names here are what scripts call; they match the C# method names, including the
        // lower-case checkDownload.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("LoadGameObject", LoadGameObject),
            new LuaMethod("LoadTextAsset", LoadTextAsset),
            new LuaMethod("InstantiateGameObject", InstantiateGameObject),
            new LuaMethod("LoadResourceTexture", LoadResourceTexture),
            new LuaMethod("LoadResourceSprite", LoadResourceSprite),
            new LuaMethod("LoadResourceAtlas", LoadResourceAtlas),
            new LuaMethod("checkDownload", checkDownload),
            new LuaMethod("New", _CreateFramework_Manager_ResourceManager),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Pairs each getter with a setter. Every prefix field has a null setter and is read-only
        // from Lua, while resouceInfo has both, so a script can replace the ResouceInfo that all
        // loaders use.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("RootPathResourcesTexturesStore", get_RootPathResourcesTexturesStore, null),
            new LuaField("RootPathResourcesTexturesWall", get_RootPathResourcesTexturesWall, null),
            new LuaField("RootPathResourcesTexturesGas", get_RootPathResourcesTexturesGas, null),
            new LuaField("RootPathResourcesTexturesCase", get_RootPathResourcesTexturesCase, null),
            new LuaField("RootPathResourcesTexturesPT", get_RootPathResourcesTexturesPT, null),
            new LuaField("RootPathResourcesTextures", get_RootPathResourcesTextures, null),
            new LuaField("RootPathResourcesTexturesItem", get_RootPathResourcesTexturesItem, null),
            new LuaField("RootPathResourcesTexturesDrop", get_RootPathResourcesTexturesDrop, null),
            new LuaField("RootPathResourcesTexturesHead", get_RootPathResourcesTexturesHead, null),
            new LuaField("RootPathResourcesTexturesSkill", get_RootPathResourcesTexturesSkill, null),
            new LuaField("RootPathResourcesTexturesMonstYanJ", get_RootPathResourcesTexturesMonstYanJ, null),
            new LuaField("RootPathResourcesTexturesCommon", get_RootPathResourcesTexturesCommon, null),
            new LuaField("RootPathResourcesTexturesUI_Effect", get_RootPathResourcesTexturesUI_Effect, null),
            new LuaField("RootPathResourcesTexturesBuff", get_RootPathResourcesTexturesBuff, null),
            new LuaField("RootPathResourcesItemRes", get_RootPathResourcesItemRes, null),
            new LuaField("RootPathResourcesItemResUI_Effect", get_RootPathResourcesItemResUI_Effect, null),
            new LuaField("RootPathResourcesItemResPT", get_RootPathResourcesItemResPT, null),
            new LuaField("RootPathResourcesItemResEffect", get_RootPathResourcesItemResEffect, null),
            new LuaField("RootPathResourcesItemResObstruction", get_RootPathResourcesItemResObstruction, null),
            new LuaField("RootPathResourcesItemResMonster", get_RootPathResourcesItemResMonster, null),
            new LuaField("RootPathResourcesItemResGrass", get_RootPathResourcesItemResGrass, null),
            new LuaField("RootPathResourcesWindows", get_RootPathResourcesWindows, null),
            new LuaField("RootPathResourcesWindowsPrefab", get_RootPathResourcesWindowsPrefab, null),
            new LuaField("RootPathResourcesWindowsPrefabFrame", get_RootPathResourcesWindowsPrefabFrame, null),
            new LuaField("resouceInfo", get_resouceInfo, set_resouceInfo),
        };

        LuaScriptMgr.RegisterLib(L, "Framework.Manager.ResourceManager", typeof(ResourceManager), regs, fields, typeof(Framework.Core.View));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateFramework_Manager_ResourceManager(IntPtr L)
    {
        // Lua cannot create a ResourceManager; New only raises this error.
        LuaDLL.luaL_error(L, "Framework.Manager.ResourceManager class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesStore(IntPtr L)
    {
        // The prefix getters read nothing from the stack and push the same literal that the
        // ResourceManager property returns. Changing a property's value therefore also requires
        // changing its getter here, or Lua and C# will build different paths.
        LuaScriptMgr.Push(L, "ResExport/Textures/Obstruction/strone/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesWall(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Obstruction/Wall/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesGas(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Obstruction/Gas/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesCase(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Obstruction/Case/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesPT(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/PT/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTextures(IntPtr L)
    {
        // This is the common start of every texture prefix pushed by the getters around it.
        LuaScriptMgr.Push(L, "ResExport/Textures/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesItem(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Item/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesDrop(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Drop/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesHead(IntPtr L)
    {
        // The field name says Head, while the folder sits one level deeper, under Role.
        LuaScriptMgr.Push(L, "ResExport/Textures/Role/Head/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesSkill(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Skill/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesMonstYanJ(IntPtr L)
    {
        // The field name and the folder name differ; scripts must use the field name
        // RootPathResourcesTexturesMonstYanJ.
        LuaScriptMgr.Push(L, "ResExport/Textures/MonsterOrYanJia/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesCommon(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Common/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesUI_Effect(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/UI_Effect/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesTexturesBuff(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Textures/Buff/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemRes(IntPtr L)
    {
        // This is the common start of every ItemRes prefix pushed by the getters that follow.
        LuaScriptMgr.Push(L, "ResExport/ItemRes/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemResUI_Effect(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/ItemRes/UI_Effect/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemResPT(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/ItemRes/PT/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemResEffect(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/ItemRes/Effect/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemResObstruction(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/ItemRes/Obstruction/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemResMonster(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/ItemRes/Monster/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesItemResGrass(IntPtr L)
    {
        // Exposed as Grass, while the folder pushed is SoulGrass.
        LuaScriptMgr.Push(L, "ResExport/ItemRes/SoulGrass/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesWindows(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Windows/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesWindowsPrefab(IntPtr L)
    {
        // The Windows prefixes nest: Windows, then Windows/Prefab, then Windows/Prefab/Frame.
        LuaScriptMgr.Push(L, "ResExport/Windows/Prefab/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RootPathResourcesWindowsPrefabFrame(IntPtr L)
    {
        LuaScriptMgr.Push(L, "ResExport/Windows/Prefab/Frame/");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_resouceInfo(IntPtr L)
    {
        // Reading the field needs a ResourceManager in slot 1. Otherwise, the Lua type of that
        // slot chooses between the unknown-member message for a table and the nil-index message
        // for other values.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ResourceManager obj = (ResourceManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name resouceInfo");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index resouceInfo on a nil value");
            }
        }

        // Pushes the current ResouceInfo, which reaches Lua as nil when the field has not been
        // assigned.
        LuaScriptMgr.Push(L, obj.resouceInfo);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_resouceInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ResourceManager obj = (ResourceManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name resouceInfo");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index resouceInfo on a nil value");
            }
        }

        // The new value is read from slot 3, after self and the field key. Assigning nil leaves
        // resouceInfo null, after which every loader throws a NullReferenceException and
        // checkDownload's enumerator throws on its first step.
        obj.resouceInfo = (ResouceInfo)LuaScriptMgr.GetUnityObject(L, 3, typeof(ResouceInfo));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadGameObject(IntPtr L)
    {
        // Each loader callback checks for two stack values, self and path, and pushes the loader's
        // result directly. A failed load reaches Lua as nil, with the error already logged on the
        // C# side.
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        GameObject result = obj.LoadGameObject(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadTextAsset(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        // The C# method logs the path on every call, not only on failure.
        TextAsset result = obj.LoadTextAsset(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int InstantiateGameObject(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        // Makes a new clone per call, so two calls with one path give two separate objects.
        GameObject result = obj.InstantiateGameObject(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadResourceTexture(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        // A resource at the path that is not a Texture2D arrives in Lua as nil.
        Texture2D result = obj.LoadResourceTexture(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadResourceSprite(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        Sprite result = obj.LoadResourceSprite(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LoadResourceAtlas(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        string path = LuaScriptMgr.GetLuaString(L, 2);
        // Unlike the other loaders, a failed atlas load reaches Lua as nil with no error log.
        UIAtlas result = obj.LoadResourceAtlas(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int checkDownload(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ResourceManager obj = (ResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.ResourceManager");
        calFunc callback = null;
        // The callback can arrive as a plain Lua function or as a calFunc object already on the
        // stack; slot 2's Lua type chooses which branch converts it.
        LuaTypes funcType = LuaDLL.lua_type(L, 2);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            callback = (calFunc)LuaScriptMgr.GetNetObject(L, 2, typeof(calFunc));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
            // Each time the download code calls back with a string, the captured Lua function is
            // called with that string as its one argument. The top returned by BeginPCall is
            // passed to PCall and EndPCall, and the lambda keeps the state pointer L from this
            // call.
            callback = (string param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        // The enumerator is pushed unstarted: no download step and no callback run until whoever
        // receives it calls MoveNext, for example by passing it to Unity's StartCoroutine.
        IEnumerator result = obj.checkDownload(callback);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // As in the PanelManager binding, non-Unity values become null, and a destroyed Unity
        // object compares equal to null.
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
