/*
 * Registers each generated wrap in one Lua state by calling its Register with the same handle.
 * LuaScriptMgr.Init calls Bind after opening the state, then links each wrap class to its base.
 */
using System;

/// <summary>
/// Registers every wrap in a Lua state: LuaScriptMgr.Init calls Bind once it has opened the state.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// Init finds this type as "LuaBinder, Game" and the method by the name "Bind", throwing if the
    /// type is missing, so renaming either breaks startup.
    /// </summary>
    public static void Bind(IntPtr L)
    {
        AppConstWrap.Register(L);
        FendaFen_BattleLogMgrWrap.Register(L);
        FendaFen_PluginsProxyWrap.Register(L);
        Framework_ByteBufferWrap.Register(L);
        Framework_Manager_DataManagerWrap.Register(L);
        Framework_Manager_MusicManagerWrap.Register(L);
        Framework_Manager_NetworkManagerWrap.Register(L);
        Framework_Manager_PanelManagerWrap.Register(L);
        Framework_Manager_ResourceManagerWrap.Register(L);
        Framework_RandomHelperWrap.Register(L);
        Framework_UtilWrap.Register(L);
        GuideModelWrap.Register(L);
        LuaResourceWrap.Register(L);
        PlotResourceWrap.Register(L);
        ResourceRequestWrap.Register(L);
        ShaderColorEffectWrap.Register(L);
        ShaderEffectWrap.Register(L);
        UIAdapterWrap.Register(L);
    }
}
