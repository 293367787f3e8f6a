using Framework.Manager;
using Framework.Utils;

namespace Framework
{
    /// <summary>
    /// The managers CmdStartUp adds to the facade, found by the keys it adds them under; each is
    /// null until it is added.
    /// </summary>
    public static class LuaHelper
    {
        /// <summary>
        /// Until its Init the Lua manager finds nothing and runs nothing.
        /// </summary>
        public static LuaScriptMgr GetLuaManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        }

        public static DataManager GetDataManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<DataManager>("DataManager");
        }

        public static MusicManager GetMusicManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<MusicManager>("MusicManager");
        }

        public static PanelManager GetPanelManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<PanelManager>("PanelManager");
        }

        public static ResourceManager GetResManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<ResourceManager>("ResourceManager");
        }

        public static NetworkManager GetNetManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<NetworkManager>("NetworkManager");
        }

        public static GameManager GetGameManager()
        {
            return Singleton<GameFacade>.Instance.GetManager<GameManager>("GameManager");
        }
    }
}
