// Stand-in for uLua's LuaInterface.LuaTypes: the Lua value types that LuaDLL.lua_type reports.
namespace LuaInterface
{
    /// <summary>
    /// The numbers are Lua's own (lua.h), the same as KeraLua's LuaType.
    /// </summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }
}
