/*
 * Parses and builds the answer that carries one user's registration record. Reading depends on the
 * schema number at the head of the body. Schemas below SCHEMA_3 lack the region and country IDs,
 * StateProvince and PostalCode, and those fields keep the UserDef defaults. PackMessageData always
 * writes the full SCHEMA_4 layout, so a message it packs reads back with every field.
 */
using System;
using System.IO;

using HLUtilities;

namespace HLUserRegistration
{
	internal class Message_GetUserRegistration_A : MessageHL
	{
		public UserDef  User { get { return (user); } }

		/// <summary>
		/// Pre-built with defaults so that fields absent from older schemas stay at -1 or an empty
		/// string.
		/// </summary>
		private UserDef  user = new UserDef();

		public Message_GetUserRegistration_A(byte[] msg) : base(msg)
		{
			try
			{
				using (MemoryStream  msData = new MemoryStream(msgData, 0, msgData.Length))
				{
					using (BinaryReader  bin = new BinaryReader(msData))
					{
						// Kept local because it only steers which optional fields follow.
						int  iSchema = bin.ReadInt32();

						user.ID = bin.ReadInt32();
						user.NamePC = BinaryBuffer.GetStringHL(bin);
						user.Login = BinaryBuffer.GetStringHL(bin);
						user.NameUser = BinaryBuffer.GetStringHL(bin);
						user.Company = BinaryBuffer.GetStringHL(bin);

						// From SCHEMA_3 onward, the region and country IDs sit between Company and
						// the street address.
						if (iSchema >= (int)KEYMANAGER_SCHEMA.SCHEMA_3)
						{
							user.RegionID = bin.ReadInt32();
							user.CountryID = bin.ReadInt32();
						}

						user.StreetAddress1 = BinaryBuffer.GetStringHL(bin);
						user.StreetAddress2 = BinaryBuffer.GetStringHL(bin);
						user.City = BinaryBuffer.GetStringHL(bin);
						user.StateUSA = BinaryBuffer.GetStringHL(bin);
						// StateProvince follows StateUSA only from SCHEMA_3 onward.
						if (iSchema >= (int)KEYMANAGER_SCHEMA.SCHEMA_3)
							user.StateProvince = BinaryBuffer.GetStringHL(bin);

						user.Zip = bin.ReadInt32();
						// PostalCode follows the integer Zip only from SCHEMA_3 onward.
						if (iSchema >= (int)KEYMANAGER_SCHEMA.SCHEMA_3)
							user.PostalCode = BinaryBuffer.GetStringHL(bin);

						user.Phone = BinaryBuffer.GetStringHL(bin);
						user.EMail = BinaryBuffer.GetStringHL(bin);
						// The date is read as a 2-byte year, then month, day, hour, minute and
						// second as one byte each. The arguments are evaluated left to right,
						// which matches that order. For example, DateTime.MinValue travels as 1,
						// 1, 1, 0, 0, 0.
						user.RegistrationDate = new DateTime(bin.ReadInt16(), bin.ReadByte(), bin.ReadByte(), bin.ReadByte(), bin.ReadByte(), bin.ReadByte());
					}
				}
			}
			catch (Exception  ex)
			{
				// Any failure, including a date out of range, becomes a plain Exception that names
				// the message ID.
				string  sError = ("Message " + messageID.ToString() + " parsing failed. Error: " + ex.Message);
				throw new Exception(sError);
			}
		}
		public Message_GetUserRegistration_A(Int16  shSenderID, UserDef  user) : base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_A)
		{
			this.user = user;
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
					// The schema written here always claims SCHEMA_4, so every optional field that
					// follows must be written.
					bin.Write((int)KEYMANAGER_SCHEMA.SCHEMA_4);
					bin.Write(user.ID);
					BinaryBuffer.PutStringHL(user.NamePC, bin);
					BinaryBuffer.PutStringHL(user.Login, bin);
					BinaryBuffer.PutStringHL(user.NameUser, bin);
					BinaryBuffer.PutStringHL(user.Company, bin);
					bin.Write(user.RegionID);
					bin.Write(user.CountryID);
					BinaryBuffer.PutStringHL(user.StreetAddress1, bin);
					BinaryBuffer.PutStringHL(user.StreetAddress2, bin);
					BinaryBuffer.PutStringHL(user.City, bin);
					BinaryBuffer.PutStringHL(user.StateUSA, bin);
					BinaryBuffer.PutStringHL(user.StateProvince, bin);
					bin.Write(user.Zip);
					BinaryBuffer.PutStringHL(user.PostalCode, bin);
					BinaryBuffer.PutStringHL(user.Phone, bin);
					BinaryBuffer.PutStringHL(user.EMail, bin);
					// Seconds are the finest unit sent, so milliseconds are lost on the round
					// trip.
					bin.Write((Int16)user.RegistrationDate.Year);
					bin.Write((byte)user.RegistrationDate.Month);
					bin.Write((byte)user.RegistrationDate.Day);
					bin.Write((byte)user.RegistrationDate.Hour);
					bin.Write((byte)user.RegistrationDate.Minute);
					bin.Write((byte)user.RegistrationDate.Second);
				}

				msgData = msData.ToArray();
			}
		}
	}
}
