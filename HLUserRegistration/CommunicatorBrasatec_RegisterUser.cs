/*
 * Sends a filled-in user record to the server for registration, on a thread the constructor
 * starts. The base communicator calls GenerateRequest, UnpackResponse and ProcessResponse in turn.
 * ProcessResponse stores the server-assigned user ID, which UserRegistration.RegisterUser then
 * reads through UserID.
 */
using System;
using System.Windows.Forms;

using HLUtilities;

namespace HLUserRegistration
{
	internal class CommunicatorBrasatec_RegisterUser : CommunicatorBrasatec
	{
		private UserDef  user;
		private int  iUserID;

		public int  UserID { get { return (iUserID); } }

		public CommunicatorBrasatec_RegisterUser(UserDef user, CallbackTraceOutput outputTrace, CallbackTraceOutput outputError, CallbackDone callbackDone)
			:
			base(outputTrace, outputError, callbackDone)
		{
			// Kept for GenerateRequest, which runs on the background thread started on the next
			// lines.
			this.user = user;
			threadConnection = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
			threadConnection.Start();
		}

		/// <summary>
		/// Both overrides return false, in contrast with the true defaults in UserRegistration.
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
			OutputTrace("Sending registration request to server...");
			return (new Message_RegisterUser_Q(0, user));
		}

		protected override MessageHL  UnpackResponse(Int16  shMessageID, byte[]  msgSocket)
		{
			switch ((HLM_Message)shMessageID)
			{
			case HLM_Message.HLM_BRASATEC_ERROR:
				return (new Message_BrasatecError(msgSocket));
			case HLM_Message.HLM_SERVICE_KEYMANAGER_REGISTERUSER_A:
				return (new Message_RegisterUser_A(msgSocket));
			}

			return (null);
		}

		protected override void  ProcessResponse(MessageHL  msgA)
		{
			Message_RegisterUser_A  a = msgA as Message_RegisterUser_A;

			// If no answer is processed, this stays at the int default 0.
			// UserRegistration.IsRegistered treats 0 as not registered.
			iUserID = a.UserID;
		}
	}
}
