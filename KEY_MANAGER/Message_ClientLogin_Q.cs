using System;
using System.Security.Cryptography;
using System.IO;
using System.Net.Sockets;

namespace KEY_MANAGER
{
    /// <summary>
    /// 1. key_manager----->server
    /// </summary>
    public class Message_ClientLogin_Q : MessageHL
    {
        // Bug 1713:
        //      Don't let client to decide whether it's windows or MFC client.
        //      We don't have any mechanism to verify it anyway - just don't use it.
        //      (For compatibility reasons we'll preserve additional field in the
        //      struct, but we'll not use it).
        private const int HL_PROC_WIN32 = 2;
        /// <summary>
        /// Sent as-is on the wire; this class does not check it against any GATEWAY_TYPE or other
        /// range.
        /// </summary>
        private int iConnectionType;
        private string sLoginName;
        private byte[] passEncrypted;
        /// <summary>
        /// Defaults to HL_PROC_WIN32 for messages built locally; the parsing constructor overwrites
        /// it with whatever value the sender put there.
        /// </summary>
        private int PROC_INT = HL_PROC_WIN32;
        public Message_ClientLogin_Q(byte[] msg)
            : base(msg)
        {
            // Any read failure, including a buffer that ends early, is rethrown as a plain
            // Exception carrying the message ID, so the original exception type is lost.
            try
            {
                using (MemoryStream ms = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // read first int (do nothing with it)
                        int schema = br.ReadInt32();

                        // Field order has to match PackMessageData exactly: schema int, connection
                        // type, login name, password bytes, then the trailing int.
                        iConnectionType = br.ReadInt32();

                        sLoginName = BinaryBuffer.GetStringHL(br);
                        passEncrypted = BinaryBuffer.GetBytesHL(br);

                        // Bug 1713
                        // We need to read this integer value because C++ code will
                        // fail trying to decode message otherwise.
                        PROC_INT = br.ReadInt32();      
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
        /// passEncrypted is stored by reference and written out unchanged, so the caller has to
        /// encrypt it before passing it in.
        /// </summary>
        public Message_ClientLogin_Q(Int16 shSenderID, int iConnectionType, string sLoginName, byte[] passEncrypted)
            : base(shSenderID, HLM_Message.HLM_CLIENTLOGIN_Q)
        {
            this.iConnectionType = iConnectionType;
            this.sLoginName = sLoginName;
            this.passEncrypted = passEncrypted;
        }
        public override MessageHL Handle()
        {
            return null;
        }
        protected override void PackMessageData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // The login message carries the HL schema (327), not a KEYMANAGER_SCHEMA
                    // value.
                    bw.Write((int)HL_SCHEMA.SCHEMA_LATEST);
                    bw.Write(iConnectionType);
                    BinaryBuffer.PutStringHL(sLoginName, bw);
                    BinaryBuffer.PutBytesHL(passEncrypted, bw);

                    // Bug 1713
                    // We need to write this integer value because C++ HL Server code will
                    // fail trying to decode message otherwise.
                    bw.Write(PROC_INT);

                }
                // msgData only holds the packed body once the writer has been disposed and
                // flushed.
                msgData = ms.ToArray();
            }
        }
        public override string ToString()
        {
            string s = base.ToString();
            // The password bytes are left out of the text on purpose, so this output can be
            // logged.
            s += string.Format("\nConnectionType: {0}\nLoginName: {1}", iConnectionType, sLoginName);
            return s;
        }
    }
}
