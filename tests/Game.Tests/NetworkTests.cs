using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FendaFen;
using Framework;
using Framework.Manager;
using UnityEngine;
using Xunit;
using static TestHost;

/// <summary>
/// The network: framing, the typed writers and readers, and the login, requests and battle log
/// against the server stand-in (stubs/GameServer) started inside the test.
/// </summary>
public class NetworkTests
{
    static byte[] Packet(ushort id, params byte[] body)
    {
        StreamBuffer b = new StreamBuffer();
        b.WriteData(id);
        foreach (byte x in body)
        {
            b.WriteData(x);
        }
        return b.FormattedBuffer;
    }

    [Fact]
    public void SocketSessionFramesJoinedAndSplitPackets()
    {
        byte[] wire = Packet(5, 1, 2, 3).Concat(Packet(8)).Concat(Packet(2151, 0x7C, 0x7C)).ToArray();
        Assert.Equal("07000500010203", Convert.ToHexString(wire, 0, 7));
        Boot("http://127.0.0.1:8123/");
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        SocketSession session = new SocketSession();
        try
        {
            session.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                // Two whole packets and the first 3 bytes of the third, then the rest.
                peer.GetStream().Write(wire, 0, 14);
                Assert.True(StepUntil(() => session._responseQueue.Count == 2, 500, 5));
                peer.GetStream().Write(wire, 14, wire.Length - 14);
                Assert.True(StepUntil(() => session._responseQueue.Count == 3, 500, 5));
            }
            Assert.Equal(new[] { 5, 8, 2151 }, session._responseQueue.Select(r => r.Key));

            // A handler's view of one packet: the header read as two u16, then the body; a read
            // past the end gives null and 0.
            StreamBuffer packet = session._responseQueue.Last().Value;
            Assert.Equal(6, packet.ReadUInt16());
            Assert.Equal(2151, packet.ReadUInt16());
            Assert.Null(packet.Read(3));
            Assert.Equal(new byte[] { 0x7C, 0x7C }, packet.Read(2));
            Assert.Equal(0, packet.ReadUInt16());
        }
        finally
        {
            session.DisConnect();
            listener.Stop();
        }
    }

    [Fact]
    public void NetworkManagerWritesAndReadsTypedFields()
    {
        UnityHost.Reset();
        // Inactive: the component is only a reader and writer here, never woken or destroyed.
        GameObject go = new GameObject("Net");
        go.SetActive(false);
        NetworkManager net = go.AddComponent<NetworkManager>();
        StreamBuffer b = net.GetRequestBuff(300, 7);
        net.PushArgsWithBuff(b, 1, 200L);
        net.PushArgsWithBuff(b, 2, 65535L);
        net.PushArgsWithBuff(b, 2, 70000L);     // too big for u16: dropped
        net.PushArgsWithBuff(b, 4, 123456L);
        net.PushArgsWithBuff(b, 99, 5L);        // no such type: dropped
        net.PushArgsWithBuff(b, 8, 1L << 40);
        net.PushArgsWithBuff(b, 32, "demo001");

        StreamBuffer r = new StreamBuffer(b.FormattedBuffer);
        Assert.Equal(2 + 2 + 4 + 1 + 2 + 4 + 8 + 32, net.ReadUInt16(r));
        Assert.Equal(300, net.ReadUInt16(r));
        Assert.Equal(7u, net.ReadUInt32(r));
        Assert.Equal(200, net.ReadUInt8(r));
        Assert.Equal(65535, net.ReadUInt16(r));
        Assert.Equal(123456, net.ReadInt32(r));
        Assert.Equal(1L << 40, net.ReadInt64(r));
        Assert.Equal("demo001", net.ReadString(r).TrimEnd('\0'));
        Assert.ThrowsAny<Exception>(() => net.ReadInt32(r));
    }

    /// <summary>
    /// The server stand-in on a free port, and the game booted with a fresh persistent folder.
    /// </summary>
    static GameServer.Server StartGame()
    {
        GameServer.Server server = new GameServer.Server(0);
        server.Start();
        Boot("http://127.0.0.1:8123/", () =>
        {
            UnityHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "net-" + Guid.NewGuid().ToString("N"));
            NetworkManager._loginSocketSession = null;
            NetworkManager._gameSocketSession = null;
        });
        Program.SetServer("127.0.0.1:" + server.Port);
        return server;
    }

    static void EndGame(GameServer.Server server)
    {
        server.Stop();
        UnityHost.Reset();
        Directory.Delete(UnityHost.PersistentDataPath, true);
        UnityHost.PersistentDataPath = null;
    }

    static string Ids(GameServer.Server server)
    {
        return string.Join(" ", server.Received.Where(p => p.Id != 8).Select(p => p.Conn + ":" + p.Id));
    }

    [Fact]
    public void LoginExchangeThenRequestThenServerLoss()
    {
        GameServer.Server server = StartGame();
        try
        {
            // Nothing listens on the login port: the player is told, and it is no hand-off.
            Program.SetServer("127.0.0.1:" + ResourceTests.WebRoot.FreePort());
            Lua("Network.Connect()");
            Assert.True(StepUntil(() => Util.GetLuaFeild("ShareUtil", "notice") != null, 1000, 10));
            Assert.Equal("connect failed", Util.GetLuaFeild("ShareUtil", "notice"));
            Assert.Equal("connect failed", Util.GetLuaFeild("Network", "lastError"));
            Assert.Equal(false, Util.GetLuaFeild("Network", "loginClosed"));

            Program.SetServer("127.0.0.1:" + server.Port);
            // Login server: verify, then the port request for zone AppConst.DoMainId; its reply
            // moves the client to the game server (the same stand-in): verify, then login.
            Lua("Network.Connect()");
            Assert.True(StepUntil(() => true.Equals(Util.GetLuaFeild("Network", "loggedIn")), 1000, 10));
            Assert.Equal("1:1 1:17 2:1 2:2", Ids(server));
            Assert.Equal("EA030000", Convert.ToHexString(server.Received[1].Body));
            byte[] login = server.Received.First(p => p.Id == 2).Body;
            Assert.Equal("demo001", Encoding.UTF8.GetString(login, 0, 32).TrimEnd('\0'));
            Assert.Equal(1002, BitConverter.ToInt32(login, 32));
            Assert.Equal(1002, LoginCore.Instance.LoginInfo.Zone.ZoneId);
            Assert.Equal(true, Util.GetLuaFeild("Network", "loginClosed"));

            // A request with arguments carries the bytes PushArgs wrote; its reply reaches Lua.
            Lua("RequestDispatch.Send(300, 2, 7, 32, 'hi')");
            Assert.True(StepUntil(() => Util.GetLuaFeild("Network", "waiting") == null && server.Received.Any(p => p.Id == 300), 1000, 10));
            Assert.Equal("07006869" + new string('0', 60), Convert.ToHexString(server.Received.Last(p => p.Id == 300).Body));
            Assert.Equal(300L, Util.GetLuaFeild("ResponseDispatch", "last"));

            // The server goes away: Lua hears of it, and a request is not sent but noticed.
            server.Stop();
            Assert.True(StepUntil(() => false.Equals(Util.GetLuaFeild("Network", "connected")), 1000, 10));
            Lua("ShareUtil.notice = nil; RequestDispatch.Send(301)");
            Assert.Equal(301L, Util.GetLuaFeild("ShareUtil", "noticeMsgId"));
        }
        finally
        {
            EndGame(server);
        }
    }

    [Fact]
    public void BattleLogSavedOfflineIsSentWithTheNextOnlineBattle()
    {
        GameServer.Server server = StartGame();
        try
        {
            // Offline: the log (level 1003, item 3106001 used) goes to PlayerPrefs.
            BattleLogMgr offline = new BattleLogMgr();
            offline.createLog(1, 1003);
            offline.useItemLog(3106001, 1);
            offline.onEnd(true, 600);
            Assert.NotEqual("", PlayerPrefs.GetString("BATTLE_LOG"));

            Lua("Network.Connect()");
            Assert.True(StepUntil(() => true.Equals(Util.GetLuaFeild("Network", "loggedIn")), 1000, 10));

            // A new manager reads the saved log back; the next battle's end sends both.
            BattleLogMgr online = new BattleLogMgr();
            online.createLog(1, 1004);
            online.onEnd(false, 10);
            Assert.True(StepUntil(() => server.Received.Any(p => p.Id == 2053), 1000, 10));
            byte[] body = server.Received.First(p => p.Id == 2053).Body;
            Assert.Equal(4 + 2 + 2 * 52, body.Length);
            Assert.Equal(1, BitConverter.ToInt32(body, 0));
            Assert.Equal(2, BitConverter.ToUInt16(body, 4));
            Assert.Equal(1003, BitConverter.ToUInt16(body, 8));
            Assert.Equal(600u, BitConverter.ToUInt32(body, 10));
            Assert.Equal(1, BitConverter.ToUInt16(body, 14));
            Assert.Equal(3106001u, BitConverter.ToUInt32(body, 16));
            Assert.Equal(1004, BitConverter.ToUInt16(body, 6 + 52 + 2));
            Assert.Equal("", PlayerPrefs.GetString("BATTLE_LOG"));
        }
        finally
        {
            EndGame(server);
        }
    }
}
