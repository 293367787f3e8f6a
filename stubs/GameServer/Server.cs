// Stand-in for the game's login server and game server (one listener can serve both roles).
// It speaks the client's framing ([u16 size][u16 id][body], little-endian, size counting the
// whole packet), answers every packet with a reply of the same id, and holds no game rules.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// One packet the server received, in arrival order.
    /// </summary>
    public class Packet
    {
        public int Conn;
        public ushort Id;
        public byte[] Body;
    }

    /// <summary>
    /// TCP server on 127.0.0.1. Reply 17 (the game server's port) carries its own port, so that it
    /// serves as the game server too; every other reply is the bare header of the id received.
    /// </summary>
    public class Server
    {
        private readonly TcpListener m_listener;
        private readonly List<Packet> m_received = new List<Packet>();
        private readonly List<TcpClient> m_clients = new List<TcpClient>();
        private readonly CancellationTokenSource m_stop = new CancellationTokenSource();
        private int m_connCount;

        public Server(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// A copy of the packets received so far.
        /// </summary>
        public List<Packet> Received
        {
            get { lock (m_received) { return new List<Packet>(m_received); } }
        }

        public void Start()
        {
            m_listener.Start();
            Console.WriteLine("listening 127.0.0.1:" + Port);
            Task.Run(AcceptLoop);
        }

        /// <summary>
        /// Stops listening and closes every connection.
        /// </summary>
        public void Stop()
        {
            m_stop.Cancel();
            m_listener.Stop();
            lock (m_clients)
            {
                foreach (TcpClient client in m_clients)
                {
                    client.Close();
                }
                m_clients.Clear();
            }
        }

        private async Task AcceptLoop()
        {
            while (!m_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await m_listener.AcceptTcpClientAsync(m_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                lock (m_clients)
                {
                    m_clients.Add(client);
                }
                int conn = Interlocked.Increment(ref m_connCount);
                _ = Task.Run(() => Serve(client, conn));
            }
        }

        private async Task Serve(TcpClient client, int conn)
        {
            NetworkStream stream = client.GetStream();
            byte[] data = new byte[65536 * 2];
            int length = 0;
            try
            {
                while (true)
                {
                    int n = await stream.ReadAsync(data, length, data.Length - length, m_stop.Token);
                    if (n <= 0)
                    {
                        break;
                    }
                    length += n;
                    int offset = 0;
                    while (length - offset >= 4)
                    {
                        ushort size = (ushort)(data[offset] | (data[offset + 1] << 8));
                        ushort id = (ushort)(data[offset + 2] | (data[offset + 3] << 8));
                        if (size < 4)
                        {
                            throw new InvalidOperationException("packet size " + size);
                        }
                        if (length - offset < size)
                        {
                            break;
                        }
                        byte[] body = new byte[size - 4];
                        Array.Copy(data, offset + 4, body, 0, body.Length);
                        offset += size;
                        OnPacket(stream, conn, id, size, body);
                    }
                    Array.Copy(data, offset, data, 0, length - offset);
                    length -= offset;
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        private void OnPacket(NetworkStream stream, int conn, ushort id, ushort size, byte[] body)
        {
            Console.WriteLine("recv conn=" + conn + " id=" + id + " size=" + size + " body=" + Convert.ToHexString(body));
            lock (m_received)
            {
                m_received.Add(new Packet { Conn = conn, Id = id, Body = body });
            }
            byte[] reply;
            if (id == 17)
            {
                int port = Port;
                reply = new byte[] { 6, 0, 17, 0, (byte)port, (byte)(port >> 8) };
            }
            else
            {
                reply = new byte[] { 4, 0, (byte)id, (byte)(id >> 8) };
            }
            stream.Write(reply, 0, reply.Length);
            Console.WriteLine("send conn=" + conn + " id=" + id + " size=" + reply.Length);
        }
    }
}
