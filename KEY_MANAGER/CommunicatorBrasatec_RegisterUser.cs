using System.Linq;

namespace KEY_MANAGER
{
    //---------------------------------------------------------------------------------------------------
    // CommunicatorBrasatec_RegisterUser
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// The class for communicating to the server
    /// </summary>
    internal class CommunicatorBrasatec_RegisterUser : CommunicatorBrasatec
    {
        //--------------------------------------------------
        // Private fields

        // The user to be registered
        private UserDef user;

        // User ID from server after registration
        private int iUserID = -1;

        //--------------------------------------------------
        // Public properties

        public int UserID { get { return iUserID; } }

        /// <summary>
        /// The controls stay disabled whatever the outcome of the registration.
        /// </summary>
        public override bool EnableControlsIfSucceeded { get { return false; } }
        public override bool EnableControlsIfFailed { get { return false; } }

        //--------------------------------------------------
        // Constructor and destructor

        public CommunicatorBrasatec_RegisterUser(UserDef user, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
            :
            base(null, outputTrace, outputError, callbackDone)
        {
            this.user = user;
            // The exchange starts as soon as the object is built, so the user must be fully filled
            // in before the constructor is called.
            threadConnection = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
            threadConnection.Start();
        }

        //--------------------------------------------------
        /// <summary>
        /// Generate request message to be sent to the server
        /// </summary>
        /// <returns>Request message to be sent</returns>
        protected override MessageHL GenerateRequest()
        {
            OutputTrace("Registering user with ELAN server...");

            // The sender ID is zero for requests coming from this tool.
            return new Message_RegisterUser_Q(0, user);
        }

        //--------------------------------------------------
        /// <summary>
        /// Parse and process the response message from the server
        /// </summary>
        /// <param name="msgA">Response message received form the server</param>
        protected override void ProcessResponse(MessageHL msgA)
        {
            Message_RegisterUser_A msgRU = msgA as Message_RegisterUser_A;

            // An ID of zero or less means the server did not register the user.
            if (msgRU.UserID > 0)
            {
                OutputTrace(string.Format("Received response from ELAN server. User registered with ID: {0}\r\n",
                    msgRU.UserID));
            }
            else
            {
                // The format has no placeholder, so the ID argument is not shown in this message.
                OutputTrace(string.Format("Received response from ELAN server. User not registered\r\n",
                    msgRU.UserID));
            }

            // The value is stored even on failure, so UserID can end up zero or negative as well
            // as staying -1 when no answer arrived.
            iUserID = msgRU.UserID;
        }

        //--------------------------------------------------
        /// <summary>
        /// Process an error
        /// </summary>
        /// <param name="sErrorDescription">Description of the error</param>
        protected override void ProcessError(string sErrorDescription, bool bSystemError)
        {
            OutputError(sErrorDescription);
            OutputTrace("User cannot be registered\r\n");
            // System errors are replaced by a general text, while protocol errors keep the
            // server's description.
            sLastError = bSystemError ? "Communication to ELAN server failed\r\n" : sErrorDescription + "\r\n";
        }
    }
}
