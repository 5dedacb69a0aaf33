/*
 * Base for a request that runs on its own thread. A derived class supplies Connect and ThreadProc
 * and stores the socket it opens in the shared field. It reports progress and errors through the
 * optional callbacks and calls Done when it finishes. Cancel and Abort are called from another
 * thread: Cancel sets a flag under lockCancel that the worker polls, and both also cancel the
 * socket so a blocking wait can end. Dispose disconnects that socket.
 */
using System;
using System.Threading;


namespace HLUtilities
{
    public delegate void CallbackDone(Communicator communicator);
    public delegate void CallbackTraceOutput(string message, bool bSystemMessage, int iDelaySec);

    public abstract class Communicator : IDisposable, ICommunicator
    {
        /// <summary>
        /// Each callback may be null; the OutputTrace, OutputError and Done helpers check before
        /// calling.
        /// </summary>
        private CallbackTraceOutput outputTrace;
        private CallbackTraceOutput outputError;
        private CallbackDone callbackDone;

        protected Thread threadConnection;
        protected SocketConnection socket;
        protected object lockCancel = new object();
        protected bool bCancel;
        protected string sLastWarning = "";
        protected string sLastError = "";

        public virtual bool EnableControlsIfSucceeded()
        {
            return true;
        }
        public virtual bool EnableControlsIfFailed()
        {
            return true;
        }

        public string LastWarning
        {
            get { return sLastWarning; }
        }

        public string LastError
        {
            get { return sLastError; }
        }

        public Communicator(CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
        {
            this.outputTrace = outputTrace;
            this.outputError = outputError;
            this.callbackDone = callbackDone;
        }
        public void Dispose()
        {
            if (socket != null)
            {
                socket.Disconnect();
            }
        }

        protected void OutputTrace(string sMessage)
        {
            if (outputTrace != null)
            {
                // Every trace and error goes out as a system message with -1 as the delay
                // argument.
                outputTrace(sMessage, true, -1);
            }
        }

        protected void OutputError(string sMessage)
        {
            if (outputError != null)
            {
                outputError(sMessage, true, -1);
            }
        }

        protected abstract void ThreadProc();

        protected abstract void Connect();

        protected void Done()
        {
            if (callbackDone != null)
            {
                callbackDone(this);
            }
        }

        public void Cancel()
        {
            // This lock pairs with the one around the flag read in the worker's receive loop.
            lock (lockCancel)
            {
                bCancel = true;
            }
            if (socket != null)
            {
                socket.Cancel();
            }
        }
        public void Abort()
        {
            if (socket != null)
            {
                socket.Cancel();
            }
            if (threadConnection != null)
            {
                threadConnection.Abort();
            }
        }
    }
}
