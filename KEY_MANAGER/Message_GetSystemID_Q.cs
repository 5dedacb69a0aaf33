/*
 * Represents the system ID query, whose payload is only a schema int. Parsing reads and discards
 * that int, so a payload under 4 bytes fails and is rewrapped. Packing writes SCHEMA_2, giving a
 * 4-byte payload.
 */
using System;
using System.IO;


namespace KEY_MANAGER
{
    /// <summary>
    /// Message sent to key manager to get SystemID information
    /// </summary>
    public class Message_GetSystemID_Q : MessageHL
    {
        public Message_GetSystemID_Q(byte[] msg)
            : base(msg)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // read first int (do nothing with it)
                        int schema = br.ReadInt32();
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Message " + messageID + " parsing failed. Error: " + e.Message;
                throw new Exception(message);
            }
        }
        /// <summary>
        /// There are no fields to set, so the message ID alone identifies the request.
        /// </summary>
        public Message_GetSystemID_Q(Int16 shSenderID)
            : base(shSenderID, HLM_Message.HLM_KEYMANAGER_GETSYSTEMID_Q)
        {
        }
        
        public override MessageHL Handle()
        {
            // Returns null, so handling this query here yields no answer message.
            return null;
        }

        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write((int)KEYMANAGER_SCHEMA.SCHEMA_2);
                }
                msgData = ms.ToArray();
            }
        }
    }
}
