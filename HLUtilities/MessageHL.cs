/*
 * Frames each message as an 8-byte little-endian header (2-byte sender ID, 2-byte message ID,
 * 4-byte body length) followed by the body. A subclass's parsing constructor lets the base check
 * the header and keep the body in msgData, then reads its own fields from msgData. Its building
 * constructor pairs with PackMessageData, which PackMessage calls to refill msgData before writing
 * the header. The subclasses here cover the system-ID query and reply and a login rejection, and
 * each Handle returns null.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace HLUtilities
{
    public abstract class MessageHL
    {
        #region Constants

        protected const string EMPTY_IP = "0.0.0.0";

        #endregion

        #region Fields

        protected short shSenderID;
        protected HLM_Message messageID;
        /// <summary>
        /// Body bytes after the header: set by the parsing constructor, and left null by the
        /// building constructor until PackMessageData fills them.
        /// </summary>
        protected byte[] msgData;

        #endregion

        #region Properties

        public short SenderID
        {
            get { return shSenderID; }
            set { shSenderID = value; }
        }

        public HLM_Message MessageID
        {
            get { return messageID; }
        }

        #endregion

        #region Constructors

        public MessageHL(Byte[] msg)
        {
            using (MemoryStream ms = new MemoryStream(msg, 0, msg.Length))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    shSenderID = br.ReadInt16();
                    messageID = (HLM_Message)br.ReadInt16();

                    // The header length must equal the buffer size minus the 8 header bytes; for
                    // example, a 20-byte buffer needs 12 here, or the message is refused before
                    // any body is read.
                    int nMsgDataLength = br.ReadInt32();
                    int nActualMsgDataLength = msg.Length - 8;
                    if (nMsgDataLength != nActualMsgDataLength)
                    {
                        string sMessage = "Invalid message: Length in header (" + nMsgDataLength + ") doesn't match actual length (" + nActualMsgDataLength + ")";
                        throw new Exception(sMessage);
                    }
                    msgData = br.ReadBytes(nActualMsgDataLength);
                }
            }
        }
        public MessageHL(short shSenderID, HLM_Message messageID)
        {
            this.shSenderID = shSenderID;
            this.messageID = messageID;
            // A null body makes PackMessage write a zero length.
            this.msgData = null;
        }

        #endregion

        #region Methods

        public abstract MessageHL Handle();

        protected abstract void PackMessageData();

        public byte[] PackMessage()
        {
            // Subclasses serialize their fields into msgData first, so the length written below
            // matches the body that follows.
            PackMessageData();
            byte[] msg = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(shSenderID);
                    bw.Write((short)messageID);
                    // A null body and an empty body both give length 0 and no body bytes, which
                    // makes an 8-byte message.
                    if (msgData != null)
                    {
                        bw.Write(msgData.Length);
                        if (msgData.Length > 0)
                            bw.Write(msgData);
                    }
                    else
                        bw.Write((int)0);
                }
                msg = ms.ToArray();
            }
            return msg;
        }

        public override string ToString()
        {
            return string.Format ("Message: {0},\nMessage ID: {1}\nSender ID: {2}", messageID.ToString(), ((short)messageID).ToString(), shSenderID.ToString());
        }

        #endregion

    }

    /// <summary>
    /// Reply with the system's MAC, name, description and version; CommunicatorSystem.GetSystemID
    /// copies these onto its SystemDef.
    /// </summary>
    public class Message_GetSystemID_A : MessageHL
    {
        #region Fields

        string sMAC;
        string sSystemName;
        string sDescription;
        string sVersion;
        
        #endregion

        #region Properties
        
        public string MAC
        {
            get { return sMAC; }
        }
        public string SystemName
        {
            get { return sSystemName; }
        }
        public string Description
        {
            get { return sDescription; }
        }
        public string Version
        {
            get { return sVersion; }
        }
        #endregion

        #region Constructors
        public Message_GetSystemID_A(byte[] msg)
            : base(msg)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // The body starts with a schema number. The version string follows only
                        // from schema 4 up, so an older reply leaves sVersion null.
                        int nSchema = br.ReadInt32();

                        // Each string is a 4-byte length and then characters padded to a 4-byte
                        // boundary, read in this fixed order.
                        sMAC = BinaryBuffer.GetStringHL(br);
                        sSystemName = BinaryBuffer.GetStringHL(br);
                        sDescription = BinaryBuffer.GetStringHL(br);
                        if (nSchema >= (int)KEYMANAGER_SCHEMA.SCHEMA_4)
                        {
                            sVersion = BinaryBuffer.GetStringHL(br);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Parsing errors are rethrown with the message ID prepended, and the original
                // exception type is lost.
                string sMessage = "Message " + messageID.ToString() + " parsing failed. Error: " + ex.Message;
                throw new Exception(sMessage);
            }
        }

        public Message_GetSystemID_A(short shSenderID, string sMAC, string sSystemName, string sDescription, string sVersion)
            : base(shSenderID, HLM_Message.HLM_KEYMANAGER_GETSYSTEMID_A)
        {
            this.sMAC = sMAC;
            this.sSystemName = sSystemName;
            this.sDescription = sDescription;
            this.sVersion = sVersion;
        }
        #endregion

        #region Methods

        public override MessageHL Handle()
        {
            return (null);
        }

        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // Packing always uses schema 4, so the version string is written and reading
                    // it back takes the schema-4 branch.
                    bw.Write((int)KEYMANAGER_SCHEMA.SCHEMA_4);
                    BinaryBuffer.PutStringHL(sMAC, bw);
                    BinaryBuffer.PutStringHL(sSystemName, bw);
                    BinaryBuffer.PutStringHL(sDescription, bw);
                    BinaryBuffer.PutStringHL(sVersion, bw);
                }
                msgData = ms.ToArray();
            }
        }

        public override string ToString()
        {
            string sFormat = "{0}\nMAC: {1}\nName: {2}\nSerial Number: {3}\nVersion: {4}"; 
            return string.Format(sFormat, base.ToString(), sMAC, sSystemName, sDescription, Version);
        }
        #endregion

    }

    public class Message_GetSystemID_Q : MessageHL
    {
        #region Constructors

        public Message_GetSystemID_Q(byte[] msg)
            : base(msg)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // The query body is only the schema number, which is read and discarded.
                        br.ReadInt32();
                    }
                }
            }
            catch (Exception ex)
            {
                string sMessage = "Message " + messageID.ToString() + " parsing failed. Error: " + ex.Message;
                throw new Exception(sMessage);
            }
        }

        public Message_GetSystemID_Q(short shSenderID)
            : base(shSenderID, HLM_Message.HLM_KEYMANAGER_GETSYSTEMID_Q)
        {
        }
        #endregion

        #region Methods

        public override MessageHL Handle()
        {
            return (null);
        }

        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // This single int is the whole body, so the packed query is 12 bytes.
                    bw.Write((int)KEYMANAGER_SCHEMA.SCHEMA_4);
                }
                msgData = ms.ToArray();
            }
        }


        #endregion

    }

    /// <summary>
    /// The rejection reply has no body; DoLogin recognises it only by its message ID.
    /// </summary>
    public class Message_ClientLoginRejected_A : MessageHL
    {
        #region Constructors

        public Message_ClientLoginRejected_A(Byte[] msg)
            : base(msg)
        {
        }
        public Message_ClientLoginRejected_A(short shSenderID)
            : base(shSenderID, HLM_Message.HLM_CLIENTLOGINREJECTED_A)
        {
        }

        #endregion

        #region Methods

        public override MessageHL Handle()
        {
            return (null);
        }

        protected override void PackMessageData()
        {
            // With no body, PackMessage emits only the 8-byte header with length 0.
            msgData = null;
        }
        #endregion

    }
}
