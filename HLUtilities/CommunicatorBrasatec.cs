/*
 * Sends one request to the ELAN server and handles its answer on the worker thread. ThreadProc
 * finds the server address and connects, then has the derived class build the request, sends it
 * and waits for a reply. The reply goes to ProcessResponse, to the server's error text, or to a
 * generic failure. Derived classes supply GenerateRequest, UnpackResponse and ProcessResponse, and
 * every failure goes through ProcessError, which sets LastError. FinallyProc disconnects the
 * socket before Done notifies the owner.
 */
using System;
using System.Text;

namespace HLUtilities
{
    public abstract class CommunicatorBrasatec : Communicator
    {
        #region Fields

        private const int CONNECTION_TIMEOUT_SEC = 10;
        private const double COMMUNICATION_TIMEOUT_SEC = 15;

        private string sBrasatecIP;
        private short shBrasatecPort;

        #endregion

        #region Constructors

        public CommunicatorBrasatec(CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
            : base(outputTrace, outputError, callbackDone)
        {
        }
        #endregion

        #region Methods

        protected override void ThreadProc()
        {
            try
            {
                Connect();
                MessageHL msgQ = GenerateRequest();
                MessageHL msgA = CallBrasatec(msgQ);
                // A reply is matched by ID: a request with ID n expects a reply with ID n + 1.
                HLM_Message messageID = (HLM_Message)((int)(msgQ.MessageID) + 1);
                if (msgA != null)
                {
                    if (messageID == msgA.MessageID)
                    {
                        ProcessResponse(msgA);
                    }
                    else if (HLM_Message.HLM_BRASATEC_ERROR == msgA.MessageID)
                    {
                        // If the error ID arrives as an object that is not a
                        // Message_BrasatecError, the cast gives null and the access throws,
                        // which lands in the catch below.
                        Message_BrasatecError msgError = msgA as Message_BrasatecError;
                        ProcessError(msgError.ErrorDescription, false);
                    }
                    else
                    {
                        throw new Exception(string.Format("Unexpected response received from server: {0}", msgA.MessageID));
                    }
                }
                else
                {
                    // A null reply means the wait loop stopped through cancellation or the time
                    // limit, and both are reported as a timeout.
                    ProcessError("Request timed out.", false);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from connecting, sending, unpacking or an unexpected reply ID all
                // arrive here and are stored with the generic LastError text.
                ProcessError(ex.Message, true);
            }
            finally
            {
                FinallyProc();
            }
            // Runs after FinallyProc, so the owner is told only once the socket has been
            // disconnected.
            Done();
        }

        protected abstract MessageHL GenerateRequest();
        protected abstract MessageHL UnpackResponse(short shMessageID, byte[] msgSocket);
        protected abstract void ProcessResponse(MessageHL msgA);

        protected override void Connect()
        {
            GetBrasatecData();
            OutputTrace("Connecting to ELAN server...");
            try
            {
                socket = new SocketConnection(sBrasatecIP, shBrasatecPort, Encoding.UTF8, 1024, false);
                if (!socket.Connect(CONNECTION_TIMEOUT_SEC))
                {
                    throw new Exception("ELAN server unavailable.");
                }
            }
            catch (Exception ex)
            {
                // This also wraps the unavailable case, so that message reads "Cannot connect to
                // ELAN server. Error: ELAN server unavailable."
                throw new Exception(string.Format("Cannot connect to ELAN server. Error: {0}", ex.Message));
            }

        }

        protected virtual void FinallyProc()
        {
            Dispose();
        }


        protected virtual void ProcessError(string sErrorDescription, bool bSystemError)
        {
            OutputError(sErrorDescription);
            // Server errors keep their own text in LastError; system errors show their text
            // through the error callback but store a fixed message.
            sLastError = !bSystemError ? sErrorDescription : "Communication to ELAN server failed.";
        }

        protected MessageHL CallBrasatec(MessageHL msgQ)
        {
            MessageHL msgA = null;
            byte[] msg = msgQ.PackMessage();
            socket.Send(msg);

            short shSenderID;
            short shMessageID;
            DateTime dtTimerStarted = DateTime.Now;
            while (msgA == null)
            {
                lock (lockCancel)
                {
                    if (bCancel)
                    {
                        break;
                    }
                }
                DateTime dtNow = DateTime.Now;
                TimeSpan tsWaited = dtNow - dtTimerStarted;
                // The total limit is twice the per-wait timeout, 30 seconds, checked before each
                // wait. If each wait returns nothing after its 15-second timeout, the loop waits
                // at 0 and 15 seconds and breaks at the check just past 30.
                if (tsWaited.TotalSeconds > COMMUNICATION_TIMEOUT_SEC * 2)
                {
                    break;
                }
                byte[] msgSocket = socket.WaitReceiveMessageHLM(out shSenderID, out shMessageID, COMMUNICATION_TIMEOUT_SEC);
                if (msgSocket != null)
                {
                    // A non-null buffer ends the loop unless unpacking returns null; a buffer
                    // shorter than 8 bytes throws out of the loop.
                    msgA = MessageFactoryUnpack(shMessageID, msgSocket);
                }
            }
            return msgA;
        }

        #endregion

        #region Private methods

        private void GetBrasatecData()
        {
            ServerDataRetriever sdr = new ServerDataRetriever();
            // When the retriever is not valid, the dispatcher's default address and port are used
            // instead.
            if (sdr.Valid)
            {
                sBrasatecIP = sdr.IP;
                shBrasatecPort = sdr.Port;
            }
            else
            {
                sBrasatecIP = HLM_BRASATEC.SERVER_DISPATCHER_DEFAULT_ADDRESS;
                shBrasatecPort = HLM_BRASATEC.SERVER_DISPATCHER_DEFAULT_PORT;
            }
        }

        public MessageHL MessageFactoryUnpack(short shMessageID, Byte[] msgSocket)
        {
            if (msgSocket == null)
            {
                throw new Exception("Invalid message: null");
            }

            int nMessageHLLengthWithHeader = 8;

            if (msgSocket.Length < nMessageHLLengthWithHeader)
            {
                throw new Exception(string.Format("Invalid message. The message length < {0}",
 nMessageHLLengthWithHeader));
            }
            return UnpackResponse(shMessageID, msgSocket);
        }

        #endregion
    }

}
