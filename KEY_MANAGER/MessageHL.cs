/*
 * Frames messages for a byte-oriented exchange: an 8-byte header (sender ID as Int16, message ID
 * as Int16, payload length as Int32, little-endian via BinaryReader/BinaryWriter) followed by a
 * variable payload. Received buffers go through the byte-array constructor, which checks the
 * header length against the bytes actually present and keeps the payload in msgData for subclasses
 * to parse. Outgoing messages are built with the ID constructor; PackMessage then asks the
 * subclass to fill msgData and writes header plus payload. Handle lets each concrete message
 * produce its reply object.
 */
using System;
using System.Linq;
using System.IO;

namespace KEY_MANAGER
{
      /****************************************************************************/
     /* High level message abstract base class.									 */
    /****************************************************************************/
    public abstract class MessageHL
    {
        #region Constants

        protected const string EMPTY_IP = "0.0.0.0";

        #endregion

        #region Fields

        protected short shSenderID;
        protected HLM_Message messageID;
        /// <summary>
        /// Raw payload without the header; set by the receive constructor or by PackMessageData,
        /// and null means an empty payload when packed.
        /// </summary>
        protected byte[] msgData;

        #endregion

        #region Properties

        public short SenderID { get { return shSenderID; } set { shSenderID = value; } }
        public HLM_Message MessageID { get { return messageID; } }

        /*******************************************************************************/
        #endregion
        #region Constructor/Destructor
        /*******************************************************************************/

        /*******************************************************************************/
        /* Unpack received message data.												   */
        /*******************************************************************************/
        public MessageHL(byte[] msg)
        {
            // The stream covers the whole buffer, so the header is read from offset 0 and the
            // payload follows directly after it.
            using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length))
            {
                using (BinaryReader rd = new BinaryReader(stream))
                {
                    // Unpack message parameters.
                    shSenderID = rd.ReadInt16();
                    // The cast does not check that the value is a defined HLM_Message member, so
                    // an unknown ID is kept as its number.
                    messageID = (HLM_Message)rd.ReadInt16();
                    int iDataLength = rd.ReadInt32();

                    // Unpack variable length data. Compare length with what's in the header.
                    int iLength = msg.Length - 8;
                    // The 8 is the header size (2 + 2 + 4 bytes). For a 20-byte buffer iLength is
                    // 12, and the header must also say 12 or the message is rejected. A buffer
                    // shorter than 8 bytes fails earlier, when the header reads run past the end.
                    if (iDataLength != iLength)
                    {
                        string strErrMessage = "Invalid message: Length in header (" +
                            iDataLength + ") doesn't match actual length (" + iLength + ")";
                        throw new Exception(strErrMessage);
                    }
                    // Reads exactly the remaining bytes, which the check above guarantees are all
                    // present.
                    msgData = rd.ReadBytes(iLength);
                }
            }
        }

        /*******************************************************************************/
        /* Initialize message for sending. Pack message data later.						 */
        /*******************************************************************************/
        public MessageHL(short shSenderID, HLM_Message messageID)
        {
            // msgData stays null until PackMessage runs PackMessageData.
            this.shSenderID = shSenderID;
            this.messageID = messageID;
            msgData = null;
        }

        #endregion

        /*******************************************************************************/
        /* Pack message parameters in a byte array.										 */
        /*******************************************************************************/
        public byte[] PackMessage()
        {
            // Must run before the header is written, because the length field is taken from the
            // msgData this call produces.
            PackMessageData();

            byte[] arMsg = null;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(stream))
                {
                    // Pack message parameters.
                    wr.Write(shSenderID);
                    wr.Write((short)messageID);
                    // A null payload and an empty array both produce a length field of 0 and no
                    // payload bytes. For an 8-byte payload the packed message is 16 bytes.
                    if (msgData != null)
                    {
                        wr.Write(msgData.Length);
                        if (msgData.Length > 0)
                        {
                            wr.Write(msgData);
                        }
                    }
                    else
                    {
                        wr.Write((int)0);
                    }
                }
                // Disposing the writer flushes it; MemoryStream.ToArray still returns the contents
                // after the stream is closed.
                arMsg = stream.ToArray();
            }
            return arMsg;
        }

        #region Methods

        /*******************************************************************************/
        /* Handle a message: An answer to this message is created. It is left to the	   */
        /* caller to send the message (calling PackMessage). 							   */
        /*******************************************************************************/
        public abstract MessageHL Handle();

        #endregion

        #region Protected Methods

        /*******************************************************************************/
        /* Pack message parameters into the message data.								 */
        /*******************************************************************************/
        protected abstract void PackMessageData();

        /*******************************************************************************/
        /* Override ToString().															 */
        /*******************************************************************************/
        public override string ToString()
        {
            // For a sender 5 and an enum value of 3, the text shows the enum name, then "Message
            // ID: 3" and "Sender ID: 5" on separate lines.
            return String.Format("Message: {0},\nMessage ID: {1}\nSender ID: {2}",
                messageID.ToString(),
                ((short)messageID).ToString(),
                shSenderID.ToString());
        }

        #endregion
    }
}
