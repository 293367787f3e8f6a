/*
 * Keeps two lazily created socket sessions, one for login (flagged IsLogin true) and one for the
 * game server (IsLogin false), and pumps both from Update every frame. Outgoing game requests are
 * built in the shared static _streamBuffer: DispatchRequest writes the message id and an optional
 * player id, calls a script function that appends fields through PushArgs, then queues the buffer
 * on the game session. GetRequestBuff, PushArgsWithBuff and SendBuff do the same with a buffer the
 * caller holds. The Read* helpers take fixed-size chunks from a received buffer and convert them
 * with BitConverter.
 */
using UnityEngine;
using System;
using Framework.Core;
using FendaFen;

namespace Framework.Manager
{
    public class NetworkManager : View
    {
        #region ���Ա�

        private const double Interval = 3;

        /// <summary>
        /// Request buffer shared by DispatchRequest, PushArgs and the private AddSend. PushArgs
        /// only writes into it between DispatchRequest creating it and AddSend queueing it.
        /// </summary>
        public static StreamBuffer _streamBuffer;

        public static SocketSession _loginSocketSession = null;
        public static SocketSession _gameSocketSession = null;

        /// <summary>
        /// The first access creates the game session and marks it as not a login session, so
        /// callers never see null here.
        /// </summary>
        public static SocketSession GameSocket
        {
            get
            {
                if (_gameSocketSession == null)
                {
                    _gameSocketSession = new SocketSession();
                    NetworkManager._gameSocketSession.IsLogin = false;
                }
                return NetworkManager._gameSocketSession;
            }
        }
        
        /// <summary>
        /// The first access creates the login session with IsLogin true. Every static helper and
        /// connect method reaches the sessions through these getters.
        /// </summary>
        public static SocketSession LoginSocket
        {
            get
            {
                if (_loginSocketSession == null)
                {
                    _loginSocketSession = new SocketSession();
                    NetworkManager._loginSocketSession.IsLogin = true;
                }
                return NetworkManager._loginSocketSession;
            }
        }

        DateTime _mLastSendHeartTime = DateTime.Now;

        public int ConnectState = 0;
        #endregion
        void Awake()
        {     
        }

        /// <summary>
        /// Delegates callback setup to LoginCore. Call it once the manager exists and before any
        /// connection traffic is expected.
        /// </summary>
        public void OnInit()
        {   
            LoginCore.Instance.InitCallback();
        }

        /// <summary>
        /// Runs the same teardown as Unity's OnDestroy, closing both sessions without destroying
        /// the component.
        /// </summary>
        public void Unload()
        {
            OnDestroy();
        }

        /// <summary>
        /// 调用Lua中Network模块的方法
        /// </summary>
        /// <param name="func"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod("Network", func, args);
        }

        /// <summary>
        /// Queues an already-received payload on the game session's response queue under eventId.
        /// AddLoginEvent below does the same for the login session.
        /// </summary>
        public static void AddEvent(int eventId, StreamBuffer data)
        {
            GameSocket.AddResponse(eventId, data);
        }

        /// <summary>
        /// Queues a payload for sending on the game session without checking the connection. The
        /// private ushort overload checks it first.
        /// </summary>
        public static void AddSend(int msgId, StreamBuffer buffer)
        {
            GameSocket.AddSend(msgId, buffer);
        }


        public static void AddLoginEvent(int eventId, StreamBuffer data)
        {
            LoginSocket.AddResponse(eventId, data);
        }

        public static void AddLoginSend(int msgId, StreamBuffer buffer)
        {
            LoginSocket.AddSend(msgId, buffer);
        }



        /// <summary>
        /// Sends the shared _streamBuffer built by DispatchRequest. If the game session is
        /// disconnected, the buffer is not queued.
        /// </summary>
        void AddSend(ushort msgId)
        {
            if(!GameSocket.Connected)
            {
                // Asks the script-side ShareUtil module to show a reconnect prompt and passes
                // msgId along, so the script side knows which request was dropped.
                Util.CallMethod("ShareUtil", "disConnectNotice", "已与服务器断开，是否再次尝试连接？",msgId);

                return;
            }
            GameSocket.AddSend(msgId, _streamBuffer);
        }

        /// <summary>
        /// Both sessions are polled each frame, login first. Queued sends and responses move only
        /// as fast as these calls run.
        /// </summary>
        void Update()
        {
            LoginSocket.Update();
            GameSocket.Update();
        }

        /// <summary>
        /// The server id is stored on the login session before Connect, so it is already set while
        /// the connection is being made.
        /// </summary>
        public void ConnectPort(System.Net.IPAddress ip, int port,int serverID)
        {
            LoginSocket.serverID = serverID;
			LoginSocket.Connect(ip,port);
        }

        /// <summary>
        /// Reconnecting opens a fresh connection through the same path as the first connect.
        /// </summary>
        public void ReConnectPort(System.Net.IPAddress ip, int port, int serverID)
        {
              ConnectPort(ip, port, serverID);         
        }

        /// <summary>
        /// IsLogin is reset to false on every connect. The session then stays a game session even
        /// if the flag was changed after it was created.
        /// </summary>
        public void ConnectGameServer(System.Net.IPAddress ip,int port,int serverID)
        {
            GameSocket.IsLogin = false;
            GameSocket.serverID = serverID;
            GameSocket.Connect(ip,port);
        }

        public void ReConnectGameServer(System.Net.IPAddress ip,int port,int serverID)
        {
            ConnectGameServer(ip,port,serverID);

        }

        /// <summary>
        /// Reading the properties here creates any session that does not exist yet, then
        /// disconnects it.
        /// </summary>
        void OnDestroy()
        {
            LoginSocket.DisConnect();
            GameSocket.DisConnect();
        }

        /// <summary>
        /// Because the getter creates a session on demand, this returns that session's Connected
        /// flag.
        /// </summary>
        public bool IsConnect
        {
            get { return (GameSocket != null && GameSocket.Connected); }
        }

        public void DisConnect()
        {
            GameSocket.DisConnect();
        }

        public void LoginDisConnect()
        {
            LoginSocket.DisConnect();
        }

        /// <summary>
        /// Each call replaces the shared buffer, so fields pushed for an earlier request that was
        /// never sent are discarded. Any conversion or script failure is only logged, and nothing
        /// is queued.
        /// </summary>
        public void DispatchRequest(string module, string funName, object msgId, object pid, params object[] args)
        {
            _streamBuffer = new StreamBuffer();
            try
            {
                // msgId arrives untyped from script. A value such as 70000 makes Convert.ToUInt16
                // throw an OverflowException, which the catch below logs. For 0x1001 the log shows
                // "1001".
                ushort realMsgId = Convert.ToUInt16(msgId);
                Debug.Log("请求消息dispatch msgId: " + string.Format("{0:X}", realMsgId));
                _streamBuffer.WriteData(realMsgId);
                // The player id is written as 4 bytes right after the 2-byte message id, only when
                // pid is given.
                if(pid != null)
                {
                    uint playerid = Convert.ToUInt32(pid);
                    _streamBuffer.WriteData(playerid);
                }
                // The script function is expected to append its fields through PushArgs into
                // _streamBuffer before the send below.
                Util.CallMethod(module, funName, args);
                    

                // Fires only if every earlier step succeeded. It still drops the request when the
                // game session is disconnected.
                AddSend(realMsgId);
            }
            catch(Exception ex)
            {
                Debug.LogError(string.Format("DispatchRequest exception, {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds the same header as DispatchRequest, but in a new buffer returned to the caller,
        /// so the shared buffer is left alone. Conversion errors here are not caught.
        /// </summary>
        public StreamBuffer GetRequestBuff(object msgId, object pid)
        {
            var _streamBuffer = new StreamBuffer();
            ushort realMsgId = Convert.ToUInt16(msgId);
            Debug.Log("请求消息dispatch msgId: " + string.Format("{0:X}", realMsgId));
            _streamBuffer.WriteData(realMsgId);
            if (pid != null)
            {
                uint playerid = Convert.ToUInt32(pid);
                _streamBuffer.WriteData(playerid);
            }
            return _streamBuffer;
        }

        //发送自己的buff
        public void PushArgsWithBuff(StreamBuffer buff,int type, object value)
        {
            // A null buffer is ignored silently.
            if (buff == null)
                return;

            try
            {
                // Convert runs before any write, so a value out of range, such as 300 for UINT8,
                // throws and is caught with nothing written to the buffer.
                switch (type)
                {
                    case DataTypeDef.UINT8:
                        buff.WriteData(Convert.ToByte(value));
                        break;
                    case DataTypeDef.UINT16:
                        buff.WriteData(Convert.ToUInt16(value));
                        break;
                    case DataTypeDef.UINT32:
                        buff.WriteData(Convert.ToUInt32(value));
                        break;
                    case DataTypeDef.UINT64:
                        buff.WriteData(Convert.ToInt64(value));
                        break;
                    // Code 32 writes a string into a 32-length field. Code -1 uses the
                    // WriteStringGm encoding.
                    case 32:
                        buff.WriteString(Convert.ToString(value), 32);
                        break;
                    case -1:
                        buff.WriteStringGm(Convert.ToString(value));
                        break;
                    // An unknown type code writes nothing, and the buffer stays as it was.
                    default:
                        Util.LogError("no type to convert!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug.Log(string.Format("PushArgs ex:{0}", ex.Message));
            }
        }
        /// <summary>
        /// Queues a buffer built with GetRequestBuff and PushArgsWithBuff on the game session.
        /// Unlike DispatchRequest, it skips the connection check and the reconnect prompt.
        /// </summary>
        public void SendBuff(int msgId,StreamBuffer buff)
        {
            AddSend(msgId, buff);
        }

        public void PushArgs(int type, object value)
        {
            // Returns silently when no DispatchRequest has created the shared buffer yet.
            if (_streamBuffer == null)
                return;

            try
            {
                // Same type-code mapping as PushArgsWithBuff, but applied to the shared request
                // buffer.
                switch (type)
                {
                    case DataTypeDef.UINT8:
                        _streamBuffer.WriteData(Convert.ToByte(value));
                        break;
                    case DataTypeDef.UINT16:
                        _streamBuffer.WriteData(Convert.ToUInt16(value));
                        break;
                    case DataTypeDef.UINT32:
                        _streamBuffer.WriteData(Convert.ToUInt32(value));
                        break;
                    case DataTypeDef.UINT64:
                        _streamBuffer.WriteData(Convert.ToInt64(value));
                        break;
                    case 32:
                        _streamBuffer.WriteString(Convert.ToString(value), 32);
                        break;
                    case -1:
                        _streamBuffer.WriteStringGm(Convert.ToString(value));
                        break;
                    default:
                        Util.LogError("no type to convert!");
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug.Log(string.Format("PushArgs ex:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Read Int32 data
        /// </summary>
        public Int32 ReadInt32(StreamBuffer buffer)
        {
            // Each reader takes the number of bytes given by the matching DataTypeDef constant.
            // BitConverter decodes them in the platform's byte order.
            byte[] data = buffer.Read(DataTypeDef.INT32);
            return BitConverter.ToInt32(data, 0);
        }

        /// <summary>
        /// Read UInt32 data
        /// </summary>
        public UInt32 ReadUInt32(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.UINT32);
            return BitConverter.ToUInt32(data,0);
        }

        public Int16 ReadInt16(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.INT16);
            return BitConverter.ToInt16(data, 0);
        }

        public UInt16 ReadUInt16(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.UINT16);
            return BitConverter.ToUInt16(data, 0);
        }

        public Int64 ReadInt64(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.INT64);
            return BitConverter.ToInt64(data, 0);
        }

        public UInt64 ReadUInt64(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.UINT64);
            return BitConverter.ToUInt64(data, 0);
        }

        public bool ReadBool(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.BOOL);
            return BitConverter.ToBoolean(data, 0);
        }

        public float ReadFloat(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.FLOAT);
            return BitConverter.ToSingle(data, 0);
        }

        public double ReadDouble(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.DOUBLE);
            return BitConverter.ToDouble(data, 0);
        }

        public byte ReadByte(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.BOOL);
            return data[0];
        }

        public int ReadUInt8(StreamBuffer buffer)
        {
            // The single byte is widened to int, so values run from 0 to 255.
            byte[] data = buffer.Read(DataTypeDef.UINT8);
            return Convert.ToInt32(data[0]);
        }

        public char ReadChar(StreamBuffer buffer)
        {
            byte[] data = buffer.Read(DataTypeDef.CHAR);
            return BitConverter.ToChar(data, 0);
        }

        /// <summary>
        /// Reads num consecutive CHAR-sized chunks. A num of 0 returns an empty array, and a
        /// negative num throws when the array is allocated.
        /// </summary>
        public char[] ReadChars(int num,StreamBuffer buffer)
        {
            char[] chars = new char[num];
            for (int i = 0; i < num; i++)
            {
                byte[] data = buffer.Read(DataTypeDef.CHAR);
                chars[i] =  BitConverter.ToChar(data, 0);
            }
            return chars;
        }
        /// <summary>
        /// 读取字符串，默认长度32
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public string ReadString(StreamBuffer buffer, int len = 32)
        {
            // This array is replaced by the result of Read on the next line.
            byte[] data = new byte[len];

            data = buffer.Read(len);
            // The field is fixed-length, so zero padding is decoded as U+0000 characters and kept
            // in the returned string.
            return System.Text.Encoding.UTF8.GetString(data);
        }
    }
}
