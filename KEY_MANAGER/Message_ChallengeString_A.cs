using System;
using System.Linq;
using System.IO;

namespace KEY_MANAGER
{
    //---------------------------------------------------------------------------------------------------
    // Message_ChallengeString_A
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// HLM message for sending back the challenge string that the server received
    /// </summary>
    public class Message_ChallengeString_A : MessageHL
    {
        //--------------------------------------------------
        // Public properties
        private string sChallengeStr;
        /// <summary>
        /// Challenge string parsed from message data
        /// </summary>
        public string ChallengeStr { get { return sChallengeStr; } }

        //--------------------------------------------------
        /// <summary>
        /// Constructor of the message class taking a received HLM message as input. 
        /// The received HLM message is parsed into a message class with its members.
        /// </summary>
        /// <param name="msg">HLM message received from the network</param>
        public Message_ChallengeString_A(byte[] msg)
            :
            base(msg)
        {
            // The base constructor has already split off the header, so msgData holds only the
            // payload that this constructor reads.
            try
            {
                using (MemoryStream ms = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // The payload is a single length-prefixed string padded to four bytes;
                        // anything after it is ignored.
                        sChallengeStr = BinaryBuffer.GetStringHL(br);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read failure, including a short buffer, is rethrown with the message ID so
                // the caller can tell which message failed to parse.
                string sEx = "Message " + messageID + " parsing failed. Error: " + ex.Message;
                throw new Exception(sEx);
            }
        }

        //--------------------------------------------------
        /// <summary>
        /// Constructor of the message class taking in the message properties
        /// </summary>
        /// <param name="shSenderID">ID of the sender of the message</param>
        /// <param name="sChallengeStr">Challenge string</param>
        public Message_ChallengeString_A(short shSenderID, string sChallengeStr)
            :
            base(shSenderID, HLM_Message.HLM_CHALLENGESTRING_A)
        {
            this.sChallengeStr = sChallengeStr;
        }

        //--------------------------------------------------
        /// <summary>
        /// Process the message by executing the appropriate functionality.
        /// </summary>
        /// <returns>Response message</returns>
        public override MessageHL Handle()
        {
            // This side only receives the answer, so there is no response message to send back.
            return null;
        }

        //--------------------------------------------------
        /// <summary>
        /// Pack the members of the message class into an HLM message
        /// </summary>
        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    BinaryBuffer.PutStringHL(sChallengeStr, bw);
                }
                // ToArray is called after the writer is disposed, so the written bytes have been
                // flushed into the stream.
                this.msgData = ms.ToArray();
            }  
        }

        //--------------------------------------------------
        /// <summary>
        /// Create a string containing the full contents of the message class
        /// </summary>
        /// <returns>String represntation of the message class</returns>
        public override string ToString()
        {
            // The challenge string is appended to the base text on its own line.
            return string.Format("{0}\nChallenge: {1}", base.ToString(), sChallengeStr);
        }

    }
}
