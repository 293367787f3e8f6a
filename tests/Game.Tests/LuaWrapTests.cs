using System;
using Xunit;

/// <summary>
/// Lua in the game's state (LuaScriptMgr as CmdStartUp makes it and GameManager opens it) reaches C#
/// through the wraps that LuaBinder registers.
/// </summary>
public class LuaWrapTests : IDisposable
{
    readonly LuaScriptMgr m_lua = new LuaScriptMgr();

    public LuaWrapTests()
    {
        m_lua.Init();
    }

    public void Dispose()
    {
        m_lua.Destroy();
    }

    [Fact]
    public void LuaCallsStaticAndInstanceMethodsOfWrappedClasses()
    {
        object[] read = m_lua.DoString("local out = Framework.ByteBuffer.New(); out:WriteInt(513); out:WriteString('abc'); "
            + "local input = Framework.ByteBuffer.New(out:ToBytes()); return input:ReadInt(), input:ReadString(), LuaResource.ComputeMD5Str('abc')");

        Assert.Equal(new object[] { 513L, "abc", "900150983cd24fb0d6963f7d28e17f72" }, read);
    }

    [Fact]
    public void WrapArgumentErrorIsCaughtByPcall()
    {
        object[] result = m_lua.DoString("return pcall(Framework.ByteBuffer.New, 1, 2)");

        Assert.Equal(new object[] { false, "invalid arguments to method: Framework.ByteBuffer.New" }, result);
    }
}
