// Stand-in for uLua's LuaInterface.MonoPInvokeCallbackAttribute.
using System;

namespace LuaInterface
{
    /// <summary>
    /// Marks a method that native Lua calls back. Ahead-of-time Mono needs it; .NET does not, so it only
    /// names the delegate type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
