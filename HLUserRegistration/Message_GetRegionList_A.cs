/*
 * Holds the answer to a region-list query: a schema number, then a count, then that many region
 * records, each an int ID followed by a string name. The byte-array constructor parses a received
 * buffer. The other constructor builds an outgoing answer. PackMessageData writes the same layout
 * back, so parsing and packing must stay in step.
 */
using System;
using System.IO;

using HLUtilities;


namespace HLUserRegistration
{
	// Message: GetRegionList_A -- ANSWER
	internal class Message_GetRegionList_A: MessageHL
	{
		#region Constructors
		public Message_GetRegionList_A(byte[] msg)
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
						int iSize = br.ReadInt32();
						// Each region needs at least four bytes for its ID, so a count above the
						// remaining bytes divided by four cannot be real. For example, with 20
						// bytes left at most 5 regions pass. This rejects negative or corrupt
						// counts before the array is allocated.
						if(iSize < 0 || iSize > (ms.Length - ms.Position) / sizeof(int))
						{
							throw new InvalidDataException(string.Format("Invalid region count: {0}", iSize));
						}

						regions = new RegionDef[iSize];
						for(int i=0;i<regions.Length;i++)
						{
							regions[i] = new RegionDef(br.ReadInt32(), BinaryBuffer.GetStringHL(br));
						}
					}
				}
			}
			catch(Exception x) 
			{
				// Any read error, including the bad count, is rethrown as a plain Exception naming
				// the message ID.
				string str =string.Format("Message {0} parsing failed. Error: {1}", messageID,x.Message);
				throw new Exception(str);
			}
		}

		public Message_GetRegionList_A(
			short	shSenderID, 
			int		iSchema,
			RegionDef[]	regions)
			: base (shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETREGIONLIST_A)
		{
			this.iSchema = iSchema;
			this.regions = regions;
		}
		#endregion Constructors

		#region Public interfaces
		public override MessageHL Handle()
		{
			return null;
		}

        public RegionDef[] Regions
        {
            get { return regions; }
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
					bw.Write(regions.Length);
					for(int i=0;i<regions.Length;i++)
					{
						bw.Write(regions[i].ID);
						BinaryBuffer.PutStringHL(regions[i].Name, bw);
					}
				}
				msgData = ms.ToArray();
			}
		}
		#endregion Public interfaces

		#region Private Data
		private int iSchema;
		private RegionDef[] regions = new RegionDef[0];
		#endregion Private Data
	}
}
