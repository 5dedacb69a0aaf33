using System;
using System.IO;

namespace HLUtilities
{
  /// <summary>
  /// Connects to a system controller, logs in with challenge and response, then sends request
  /// messages and waits for their answers. Subclasses decode the message types this class does not
  /// handle.
  /// </summary>
  public abstract class CommunicatorSystem: Communicator
  {
    #region Constants

    // use a short connection time out because some gateways do not implement LINGER close and will keep the port open
    // for 4 to 12 minutes thus causing problems
    private const int CONNECTION_TIMEOUT_SEC = 10;

    // use a long timeout because a lock could be installed and takes long time
    private const double COMMUNICATION_TIMEOUT_SEC = 15.0;

    private const int CONNECTION_TYPE = 3; // HL_CONNECTION_PROC = 3

    /// <summary>
    /// Relay server TCP port.
    /// </summary>
    private const short RELAYSERVER_PORT = 7576;

    #endregion

    #region Member variables

    protected SystemDef system;

    private string sLoginName;
    private string sPassword;

    #endregion

    public CommunicatorSystem(SystemDef system, string sLoginName, string sPassword,
        CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone): base(outputTrace, outputError, callbackDone)
    {
      this.system = system;

      this.sLoginName = sLoginName;
      this.sPassword = sPassword;
    }

    /// <summary>
    /// Connect to the system
    /// </summary>
    // NOTE: After the connection to the system MAC/Name/Description/Version will be available for use
    protected override void Connect()
    {
      // RelayOn picks which route is tried first; the other is the fallback, and whichever one
      // works is written back to RelayOn for the next connect.
      if (!system.RelayOn)
      {
        // if not marked as requiring RS connection then try directly first
        if (!ConnectDirect())
        {
          OutputTrace("Direct connection failed.");

          // if it failed then try RS connection as a failover
          if (ConnectRelay())
          {
            OutputTrace("Succeeded to connect through Relay Server.");

            system.RelayOn = true; 
          }
          else
          {
            throw new Exception("Cannot connect.");
          }
        }
      }
      else
      {
        // if marked as requiring RS then try that first
        if (!ConnectRelay())
        {
          OutputTrace("Relay connection failed.");

          // if that failed then try to connect directly
          if (ConnectDirect())
          {
            OutputTrace("Succeeded to connect directly.");

            system.RelayOn = false;
          }
          else
          {
            throw new Exception("Cannot connect.");
          }
        }
      }

      // ok at this point we are connected

      if (socket.Connected)
      {
        #region Connection Protocol

        // Send server host
        socket.Send("CONNECTSERVERHOST\r\n\r\n");
        // Log in to the system
        OutputTrace("Logging in to the system...");
        // The login must complete before GetSystemID; DoLogin throws on a timeout or a rejection.
        DoLogin();

        // Get information about the system
        if (GetSystemID())
        {
          OutputTrace(string.Format("Logged in to system: {0}", system.Name));
          OutputTrace(string.Format("    MAC:         {0}", system.MAC));
          OutputTrace(string.Format("    Version:     {0}", system.Version));
          OutputTrace(string.Format("    Description: {0}", system.Description));
        }
        else
        {
          throw new Exception(string.Format("System {0} is not accessible at {1}:{2}", system.Name, system.IP, system.Port));
        }

        #endregion
      }
    }

    /// <summary>
    /// Sends one request and returns the first message that decodes, whatever its type; callers
    /// check the type themselves. Returns null on cancel or after about 30 seconds.
    /// </summary>
    public MessageHL CallSystem(MessageHL msgQ)
    {
      MessageHL msgA = null;

      byte[] bytes = msgQ.PackMessage();
      socket.Send(bytes);

      short shSenderID;
      short shMessageID;

      // MAX out at 30 Sec. Notice that there is a 15 second timeout in the WaitReceiveMessage call below
      DateTime dtStart = DateTime.Now;
      while(null == msgA)
      {
        lock (lockCancel)
        {
          if (bCancel)
          {
            break;
          }
        }

        DateTime dtEnd = DateTime.Now;
        TimeSpan tsDiff = dtEnd - dtStart;

        // This limit is only checked between waits, so one 15 second wait can push the total past
        // 30 seconds.
        if (tsDiff.TotalSeconds > 30.0)
        {
          break;
        }

        // receive the response
        byte[] msgSocket = socket.WaitReceiveMessageHLM(out shSenderID, out shMessageID, COMMUNICATION_TIMEOUT_SEC);
        if (null != msgSocket)
        {
          msgA = MessageFactoryUnpack(shMessageID, msgSocket);
        }
      }

      return msgA;
    }

    private bool ConnectDirect()
    {
      OutputTrace(String.Format("Connecting to System Controller {0} at {1}:{2}...", system.Name, system.IP, system.Port));

      try
      {
        // connect directly to the system
        socket = new SocketConnection(system.IP, system.Port, System.Text.Encoding.UTF8, 1024, false);

        if (!socket.Connect(CONNECTION_TIMEOUT_SEC))
        {
          throw new Exception("Cannot connect to system directly.");
        }

        OutputTrace("Connected to system.");
      }
      catch (Exception te)
      {
        OutputError(te.Message);
      }

      // Returns the state of the socket field, so a socket left from a failed earlier attempt also
      // decides this result.
      return socket.Connected;
    }

    /// <summary>
    /// The relay request is 38 bytes: the system name as NUL-terminated ASCII in bytes 0-31, the
    /// port at offset 32, then zeros.
    /// </summary>
    private bool ConnectRelay()
    {
      bool bSuccess;

      // Try to connect via RS now:
      // retrieve the ip and port of the site
      string sRelayServerAddress = UtilitiesTCP.GetAddressFromURL(@"relayserver.example").ToString();
      short shRelayServerPort = RELAYSERVER_PORT;

      try
      {
        OutputTrace("Connecting to Relay Server...");

        // connect directly to the RS
        socket = new SocketConnection(sRelayServerAddress, shRelayServerPort, System.Text.Encoding.UTF8, 1024, false);
        if (!socket.Connect(CONNECTION_TIMEOUT_SEC))
        {
          throw new Exception("Cannot connect to Relay Server.");
        }

        OutputTrace("Connected to Relay Server.");

        // now send the SS name
        byte[] bytes = new byte[38];

        for (int j = 0; j < bytes.Length; j++)
        {
          bytes[j] = (byte)0;
        }

        int iCopyBytes;

        // Capped at 31 so that byte 31 stays zero as the terminator.
        if (system.Name.Length > 31)
        {
          iCopyBytes = 31;
        }
        else
        {
          iCopyBytes = system.Name.Length;
        }

        for (int j = 0; j < iCopyBytes; j++)
        {
          bytes[j] = (byte)(system.Name[j]);
        }

        // finally transmit the port in int
        using (MemoryStream mstreamBIN = new MemoryStream())
        {
          using (BinaryWriter writerBIN = new BinaryWriter(mstreamBIN))
          {
            // system.Port's type decides how many bytes are written here; an int writes 4, at
            // offsets 32-35, the upper two zero for any port.
            writerBIN.Write(system.Port);
          }

          byte[] byPort = mstreamBIN.ToArray();
          for (int j = 0; j < byPort.Length; j++)
          {
            bytes[32 + j] = byPort[j];
          }
        }

        OutputTrace(string.Format("Requesting Relay Server for connection to system: {0}...", system.Name));

        // Send the request to the RS
        if (socket.Send(bytes) != 38)
        {
          throw new Exception("Communication to Relay Server failed.");
        }

        // wait for the response
        byte[] databytes = socket.WaitReceiveBytes(32, COMMUNICATION_TIMEOUT_SEC);
        if (null == databytes || databytes.Length < 32)
        {
          throw new Exception("Relay Server rejected the request or error.");
        }

        bSuccess = true;
      }
      catch (Exception se)
      {
        OutputError(se.Message);
        // Close the relay socket, so a later direct attempt neither leaves it open nor counts it
        // as its own connection.
        if (socket != null)
        {
          socket.Disconnect();
        }
        bSuccess = false;
      }

      return bSuccess;
    }

    /// <summary>
    /// Order: fetch the challenge, encrypt it with the password as key, then send the login name
    /// with that ciphertext.
    /// </summary>
    private void DoLogin()
    {
      string challengeString = GetChallengeString();

      // encrypt the password to ChallengeString
      RijndaelHL rj = new RijndaelHL(sPassword);
      byte[] passEncrypted = rj.EncryptString(challengeString);

      // now do the login proper
      Message_ClientLogin_Q msgQ =
          new Message_ClientLogin_Q(0, CONNECTION_TYPE, sLoginName, passEncrypted);

      // receive the response
      MessageHL msgA = CallSystem(msgQ);

      if (null == msgA)
      {
        throw new Exception("Login request timed out.");
      }

      // Any answer other than a rejection counts as a successful login.
      if (null != msgA && msgA.MessageID == HLM_Message.HLM_CLIENTLOGINREJECTED_A)
      {
        throw new Exception("Login request was rejected by the System.\r\nPlease verify the password and try again.");
      }
    }

    private string GetChallengeString()
    {
      // get the challenge string
      Message_ChallengeString_Q msgQ = new Message_ChallengeString_Q(0);

      Message_ChallengeString_A msgA = CallSystem(msgQ) as Message_ChallengeString_A;

      if (msgA != null)
      {
        return msgA.ChallengeStr;
      }

      throw new Exception("System communication timeout.");
    }

    /// <summary>
    /// Takes the controller's identity only when no MAC is stored, or when the stored one matches;
    /// otherwise system is left unchanged.
    /// </summary>
    private bool GetSystemID()
    {
      bool bResult = false;
			Message_GetSystemID_Q msgQ = new Message_GetSystemID_Q(0);
      Message_GetSystemID_A msgA = CallSystem(msgQ) as Message_GetSystemID_A;
			if (null == msgA)
			{
        throw new Exception("System data request timed out.");
      }

			// if the retrieved mac has a length; the system def mac isn't supposed to have one. (we compare it to what the user entered in)
			// see BD22123-8 where this condition would fail
      if (string.Empty == system.MAC || msgA.MAC == system.MAC)
      {
        system.MAC = msgA.MAC;
        system.Name = msgA.SystemName;
        system.Description = msgA.Description;
        system.Version = msgA.Version;

        bResult = true;
      }

			return bResult;
    }

    private MessageHL MessageFactoryUnpack(short shMessageID, byte[] msgSocket)
    {
      if (null == msgSocket)
      {
        throw new Exception("Invalid message: null");
      }

      // message LINT + LINT == 4 bytes + 4 bytes
      int iMsgLenReq = (4 + 4);

      if (msgSocket.Length < iMsgLenReq)
      {
        throw new Exception(string.Format("Invalid message. The message length < {0}", iMsgLenReq));
      }

      switch ((HLM_Message)shMessageID)
      {
        case HLM_Message.HLM_CHALLENGESTRING_A:
          return new Message_ChallengeString_A(msgSocket);
        case HLM_Message.HLM_CLIENTLOGIN_A:
          return new Message_ClientLogin_A(msgSocket);
        case HLM_Message.HLM_CLIENTLOGINREJECTED_A:
          return new Message_ClientLoginRejected_A(msgSocket);
        case HLM_Message.HLM_KEYMANAGER_GETSYSTEMID_A:
          return new Message_GetSystemID_A(msgSocket);
        default:
          return UnpackResponse(shMessageID, msgSocket);
      }
    }

    /// <summary>
    /// Handles every message type not decoded here; it may return null, and CallSystem then keeps
    /// waiting.
    /// </summary>
    protected abstract MessageHL UnpackResponse(short shMessageID, byte[] msgSocket);
  }
}
