/*
 * Implements one request/answer pair on top of MessageHL: a registration request carrying a user
 * record, and an answer carrying an Int32 user ID. Each class has a receive constructor that
 * parses the payload the base already validated, and a send constructor that only stores values.
 * The payload is serialized by PackMessageData when PackMessage is called. Both payloads start
 * with an Int32 that the receive side reads and discards. The field order in each parser must
 * match its packer exactly, since nothing in the payload marks field boundaries. Both Handle
 * implementations return null, so neither message produces a reply.
 */
using System;
using System.Linq;
using System.IO;

namespace KEY_MANAGER
{
    /*====================================================================================*/
    /*                                        MESSAGES                                    */
    /*====================================================================================*/

    /******************************************************************/
    /* Message response to RegisterUser message.  
    /******************************************************************/
    class Message_RegisterUser_A : MessageHL
    {
        /// <summary>
        /// Set either from the parsed payload or from the send constructor, and read by callers
        /// through UserID.
        /// </summary>
        private int iUserID;
        public int UserID { get { return iUserID; } }

        /*******************************************************************************/
        /* Constructor to unpack received message data.  
        /*******************************************************************************/
        public Message_RegisterUser_A(byte[] msg)
            : base(msg)
        {
            try
            {
                // msgData already holds exactly the payload length from the header, so reading
                // past it here throws and is reported below.
                using (MemoryStream stream = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader rd = new BinaryReader(stream))
                    {
                        // The leading Int32 is read only to advance the reader to the user ID.
                        rd.ReadInt32(); // Port.
                        iUserID = rd.ReadInt32();
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps parsing failures with the message name so the caller sees which message
                // failed. Header-length errors are thrown by the base constructor before this try
                // and are not wrapped.
                string strErrMessage = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;
                throw new Exception(strErrMessage);
            }
        }
        /*******************************************************************************/
        /* Constructor to initialize message for sending. Pack message data when sending.  
        /*******************************************************************************/
        public Message_RegisterUser_A(short shSenderID, int iUserID)
            : base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_REGISTERUSER_A)
        {
            this.iUserID = iUserID;
        }

        /*******************************************************************************/
        /* Handle the message.  
        /*******************************************************************************/
        public override MessageHL Handle()
        {
            // No answer is produced for this message; a caller must check for null before calling
            // PackMessage on the result.
            return null;
        }

        /*******************************************************************************/
        /* Pack message parameters into the byte array.  
        /*******************************************************************************/
        protected override void PackMessageData()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(stream))
                {
                    // Writes the Int32 constant into the slot the receive constructor skips,
                    // followed by the user ID, giving an 8-byte payload and a 16-byte packed
                    // message.
                    wr.Write(2);
                    wr.Write(iUserID);
                }
                msgData = stream.ToArray();
            }
        }
    }

    /*******************************************************************/
    /* Message requesting registration of a user.
    /*******************************************************************/
    class Message_RegisterUser_Q : MessageHL
    {
        /// <summary>
        /// Initialized so the receive constructor has an instance to fill; the send constructor
        /// replaces it with the caller's value.
        /// </summary>
        private UserDef user = new UserDef();

        /*******************************************************************************/
        /* Constructor to unpack received message data.  
        /*******************************************************************************/
        public Message_RegisterUser_Q(byte[] msg) : base(msg)
        {
            try
            {
                // Fields are read in the same order PackMessageData writes them; reordering either
                // side shifts every later field.
                using (MemoryStream stream = new MemoryStream(msgData, 0, msgData.Length))
                {
                    using (BinaryReader rd = new BinaryReader(stream))
                    {
                        // Skipped Int32, matching the constant written first by PackMessageData.
                        rd.ReadInt32(); // configPort
                        user.ID = rd.ReadInt32();
                        user.NamePC = BinaryBuffer.GetStringHL(rd);
                        user.Login = BinaryBuffer.GetStringHL(rd);
                        user.NameUser = BinaryBuffer.GetStringHL(rd);
                        user.Company = BinaryBuffer.GetStringHL(rd);
                        user.StreetAddress1 = BinaryBuffer.GetStringHL(rd);
                        user.StreetAddress2 = BinaryBuffer.GetStringHL(rd);
                        user.City = BinaryBuffer.GetStringHL(rd);
                        user.State = BinaryBuffer.GetStringHL(rd);
                        // Zip is a fixed 4-byte integer placed between two strings, so it is read
                        // directly rather than through GetStringHL.
                        user.Zip = rd.ReadInt32();
                        user.Phone = BinaryBuffer.GetStringHL(rd);
                        user.EMail = BinaryBuffer.GetStringHL(rd);
                    }
                }
            }
            catch (Exception e)
            {
                string strErrMessage = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;
                throw new Exception(strErrMessage);
            }
        }

        /*******************************************************************************/
        /* Constructor to initialize message for sending. Pack message data when sending.  
        /*******************************************************************************/
        public Message_RegisterUser_Q(short shSenderID, UserDef user) : 
            base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_REGISTERUSER_Q)
        {

            // The payload is not built here; PackMessageData serializes this user only when
            // PackMessage is called.
            this.user = user;
        }

        /*******************************************************************************/
        /* Handle the message.  
        /*******************************************************************************/
        public override MessageHL Handle()
        {
            // Returns null, so this request yields no reply object from Handle.
            return null;
        }

        /*******************************************************************************/
        /* Pack message parameters into the byte array.  
        /*******************************************************************************/
        protected override void PackMessageData()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(stream))
                {
                    // Same leading Int32 constant as the answer message, followed by the user
                    // fields in the order the receive constructor expects.
                    wr.Write(2);
                    wr.Write(user.ID);
                    BinaryBuffer.PutStringHL(user.NamePC, wr);
                    BinaryBuffer.PutStringHL(user.Login, wr);
                    BinaryBuffer.PutStringHL(user.NameUser, wr);
                    BinaryBuffer.PutStringHL(user.Company, wr);
                    BinaryBuffer.PutStringHL(user.StreetAddress1, wr);
                    BinaryBuffer.PutStringHL(user.StreetAddress2, wr);
                    BinaryBuffer.PutStringHL(user.City, wr);
                    BinaryBuffer.PutStringHL(user.State, wr);
                    // Written as a raw Int32 to match the rd.ReadInt32 used for Zip when parsing.
                    wr.Write(user.Zip);
                    BinaryBuffer.PutStringHL(user.Phone, wr);
                    BinaryBuffer.PutStringHL(user.EMail, wr);
                }
                msgData = stream.ToArray();
            }
        }

        /*****************************************************************************/
        /* Message ToString().
        /*****************************************************************************/
        public override string ToString()
        {
            // Appends the user to the base header text; the user part comes from String.Format
            // formatting the UserDef object.
            return String.Format("{0}\nUser: {1}", 
                                 base.ToString(),
                                 user); 
        }

    }
}
