/*
 * Tests that booting the scene brings up the framework's managers, the Lua wraps, the login window
 * and background music, and that the facade sends notifications to a registered command until it
 * is removed. The first test captures console output during the boot and checks it for error
 * lines. It then inspects the GameObject tree, Lua globals and the music source. The second test
 * records what arrives through a static list on RecordCommand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Framework;
using Framework.Core;
using Framework.Interfaces;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using Xunit;

/// <summary>
/// The start: the scene boots the framework, Lua, sound and network; the facade runs commands.
/// </summary>
public class BootTests
{
    [Fact]
    public void SceneBootsFrameworkLuaSoundAndNetwork()
    {
        UnityHost.Reset();
        // Console output is redirected only for the boot, so the error check sees just boot-time
        // lines; the finally restores the old writer even if Boot throws.
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            TestHost.Boot("http://127.0.0.1:8123/");
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Assert.DoesNotContain("Error:", log.ToString());

        // The managers are on GameManager, kept under CmdStartUp's keys.
        Assert.Same(GameObject.Find("GameManager").GetComponent<TimerManager>(), Singleton<GameFacade>.Instance.GetManager("TimeManager"));
        string tree = Program.Tree(null);
        Assert.Contains("GUIRoot [UIRoot]", tree);
        Assert.Contains("GameRoot [LuaResource, GameRoot", tree);
        Assert.Contains("GameManager [PanelManager, MusicManager, TimerManager, NetworkManager, ThreadManager, DataManager, GameManager, ResourceManager]", tree);

        // The 18 wraps are registered, and the URL was set before the boot.
        LuaScriptMgr lua = Singleton<GameFacade>.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
        // pairs skips nil values, so any wrap that was not registered leaves its slot empty and
        // the count falls below 18.
        object[] wraps = lua.DoString("local n = 0; for _ in pairs({ AppConst, FendaFen.BattleLogMgr, FendaFen.PluginsProxy, Framework.ByteBuffer, "
            + "Framework.Manager.DataManager, Framework.Manager.MusicManager, Framework.Manager.NetworkManager, "
            + "Framework.Manager.PanelManager, Framework.Manager.ResourceManager, Framework.RandomHelper, Framework.Util, "
            + "GuideModel, LuaResource, PlotResource, UnityEngine.ResourceRequest, ShaderColorEffect, ShaderEffect, UIAdapter }) do n = n + 1 end; return n");
        // Lua numbers come back to C# as long, hence 18L rather than 18.
        Assert.Equal(18L, wraps[0]);
        Assert.Equal("http://127.0.0.1:8123/", Util.GetLuaFeild("AppConst", "WebUrl"));

        // OnInitFrameWork reset the network state; GotoLogin opened the login window.
        Assert.Equal(false, Util.GetLuaFeild("Network", "connected"));
        GameObject loginWin = GameObject.Find("GUIRoot/LoginWin");
        Assert.NotNull(loginWin.GetComponent<LuaBehaviour>());
        Assert.Same(loginWin, Util.GetLuaFeild("LoginWin", "gameObject"));

        // MusicManager plays background sound 13 of the Sound table.
        AudioSource music = LuaHelper.GetMusicManager().m_cAudioSource;
        Assert.Equal("s13", music.clip.name);
        Assert.True(music.isPlaying);
    }

    class RecordCommand : SimpleCommand
    {
        /// <summary>
        /// Static because the facade is given only the command's type, so the record must be
        /// reachable from whichever instance runs Execute.
        /// </summary>
        public static List<INotification> Received = new List<INotification>();

        public override void Execute(INotification message)
        {
            Received.Add(message);
        }
    }

    [Fact]
    public void FacadeRunsRegisteredCommandUntilRemoved()
    {
        GameFacade facade = new GameFacade();
        // Cleared first because the static list keeps entries from earlier runs.
        RecordCommand.Received.Clear();
        facade.RegisterCommand("Record", typeof(RecordCommand));

        facade.SendNotification("Record", 5, "kind");
        facade.RemoveCommand("Record");
        // Sent after RemoveCommand, so it must not be recorded; Assert.Single below fails if a
        // second notification arrived.
        facade.SendNotification("Record", 6);

        INotification note = Assert.Single(RecordCommand.Received);
        Assert.Equal("Record", note.Name);
        Assert.Equal(5, note.Body);
        Assert.Equal("kind", note.Type);
    }
}
