using System;
using System.Reflection;
using System.Threading;
using Framework;
using Framework.Utils;
using UnityEngine;

/// <summary>
/// What the test files share: the scene booted again as run/ boots it, Lua run in the game's state,
/// and frames stepped until a condition holds.
/// </summary>
internal static class TestHost
{
    /// <summary>
    /// Destroys the scene, then builds and wakes it anew and steps its first frame; setup runs
    /// before the build. A player starts with fresh statics: the facade's StartUp command is
    /// removed after its first run, so each build gets a new facade.
    /// </summary>
    public static void Boot(string webUrl, Action setup = null)
    {
        UnityHost.Reset();
        typeof(Singleton<GameFacade>).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        if (setup != null)
        {
            setup();
        }
        Program.BuildScene(webUrl);
        UnityHost.Step();
    }

    public static object[] Lua(string code)
    {
        return LuaHelper.GetLuaManager().DoString(code);
    }

    /// <summary>
    /// Steps frames until done holds, at most frames; each frame sleeps sleepMs, so that the
    /// sockets and downloads work on their own threads meanwhile. Tells whether done holds.
    /// </summary>
    public static bool StepUntil(Func<bool> done, int frames = 1500, int sleepMs = 2)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            UnityHost.Step();
            Thread.Sleep(sleepMs);
        }
        return done();
    }
}
