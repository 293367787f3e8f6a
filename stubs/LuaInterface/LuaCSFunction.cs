// Stand-in for uLua's LuaInterface.LuaCSFunction: a C# function that Lua calls.
using System;

namespace LuaInterface
{
    /// <summary>
    /// Reads its arguments from the stack of state L and returns how many results it pushed.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr L);
}
