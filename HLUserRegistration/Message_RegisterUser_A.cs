/*
 * Holds the answer to a user registration: a schema number followed by a user ID, which the UserID
 * property exposes. Parsing reads and discards the schema, while packing always writes SCHEMA_4,
 * so the buffer is eight bytes either way.
 */
using System;
using System.IO;

using HLUtilities;


namespace HLUserRegistration
{
	// Message: RegisterUser_A -- ANSWER
	internal class Message_RegisterUser_A: MessageHL
	{
		#region Constructors
		public Message_RegisterUser_A(byte[] msg)
			: base(msg)
		{
			// parse buffer
			try
			{
				using (MemoryStream ms = new MemoryStream(msgData,0,msgData.Length))
				{
					using (BinaryReader br = new BinaryReader(ms))
					{
						// schema
						br.ReadInt32();

						// The schema value read just before is thrown away, because the ID's
						// position does not depend on it.
						iUserID = br.ReadInt32();
					}
				}
			}
			catch(Exception x) 
			{
				string str =string.Format("Message {0} parsing failed. Error: {1}", messageID,x.Message);
				throw new Exception(str);
			}
		}

		public Message_RegisterUser_A(
			short	shSenderID, 
			int		iUserID)
			: base (shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_REGISTERUSER_A)
		{
			this.iUserID = iUserID;
		}
		#endregion Constructors

		#region Public interfaces
		public override MessageHL Handle()
		{
			return null;
		}
		
		public int UserID
		{
			get { return iUserID; }
		}

		/// <summary>
		/// Packs message data into array of bytes ready for transmission
		/// </summary>
		protected override void PackMessageData()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter bw = new BinaryWriter(ms))
				{
					// schema
					bw.Write((int)KEYMANAGER_SCHEMA.SCHEMA_4);

					bw.Write(iUserID);
				}
				msgData = ms.ToArray();
			}
		}
		#endregion Public interfaces

		#region Private Data
		private int		iUserID;
		#endregion Private Data
	}
}
