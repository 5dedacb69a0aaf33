/*
 * Keeps track of whether this Windows user and machine are registered with the server. The
 * registration ID is stored as an int value under a per-user registry subkey. RegistrationNeeded
 * checks a stored ID against the server, and RegisterUser shows the registration form and sends
 * the result. Both start a communicator, which runs on its own thread, and then poll every 500 ms
 * until ThreadCommunicatorDone sets the done flag. Cancel and Abort forward to whichever
 * communicator is current, under the same lock.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

using HLUtilities;

namespace HLUserRegistration
{
	public class  UserRegistration : ICommunicator
	{
		private const string  REGSUBKEY = "Software\\ELAN Home Systems\\Registration";
		private const string  REGENTRY = "ID";

		private string  sNamePC = Environment.MachineName;
		/// <summary>
		/// Sent as the login in the lookup and registration requests.
		/// </summary>
		private string  sNameUser = Environment.UserName;

		private CallbackTraceOutput  outputTrace;
		private CallbackTraceOutput  outputError;
		/// <summary>
		/// Guards the done and error flags and communicatorCurrent between the waiting caller, the
		/// communicator callback, and Cancel or Abort.
		/// </summary>
		private object   lockCommunicator = new object();
		private Communicator  communicatorCurrent;
		/// <summary>
		/// -1 means that no ID was found in the registry. Any value of 0 or below counts as not
		/// registered.
		/// </summary>
		private int  iUserID = -1;
		private bool  bCommunicatorDone;
		private bool  bCommunicatorError;

		public UserRegistration(CallbackTraceOutput outputTrace, CallbackTraceOutput outputError)
		{
			this.outputTrace = outputTrace;
			this.outputError = outputError;

			// Read registration ID if present:
			using (RegistryKey  regKey = Registry.CurrentUser.OpenSubKey(REGSUBKEY, false))
			if (regKey != null)
			{
				// A missing value leaves iUserID at -1. A value that is present is unboxed as an
				// int.
				object  objId = regKey.GetValue(REGENTRY);
				if (objId != null)
					iUserID = (int)objId;
			}
		}

		public virtual bool  EnableControlsIfSucceeded()
		{
			return (true);
		}

		public virtual bool  EnableControlsIfFailed()
		{
			return (true);
		}

		public int  ID
		{
			get { return (iUserID); }

			// The setter writes to the registry first and updates the cached field only if the key
			// could be opened or created. If the key is unavailable, the cached field keeps its
			// old value.
			private set
			{
				RegistryKey  regKey = Registry.CurrentUser.OpenSubKey(REGSUBKEY, true);
				if (regKey == null)
					regKey = Registry.CurrentUser.CreateSubKey(REGSUBKEY);
				if (regKey != null)
				{
					regKey.SetValue(REGENTRY, value);
					regKey.Close();
					iUserID = value;
				}
			}
		}

		/// <summary>
		/// IDs of 0 or below mean not registered, so both the -1 default and a 0 returned by the
		/// server count as unregistered.
		/// </summary>
		public bool  IsRegistered { get { return (iUserID > 0); } }

		/// <summary>
		/// With no stored ID, this returns true straight away and sends nothing. Otherwise it asks
		/// the server and returns true if the stored ID was cleared because of the answer.
		/// </summary>
		public bool  RegistrationNeeded()
		{
			if (IsRegistered)
			{
				lock (lockCommunicator)
				{
					// Reset before the communicator starts, so that a done flag left from an
					// earlier call does not end the wait early.
					bCommunicatorDone = false;
					bCommunicatorError = false;
				}

				OutputTrace("USER REGISTRATION");

				CommunicatorBrasatec_GetUserRegistration  commUserReg = new CommunicatorBrasatec_GetUserRegistration(-1, sNamePC, sNameUser, outputTrace, outputError, new CallbackDone(this.ThreadCommunicatorDone));
				communicatorCurrent = commUserReg;
				// Blocks the calling thread, checking every 500 ms until the callback reports
				// completion.
				while (true)
				{
					lock (lockCommunicator)
					{
						if (bCommunicatorDone)
							break;
					}

					Thread.Sleep(500);
				}

				// Failure is judged from the communicator's LastError text, which
				// ThreadCommunicatorDone reduces to this flag.
				if (bCommunicatorError)
					throw new Exception("Getting registration data failed: " + commUserReg.LastError);

				OutputTrace("Succeeded: User registration data received.\r\n");

				// If the server returns a record whose ID differs from the stored one, the stored
				// ID is overwritten with -1, which makes the method report that registration is
				// needed. If no record was processed, the stored ID is kept.
				if (commUserReg.ResponseReceived && commUserReg.User.ID != ID)
					ID = -1;
			}

			return (!IsRegistered);
		}

		/// <summary>
		/// Shows the registration form modally and, if it is confirmed with OK, registers the user
		/// on the server and stores the returned ID. Cancelling the form or a server error raises
		/// an Exception.
		/// </summary>
		public void  RegisterUser()
		{
			using (FormRegistration  formRegistration = new FormRegistration(outputTrace, outputError))
			if (DialogResult.OK == formRegistration.ShowDialog())
			{
				// The ID starts at -1. The machine name and login come from the environment, and
				// everything else comes from the form.
				UserDef  user = new UserDef(-1, sNamePC, sNameUser
					, formRegistration.NameUser, formRegistration.Company
					, formRegistration.RegionID, formRegistration.CountryID
					, formRegistration.StateUSA, formRegistration.StateProvince
					, formRegistration.Zip, formRegistration.PostalCode
					, formRegistration.City, formRegistration.StreetAddress1, formRegistration.StreetAddress2
					, formRegistration.Phone, formRegistration.EMail
				);

				lock (lockCommunicator)
				{
					bCommunicatorDone = false;
					bCommunicatorError = false;
				}

				OutputTrace(String.Format("Registering user: <{0}\\{1}>...", user.NamePC, user.NameUser));

				// This call starts the registration thread. The loop below then waits on the flags
				// that were just reset.
				CommunicatorBrasatec_RegisterUser  commRegisterUser = new CommunicatorBrasatec_RegisterUser(user, outputTrace, outputError, new CallbackDone(this.ThreadCommunicatorDone));
				communicatorCurrent = commRegisterUser;
				while (true)
				{
					lock (lockCommunicator)
					{
						if (bCommunicatorDone)
							break;
					}

					Thread.Sleep(500);
				}

				if (bCommunicatorError)
					throw new Exception("User registration failed: " + commRegisterUser.LastError);

				OutputTrace("Succeeded: User registered!\r\n");

				// Written to the registry through the ID setter. If the server returned 0,
				// IsRegistered stays false.
				ID = commRegisterUser.UserID;
			}
			else
				throw new Exception("User registration not completed.");
		}

		/// <summary>
		/// Passed to each communicator as its done callback. It turns a non-empty LastError into
		/// the error flag, marks the run done, and drops the current communicator so that Cancel
		/// and Abort become no-ops.
		/// </summary>
		private void  ThreadCommunicatorDone(Communicator communicator)
		{
			bCommunicatorError = (communicator.LastError.Length > 0);
			bCommunicatorDone = true;
			communicatorCurrent = null;
		}

		protected void  OutputTrace(string  sMessage)
		{
			// The trace callback is optional. The extra arguments, true and -1, are passed the
			// same way for every message.
			if (outputTrace != null)
				outputTrace(sMessage, true, -1);
		}

		protected void  OutputError(string  sMessage)
		{
			if (outputError != null)
				outputError(sMessage, true, -1);
		}

		/// <summary>
		/// Does nothing when no communicator is running. It forwards to that communicator under the
		/// lock that the done callback also clears it through.
		/// </summary>
		public void  Cancel()
		{
			lock (lockCommunicator)
			{
				if (communicatorCurrent != null)
					communicatorCurrent.Cancel();
			}
		}

		/// <summary>
		/// Like Cancel, this acts only on a communicator that is still current and forwards to its
		/// Abort.
		/// </summary>
		public void  Abort()
		{
			lock (lockCommunicator)
			{
				if (communicatorCurrent != null)
					communicatorCurrent.Abort();
			}
		}
	}
}
