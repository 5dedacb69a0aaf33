/*
 * Parses and builds the country-list answer message. The body is a schema int and a count,
 * followed by one record per country: an ID int, a region ID int and a string written by
 * BinaryBuffer. The byte constructor decodes an incoming message, and the field constructor plus
 * PackMessageData produce the same layout for sending.
 */
using System;
using System.IO;

using HLUtilities;

namespace HLUserRegistration
{
	internal class Message_GetCountryList_A : MessageHL
	{
		public CountryDef[]  Countries { get { return (countries); } }

		private int  iSchema;
		/// <summary>
		/// Starts as an empty array, so Countries is never null when a message is built from fields
		/// that are not arrays or when parsing stops.
		/// </summary>
		private CountryDef[]  countries = new CountryDef[0];

		public Message_GetCountryList_A(byte[] msg) : base(msg)
		{
			try
			{
				using (MemoryStream  msData = new MemoryStream(msgData, 0, msgData.Length))
				{
					using (BinaryReader  bin = new BinaryReader(msData))
					{
						iSchema = bin.ReadInt32();

						int  iCount = bin.ReadInt32();
						// Each country needs at least two ints, or 8 bytes, so the count is capped
						// by the bytes left. For example, with 40 bytes left, at most 5 countries
						// are accepted and a count of 6 is rejected.
						if (iCount < 0 || iCount > (msData.Length - msData.Position) / (2 * sizeof(int)))
							throw new InvalidDataException("Invalid country count: " + iCount.ToString());

						countries = new CountryDef[iCount];
						for (int i = 0; i < this.countries.Length; ++i)
							countries[i] = new CountryDef(bin.ReadInt32(), bin.ReadInt32(), BinaryBuffer.GetStringHL(bin));
					}

				}
			}
			catch (Exception  ex)
			{
				// Any read or validation error is rethrown as a plain Exception whose message
				// includes the message ID.
				string  sError = ("Message " + messageID.ToString() + " parsing failed. Error: " + ex.Message);
				throw new Exception(sError);
			}
		}

		public Message_GetCountryList_A(Int16  shSenderID, int  iSchema, CountryDef[]  countries) : base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETCOUNTRYLIST_A)
		{
			this.iSchema = iSchema;
			this.countries = countries;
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
					bin.Write(iSchema);
					// The count is written before the records, matching the order the byte
					// constructor reads.
					bin.Write(countries.Length);
					for (int i = 0; i < countries.Length; ++i)
					{
						bin.Write(countries[i].ID);
						bin.Write(countries[i].RegionID);
						BinaryBuffer.PutStringHL(countries[i].Name, bin);
					}
				}

				msgData = msData.ToArray();
			}
		}
	}
}
