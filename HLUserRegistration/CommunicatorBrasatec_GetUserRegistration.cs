/*
 * Asks the server for the stored registration record that matches a user ID, machine name and
 * login. The work runs on a thread started by the constructor. The base communicator builds the
 * request, parses the reply by message ID and hands the answer to ProcessResponse, which fills
 * User and sets ResponseReceived. UserRegistration.RegistrationNeeded polls for completion and
 * then compares User.ID with the locally stored ID.
 */
using System;

using HLUtilities;

namespace HLUserRegistration
{
	internal class CommunicatorBrasatec_GetUserRegistration : CommunicatorBrasatec
	{
		public bool  ResponseReceived { get { return (bResponseReceived); } }
		public UserDef  User { get { return (userDB); } }

		private int  iUserID;
		private string  sNamePC;
		private string  sLogin;
		private bool  bResponseReceived;
		private UserDef  userDB;

		public CommunicatorBrasatec_GetUserRegistration(int iUserID, string sNamePC, string sLogin, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
			:
			base(outputTrace, outputError, callbackDone)
		{
			// All three values are set before the thread starts, since GenerateRequest reads them
			// from that thread.
			this.iUserID = iUserID;
			this.sNamePC = sNamePC;
			this.sLogin = sLogin;
			threadConnection = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
			threadConnection.Start();
		}

		/// <summary>
		/// Both overrides report false, unlike the UserRegistration defaults, which return true.
		/// </summary>
		public override bool  EnableControlsIfSucceeded()
		{
			return (false);
		}

		public override bool  EnableControlsIfFailed()
		{
			return (false);
		}

		protected override MessageHL  GenerateRequest()
		{
			OutputTrace("Querying Contoso server for user registration data...");
			return (new Message_GetUserRegistration_Q(0, iUserID, sNamePC, sLogin));
		}

		protected override MessageHL  UnpackResponse(Int16  shMessageID, byte[] msgSocket)
		{
			switch ((HLM_Message)shMessageID)
			{
			case HLM_Message.HLM_BRASATEC_ERROR:
				return (new Message_BrasatecError(msgSocket));
			case HLM_Message.HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_A:
				return (new Message_GetUserRegistration_A(msgSocket));
			}

			// Message IDs other than the two handled cases yield null.
			return (null);
		}

		protected override void  ProcessResponse(MessageHL  msgA)
		{
			Message_GetUserRegistration_A  a = msgA as Message_GetUserRegistration_A;

			// Lets RegistrationNeeded tell apart a received record from a run in which no answer
			// was processed.
			bResponseReceived = true;
			userDB = a.User;
		}
	}
}
