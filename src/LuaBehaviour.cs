using Framework;
using Framework.Core;
using Framework.Manager;
using UnityEngine;

/// <summary>
/// A behaviour whose Lua side is the Lua module named after its GameObject: GameManager, and each
/// window PanelManager.ShowWin opens.
/// </summary>
public class LuaBehaviour : View
{
    /// <summary>
    /// Set once GameManager has started the Lua state; shared, so that every window's behaviour
    /// reaches Lua. Until then CallMethod calls nothing.
    /// </summary>
    protected static bool m_Initialize = false;

    protected LuaScriptMgr LuaManager
    {
        get { return LuaHelper.GetLuaManager(); }
    }

    protected NetworkManager NetManager
    {
        get { return LuaHelper.GetNetManager(); }
    }

    protected MusicManager MusicManager
    {
        get { return LuaHelper.GetMusicManager(); }
    }

    protected DataManager DataManager
    {
        get { return LuaHelper.GetDataManager(); }
    }

    /// <summary>
    /// Starts the window's Lua side: calls Lua &lt;name&gt;.Awake(go, param).
    /// </summary>
    public void OnLoaded(GameObject go, object param)
    {
        CallMethod("Awake", go, param);
    }

    /// <summary>
    /// Calls Lua &lt;GameObject name&gt;.&lt;func&gt;(args) and returns its results, or null when
    /// Lua is not started or has no such function.
    /// </summary>
    protected object[] CallMethod(string func, params object[] args)
    {
        if (!m_Initialize)
        {
            return null;
        }
        return Util.CallMethod(gameObject.name, func, args);
    }
}
