// Stand-in for uLua's LuaInterface.LuaTable: a Lua table that C# holds and hands back to Lua.
namespace LuaInterface
{
    public class LuaTable : LuaBase
    {
        internal LuaTable(LuaScriptMgr mgr, int reference) : base(mgr, reference)
        {
        }
    }
}
