using Framework;
using Framework.Manager;

namespace FendaFen
{
    /// <summary>
    /// The client's side of the login: asks the login server for the game server's port (17),
    /// logs in on the game server (2), and sends the play log (2151). A request and its reply
    /// share an id.
    /// </summary>
    public class LoginCore
    {
        public class ZoneData
        {
            public int ZoneId;
        }

        public class LoginData
        {
            public ZoneData Zone = new ZoneData();
            public string Pid = AppConst.Account;
        }

        static LoginCore instance;

        public static LoginCore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LoginCore();
                }
                return instance;
            }
        }

        public LoginData LoginInfo = new LoginData();

        public void InitCallback()
        {
            LoginInfo = new LoginData();
        }

        /// <summary>
        /// On the login socket: asks for the port of the game server of this zone.
        /// </summary>
        public void GetPort(int serverID)
        {
            StreamBuffer b = new StreamBuffer();
            b.WriteData((ushort)17);
            b.WriteData(serverID);
            NetworkManager.AddLoginSend(17, b);
        }

        /// <summary>
        /// On the game socket: the account as a 32-byte field, then the zone id.
        /// </summary>
        public void Login(int serverID)
        {
            LoginInfo.Zone.ZoneId = serverID;
            LoginInfo.Pid = AppConst.Account;
            StreamBuffer b = new StreamBuffer();
            b.WriteData((ushort)2);
            b.WriteString(AppConst.Account, 32);
            b.WriteData(serverID);
            NetworkManager.AddSend(2, b);
        }

        /// <summary>
        /// Reply 17 carries the game server's port; that server is on the login server's host.
        /// Closes the login link and connects the game socket.
        /// </summary>
        public void GetdoMainPort(StreamBuffer buf)
        {
            int port = buf.ReadUInt16();
            NetworkManager net = LuaHelper.GetNetManager();
            net.LoginDisConnect();
            net.ConnectGameServer(NetworkManager.LoginSocket._ip, port, NetworkManager.LoginSocket.serverID);
        }

        /// <summary>
        /// The play log text ('|'-joined JSON, UTF-8) as the body of 2151; the frame size
        /// delimits it.
        /// </summary>
        public void SendPlayingLog(byte[] data)
        {
            StreamBuffer b = new StreamBuffer();
            b.WriteData((ushort)2151);
            foreach (byte value in data)
            {
                b.WriteData(value);
            }
            NetworkManager.AddSend(2151, b);
        }
    }
}
