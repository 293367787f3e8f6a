using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

    /// <summary>
    /// What SocketSession does with a receive: bytes land at Buffer[Length], Offset counts them,
    /// then whole packets are cut by the size in their header until Read gives null.
    /// </summary>
    static List<byte[]> Receive(StreamBuffer rx, byte[] bytes)
    {
        Assert.True(rx.Available >= bytes.Length);
        Array.Copy(bytes, 0, rx.Buffer, rx.Length, bytes.Length);
        rx.Offset = bytes.Length;
        List<byte[]> packets = new List<byte[]>();
        while (rx.Length - rx.Position >= 4)
        {
            byte[] packet = rx.Read(rx.Buffer[rx.Position] | (rx.Buffer[rx.Position + 1] << 8));
            if (packet == null)
            {
                break;
            }
            packets.Add(packet);
        }
        return packets;
    }

    [Fact]
    public void StreamBufferFramesJoinedAndSplitPackets()
    {
        byte[] wire = Packet(5, 1, 2, 3).Concat(Packet(8)).Concat(Packet(2151, 0x7C, 0x7C)).ToArray();
        Assert.Equal("07000500010203", Convert.ToHexString(wire, 0, 7));

        StreamBuffer rx = new StreamBuffer();
        // Two whole packets and the first 3 bytes of the third, then the rest.
        List<byte[]> first = Receive(rx, wire.Take(14).ToArray());
        Assert.Equal(new[] { "07000500010203", "04000800" }, first.Select(p => Convert.ToHexString(p)));
        Assert.Equal(3, rx.Length);
        Assert.Equal(0, rx.Position);
        List<byte[]> second = Receive(rx, wire.Skip(14).ToArray());
        Assert.Equal("060067087C7C", Convert.ToHexString(Assert.Single(second)));
        Assert.Equal(0, rx.Length);

        // A handler's view of one packet: the header read as two u16, then the body; a read past
        // the end gives null and 0.
        StreamBuffer packet = new StreamBuffer(first[0]);
        Assert.Equal(7, packet.ReadUInt16());
        Assert.Equal(5, packet.ReadUInt16());
        Assert.Null(packet.Read(4));
        Assert.Equal(new byte[] { 1, 2, 3 }, packet.Read(3));
        Assert.Equal(0, packet.ReadUInt16());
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
