/*
 * Holds a region-list query whose only payload is a four-byte schema number. The byte-array
 * constructor reads it from a received buffer, and the other constructor takes it from the caller.
 * PackMessageData writes it back in the same layout.
 */
using System;
using System.IO;

using HLUtilities;


namespace HLUserRegistration
{
	// Message: GetRegionList_Q -- QUERY
	internal class Message_GetRegionList_Q: MessageHL
	{
		#region Constructors
		public Message_GetRegionList_Q(byte[] msg)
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
						iSchema = br.ReadInt32();
					}
				}
			}
			catch(Exception x) 
			{
				// A short buffer or other read error comes out as a plain Exception tagged with
				// the message ID, and the original exception type is not kept.
				string str =string.Format("Message {0} parsing failed. Error: {1}", messageID,x.Message);
				throw new Exception(str);
			}
		}

		public Message_GetRegionList_Q(
			short			shSenderID, 
			int				iSchema)
			: base (shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETREGIONLIST_Q)
		{
			this.iSchema = iSchema;
		}
		#endregion Constructors

		#region Public interfaces
		public override MessageHL Handle()
		{
			return null;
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
					bw.Write(iSchema);
				}
				msgData = ms.ToArray();
			}
		}
		#endregion Public interfaces

		#region Private Data
		private int		iSchema;
		#endregion Private Data
	}
}
