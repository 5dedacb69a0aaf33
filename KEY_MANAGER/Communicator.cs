/*
 * Runs a connection to a system controller on a worker thread and exchanges request and answer
 * messages with it. Communicator holds the shared state: optional trace, error and completion
 * callbacks, the socket, the worker thread, and a cancel flag guarded by lockCancel. Subclasses
 * supply ThreadProc and Connect. CommunicatorSystem's Connect first tries the route recorded in
 * system.RelayOn, falls back to the other route and saves the change to the local database, then
 * sends a host request and logs in by encrypting a challenge string with the password. CallSystem
 * relies on the socket that a connection attempt creates.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace KEY_MANAGER
{
    public abstract class Communicator : IDisposable
    {
        /// <summary>
        /// Guards bCancel, which Cancel sets from the caller's thread while CallSystem reads it
        /// inside its receive loop.
        /// </summary>
        protected object lockCancel = new Object();

        protected SystemDef system = null;
        private CallbackTraceOutput outputTrace = null;
        private CallbackTraceOutput outputError = null;
        private CallbackDone callbackDone = null;

        protected string sLastWarning = "";
        public string LastWarning
        {
            get { return sLastWarning; }
        }
        protected string sLastError = "";
        public string LastError
        {
            get { return sLastError; }
        }

        /// <summary>
        /// Abort stops this thread, but nothing in this class assigns it, so a subclass has to set
        /// it before Abort is called.
        /// </summary>
        protected Thread threadConnection;

        /// <summary>
        /// Each connection attempt replaces this socket. Dispose, Cancel and Abort dereference it,
        /// so they need a connection attempt to have run first.
        /// </summary>
        protected SocketConnection socket=null;

        protected bool bCancel = false;

        public virtual bool EnableControlsIfSucceeded//if it ends successfully
        {
            get { return true; }
        }
        public virtual bool EnableControlsIfFailed//if it fails or is cancelled
        {
            get { return true; }
        }

        public Communicator(SystemDef system, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
        {
            this.system = system;
            this.outputTrace = outputTrace;
            this.outputError = outputError;
            this.callbackDone = callbackDone;
        }

        /// <summary>
        /// Only disconnects the socket; it does not stop threadConnection.
        /// </summary>
        public void Dispose()
        {
            socket.Disconnect();
        }

        /// <summary>
        /// Callbacks are optional and skipped when null; both trace and error messages pass -1 as
        /// the second argument.
        /// </summary>
        protected void OutputTrace(string sMessage)
        {
            if (outputTrace != null)
                outputTrace(sMessage, -1);
        }
        protected void OutputError(string sMessage)
        {
            if (outputError != null)
                outputError(sMessage, -1);
        }
        /// <summary>
        /// Passes this instance, so a single callback can tell which communicator finished.
        /// </summary>
        protected void Done()
        {
            if (callbackDone !=null )
                callbackDone(this);
        }

        protected abstract void ThreadProc();

        protected abstract void Connect();

        /// <summary>
        /// The flag is set under the lock, but the socket is cancelled outside it. CallSystem
        /// notices the flag on its next loop pass and returns null.
        /// </summary>
        public void Cancel()
        {
            lock (lockCancel)
            {
                bCancel = true;
            }
            socket.Cancel();
        }

        /// <summary>
        /// Unlike Cancel, this leaves bCancel unset and aborts the worker thread right after
        /// cancelling the socket.
        /// </summary>
        public void Abort()//force-stop process
        {
            socket.Cancel();
            threadConnection.Abort();
        }
    }

    public abstract class CommunicatorSystem : Communicator
    {
        /// <summary>
        /// Each receive wait in CallSystem lasts up to COMMUNICATION_TIMEOUT_SEC, and the whole
        /// loop gives up after twice that, 30 seconds.
        /// </summary>
        private const int CONNECTION_TIMEOUT_SEC = 10;
        private const double COMMUNICATION_TIMEOUT_SEC = 15;
        private const string LOGIN_NAME = "Key Manager";
        private const int CONNECTION_TYPE = 3;
        private const short RELAYSERVER_PORT = 7576;

        private string sPassword;

        public CommunicatorSystem(SystemDef system, string sPassword, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
            : base(system, outputTrace, outputError, callbackDone)
        {
            this.sPassword = sPassword;
        }

        /// <summary>
        /// Example: RelayOn is false, the direct attempt fails and the relay attempt succeeds.
        /// RelayOn becomes true and is saved, so the next Connect tries the relay first. If both
        /// routes fail, "Cannot connect." is thrown.
        /// </summary>
        protected override void Connect()
        {
            if (!system.RelayOn)
            {
                if (ConnectDirect() == false)
                {
                    OutputTrace("Direct connection failed.");
                    if (ConnectRelay())
                    {
                        system.RelayOn = true;
                        DatabaseManager_Systems dbmgr = new DatabaseManager_Systems();
                        dbmgr.SaveSystem(system);
                        OutputTrace("Succeeded to connect through Relay Server. Local database updated.");
                    }
                    else
                    {
                        throw new Exception("Cannot connect.");
                    }
                }
            }
            else
            {
                if (ConnectRelay() == false)
                {
                    OutputTrace("Relay connection failed.");
                    if (ConnectDirect())
                    {
                        system.RelayOn = false;
                        DatabaseManager_Systems dbmgr = new DatabaseManager_Systems();
                        dbmgr.SaveSystem(system);
                        OutputTrace("Succeeded to connect directly. Local database updated.");
                    }
                    else
                    {
                        throw new Exception("Cannot connect.");
                    }
                }
            }

            // The host request line ends with a blank line. DoLogin throws on a timeout or a
            // rejection, and that exception leaves Connect.
            if (socket.Connected)
            {
                socket.Send("CONNECTSERVERHOST\r\n\r\n");

                OutputTrace("Logging in to the system...");
                DoLogin();
                OutputTrace("Logged in.");
            }
        }

        //send a message to the system and receive the response
        public MessageHL CallSystem(MessageHL msgQ)
        {
            MessageHL msgA = null;

            byte[] msgQSend = msgQ.PackMessage();
            socket.Send(msgQSend);

            short shSenderID;
            short shMsgID;
            DateTime dtStart = DateTime.Now;
            // The loop ends when a recognised message is unpacked, when the cancel flag is set, or
            // when more than 30 s have passed since sending. Elapsed time is checked only before
            // each wait, so a wait that starts at 29 s can run until about 44 s. Messages with
            // unknown IDs unpack to null, and the loop keeps waiting.
            while (msgA == null)
            {
                lock (lockCancel)
                {
                    if (bCancel)
                        break;
                }

                DateTime dtNow = DateTime.Now;
                TimeSpan tsDiff = dtNow - dtStart;
                if (tsDiff.TotalSeconds > COMMUNICATION_TIMEOUT_SEC * 2)//shouldn't go over here
                    break;

                // The out parameters are (sender ID, message ID): the second holds the message ID
                // MessageFactoryUnpack expects.
                byte[] msgSocket = socket.WaitReceiveMessageHLM(out shSenderID, out shMsgID, COMMUNICATION_TIMEOUT_SEC);
                // A null result means nothing arrived during this wait, so the loop goes round
                // again.
                if (msgSocket != null)
                    msgA = MessageFactoryUnpack(shMsgID, msgSocket);
            }

            return msgA;
        }

        /// <summary>
        /// Any exception, including a connect timeout, is reported through OutputError. The result
        /// comes from socket.Connected instead of being passed on as an exception.
        /// </summary>
        private bool ConnectDirect()
        {
            OutputTrace(string.Format("Connecting to System Controller {0} at {1}:{2}...", system.Name, system.IP, system.Port));

            try
            {
                socket = new SocketConnection(system.IP, system.Port, Encoding.UTF8, 1024, false);
                if (!socket.Connect(CONNECTION_TIMEOUT_SEC))
                {
                    throw new Exception("Cannot connect to system directly.");
                }
                OutputTrace("Connected to system.");
            }
            catch (Exception e)
            {
                OutputError(e.Message);
            }

            return socket.Connected;
        }

        private bool ConnectRelay()
        {
            bool succeeded;
            // The relay address is resolved before the try block, so a failure here escapes from
            // Connect instead of returning false.
            string ipRelayServer = UtilitiesTCP.GetAddressFromURL("relay.example").ToString();
            short portRelayServer = RELAYSERVER_PORT;
            try
            {
                OutputTrace("Connecting to Relay Server...");
                socket = new SocketConnection(ipRelayServer, portRelayServer, Encoding.UTF8, 1024, false);
                if (!socket.Connect(CONNECTION_TIMEOUT_SEC))
                {
                    throw new Exception("Cannot connect to Relay Server.");
                }
                OutputTrace("Connected to Relay Server.");

                // The request is 38 bytes: bytes 0–31 hold the system name, then the port starts
                // at offset 32.
                byte[] request = new byte[38];
                for (int i = 0; i < request.Length; i++)
                {
                    request[i] = 0x00;
                }

                // The name is cut to 31 characters so that byte 31 stays zero. For example, a
                // 40-character name sends only its first 31. Each character is cast to byte, so
                // only its low 8 bits are kept.
                int iLengthToCopy = system.Name.Length > 31 ? 31 : system.Name.Length;
                for (int i = 0; i < iLengthToCopy; i++)
                {
                    request[i] = (byte)system.Name[i];
                }
                using (System.IO.MemoryStream msByte = new System.IO.MemoryStream())
                {
                    using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(msByte))
                    {
                        // BinaryWriter writes the port little-endian, and its byte count depends
                        // on the type of system.Port.
                        writer.Write(system.Port);
                    }
                    byte[] bytesPort = msByte.ToArray();
                    for (int i = 0; i < bytesPort.Length; i++)
                    {
                        request[32 + i] = bytesPort[i];
                    }
                }
                OutputTrace(string.Format("Requesting Relay Server for connection to system: {0}...", system.Name));
                if (socket.Send(request) != request.Length)
                {
                    throw new Exception("Communication to Relay Server failed.");
                }

                // Any 32-byte reply counts as acceptance, because its content is not inspected. A
                // null or shorter reply is treated as a rejection.
                byte[] response = socket.WaitReceiveBytes(32, 30);
                if ((response == null) || (response.Length < 32))
                {
                    throw new Exception("Relay Server rejected the request or error.");
                }
                succeeded = true;
            }
            catch (Exception e)
            {
                OutputError(e.Message);
                // Close the relay socket, so a later direct attempt neither leaves it open nor
                // counts it as its own connection.
                if (socket != null)
                {
                    socket.Disconnect();
                }
                succeeded = false;
            }
            return succeeded;
        }

        /// <summary>
        /// The challenge is encrypted with a RijndaelHL keyed from the password and sent back with
        /// connection type 3 and the fixed login name. Only a timeout or HLM_CLIENTLOGINREJECTED_A
        /// counts as failure, and any other answer is taken as a successful login.
        /// </summary>
        private void DoLogin()
        {
            string challengeString = GetChallengeString();

            RijndaelHL encrypter = new RijndaelHL(sPassword);
            byte[] encryptedChallengeString = encrypter.EncryptString(challengeString);

            Message_ClientLogin_Q msgLogin = new Message_ClientLogin_Q(0, CONNECTION_TYPE, LOGIN_NAME, encryptedChallengeString);
            MessageHL response = CallSystem(msgLogin);
            if (response == null)
            {
                throw new Exception("Login request timed out.");
            }
            if (response.MessageID == HLM_Message.HLM_CLIENTLOGINREJECTED_A)
            {
                throw new Exception("Login request was rejected by the System.");
            }
        }

        private string GetChallengeString()
        {
            string challengeString;
            MessageHL response = CallSystem(new Message_ChallengeString_Q(0));
            // A null response and an answer of another message type both fail this cast and end up
            // as the timeout exception.
            Message_ChallengeString_A msgChallengeStr = response as Message_ChallengeString_A;
            if (msgChallengeStr != null)
            {
                challengeString = msgChallengeStr.ChallengeStr;
            }
            else
            {
                throw new Exception("System communication timeout.");
            }
            return challengeString;
        }

        private MessageHL MessageFactoryUnpack(short shMessageID, Byte[] msgSocket)
        {
            if (msgSocket == null)
            {
                throw new Exception("Invalid message: null");
            }

            // Packets shorter than 8 bytes, or null, are rejected with an exception that leaves
            // CallSystem, while unknown IDs return null.
            int iMinimumLength = 8;
            if (msgSocket.Length < iMinimumLength)
            {
                throw new Exception(string.Format("Invalid message. The message length < {0}", iMinimumLength));
            }

            // Maps each answer ID to its message class. Adding a new request type needs a case
            // here, or CallSystem will wait until its timeout.
            switch (shMessageID)
            {
                case HLM_Message.HLM_CHALLENGE_A:
                    return new Message_ChallengeString_A(msgSocket);
                case HLM_Message.HLM_CLIENTLOGINREJECTED_A:
                    return new Message_ClientLoginRejected_A(msgSocket);
                case HLM_Message.HLM_CLIENTREGISTERED_A:
                    return new Message_ClientLogin_A(msgSocket);
                case HLM_Message.HLM_GET_SYSID_A:
                    return new Message_GetSystemID_A(msgSocket);
                case HLM_Message.HLM_INSTALL_KEY_A:
                    return new Message_InstallKey_A(msgSocket);
                case HLM_Message.HLM_GET_KEYNAME_A:
                    return new Message_GetInstalledKeys_A(msgSocket);
                default:
                    return null;
            }
        }
    }
}
