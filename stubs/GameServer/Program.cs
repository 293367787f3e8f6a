// Start of the server stand-in (see Server.cs): --port N (0 = a free one), --lifetime SECONDS
// (default 600: it then exits).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            int lifetime = 600;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                int value = int.Parse(args[i + 1]);
                switch (args[i])
                {
                    case "--port":
                        port = value;
                        break;
                    case "--lifetime":
                        lifetime = value;
                        break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--port N] [--lifetime SECONDS]");
                        return 2;
                }
            }
            Server server = new Server(port);
            server.Start();
            Thread.Sleep(TimeSpan.FromSeconds(lifetime));
            server.Stop();
            return 0;
        }
    }
}
