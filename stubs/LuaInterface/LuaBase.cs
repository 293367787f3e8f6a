// Stand-in for uLua's LuaInterface.LuaBase: a Lua value held by C# through a registry reference.
namespace LuaInterface
{
    public abstract class LuaBase
    {
        internal readonly LuaScriptMgr m_mgr;
        internal readonly int m_ref;

        internal LuaBase(LuaScriptMgr mgr, int reference)
        {
            m_mgr = mgr;
            m_ref = reference;
        }
    }
}
