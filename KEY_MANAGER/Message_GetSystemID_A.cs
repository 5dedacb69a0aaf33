/*
 * Holds the answer to a system ID request: a MAC, a system name and a description. Received bytes
 * are parsed in the first constructor, and values to send come through the second. PackMessageData
 * writes them after a leading schema int, in the same order the parser reads them.
 */
using System;
using System.IO;


namespace KEY_MANAGER
{
    /// <summary>
    /// Message sent to key manager to get SystemID information
    /// </summary>
    public class Message_GetSystemID_A : MessageHL
    {
        private string sMAC;
        public string MAC
        {
            get { return sMAC; }
        }
        private string sSystemName;
        public string SystemName
        {
            get { return sSystemName; }
        }
        private string sDescription;
        public string Description
        {
            get { return sDescription; }
        }

        public Message_GetSystemID_A(byte[] msg)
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
                        // The three strings must be read in the order PackMessageData writes them:
                        // MAC, then name, then description.
                        sMAC = BinaryBuffer.GetStringHL(br);
                        sSystemName = BinaryBuffer.GetStringHL(br);
                        sDescription = BinaryBuffer.GetStringHL(br);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Message " + messageID + " parsing failed. Error: " + e.Message;
                // The original exception is replaced by one naming the message ID; only its
                // message text is kept.
                throw new Exception(message);
            }
        }
        public Message_GetSystemID_A(Int16 shSenderID, string sMAC, string sSystemName,
                string sDescription)
            : base(shSenderID, HLM_Message.HLM_KEYMANAGER_GETSYSTEMID_A)
        {
            this.sMAC = sMAC;
            this.sSystemName = sSystemName;
            this.sDescription = sDescription;
        }
        
        public override MessageHL Handle()
        {
            // Answers produce no further reply.
            return null;
        }

        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // Writes 2 as the schema; the parser reads this int and ignores its value.
                    bw.Write((int)KEYMANAGER_SCHEMA.SCHEMA_2);
                    BinaryBuffer.PutStringHL(this.sMAC, bw);
                    BinaryBuffer.PutStringHL(this.sSystemName, bw);
                    BinaryBuffer.PutStringHL(this.sDescription, bw);
                }
                msgData = ms.ToArray();
            }
        }
        public override string ToString()
        {
            string s = base.ToString();
            // sDescription is printed under the Serial Number label.
            s += string.Format("\nMAC: {0}\nName: {1}\nSerial Number: {2}",
                sMAC, sSystemName, sDescription);
            return s;
        }
    }
}
