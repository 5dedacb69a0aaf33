/*
 * Parses and builds the country-list request. Its body is two ints: the schema number and the
 * region ID. The field constructor is used by the country-list communicator, and PackMessageData
 * writes the same two ints that the byte constructor reads back.
 */
using System;
using System.IO;

using HLUtilities;

namespace HLUserRegistration
{
	internal class Message_GetCountryList_Q : MessageHL
	{
		private int  iSchema;
		private int  iRegionID;

		public Message_GetCountryList_Q(byte[] msg) : base(msg)
		{
			try
			{
				// Only msgData, the part of the message after what the base constructor handles,
				// is read here.
				using (MemoryStream  msData = new MemoryStream(msgData, 0, msgData.Length))
				{
					using (BinaryReader  bin = new BinaryReader(msData))
					{
						iSchema = bin.ReadInt32();
						iRegionID = bin.ReadInt32();
					}
				}
			}
			catch (Exception  ex)
			{
				string  sError = ("Message " + messageID.ToString() + " parsing failed. Error: " + ex.Message);
				// Wraps any read error, such as a body shorter than 8 bytes, with the message ID.
				throw new Exception(sError);
			}
		}

		public Message_GetCountryList_Q(Int16  shSenderID, int  iSchema, int  iRegionID) : base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETCOUNTRYLIST_Q)
		{
			this.iSchema = iSchema;
			this.iRegionID = iRegionID;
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
					// The order must match the byte constructor: schema first, then region ID.
					bin.Write(iSchema);
					bin.Write(iRegionID);
				}

				msgData = msData.ToArray();
			}
		}
	}
}
