/*
 * Holds a user registration query: a schema number followed by every UserDef field in a fixed
 * order of ints and strings. Parsing accepts older schemas and reads the region and country IDs,
 * StateProvince and PostalCode only when the schema is SCHEMA_3 or later. Packing always writes
 * SCHEMA_4 with all fields. The read and write orders must match field for field, because the
 * buffer has no field tags.
 */
using System;
using System.IO;

using HLUtilities;


namespace HLUserRegistration
{
	// Message: RegisterUser_Q -- QUERY
	internal class Message_RegisterUser_Q: MessageHL
	{
		#region Constructors
		public Message_RegisterUser_Q(byte[] msg)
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
						int schema = br.ReadInt32();

						user.ID					= br.ReadInt32();
						user.NamePC				= BinaryBuffer.GetStringHL(br);
						user.Login				= BinaryBuffer.GetStringHL(br);
						user.NameUser			= BinaryBuffer.GetStringHL(br);
						user.Company			= BinaryBuffer.GetStringHL(br);
						// Below SCHEMA_3 these fields are absent from the buffer, so RegionID and
						// CountryID keep the values of the UserDef created by the field
						// initializer.
						if(schema >= (int)KEYMANAGER_SCHEMA.SCHEMA_3)
						{
							user.RegionID			= br.ReadInt32();
							user.CountryID			= br.ReadInt32();
						}
						user.StreetAddress1		= BinaryBuffer.GetStringHL(br);
						user.StreetAddress2		= BinaryBuffer.GetStringHL(br);
						user.City				= BinaryBuffer.GetStringHL(br);
						user.StateUSA			= BinaryBuffer.GetStringHL(br);
						if(schema >= (int)KEYMANAGER_SCHEMA.SCHEMA_3)
						{
							user.StateProvince		= BinaryBuffer.GetStringHL(br);
						}
						// Zip is read as a four-byte int, while PostalCode is a separate string
						// present only from SCHEMA_3 on.
						user.Zip				= br.ReadInt32();
						if(schema >= (int)KEYMANAGER_SCHEMA.SCHEMA_3)
						{
							user.PostalCode		= BinaryBuffer.GetStringHL(br);
						}
						user.Phone				= BinaryBuffer.GetStringHL(br);
						user.EMail				= BinaryBuffer.GetStringHL(br);
					}
				}
			}
			catch(Exception x) 
			{
				string str =string.Format("Message {0} parsing failed. Error: {1}", messageID,x.Message);
				throw new Exception(str);
			}
		}

		public Message_RegisterUser_Q(
			short	shSenderID, 
			UserDef	user)
			: base (shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_REGISTERUSER_Q)
		{
			this.user = user;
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
					bw.Write((int)KEYMANAGER_SCHEMA.SCHEMA_4);
					
					bw.Write(user.ID);
					BinaryBuffer.PutStringHL(user.NamePC,			bw);
					BinaryBuffer.PutStringHL(user.Login,			bw);
					BinaryBuffer.PutStringHL(user.NameUser,			bw);
					BinaryBuffer.PutStringHL(user.Company,			bw);
					bw.Write(user.RegionID);
					bw.Write(user.CountryID);
					BinaryBuffer.PutStringHL(user.StreetAddress1,	bw);
					BinaryBuffer.PutStringHL(user.StreetAddress2,	bw);
					BinaryBuffer.PutStringHL(user.City,				bw);
					BinaryBuffer.PutStringHL(user.StateUSA,			bw);
					BinaryBuffer.PutStringHL(user.StateProvince,	bw);
					bw.Write(user.Zip);
					BinaryBuffer.PutStringHL(user.PostalCode,		bw);
					BinaryBuffer.PutStringHL(user.Phone,			bw);
					BinaryBuffer.PutStringHL(user.EMail,			bw);

				}
				msgData = ms.ToArray();
			}
		}

		public override string ToString()
		{
			// Appends the user's own string form on a new line after the base description.
			return string.Format("{0}\nUser: {1}", base.ToString(), user);
		}
		#endregion Public interfaces

		#region Private Data
		private UserDef		user = new UserDef();
		#endregion Private Data
	}
}
