/*
 * Carries a single error text as an HLM_BRASATEC_ERROR message. One constructor parses it from
 * received bytes, the other builds it for sending, and PackMessageData turns the text back into
 * the payload. The payload is just one string in the BinaryBuffer HL string encoding.
 */
using System;
using System.IO;

namespace KEY_MANAGER
{
    /// <summary>
    /// Message class for describe message from Server to Client about error (e.g. "Already logged.")
    /// </summary>
    public class Message_BrasatecError : MessageHL
    {
        private string sErrorDescription;
        public string ErrorDescription
        {
            get { return sErrorDescription; }
        }
        public Message_BrasatecError(byte[] msg)
            : base(msg)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // The whole payload is one HL string; any trailing bytes are left unread.
                        this.sErrorDescription = BinaryBuffer.GetStringHL(br);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Message " + messageID + " parsing failed. Error: " + e.Message;
                throw new Exception(message);
            }
        }
        public Message_BrasatecError(Int16 shSenderID, string sErrorDescription)
            : base(shSenderID, HLM_Message.HLM_BRASATEC_ERROR)
        {
            this.sErrorDescription = sErrorDescription;
        }
        
        public override MessageHL Handle()
        {
            // No reply is produced for this message.
            return null;
        }

        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    BinaryBuffer.PutStringHL(this.sErrorDescription, bw);
                }
                // ToArray runs after the writer's disposal has flushed and closed the stream, and
                // a MemoryStream still returns its bytes once closed.
                msgData = ms.ToArray();
            }
        }
        public override string ToString()
        {
            string s = base.ToString();
            s += string.Format("\nError: {0}", sErrorDescription);
            return s;
        }
    }
}
