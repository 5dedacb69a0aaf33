/*
 * Wraps one blocking IPv4 TCP socket. The constructors differ only in how the remote endpoint is
 * given, and Connect, Send and the receive methods then share that socket under lockSocket. HLM
 * messages are framed as an 8-byte header (int16 sender ID, int16 message ID, int32 body length)
 * followed by the body, and the HLM receive methods return both together. Waits poll about once a
 * millisecond and end on a timeout or on Cancel, whose flag has its own lock so another thread can
 * set it while a wait holds lockSocket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace KEY_MANAGER
{
    public class SocketConnection
    {
        public string Name
        {
            get { return (hostName); }
        }

        private Socket socket = null;
        /// <summary>
        /// Monitor locks are reentrant, so members that take this lock and then read Connected,
        /// which takes it again, don't deadlock.
        /// </summary>
        private object lockSocket = new object();

        public bool Connected
        {
            get
            {
                bool bRet;
                lock (lockSocket)
                {
                    bRet = socket != null && socket.Connected;
                    // On the server side, a socket that polls readable with zero bytes available
                    // has been closed by the peer, so Connected reports false even while
                    // Socket.Connected is still true.
                    if (bRet && bServer && socket.Available == 0 && socket.Poll(0, SelectMode.SelectRead))
                    {
                        bRet = false;
                    }
                }
                return (bRet);
            }
        }

        public int Available
        {
            get
            {
                int iRet = 0;
                lock (lockSocket)
                {
                    // Returns 0 rather than throwing when not connected, so the polling loops keep
                    // waiting or time out.
                    if (Connected)
                    {
                        iRet = socket.Available;
                    }
                }
                return (iRet);
            }
        }

        public int ReceiveTimeout
        {
            set
            {
                lock (lockSocket)
                {
                    // The value is in milliseconds, as for Socket.ReceiveTimeout;
                    // ReceiveMessageHLM overwrites it on each call.
                    socket.ReceiveTimeout = value;
                }
            }
        }

        public EndPoint RemoteEndPoint
        {
            get 
            {
                EndPoint endPoint;
                lock (lockSocket)
                {
                    // Null when not connected, so callers must check before using it.
                    endPoint = Connected ? socket.RemoteEndPoint : null;
                }
                return endPoint;
            }
        }

        /// <summary>
        /// Only enables the closed-peer check in Connected; client connections rely on
        /// Socket.Connected alone.
        /// </summary>
        private bool bServer;

        
        private string hostName;
        /// <summary>
        /// Target for Connect; for the accepted-socket constructor it is the peer, and Connect
        /// skips it because that socket is already connected.
        /// </summary>
        private IPEndPoint hostEndPoint;
        private Encoding hostEncoding;

        /// <summary>
        /// Captured at construction so the peer can still be named after the socket closes, when
        /// RemoteEndPoint returns null.
        /// </summary>
        private string sEndPointSaved = "";
        private string sAddressSaved = "";

        public string EndPointSaved { get { return (sEndPointSaved); } }
        public string AddressSaved { get { return (sAddressSaved); } }

        /// <summary>
        /// Stays null when receiveBufferSize is 0 or less; Receive then returns an empty array.
        /// </summary>
        private byte[] receiveBuffer = null;

        /// <summary>
        /// Reset to false at the start of each wait, so a Cancel made before a wait starts is lost
        /// and only a wait in progress sees it.
        /// </summary>
        protected bool bCancel;
        protected object lockCancel = new object();


        /// <summary>
        /// Used only by the host-name constructor, which has no port parameter.
        /// </summary>
        private const int HOST_DEFAULT_PORT = 80;

        public SocketConnection(string sHostName, Encoding encoding, int receiveBufferSize, bool bServer)
	    {
            this.socket = new Socket(AddressFamily.InterNetwork,
	                SocketType.Stream,
	                ProtocolType.Tcp);
            socket.Blocking = true;

            this.bServer = bServer;

            hostName = sHostName;
			hostEncoding = encoding;

            // GetAddressFromURL resolves through DNS and returns the first dotted IPv4 address or
            // null; a null address makes the IPEndPoint constructor throw.
            IPAddress address = UtilitiesTCP.GetAddressFromURL(sHostName);
            hostEndPoint = new IPEndPoint(address, HOST_DEFAULT_PORT);


            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
	    }

        public SocketConnection(IPEndPoint endPoint, Encoding encoding, int receiveBufferSize, bool bServer)
        {
            this.socket = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);
            socket.Blocking = true;

            this.bServer = bServer;

            hostName = endPoint.Address.ToString();
            hostEncoding = encoding;

            this.hostEndPoint = endPoint;


            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(IPAddress hostIPAddress, int iHostPort, Encoding encoding, int receiveBufferSize, bool bServer)
        {
            this.socket = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);
            socket.Blocking = true;

            this.bServer = bServer;

            hostName = hostIPAddress.ToString();
            hostEncoding = encoding;

            this.hostEndPoint = new IPEndPoint(hostIPAddress, iHostPort);


            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(string sHostIPAddress, int iHostPort, Encoding encoding, int receiveBufferSize, bool bServer)
        {
            this.socket = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp);
            socket.Blocking = true;

            this.bServer = bServer;

            hostName = sHostIPAddress;
            hostEncoding = encoding;

            string[] address = sHostIPAddress.Split('.');
            byte[] bAddress = new byte[address.Length];
            for (int i = 0; i < address.Length; i++) bAddress[i] = byte.Parse(address[i]);
            IPAddress ipAddress = new IPAddress(bAddress);
            hostEndPoint = new IPEndPoint(ipAddress, iHostPort);


            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(Socket socket, Encoding encoding, int receiveBufferSize, bool bServer)
        {
            this.socket = socket;
            // The socket must already be connected, because its RemoteEndPoint supplies both the
            // host name and the endpoint.
            hostName = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
            this.hostEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            this.socket.Blocking = true;

            this.bServer = bServer;

            hostEncoding = encoding;

            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public bool Connect()
        {
            lock (lockSocket)
            { 
                // An already connected socket is not connected again, so a second Connect call
                // just returns true.
                if (!Connected && hostEndPoint != null)
                {
                    this.socket.Connect(hostEndPoint);
                }
            }
            return (Connected);
        }

		/// <summary>
		/// Switches to non-blocking so Connect returns at once, then polls for writability for up
		/// to iTimeoutSec seconds; it throws on timeout or Cancel.
		/// </summary>
		public bool Connect(int iTimeoutSec)
        {
            lock (lockSocket)
            {
                if (!Connected && hostEndPoint != null)
                {
                    try
                    {
                        // Initiate an asynchronous connect
                        this.socket.Blocking = false;
                        this.socket.Connect(hostEndPoint);
                    }
                    catch (SocketException se)
                    {
                        // Let's check if it is a regular situation
                        if (se.ErrorCode != 10035)
                        {
                            // Not a regular situation
                            throw;
                        }
                        // Wait for the asynchronous connection
                        DateTime dtStart = DateTime.Now;
                        // The flag is cleared only after Connect has started, so Cancel acts on
                        // this wait alone.
                        lock (lockCancel)
                        {
                            bCancel = false;
                        }
                        while (!socket.Connected)
                        {
                            lock (lockCancel)
                            {
                                if (bCancel)
                                {
                                    throw new Exception("Connection attempt cancelled.");
                                }
                            }
                            DateTime dtCur = DateTime.Now;
                            TimeSpan ts = dtCur - dtStart;
                            // For example, with iTimeoutSec 5 the loop throws on the first pass
                            // after more than 5 s have elapsed; with 0 it throws as soon as any
                            // time has passed.
                            if (ts.TotalSeconds > iTimeoutSec)
                            {
                                throw new Exception("The host failed to connect.");
                            }
                            // Writability on a 1 µs poll marks the end of the connect; the result
                            // comes from reading Connected again after blocking mode is restored.
                            if (socket.Poll(1, SelectMode.SelectWrite))
                            {
                                break;
                            }
                        }
                    }
                    finally
                    {
                        // Restore blocking socket, also after an immediate connect, a timeout or a
                        // cancel
                        this.socket.Blocking = true;
                    }
                }
            }
            return (Connected);
        }

        /// <summary>
        /// Takes only lockCancel, so it can run while another thread sits in a wait that holds
        /// lockSocket.
        /// </summary>
        public void Cancel()
        {
            lock (lockCancel)
            {
                bCancel = true;
            }
        }

        public void Disconnect()
        {
            lock (lockSocket)
            {
                // Shutdown is skipped for a socket that is not connected; Close is not.
                if (Connected)
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                // The socket field is never recreated, so this instance cannot be connected again
                // after Close.
                socket.Close();
            }
        }

        public int Send(string StringToSend)
        {
            if (Connected)
            {
                // Returns -1 without encoding when not connected; otherwise it returns the count
                // from Send(byte[]), which can also be -1 if the connection drops in between.
                Byte[] ByteToSend = hostEncoding.GetBytes(StringToSend);
                return (Send(ByteToSend));
            }
            return -1;
        }

        public int Send(byte[] ByteToSend)
        {
            try
            {
                lock (lockSocket)
                {
                    if (Connected)
                    {
                        // Blocking send of the whole array; a SocketException is rethrown as a
                        // plain Exception whose text carries the socket error code.
                        return (socket.Send(ByteToSend, ByteToSend.Length, SocketFlags.None));
                    }
                }
            }
            catch (SocketException se)
            {
                throw (new Exception(string.Format("(Send) Socket error ({0}): {1}", se.ErrorCode.ToString(), se.Message)));
            }
            return -1;
        }

        public string ReceiveString()
        {
            // An empty receive decodes to an empty string.
            return (hostEncoding.GetString(Receive()));
        }

        /// <summary>
        /// Reads what is already buffered; the result is empty when nothing has arrived.
        /// </summary>
        public byte[] Receive()
        {
            List<byte> RecList = new List<byte>();

            if (Connected && receiveBuffer != null)
            {
                // Each pass reads at most receiveBuffer.Length bytes: 3000 waiting bytes with a
                // 1024-byte buffer take passes of 1024, 1024 and 952. The loop stops when nothing
                // more is waiting, not at a message boundary.
                while (Available > 0)
                {
                    int lRet;
                    lock (lockSocket)
                    {
                        lRet = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                    }
                    if (lRet < 1) 
                        break;

                    for (int i = 0; i < lRet; i++)
                    {
                        RecList.Add(receiveBuffer[i]);
                    }
                }
            }
            
            return (RecList.ToArray());
        }

        /// <summary>
        /// Doesn't wait for data to begin: it returns null at once when nothing is waiting,
        /// otherwise it reads one full message with the given timeout.
        /// </summary>
        public byte[] CheckReceiveMessageHLM(out short shSenderID, out short shMessageID, double dInactivityTimeoutSec)
        {
            shSenderID = 0;
            shMessageID = 0;

            byte[] bRet = null;

            if (Available > 0)
            {
                bRet = ReceiveMessageHLM(out shSenderID, out shMessageID, dInactivityTimeoutSec);
            }

            return (bRet);
        }

        /// <summary>
        /// Waits for the first byte, then reads one message; returns null on Cancel or timeout, and
        /// a timeout of 0 or less waits with no limit.
        /// </summary>
        public byte[] WaitReceiveMessageHLM(out short shSenderID, out short shMessageID, double dInactivityTimeoutSec)
        {
            shSenderID = 0;
            shMessageID = 0;

            byte[] bRet = null;

            DateTime dtInCur = DateTime.Now;
            
            lock (lockCancel)
            {
                bCancel = false;
            }
            do
            {
                if (Available > 0)
                {
                    bRet = ReceiveMessageHLM(out shSenderID, out shMessageID, dInactivityTimeoutSec);
                    break;
                }
                lock (lockCancel)
                {
                    if (bCancel)
                    {
                        break;
                    }
                }
                if (dInactivityTimeoutSec > 0)
                {
                    DateTime dtCur = DateTime.Now;
                    TimeSpan ts = dtCur - dtInCur;
                    if (ts.TotalSeconds > dInactivityTimeoutSec)
                    {
                        break;
                    }
                }
                Thread.Sleep(1);
            } while (true);

            return (bRet);
        }

        /// <summary>
        /// Returns the 8 header bytes plus the body: a 100-byte body gives a 108-byte array that
        /// starts with the header as received, and a zero length gives the header alone.
        /// </summary>
        private byte[] ReceiveMessageHLM(out short shSenderID, out short shMessageID, double dInactivityTimeoutSec)
        {
            shSenderID = 0;
            shMessageID = 0;

            if (!Connected) return (null);

            byte[] bRet = null;

            int iLength = 0;

            byte[] bHeader = new byte[8];
            byte[] bData = null;

            DateTime dtInCur = DateTime.Now;
            
            lock (lockCancel)
            {
                bCancel = false;
            }

            // Waits until the whole header is buffered; returns null if the connection drops or
            // the timeout expires.
            while (Available < 8)
            {
                if (!Connected) return (null);
                lock (lockCancel)
                {
                    if (bCancel)
                    {
                        break;
                    }
                }
                if (dInactivityTimeoutSec > 0)
                {
                    DateTime dtCur = DateTime.Now;
                    TimeSpan ts = dtCur - dtInCur;
                    if (ts.TotalSeconds > dInactivityTimeoutSec)
                    {
                        return (null);
                    }
                }
                Thread.Sleep(1);
            }

            // A one-second limit is enough because the 8 header bytes are already waiting; getting
            // fewer than 8 from this call is treated as an error.
            this.socket.ReceiveTimeout = 1000;
            int cRet = socket.Receive(bHeader);
            if (cRet == 8)
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bHeader, 0, bHeader.Length))
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(ms))
                {
                    // BinaryReader reads little-endian, so the sender must write these fields in
                    // this order and in that byte order.
                    shSenderID = reader.ReadInt16();
                    shMessageID = reader.ReadInt16();
                    iLength = reader.ReadInt32();
                }
            }
            else
            {
                throw(new Exception("Receiving failed: HLM message header."));
            }

            // Each body Receive waits at most the inactivity timeout (-1: no limit), and throws
            // when the peer sends nothing for that long.
            this.socket.ReceiveTimeout = dInactivityTimeoutSec > 0 ? (int)(dInactivityTimeoutSec * 1000) : -1;
            // Bodies over 32768 bytes return null; the body is read and dropped first, so the
            // stream stays in step.
            if (iLength > 32768)
            { 
                byte[] bDropped = new byte[32768];
                // For example, a length of 40000 reads 32768 bytes and then 7232 before returning
                // null.
                while (iLength > 0 && (cRet = socket.Receive(bDropped, Math.Min(iLength, bDropped.Length), SocketFlags.None)) > 0)
                {
                    iLength -= cRet;
                }
                return(null);
            }

            if (iLength > 0)
            {
                bData = new byte[iLength];

                int iStart = 0;
                int iCount = iLength;
                // Receive can return fewer bytes than asked, so the loop moves iStart forward and
                // lowers iCount: 100 bytes arriving as 60 then 40 move iStart 0, 60, 100 and
                // iCount 100, 40, 0.
                while (Connected && (iCount > 0))
                {
                    cRet = socket.Receive(bData, iStart, iCount, SocketFlags.None);
                    if (cRet > 0)
                    {
                        iStart += cRet;
                        iCount -= cRet;
                        dtInCur = DateTime.Now;
                    }
                    else
                    {
                        // The peer closed the stream.
                        break;
                    }
                    Thread.Sleep(1);
                }
                // A body cut short by a closed peer or a lost connection throws rather than
                // returning a partial message.
                if (iCount > 0)
                {
                    throw (new Exception("(ReceiveMessageHLM) Receiving failed: HLM message data."));
                }
            }

            bRet = new byte[bHeader.Length + iLength];
            bHeader.CopyTo(bRet, 0);
            if (bData != null)
            {
                bData.CopyTo(bRet, bHeader.Length);
            }
            return (bRet);
        }

        /// <summary>
        /// Reads exactly iCountBytesToRead bytes once all of them are buffered, so one Receive
        /// takes them at once. Unlike the HLM wait, a timeout throws here, while Cancel returns
        /// null. The count must fit in receiveBuffer.
        /// </summary>
        public byte[] WaitReceiveBytes(int iCountBytesToRead, double dInactivityTimeoutSec)
        {
            if (iCountBytesToRead > receiveBuffer.Length)
            {
                throw (new Exception(string.Format("Allocated socket receiveBuffer ({0} bytes) is too small to accommodate {1}-byte message", receiveBuffer.Length, iCountBytesToRead)));
            }

            bool bBlocking = socket.Blocking;
            // The saved mode is restored on success, on cancel and before each exception this
            // method throws itself.
            socket.Blocking = false;

            byte[] bRet = null;

            DateTime dtInCur = DateTime.Now;
            
            lock (lockCancel)
            {
                bCancel = false;
            }
            do
            {
                int iAvailable = Available;
                if (iAvailable >= iCountBytesToRead)
                {
                    int iRead;
                    lock (lockSocket)
                    {
                        iRead = socket.Receive(receiveBuffer, iCountBytesToRead, SocketFlags.None);
                    }
                    // Since the bytes were already counted as available, a shorter read is treated
                    // as an error and not retried.
                    if (iRead < iCountBytesToRead)
                    {
                        socket.Blocking = bBlocking;
                        throw (new Exception(string.Format("Receiving error. Available {0} bytes, read {1} bytes.", iAvailable, iRead)));
                    }
                    bRet = new byte[iCountBytesToRead];
                    for (int i = 0; i < iCountBytesToRead; i++)
                    {
                        bRet[i] = receiveBuffer[i];
                    }
                    break;
                }
                lock (lockCancel)
                {
                    if (bCancel)
                    {
                        break;
                    }
                }
                if (dInactivityTimeoutSec > 0)
                {
                    DateTime dtCur = DateTime.Now;
                    TimeSpan ts = dtCur - dtInCur;
                    if (ts.TotalSeconds > dInactivityTimeoutSec)
                    {
                        socket.Blocking = bBlocking;
                        throw (new Exception(string.Format("Receiving  error: timeout ({0} sec) expired.", dInactivityTimeoutSec)));
                    }
                }
                Thread.Sleep(1);
            } while (true);
            
            socket.Blocking = bBlocking;

            return (bRet);
        }
    }
}
