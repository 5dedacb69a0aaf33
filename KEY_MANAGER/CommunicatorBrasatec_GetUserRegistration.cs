using System.Linq;

namespace KEY_MANAGER
{
    //---------------------------------------------------------------------------------------------------
    // CommunicatorBrasatec_GetUserRegistration
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// The class for communicating to the server
    /// </summary>
    internal class CommunicatorBrasatec_GetUserRegistration : CommunicatorBrasatec
    {
        //--------------------------------------------------
        // Private fields

        // The response status
        private bool bResponseReceived;

        // User being checked
        private int iUserID;
        /// <summary>
        /// The PC name and login are sent along with the ID so the server can look up the
        /// registration.
        /// </summary>
        private string sNamePC;
        private string sLogin;

        // User definition received from the server
        private UserDef userDB = new UserDef();

        //--------------------------------------------------
        // Public properties

        public bool ResponseReceived { get { return bResponseReceived; } }
        /// <summary>
        /// Until a response arrives this holds a default UserDef, so check ResponseReceived before
        /// using it.
        /// </summary>
        public UserDef User { get { return userDB; } }

        public override bool EnableControlsIfSucceeded { get { return false; } }
        public override bool EnableControlsIfFailed { get { return false; } }

        //--------------------------------------------------
        // Constructor and destructor

        public CommunicatorBrasatec_GetUserRegistration(int iUserID, string sNamePC, string sLogin, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
            :
            base(null, outputTrace, outputError, callbackDone)
        {
            this.iUserID = iUserID;
            this.sNamePC = sNamePC;
            this.sLogin = sLogin;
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
            // This overrides the base request hook and runs on the connection thread started in
            // the constructor.
            OutputTrace("Getting user registration from ELAN server...");

            // The sender ID is zero for requests coming from this tool.
            return new Message_GetUserRegistration_Q(0, iUserID, sNamePC, sLogin);
        }

        //--------------------------------------------------
        /// <summary>
        /// Parse and process the response message from the server
        /// </summary>
        /// <param name="msgA">Response message received form the server</param>
        protected override void ProcessResponse(MessageHL msgA)
        {
            Message_GetUserRegistration_A msgRU = msgA as Message_GetUserRegistration_A;

            // The server answers with the full user record; a missing registration is not treated
            // separately here.
            OutputTrace(string.Format("Received response from ELAN server. User registered with ID: {0}\r\n",
                msgRU.User.ID));
            // The flag is set before the user is stored, so a reader on another thread may briefly
            // see the flag while User still holds the default.
            bResponseReceived = true;
            userDB = msgRU.User;
        }

        //--------------------------------------------------
        /// <summary>
        /// Process an error
        /// </summary>
        /// <param name="sErrorDescription">Description of the error</param>
        protected override void ProcessError(string sErrorDescription, bool bSystemError)
        {
            OutputError(sErrorDescription);
            OutputTrace("Cannot get user registration\r\n");
            // A failure here becomes a warning, not an error, so the caller can go on without the
            // registration.
            sLastWarning = bSystemError ? "WARNING: Communication to ELAN server failed\r\n" : sErrorDescription + "\r\n";
        }
    }
}
