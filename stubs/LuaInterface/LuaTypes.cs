// Stand-in for uLua's LuaInterface.LuaTypes: the Lua value types that LuaDLL.lua_type reports.
namespace LuaInterface
{
    /// <summary>
    /// The types the wraps compare with; the numbers are Lua's own (lua.h), the same as KeraLua's LuaType.
    /// </summary>
    public enum LuaTypes
    {
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
    }
}
