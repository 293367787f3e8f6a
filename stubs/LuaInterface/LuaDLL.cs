// Stand-in for uLua's LuaInterface.LuaDLL: the Lua C API calls the wraps make, handed on to KeraLua.
using System;
using NLua.Exceptions;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return LuaScriptMgr.State(L).GetTop();
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)LuaScriptMgr.State(L).Type(index);
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return LuaScriptMgr.State(L).ToNumber(index);
        }

        /// <summary>
        /// Raises a Lua error with the message and does not return: it throws, and the guard around
        /// every registered callback turns the exception into the Lua error once the C# frames are left.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            throw new LuaException(message);
        }
    }
}
