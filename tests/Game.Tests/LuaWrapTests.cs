using System;
using Xunit;

/// <summary>
/// Lua in the game's state (LuaScriptMgr as CmdStartUp makes it and GameManager opens it) reaches C#
/// through the wraps that LuaBinder registers.
/// </summary>
public class LuaWrapTests : IDisposable
{
    readonly LuaScriptMgr m_lua = new LuaScriptMgr();
    readonly bool m_debugMode = AppConst.DebugMode;
    readonly string m_account = AppConst.Account;

    public LuaWrapTests()
    {
        m_lua.Init();
    }

    public void Dispose()
    {
        m_lua.Destroy();
        AppConst.DebugMode = m_debugMode;
        AppConst.Account = m_account;
    }

    [Fact]
    public void LuaReadsAndWritesAppConstFields()
    {
        object[] read = m_lua.DoString("AppConst.Account = AppConst.Account .. '-lua'; AppConst.DebugMode = not AppConst.DebugMode; return AppConst.AppPrefix, AppConst.Account");

        Assert.Equal(m_account + "-lua", AppConst.Account);
        Assert.Equal(!m_debugMode, AppConst.DebugMode);
        Assert.Equal(new object[] { AppConst.AppPrefix, m_account + "-lua" }, read);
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
