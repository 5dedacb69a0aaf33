/*
 * Wraps one IPv4 TCP socket, shared by client and server code, behind lock-guarded connect,
 * disconnect, send and receive calls. Five constructors differ only in how the remote endpoint is
 * obtained: a host name on port 80, an endpoint, an address and port, a dotted string and port, or
 * an already accepted socket. Reads come in three kinds: raw draining of whatever is buffered,
 * fixed-size reads, and framed messages made of an 8-byte header plus a body. A shared cancel flag
 * lets another thread stop any of the polling waits, and each wait clears the flag when it starts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;

namespace HLUtilities
{
    /// <summary>
    /// Only the constructor that takes a Socket wraps a live connection; the others build an
    /// unconnected socket and an endpoint, so Connect must run before Send or any receive can do
    /// anything.
    /// </summary>
    public class SocketConnection
    {
        /// <summary>
        /// Monitor locks are re-entrant, so members that already hold this lock can still read
        /// Connected, which takes it again on the same thread.
        /// </summary>
        private object lockSocket = new object();

        /// <summary>
        /// Used only by the constructor that starts from a host name; all other constructors take
        /// the port from their arguments or from the socket.
        /// </summary>
        private const int HOST_DEFAULT_PORT = 80;

        private Socket socket;
        /// <summary>
        /// When true, Connected also polls the socket to notice a peer that has gone away, because
        /// Socket.Connected only reflects the last operation.
        /// </summary>
        private bool bServer;
        private string hostName;

        public string Name { get { return hostName; } }

        public bool Connected
        {
            get
            {
                lock (lockSocket)
                {
                    bool bConnected = socket != null ? socket.Connected : false;
                    if (bConnected)
                    {
                        // A zero-time read poll that succeeds while no bytes are buffered means
                        // the peer has closed the connection or it has failed. A closed peer with
                        // 0 bytes buffered therefore reads as not connected, while 10 pending
                        // bytes keep it connected until they are read.
                        if (bServer && socket.Available == 0 && socket.Poll(0, SelectMode.SelectRead))
                        {
                            // Server-accepted socket may lose its connection.
                            bConnected = false;
                        }
                    }

                    return bConnected;
                }
            }
        }

        public int Available
        {
            get
            {
                int iBytesAvailable = 0;
                lock (lockSocket)
                {
                    // Returns 0 instead of touching the socket once the connection is gone, so
                    // polling loops just keep waiting or stop.
                    if (Connected)
                    {
                        iBytesAvailable = socket.Available;
                    }
                }
                return iBytesAvailable;
            }
        }


        IPEndPoint hostEndPoint;
        System.Text.Encoding hostEncoding;

        /// <summary>
        /// Stays null when a constructor gets a size of 0 or less; Receive then returns an empty
        /// array, and WaitReceiveBytes needs it to be allocated.
        /// </summary>
        private byte[] receiveBuffer;

        /// <summary>
        /// Value is in milliseconds; ReceiveMessageHLM overwrites it on every call.
        /// </summary>
        public int ReceiveTimeout { set { lock (lockSocket) { socket.ReceiveTimeout = value; } } }

        /// <summary>
        /// Set only by Cancel and cleared at the start of each wait, so a Cancel issued before a
        /// wait begins has no effect on that wait.
        /// </summary>
        protected bool bCancel;
        protected object lockCancel = new object();

        public EndPoint RemoteEndPoint { get { lock (lockSocket) { return Connected ? socket.RemoteEndPoint : null; } } }

        /// <summary>
        /// Captured once at construction, so these strings stay readable after Disconnect, when
        /// RemoteEndPoint returns null.
        /// </summary>
        private string sEndPointSaved = "";
        public string EndPointSaved { get { return sEndPointSaved; } }

        private string sAddressSaved = "";
        public string AddressSaved{ get { return sAddressSaved; } }

        public SocketConnection(string sHostName, System.Text.Encoding encoding, int receiveBufferSize, bool bServer)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Blocking = true; // by default, make 'socket' a blocking socket: 'Receive()' and 'Send()' wait until the data is received/sent.

            this.bServer = bServer;

            hostName = sHostName; // TCP host's address URL

            hostEncoding = encoding;

            IPAddress ipAddress = UtilitiesTCP.GetAddressFromURL(sHostName);
            // The port is fixed at 80 here, whatever service the host name was meant for.
            hostEndPoint = new IPEndPoint(ipAddress, HOST_DEFAULT_PORT);

            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(IPEndPoint endPoint, System.Text.Encoding encoding, int receiveBufferSize, bool bServer)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Blocking = true; // by default, make 'socket' a blocking socket: 'Receive()' and 'Send()' wait until the data is received/sent.

            this.bServer = bServer;

            hostName = endPoint.Address.ToString(); // address only, w/o port number

            hostEncoding = encoding;

            hostEndPoint = endPoint;

            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(IPAddress hostIPAddress, int iHostPort, System.Text.Encoding encoding, int receiveBufferSize, bool bServer)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Blocking = true; // by default, make 'socket' a blocking socket: 'Receive()' and 'Send()' wait until the data is received/sent.

            this.bServer = bServer;

            hostName = hostIPAddress.ToString(); // IP addressin '.' format

            hostEncoding = encoding;

            hostEndPoint = new IPEndPoint(hostIPAddress, iHostPort);

            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(string sHostIPAddress, int iHostPort, System.Text.Encoding encoding, int receiveBufferSize, bool bServer)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Blocking = true; // by default, make 'socket' a blocking socket: 'Receive()' and 'Send()' wait until the data is received/sent.

            this.bServer = bServer;

            hostName = sHostIPAddress;

            hostEncoding = encoding;

            string[] sSplit = sHostIPAddress.Split(new char[] { '.' });

            byte[] bSplit = new byte[sSplit.Length];
            for (int i = 0; i < sSplit.Length; i++)
            {
                bSplit[i] = byte.Parse(sSplit[i]);
            }
            IPAddress hostIPAddress = new IPAddress(bSplit);

            hostEndPoint = new IPEndPoint(hostIPAddress, iHostPort);

            sEndPointSaved = hostEndPoint.ToString();
            sAddressSaved = hostEndPoint.Address.ToString();

            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        public SocketConnection(Socket socket, System.Text.Encoding encoding, int receiveBufferSize, bool bServer)
        {
            // NOTE: This is a server-side constructor for 'socket' connected with a remote host client.
            this.socket = socket;
            // RemoteEndPoint of an accepted socket is an IPEndPoint for this IPv4 TCP case, so the
            // casts take the client's address and port from it.
            hostName = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
            hostEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            // by default, make 'socket' a blocking socket: 'Receive()' and 'Send()' wait until the data is received/sent.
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

        /// <summary>
        /// Connect to remote host
        /// </summary>
        /// <returns>'true' when connected, otherwise 'false'</returns>
        public bool Connect()
        {
            // Blocking connect: a refused or unreachable host surfaces as a SocketException from
            // socket.Connect, not as a false return.
            lock (lockSocket)
            {
                if (Connected == false)
                {
                    if (hostEndPoint != null)
                    {
                        socket.Connect(hostEndPoint);
                    }
                }
            }
            return Connected;
        }

        /// <summary>
        /// Connect to remote host
        /// </summary>
        /// <param name="iTimeoutSec">Connect timeout in seconds</param>
        /// <returns>'true' when connected, otherwise 'false'</returns>
        public bool Connect(int iTimeoutSec)
        {
            DateTime start, end;
            TimeSpan ts;

            // The lock is held for the whole wait, so other threads block on Send or Connected
            // until this returns. Cancel uses only lockCancel, so it can still get through.
            lock (lockSocket)
            {
                if (Connected == false)
                {
                    if (hostEndPoint != null)
                    {
                        try
                        {
                            // Nonblocking mode permits connect cancelation using bCancel = true:
                            socket.Blocking = false;
                            // Initiate nonblocking connection through 'socket' object...
                            socket.Connect(hostEndPoint);
                        }
                        catch (SocketException e)
                        {
                            // Error 10035 is the normal answer of a nonblocking Connect that is
                            // still in progress; any other error is passed on to the caller
                            // unchanged.
                            if (e.ErrorCode != 10035) // Check for WSAEWOULDBLOCK, i.e. there is no connection in the meantime
                            {
                                throw;
                            }
                            // ... and monitor status of the attempt below:

                            start = DateTime.Now;

                            // Cleared only after the attempt has started, so only a Cancel
                            // arriving during the loop below aborts it.
                            lock (lockCancel) bCancel = false;

                            #region Busy waiting for connection
                            // If Connect completed without throwing, the catch block never runs
                            // and this method returns straight away.
                            while (socket.Connected == false)
                            {
                                lock (lockCancel)
                                {
                                    if (bCancel)
                                    {
                                        throw new Exception("Connection attempt cancelled.");
                                    }
                                }
                                end = DateTime.Now;
                                ts = end - start;
                                // With iTimeoutSec = 5 and an attempt still pending after 5.2 s,
                                // this throws. A value of 0 or less throws on the first pass that
                                // is still unconnected.
                                if (ts.TotalSeconds > iTimeoutSec)
                                {
                                    throw new Exception("The host failed to connect.");
                                }
                                // A write poll with a 1-microsecond timeout succeeds once the
                                // connection is established, which ends the loop.
                                if (socket.Poll(1, SelectMode.SelectWrite))
                                {
                                    break;
                                }
                            }
                            #endregion
                        }
                        finally
                        {
                            // Switch back to blocking mode, also when the connect completed at once
                            // or threw:
                            socket.Blocking = true;
                        }
                    }
                }
            }
            // Computed after the finally block has put the socket back into blocking mode.
            return Connected;
        }
        /// <summary>
        /// Discontinue connection to remote host
        /// </summary>
        public void Cancel()
        {
            // Affects whichever polling wait is running on another thread: Connect with a timeout,
            // WaitReceiveMessageHLM, the header wait in ReceiveMessageHLM, or WaitReceiveBytes.
            lock (lockCancel) { bCancel = true;}
        }

        /// <summary>
        /// Discontinue connection to remote host
        /// </summary>
        public void Disconnect()
        {
            lock (lockSocket)
            {
                if (Connected)
                {
                    // Shutdown is skipped when the connection is already gone. Close always runs,
                    // and the socket is never recreated, so the instance cannot be connected again
                    // afterwards.
                    socket.Shutdown(SocketShutdown.Both);
                }
                socket.Close();
            }
        }

        public int Send(string StringToSend)
        {
            if (Connected)
            {
                // The string is encoded with the encoding given to the constructor, so the peer
                // must decode it with the same encoding.
                byte[] buffer = hostEncoding.GetBytes(StringToSend);

                // Returns -1 without encoding anything when the connection is gone; the byte
                // overload checks again under the lock.
                return Send(buffer);
            }
            else
            {
                return -1;
            }
        }

        public int Send(byte[] ByteToSend)
        {
            try
            {
                lock (lockSocket)
                {
                    if (Connected)
                    {
                        // In blocking mode this waits until the data is handed to the socket and
                        // returns the number of bytes sent.
                        return socket.Send(ByteToSend, ByteToSend.Length, SocketFlags.None);
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            catch (SocketException e)
            {
                // The SocketException is replaced by a plain Exception whose message carries the
                // error code, so callers cannot catch SocketException here.
                throw new Exception(string.Format("(Send) Socket error ({0}): {1}", e.ErrorCode.ToString(), e.Message));
            }
        }

        public string ReceiveString()
        {
            // Decodes whatever Receive drained, which can be empty or hold several pieces sent
            // separately by the peer.
            return hostEncoding.GetString(Receive());
        }
        
        /// <summary>
        /// Receive bytes from a remote host if any
        /// </summary>
        /// <returns>Array of bytes, received from a remote host, length is 0 if there's nothing to recieve</returns>
        public byte[] Receive()
        {
            List<byte> bytesBuffer = new List<byte>();
            if (Connected && receiveBuffer != null)
            {
                int iReceived = 0;
                // Reads only what is already buffered, so a live connection does not keep this
                // waiting.
                while (Available > 0)
                {
                    lock (lockSocket)
                    {
                        // Each pass reads at most one buffer's worth. With a 1024-byte buffer and
                        // 2500 bytes pending, the passes read 1024, 1024 and 452 bytes, and the
                        // loop stops once Available drops to 0.
                        iReceived = socket.Receive(receiveBuffer, receiveBuffer.Length, SocketFlags.None);
                    }
                    
                    if (iReceived > 0)
                    {
                        for (int i = 0; i < iReceived; i++)
                        {
                            bytesBuffer.Add(receiveBuffer[i]);
                        }
                    }
                }
            }

            return bytesBuffer.ToArray();
        }

        /// <summary>
        /// Returns null at once when nothing is buffered. Once any byte is present it reads a whole
        /// message, which can still wait for the rest of the header and the body.
        /// </summary>
        public byte[] CheckReceiveMessageHLM(out Int16 shSenderID, out Int16 shMessageID, double dInactivityTimeoutSec)
        {
            shSenderID = 0;
            shMessageID = 0;

            byte[] bytesReceived = null;
            if (Available > 0)
            {
                bytesReceived = this.ReceiveMessageHLM(out shSenderID, out shMessageID, dInactivityTimeoutSec);
            }
            return bytesReceived;
        }

        /// <summary>
        /// Polls about every millisecond and returns null on cancel or timeout. A timeout of 0 or
        /// less waits with no limit.
        /// </summary>
        public byte[] WaitReceiveMessageHLM(out Int16 shSenderID, out Int16 shMessageID, double dInactivityTimeoutSec)
        {
            shSenderID = 0;
            shMessageID = 0;

            byte[] bytesReceived = null;
            DateTime StartTime = DateTime.Now;
            DateTime checkingTime;
            TimeSpan elapsed;
            lock (lockCancel) { bCancel = false; }
            while (true)
            {
                if (Available > 0)
                {
                    // ReceiveMessageHLM clears the cancel flag again, so a Cancel that arrives
                    // during this loop does not carry over into the message read.
                    bytesReceived = this.ReceiveMessageHLM(out shSenderID, out shMessageID, dInactivityTimeoutSec);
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
                    checkingTime = DateTime.Now;
                    elapsed = checkingTime - StartTime;
                    if (elapsed.TotalSeconds > dInactivityTimeoutSec)
                    {
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1);
            }

            return bytesReceived;
        }

        /// <summary>
        /// The header is 8 bytes read with BinaryReader, so little-endian: an Int16 sender id, an
        /// Int16 message id and an Int32 body length. The result holds the header followed by the
        /// body, so a length of 5 gives a 13-byte array. Returns null if the connection drops or
        /// the timeout expires before the header arrives.
        /// </summary>
        private byte[] ReceiveMessageHLM(out Int16 shSenderID, out Int16 shMessageID, double dInactivityTimeoutSec)
        {
            shSenderID = 0;
            shMessageID = 0;

            if (!this.Connected) return null;

            // Read current message header:
            Int32 iCountBytesToRead = 0;
            byte[] bytesReceived = null;
            byte[] bBufferHLM = new byte[8];

            // Block until messageheader is received:
            DateTime StartTime = DateTime.Now;
            DateTime checkingTime;
            TimeSpan elapsed;
            lock (lockCancel) { bCancel = false; }
            // The header is read only after all 8 of its bytes are buffered, so the Receive below
            // normally gets them in one call.
            while(Available < 8)
            {
                if (!Connected) return null;
                lock (lockCancel)
                {
                    if (bCancel) break;
                }
                if (dInactivityTimeoutSec > 0)
                {
                    checkingTime = DateTime.Now;
                    elapsed = checkingTime - StartTime;
                    if (elapsed.TotalSeconds > dInactivityTimeoutSec)
                    {
                        return null;
                    }
                }
                System.Threading.Thread.Sleep(1);
            }
                
            // A 1-second limit for the header read, which normally finishes at once because its
            // bytes are already buffered.
            socket.ReceiveTimeout = 1000;
            int iRead = socket.Receive(bBufferHLM);
            // A short read makes the header unusable, so the method throws instead of guessing
            // where the message starts.
            if (iRead == bBufferHLM.Length)
            {
                using (MemoryStream ms = new MemoryStream(bBufferHLM, 0, bBufferHLM.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        shSenderID = br.ReadInt16();
                        shMessageID = br.ReadInt16();
                        iCountBytesToRead = br.ReadInt32();
                    }
                }
            }
            else
            {
                throw new Exception("Receiving failed: HLM message header.");
            }
            // -1 turns the receive timeout off; otherwise each body Receive waits at most the
            // inactivity timeout, and throws when the peer sends nothing for that long.
            socket.ReceiveTimeout = dInactivityTimeoutSec > 0 ? (int)(dInactivityTimeoutSec * 1000) : -1;
            // A length above 32768 makes this return null; its body is read and dropped first, so
            // the next header is read from its own bytes.
            if (iCountBytesToRead > 32768)
            {
                byte[] bytesDropped = new byte[32768];
                while (iCountBytesToRead > 0 && (iRead = socket.Receive(bytesDropped, Math.Min(iCountBytesToRead, bytesDropped.Length), SocketFlags.None)) > 0)
                {
                    iCountBytesToRead -= iRead;
                }
                return null;
            }
            // A length of 0 skips the body, and the result is the 8-byte header alone.
            if (iCountBytesToRead > 0)
            {
                bytesReceived = new byte[iCountBytesToRead];

                int iBufferIndex = 0;
                int iCountBytesRemaining = iCountBytesToRead;
                // Receive may deliver the body in pieces, so the offset and the remaining count
                // advance until every byte is in; if Connected turns false or the peer closes
                // first, the leftover count triggers the exception below.
                while (Connected && iCountBytesRemaining > 0)
                {
                    // Each call fills the array from iBufferIndex. A 100-byte body arriving as 60
                    // and then 40 bytes fills offsets 0 to 59 first and 60 to 99 next.
                    iRead = socket.Receive(bytesReceived, iBufferIndex, iCountBytesRemaining, SocketFlags.None);
                    if (iRead > 0)
                    {
                        iBufferIndex += iRead;
                        iCountBytesRemaining -= iRead;
                        // The receive timeout set above bounds each wait in this loop.
                        StartTime = DateTime.Now; // Restart InactivityTimeout counter so as not to abort communication after receiving a valid message.
                    }
                    else
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1);
                }
                if (iCountBytesRemaining > 0)
                {
                    throw new Exception("(ReceiveMessageHLM) Receiving failed: HLM message data.");
                }
            }
            
            // The header bytes come first so the caller can read the two ids and the length again
            // from the returned array.
            byte[] bytesReceivedHLM = new byte[bBufferHLM.Length + iCountBytesToRead];
            bBufferHLM.CopyTo(bytesReceivedHLM, 0);
            if (bytesReceived != null)
            {
                bytesReceived.CopyTo(bytesReceivedHLM, bBufferHLM.Length);
            }
            return bytesReceivedHLM;
        }

        /// <summary>
        /// Receive expected number of bytes from a remote host in a blocking or nonblocking mode
        /// </summary>
        /// <param name="iCountBytesToRead">Expected number of bytes to read</param>
        /// <param name="dInactivityTimeoutSec">InactivityTimeout in seconds</param>
        /// <returns></returns>
        public byte[] WaitReceiveBytes(int iCountBytesToRead, double dInactivityTimeoutSec)
        {
            // Needs an allocated receiveBuffer at least as large as the requested count, because
            // the bytes go through it before being copied out.
            if (iCountBytesToRead > receiveBuffer.Length)
            {
                throw new Exception(string.Format("Allocated socket receiveBuffer ({0} bytes) is too small to accommodate {1}-byte message", receiveBuffer.Length, iCountBytesToRead));
            }

            bool bStateBlocking = socket.Blocking;
            // Nonblocking mode is kept only for this wait; the earlier mode is put back before
            // each return or throw that this method makes itself.
            socket.Blocking = false;
            byte[] bytesReceived = null;
            DateTime StartTime = DateTime.Now;
            DateTime checkingTime;
            TimeSpan elapsed;
            int iAvailable;
            int iRead;
            lock (lockCancel) { bCancel = false; }
            while (true)
            {
                iAvailable = Available;
                // The read waits until the whole count is buffered. Asking for 100 with 60
                // buffered sleeps and polls again, while 120 buffered reads exactly 100 and leaves
                // 20 for the next call.
                if (iAvailable >= iCountBytesToRead)
                {
                    lock (lockSocket)
                    {
                        iRead = socket.Receive(receiveBuffer, iCountBytesToRead, SocketFlags.None);
                    }
                    // A read shorter than the reported Available is treated as a failure, and the
                    // exception message gives both counts.
                    if (iRead < iCountBytesToRead)
                    {
                        socket.Blocking = bStateBlocking;
                        throw new Exception(string.Format("Receiving error. Available {0} bytes, read {1} bytes.", iAvailable, iRead));
                    }
                    bytesReceived = new byte[iCountBytesToRead];
                    for (int i = 0; i < iCountBytesToRead; i++)
                    {
                        bytesReceived[i] = receiveBuffer[i];
                    }
                    break;
                }
                lock (lockCancel)
                {
                    if (bCancel)
                    {
                        // On cancel the loop ends and the method returns null, which callers must
                        // tell apart from a completed read.
                        break;
                    }
                }
                if (dInactivityTimeoutSec > 0)
                {
                    checkingTime = DateTime.Now;
                    elapsed = checkingTime - StartTime;
                    // Unlike the HLM waits, which return null, an expired timeout here throws.
                    if (elapsed.TotalSeconds > dInactivityTimeoutSec)
                    {
                        socket.Blocking = bStateBlocking;
                        throw new Exception(string.Format("Receiving  error: timeout ({0} sec) expired.", dInactivityTimeoutSec));
                    }
                }
                System.Threading.Thread.Sleep(1);
            }

            socket.Blocking = bStateBlocking;

            return bytesReceived;
        }
    }
}
