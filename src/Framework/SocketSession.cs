/*
 * Runs one TCP client session, using asynchronous Begin/End socket calls whose callbacks may run
 * off the main thread. The callbacks only set shared flags (IsConnected, needVerify, HasError) and
 * push parsed packets into a locked response queue. Update does everything else on the polling
 * thread: the connect timeout and retry, error reporting to the Lua "Network" table, sending one
 * queued request, dispatching one response, the receive timeout, heartbeats, and the
 * verify-then-login step after a connect. Incoming bytes are split into packets by a 4-byte
 * little-endian header (size, then id).
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System;
using LuaInterface;
using Framework.Utils;
using FendaFen;
using UnityEngine;

namespace Framework
{
    public class SocketSession
    {
        /// <summary>
        /// The current socket. Every callback compares its AsyncState with this field to drop
        /// results from a socket that Connect has since replaced.
        /// </summary>
        public Socket _socket;
        /// <summary>
        /// Only Connect takes this lock, around creating the socket and calling BeginConnect.
        /// </summary>
        public readonly object _lockObj = new object();
        public bool _needTick;
        /// <summary>
        /// Time of the last heartbeat. Update compares it against Interval.
        /// </summary>
        public DateTime _mLastSendHeartTime = DateTime.Now;
        /// <summary>
        /// Seconds between heartbeats. With 10, Update calls OnTick the first time more than 10
        /// seconds have passed since _mLastSendHeartTime.
        /// </summary>
        public double Interval = 10;
        /// <summary>
        /// BeginReceive writes into this buffer at index Length, and ProcessPacket reads packets
        /// from index Position.
        /// </summary>
        public readonly StreamBuffer _receiveBuffer;
        public bool _reconnect;
        public long _reconnectTime;
        public int _reconnectSecond = 60;
        public SessionStatus _status;
        public volatile bool IsLogin = false;
        public volatile bool IsConnected = false;
        public volatile bool IsConnecting = false;
        /// <summary>
        /// Filled by AddSend. Update sends one entry per call, and DisConnect clears it.
        /// </summary>
        public volatile Queue<KeyValuePair<int, StreamBuffer>> _sendQueue = new Queue<KeyValuePair<int, StreamBuffer>>();
        /// <summary>
        /// Filled by AddResponse from the receive callback and drained by TryDequeueResponse. Both
        /// lock on the queue object itself.
        /// </summary>
        public volatile Queue<KeyValuePair<int, StreamBuffer>> _responseQueue = new Queue<KeyValuePair<int, StreamBuffer>>();
        public LuaResource luaResource;
        /// <summary>
        /// A value of 0 means "not stamped yet". Receive resets it to 0, and the next Update
        /// restamps it with realtimeSinceStartup before the receive-timeout check.
        /// </summary>
        public volatile float lastRevTime = 0;
        /// <summary>
        /// Set by HandleException from any thread, or by the receive timeout in Update. Update
        /// consumes it.
        /// </summary>
        public volatile bool HasError = false;
        /// <summary>
        /// Set when a connect succeeds. Update then sends the verify message and the login or port
        /// request once.
        /// </summary>
        public volatile bool needVerify = false;

        /// <summary>
        /// The endpoint is kept so Update can call Connect again when the connect timer runs out.
        /// </summary>
        public IPAddress _ip;
        public int _port;

        /// <summary>
        /// Countdown in seconds, where -1 means no timer is running. Connect and SendMessage set it
        /// to waitTime, and the callbacks and DisConnect set it back to -1. Update only decrements
        /// it while IsConnecting.
        /// </summary>
        public volatile float overTime = -1;
        public volatile float waitTime = 5f;

        /// <summary>
        /// Passed to LoginCore.Login or LoginCore.GetPort after verification.
        /// </summary>
        public volatile int serverID = 1000;

        /// <summary>
        /// GameObject.Find returns null when no "GameRoot" object exists, and GetComponent would
        /// then throw, so such an object must exist before construction.
        /// </summary>
        public SocketSession()
        {
            _status = SessionStatus.NoConnect;
            _reconnect = false;
            _receiveBuffer = new StreamBuffer();

            luaResource = GameObject.Find("GameRoot").GetComponent<LuaResource>();
        }

        /// <summary>
        /// All four checks must pass, so a session that is still connecting counts as not connected
        /// even if the socket reports a connection.
        /// </summary>
        public bool Connected { get { return _socket != null && !IsConnecting && IsConnected && IsSocketConnected(); } }

        /// <summary>
        /// Returns true at once when Socket.Connected is true. Otherwise it probes with a zero-byte
        /// non-blocking send: success or a would-block error means connected, and any other
        /// SocketException means not connected.
        /// </summary>
        public bool IsSocketConnected()
        {
            if (_socket == null)
            {
                return false;
            }

            if (_socket.Connected == true)
            {
                return true;
            }

            bool ret = true;
            bool saveOldState = _socket.Blocking;
            try
            {
                byte[] testByte = new byte[1];
                _socket.Blocking = false;
                // A zero-length send carries no data but still raises an error if the socket is
                // broken.
                _socket.Send(testByte, 0, 0);
                ret = true;
                _socket.Blocking = saveOldState;
            }
            catch (SocketException e)
            {
                //错误码10035: 操作无法立即完成，仍视为已连接
                if (e.NativeErrorCode.Equals(10035))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        public float OverTime
        {
            get { return overTime; }
            // The log prints the old value, because it runs before the assignment.
            set { if(luaResource.showNetPrint) Debug.Log("Set overTime " + overTime); overTime = value; }
        }

        /// <summary>
        /// Closes any previous socket, marks the session as connecting, and starts a 5-second
        /// (waitTime) timer that Update counts down. It then begins an async connect whose state is
        /// the new socket.
        /// </summary>
        public void Connect(IPAddress ip, int port)
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            if (luaResource.showNetPrint) Debug.Log("BeginConnect start	 isLogin:" + IsLogin + " time:" + timestr + " ip:" + ip.ToString() + " port:" + port);

            _ip = ip;
            _port = port;
            try
            {                
                // Closing the previous socket turns its pending callbacks into stale ones, which
                // the _socket comparisons then discard.
                DisConnect();

                // While this flag is true, Update only runs the timeout countdown, and send and
                // receive errors are ignored instead of raising HasError.
                IsConnecting = true;
               
                lock (_lockObj)
                {
                    _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    if (luaResource.showNetPrint) Debug.Log("BeginConnect connect	 isLogin:" + IsLogin + " time:" + timestr);

                    OverTime = waitTime;
                    // Passing _socket as the state lets OnConnectCallback tell this attempt from
                    // older ones.
                    _socket.BeginConnect(ip, port, OnConnectCallback, _socket);
                }
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.Log("BeginConnect err	 isLogin:" + IsLogin + " time:" + timestr + " msg:" + ex.Message);
                HandleException("connect err");
            }
        }

        /// <summary>
        /// On success it stops the timer, marks the session connected, requests verification, and
        /// starts the receive loop. Any failure only sets HasError through HandleException.
        /// </summary>
        void OnConnectCallback(IAsyncResult asr)
        {
            // A callback from a socket that Connect has since replaced leaves the current attempt alone.
            if (asr.AsyncState != _socket)
            {
                // EndConnect completes the stale operation. Its exceptions are swallowed because
                // that socket has been closed.
                try { ((Socket)asr.AsyncState).EndConnect(asr); } catch (Exception) { }
                return;
            }
            // Clearing IsConnecting first means a failure below goes to HandleException instead of
            // being ignored as "connecting".
            IsConnecting = false;
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            if (luaResource.showNetPrint) Debug.Log("OnConnectCallback start	 isLogin:" + IsLogin + " time:" + timestr);

            // Stops the connect timeout so Update no longer retries.
            OverTime = -1;
            try
            {
                if (_socket == null)
                {
                    throw new	Exception("Connect failed: unable to connect host");
                }

                Socket s = (Socket)asr.AsyncState;
                s.EndConnect(asr);

                if (s != _socket)
                {
                    if (luaResource.showNetPrint) Debug.Log("OnConnectCallback ignore	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }

                if (luaResource.showNetPrint) Debug.Log("OnConnectCallback finish	 isLogin:" + IsLogin + " time:" + timestr); 

                if (!IsSocketConnected())
                {
                    throw new Exception("Connect failed: unable to connect host");
                }
                IsConnected = true;

                // Update acts on this flag on its own thread; the callback does not send the
                // verify message itself.
                needVerify = true;

                // Posts the first receive. Each successful receive callback posts the next one, so
                // only one receive is outstanding at a time.
                this.Receive();
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.Log("OnConnectCallback err	 isLogin:" + IsLogin + " time:" + timestr + " msg:" + ex.Message);
                HandleException("connect err");
            }
        }

        /// <summary>
        /// Update calls this with a dequeued buffer. It sends the bytes returned by FormattedBuffer
        /// and sets OverTime, which OnSendCallback sets back to -1.
        /// </summary>
        public void SendMessage(StreamBuffer stream)
        {
            DateTime st = DateTime.Now;

            string timestr = System.DateTime.Now.ToString();
            if (luaResource.showNetPrint) Debug.Log("BeginSend start	 isLogin:" + IsLogin + " time:" + timestr);

            OverTime = waitTime;
            try
            {
                byte[] buffer = stream.FormattedBuffer;
                if (buffer == null)
                {
                    throw new	Exception("Send buffer err: Buffer is null");
                }
                if (!Connected	|| _socket == null)
                {
                    throw new	Exception("Send buffer err: Socket is not connected");
                }
                if (luaResource.showNetPrint) Debug.Log("BeginSend begin	 isLogin:" + IsLogin + " time:" + timestr + " bytes:" + buffer.Length);

                _socket.BeginSend(buffer, 0, buffer.Length, 0, OnSendCallback, _socket);
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.Log("BeginSend err	 isLogin:" + IsLogin + " time:" + timestr + " msg:" + ex.Message);
                // A failure while a connect is in progress is dropped, because that socket is
                // being replaced anyway.
                if (IsConnecting)
                {
                    if (luaResource.showNetPrint) Debug.Log("send ignore	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }
                HandleException("send err");
            }
        }

        /// <summary>
        /// EndSend returns the number of bytes sent. A result of 0 or less is treated as a failure,
        /// unless a connect is in progress.
        /// </summary>
        void OnSendCallback(IAsyncResult asr)
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            if (luaResource.showNetPrint) Debug.Log("OnSendCallback start	 isLogin:" + IsLogin + " time:" + timestr);

            OverTime = -1;

            try
            {
                if (!Connected || _socket == null)
                {
                    throw new Exception("OnSendCallback buffer err: Socket is not connected");
                }

                Socket s = (Socket)asr.AsyncState;
                int bytes = s.EndSend(asr);

                if (s != _socket)
                {
                    if (luaResource.showNetPrint) Debug.Log("OnSendCallback ignore	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }

                if (luaResource.showNetPrint) Debug.Log("OnSendCallback endSend	 isLogin:" + IsLogin + " time:" + timestr + " bytes:" + bytes);

                if (bytes <= 0)
                {
                    throw new Exception("Send buffer err: Send failed");
                }
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.Log("OnSendCallback err	 isLogin:" + IsLogin + " time:" + timestr + " msg:" + ex.Message);
                if (IsConnecting)
                {
                    if (luaResource.showNetPrint) Debug.Log("send ignor	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }
                HandleException("send err");
            }
        }

        /// <summary>
        /// Posts one asynchronous receive into the buffer's free space. Setting lastRevTime to 0
        /// makes Update restamp the receive-timeout clock.
        /// </summary>
        void Receive()
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            
            if (luaResource.showNetPrint) Debug.Log("Receive start	 isLogin:" + IsLogin + " time:" + timestr);

            try
            {
                if (_receiveBuffer.FormattedBuffer == null)
                {
                    throw new	Exception("Send buffer err: Buffer is null");
                }
                if (!Connected || _socket == null)
                {
                    throw new	Exception("Send buffer err: Socket is not connected");
                }

                lastRevTime = 0;

                // The data lands at index Length of Buffer, with at most Available bytes. For
                // example, Length 10 and Available 90 allow 90 bytes starting at index 10.
                IAsyncResult result = _socket.BeginReceive(_receiveBuffer.Buffer, _receiveBuffer.Length, _receiveBuffer.Available, 0, OnReceiveCallback, _socket);

                if (luaResource.showNetPrint) Debug.Log("Receive begin	 isLogin:" + IsLogin + " time:" + timestr);
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.Log("Receive err	 isLogin:" + IsLogin + " time:" + timestr + " msg:" + ex.Message);
                if (IsConnecting)
                {
                    if (luaResource.showNetPrint) Debug.Log("rev ignor	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }
                HandleException("rev err");
            }
        }

        /// <summary>
        /// Hands the received byte count to _receiveBuffer.Offset, parses whole packets into the
        /// response queue, then posts the next receive.
        /// </summary>
        void OnReceiveCallback(IAsyncResult asr)
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            if (luaResource.showNetPrint) Debug.Log("OnReceiveCallback start	 isLogin:" + IsLogin + " time:" + timestr);
            try
            {
                if (_receiveBuffer.FormattedBuffer == null)
                {
                    throw new	Exception("OnReceiveCallback buffer err: Buffer is null");
                }
                if (!Connected || _socket == null)
                {
                    throw new	Exception("OnReceiveCallback buffer err: Socket is not connected");
                }

                Socket s = (Socket)asr.AsyncState;
                int bytes = s.EndReceive(asr);

                if (s != _socket)
                {
                    if (luaResource.showNetPrint) Debug.Log("OnReceiveCallback ignore	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }

                if (luaResource.showNetPrint)Debug.Log("rev " + bytes + " isLogin:" + IsLogin + " time:" + timestr);

                // EndReceive returning 0 means the peer closed the connection, so that case is
                // thrown as an error.
                if (bytes > 0)
                {
                    _receiveBuffer.Offset = bytes;
                    ProcessPacket();

                    // The next receive is posted only after ProcessPacket, so parsing and writing
                    // never touch the buffer at the same time.
                    Receive();
                    if (luaResource.showNetPrint) Debug.Log("rev ok" + bytes + " isLogin:" + IsLogin + " time:" + timestr);
                }
                else
                {
                    throw new	Exception("Rev buffer err: rev 0");
                }
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.Log("OnReceiveCallback err	 isLogin:" + IsLogin + " time:" + timestr + " msg:" + ex.Message);
                if (IsConnecting)
                {
                    if (luaResource.showNetPrint) Debug.Log("rev ignore	 isLogin:" + IsLogin + " time:" + timestr);
                    return;
                }
                HandleException("rev err");
            }
        }

        /// <summary>
        /// Only sets a flag, so it is safe to call from socket callback threads. The Lua
        /// notification and the teardown happen later in Update.
        /// </summary>
        public void HandleException(string errMsg)
        {
            if (luaResource.showNetPrint) Debug.LogError("HandleException	 isLogin:" + IsLogin + " msg:" + errMsg);
            HasError = true;
        }

        /// <summary>
        /// Stops the timer, clears both connection flags, closes the socket, resets the receive
        /// buffer, and clears pending sends. _responseQueue is left untouched.
        /// </summary>
        public void DisConnect()
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            if (luaResource.showNetPrint) Debug.Log("DisConnect 	 isLogin:" + IsLogin + " time:" + timestr);

            OverTime = -1;

            IsConnecting = false;
            IsConnected = false;
            try
            {
                if (_socket != null)
                {
                    _socket.Close();
                }
                _receiveBuffer.Reset();
                _sendQueue.Clear();
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.LogError(string.Format("DisConnect Error:{0},StackTrace:{1}", ex.Message, ex.StackTrace));
            }
        }
         
        /// <summary>
        /// The order matters. Connect timeout first (it returns early), then error handling, then
        /// one send, one response dispatch or receive timeout, the heartbeat, and finally the
        /// verify and login step.
        /// </summary>
        public void Update()
        {
            if (this.IsConnecting)
            {
                if(overTime != -1)
                {
                    if (luaResource.showNetPrint) Debug.Log("OverTime " + overTime);

                    // The timer drops by the fixed step, not the real frame time. With
                    // fixedDeltaTime 0.02, a 5-second timer takes 250 calls.
                    overTime -= Time.fixedDeltaTime; 

                    if (overTime < 0)
                    {
                        if (luaResource.showNetPrint) Debug.LogError("OverTime connect");
                        OverTime = -1;
                        // Retries the same endpoint. Connect closes the timed-out socket first, so
                        // its late callback is ignored.
                        Connect(_ip, _port);
                    }
                }
                return;
            }

            if (this.HasError)
            {
                // The Lua handler runs before DisConnect, so it still sees the IsLogin value from
                // before the teardown.
                Util.CallMethod("Network", "SocketConnect", IsLogin, "connect failed");
                DisConnect();
                this.HasError = false;
            }

            if (!IsConnected) return;

            if (_sendQueue.Count > 0)
            {
                // Only one request is sent per call, so a burst of AddSend calls goes out over
                // several updates.
                KeyValuePair<int, StreamBuffer> keyValue = _sendQueue.Dequeue();

                if (luaResource.showNetPrint) Debug.Log("发送请求：msgId: " + keyValue.Key + ",byte lenth: " + keyValue.Value.Length);

                // Id 8 is the heartbeat queued by OnTick, and heartbeats skip the Lua wait
                // indicator.
                if (keyValue.Key != 8)
                {
                    Util.CallMethod("Network", "showNetWait", keyValue.Key);
                }

                this.SendMessage(keyValue.Value);
            }

            if (lastRevTime == 0)
            {
                lastRevTime = Time.realtimeSinceStartup;
            }

            KeyValuePair<int, StreamBuffer> response;
            // Only one response is dispatched per call, and it is sent as the GameFacade
            // notification "DispatchMessage".
            if (TryDequeueResponse(out response))
            {
                Singleton<GameFacade>.Instance.SendNotification("DispatchMessage", response);

                lastRevTime = Time.realtimeSinceStartup;
            }
            else
            {
                // Applies only when IsLogin is set. For example, if lastRevTime is 100.0 and the
                // time is now 110.5, more than 10 seconds have passed without a response, so
                // HasError is set.
                if(IsLogin && Time.realtimeSinceStartup - lastRevTime > 10f)
                {
                    if (luaResource.showNetPrint) Debug.Log("login socket rev over time:" + Time.realtimeSinceStartup + "lastRevTime" + lastRevTime);
                    HasError = true;
                }
            }

            // Heartbeats are only sent while IsLogin is false.
            if (!IsLogin)
            {
                if ((DateTime.Now - _mLastSendHeartTime).TotalSeconds > Interval)
                {
                    _mLastSendHeartTime = DateTime.Now;
                    OnTick();
                }
            }

            if (needVerify)
            {
                // The verify message is queued before the login or port request. Because the send
                // queue is first-in first-out, it goes out first, one Update earlier.
                OnVerify();
                needVerify = false;
                if (IsLogin)
                {
                    LoginCore.Instance.GetPort(serverID);
                }
                else
                {
                    LoginCore.Instance.Login(serverID);
                }

                // Restamped so the receive timeout counts from when the request was made.
                lastRevTime = Time.realtimeSinceStartup;
            }
        }

        /// <summary>
        /// A pair equal to one already queued is skipped, so queuing the same buffer object twice
        /// under the same id puts it in the queue once.
        /// </summary>
        public void AddSend(int msgId, StreamBuffer buffer)
        {
            KeyValuePair<int, StreamBuffer> keyValue = new KeyValuePair<int, StreamBuffer>(msgId, buffer);
            if (!_sendQueue.Contains(keyValue))
            {
                _sendQueue.Enqueue(keyValue);
            }
        }

        /// <summary>
        /// Called from the receive callback thread. It locks the queue that TryDequeueResponse also
        /// locks, and skips a pair equal to one already queued.
        /// </summary>
        public void AddResponse(int msgId, StreamBuffer buffer)
        {
            KeyValuePair<int, StreamBuffer> keyValue = new KeyValuePair<int, StreamBuffer>(msgId, buffer);
            lock (_responseQueue)
            {
                if (!_responseQueue.Contains(keyValue))
                {
                    _responseQueue.Enqueue(keyValue);
                }
            }
        }

        /// <summary>
        /// Under the same lock as AddResponse, it hands out the oldest response. When the queue is
        /// empty, it returns false and a default pair.
        /// </summary>
        private bool TryDequeueResponse(out KeyValuePair<int, StreamBuffer> response)
        {
            lock (_responseQueue)
            {
                if (_responseQueue.Count > 0)
                {
                    response = _responseQueue.Dequeue();
                    return true;
                }
                response = default(KeyValuePair<int, StreamBuffer>);
                return false;
            }
        }

        /// <summary>
        /// Repeats until the header or the body is incomplete, turning each packet into a new
        /// StreamBuffer in the response queue. Any exception marks the session as failed.
        /// </summary>
        void ProcessPacket()
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            try
            {
                while (true)
                {
                    ushort packetSize;
                    ushort msgId;
                    // The header is read from the unread region between Position and Length.
                    if (!GetPacketHead(_receiveBuffer.Buffer, _receiveBuffer.Position, _receiveBuffer.Length, out packetSize, out msgId))
                    {
                        break;
                    }
                    // A null result ends the loop, and parsing resumes on the next receive
                    // callback.
                    byte[] buffer = _receiveBuffer.Read(packetSize);
                    if (buffer == null)
                    {
                        break;
                    }

                    StreamBuffer stream = new StreamBuffer(buffer);
                    AddResponse(msgId, stream);

                    if (luaResource.showNetPrint) Debug.Log(string.Format("Receive cmd 0x{0:X}, buffer size:{1}, read index:{2}, write index:{3}, packet size:{4}",
                         msgId, buffer.Length, _receiveBuffer.Position, _receiveBuffer.Length, packetSize));
                }
            }
            catch (Exception)
            {
                HandleException("packet err");
            }
        }

        /// <summary>
        /// Needs at least 4 bytes between offset and end, then reads size and id as little-endian
        /// 16-bit values. For example, the bytes 10 00 08 00 give size 16 and id 8.
        /// </summary>
        bool GetPacketHead(byte[] buffer, int offset, int end, out ushort packetSize, out ushort packetId)
        {
            packetSize = 0;
            packetId = 0;
            try
            {
                if (end - offset < 4)
                {
                    return false;
                }

                packetSize = (ushort)((buffer[offset + 1] << 8) | buffer[offset]);
                packetId = (ushort)((buffer[offset + 3] << 8) | buffer[offset + 2]);

                byte[] buffer2 = new byte[4];
                Array.Copy(buffer, offset, buffer2, 0, 4);

                return true;
            }
            catch (Exception ex)
            {
                if (luaResource.showNetPrint) Debug.LogError(string.Format("GetPacketHead error:{0}, StackTrace:{1}", ex.Message, ex.StackTrace));
                return false;
            }
        }

        /// <summary>
        /// Builds a VerifyCMsg and queues it under its own PacketId. Unlike the other methods, it
        /// logs regardless of showNetPrint.
        /// </summary>
        public void OnVerify()
        {
            DateTime st = DateTime.Now;
            string timestr = System.DateTime.Now.ToString();
            Debug.Log("OnVerify isLogin:" + IsLogin + " time:" + timestr);

            VerifyCMsg sender = new VerifyCMsg();
            sender.Write();
            AddSend(sender.PacketId, sender.Buffer);
        }

        /// <summary>
        /// The heartbeat is a buffer holding only the 16-bit value 8, queued under message id 8,
        /// which Update recognizes.
        /// </summary>
        public void OnTick()
        {
            StreamBuffer buffer = new StreamBuffer();
            buffer.WriteData(Convert.ToUInt16(8));
            AddSend(8, buffer);
        }
    }
}
