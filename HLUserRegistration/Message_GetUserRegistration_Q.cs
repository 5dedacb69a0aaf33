/*
 * Parses and builds the request for a user's registration record. Its body is a schema int, the
 * user ID, then the machine name and login written by BinaryBuffer. The field constructor is used
 * by the registration-lookup communicator, and PackMessageData writes the layout that the byte
 * constructor reads.
 */
using System;
using System.IO;

using HLUtilities;

namespace HLUserRegistration
{
	internal class Message_GetUserRegistration_Q : MessageHL
	{
		private int  iUserID;
		private string  sNamePC;
		private string  sLogin;

		// Incoming constructor:

		public Message_GetUserRegistration_Q(byte[] msg) : base(msg)
		{
			try
			{
				using (MemoryStream  msData = new MemoryStream(msgData, 0, msgData.Length))
				{
					using (BinaryReader  bin = new BinaryReader(msData))
					{
						// The schema int is read only to advance the stream. Its value is not
						// kept.
						bin.ReadInt32();
						iUserID = bin.ReadInt32();
						sNamePC = BinaryBuffer.GetStringHL(bin);
						sLogin = BinaryBuffer.GetStringHL(bin);
					}
				}
			}
			catch (Exception  ex)
			{
				string  sError = ("Message " + messageID.ToString() + " parsing failed. Error: " + ex.Message);
				throw new Exception(sError);
			}
		}
		public Message_GetUserRegistration_Q(Int16  shSenderID, int  iUserID, string  sNamePC, string  sLogin) : base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_Q)
		{
			this.iUserID = iUserID;
			this.sNamePC = sNamePC;
			this.sLogin = sLogin;
		}

		public override MessageHL  Handle()
		{
			return (null);
		}

		protected override void  PackMessageData()
		{
			using (MemoryStream  msData = new MemoryStream())
			{
				using (BinaryWriter  bin = new BinaryWriter(msData))
				{
					// SCHEMA_4 is always written here, whatever the caller supplies.
					bin.Write((int)KEYMANAGER_SCHEMA.SCHEMA_4);
					bin.Write(iUserID);
					BinaryBuffer.PutStringHL(sNamePC, bin);
					BinaryBuffer.PutStringHL(sLogin, bin);
				}

				msgData = msData.ToArray();
			}
		}

		public override string  ToString()
		{
			// Adds the user ID, machine name and login to the base text on a new line, for example
			// "User: #12 (PC\login".
			return (String.Format("{0}\nUser: #{1} ({2}\\{3}", base.ToString(), iUserID, sNamePC, sLogin));
		}
	}
}
