/*
 * Defines key-manager messages built on MessageHL, each with two constructors. One parses a
 * received byte array from the base class's msgData; the other takes field values for sending, and
 * PackMessageData writes those fields back into msgData in the order the parsing constructor reads
 * them. UserDef carries one user's registration record, which Message_GetUserRegistration_A sends
 * or receives whole. Every Handle here returns null, so none of these messages builds a reply
 * itself. A parse failure is rethrown as a plain Exception whose text names the message ID and the
 * original error.
 */
using System;
using System.Linq;
using System.IO;

namespace KEY_MANAGER
{
    public class Message_ClientLogin_A : MessageHL
    {
        /// <summary>
        /// Set from the first payload byte: only the value 1 counts as local, and any other byte
        /// reads as false.
        /// </summary>
        private bool bLocal;

        /// <summary>
        /// After parsing this holds at most 16 bytes, whatever length the sender packed;
        /// BinaryReader.ReadBytes returns fewer bytes without throwing when the payload ends early.
        /// </summary>
        private byte[] data;

        public bool IsLocal { get { return bLocal; } }

        public byte[] Data { get { return data; } }

        public Message_ClientLogin_A(byte[] msg) : base(msg)
        {
            try
            {
                // The base constructor has already filled msgData from msg before this body runs;
                // the layout read here is one flag byte followed by 16 data bytes.
                using (MemoryStream stream = new MemoryStream(msgData, 0, msgData.Length))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Retrieve data
                    bLocal = reader.ReadByte() == 1;

                    data = reader.ReadBytes(16);
                }
            }
            catch (Exception e)
            {
                string sError = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;
                throw new Exception(sError);
            }
        }

        /// <summary>
        /// The data array is kept as given, not copied, and PackMessageData writes it whole, while
        /// a receiver parses only its first 16 bytes.
        /// </summary>
        public Message_ClientLogin_A(short shSenderID, bool bLocal, byte[] data) : 
            base(shSenderID, HLM_Message.HLM_CLIENTLOGIN_A)
        {
            this.bLocal = bLocal;

            this.data = data;
        }

        public override MessageHL Handle()
        {
            return null;
        }

        protected override void PackMessageData()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // Set local flag
                writer.Write((byte)(bLocal ? 1 : 0));

                // Put login data
                writer.Write(data);

                // For example, bLocal true with a 16-byte data array gives a 17-byte payload whose
                // first byte is 1.
                msgData = stream.ToArray();
            }
        }
    }

    /// <summary>
    /// Rejection carries no payload: the parsing constructor reads nothing beyond what the base
    /// class does, and PackMessageData sets msgData to null.
    /// </summary>
    public class Message_ClientLoginRejected_A : MessageHL
    {
        public Message_ClientLoginRejected_A(byte[] msg) : base(msg)
        {
        }
        public Message_ClientLoginRejected_A(short shSenderID) : 
            base(shSenderID, HLM_Message.HLM_CLIENTLOGINREJECTED_A)
        {
        }

        public override MessageHL Handle()
        {
            return null;
        }

        protected override void PackMessageData()
        {
            msgData = null;
        }
    }

    /// <summary>
    /// Plain registration record; its field order on the wire is fixed by
    /// Message_GetUserRegistration_A, not by this class.
    /// </summary>
    public class UserDef
    {
        public int ID { get; set; }

        public string NamePC { get; set; }

        public string Login { get; set; }

        public string NameUser { get; set; }

        public string Company { get; set; }

        public string StreetAddress1 { get; set; }

        public string StreetAddress2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public int Zip { get; set; }

        public string Phone { get; set; }

        public string EMail { get; set; }

        /// <summary>
        /// ID and Zip start at -1 and every string at empty, so a default record packs without null
        /// strings.
        /// </summary>
        public UserDef()
        {
            ID = -1;
            NamePC = "";
            Login = "";
            NameUser = "";
            Company = "";
            StreetAddress1 = "";
            StreetAddress2 = "";
            City = "";
            State = "";
            Zip = -1;
            Phone = "";
            EMail = "";
        }

        public UserDef(int iID, string sNamePC, string sLogin, string sNameUser, string sCompany, 
            string sStreetAddress1, string sStreetAddress2, string sCity, string sState, 
            int iZip, string sPhone, string sEMail)
        {
            ID = iID;
            NamePC = sNamePC;
            Login = sLogin;
            NameUser = sNameUser;
            Company = sCompany;
            StreetAddress1 = sStreetAddress1;
            StreetAddress2 = sStreetAddress2;
            City = sCity;
            State = sState;
            Zip = iZip;
            Phone = sPhone;
            EMail = sEMail;
        }

        /// <summary>
        /// Copies every property one by one; strings are immutable, so later changes to either
        /// object don't reach the other.
        /// </summary>
        public UserDef(UserDef user)
        {
            ID = user.ID;
            NamePC = user.NamePC;
            Login = user.Login;
            NameUser = user.NameUser;
            Company = user.Company;
            StreetAddress1 = user.StreetAddress1;
            StreetAddress2 = user.StreetAddress2;
            City = user.City;
            State = user.State;
            Zip = user.Zip;
            Phone = user.Phone;
            EMail = user.EMail;
        }

        public override string ToString()
        {
            // For example, ID 7, NamePC "WS01" and Login "op" give "#7 (WS01\op)"; the doubled
            // backslash in the format string is one literal backslash.
            return string.Format("#{0} ({1}\\{2})", ID, NamePC, Login);
        }
    }

    /// <summary>
    /// Request for one user's registration by user ID, PC name and login; payload is an int32
    /// version, an int32 user ID, then the two strings in BinaryBuffer form.
    /// </summary>
    class Message_GetUserRegistration_Q : MessageHL
    {
        private int iUserID;

        private string sNamePC;

        private string sLogin;

        public Message_GetUserRegistration_Q(byte[] msg) : base(msg)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(msgData, 0, msgData.Length))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Skip version
                    reader.ReadInt32();

                    // Retrieve user registration data

                    iUserID = reader.ReadInt32();
                    // The version read above is discarded, so any version value is accepted; the
                    // strings follow in the order PackMessageData writes them.
                    sNamePC = BinaryBuffer.GetStringHL(reader);
                    sLogin = BinaryBuffer.GetStringHL(reader);
                }
            }
            catch (Exception e)
            {
                string sError = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;
                throw new Exception(sError);
            }
        }
        public Message_GetUserRegistration_Q(short shSenderID,
            int iUserID, string sNamePC, string sLogin
            ) : base(shSenderID, HLM_Message.HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_Q)
        {
            this.iUserID = iUserID;
            this.sNamePC = sNamePC;
            this.sLogin = sLogin;
        }

        public override MessageHL Handle()
        {
            return null;
        }

        protected override void PackMessageData()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // Set version
                writer.Write(2);

                // Put user registration data
                writer.Write(iUserID);
                // The version literal 2 is an int, so BinaryWriter writes it as 4 bytes, matching
                // the ReadInt32 on the parsing side.
                BinaryBuffer.PutStringHL(sNamePC, writer);
                BinaryBuffer.PutStringHL(sLogin, writer);

                msgData = stream.ToArray();
            }
        }

        public override string ToString()
        {
            return (string.Format("{0}\nUser: #{1} ({2}\\{3}", base.ToString(), iUserID, sNamePC, sLogin));
        }
    }

    /// <summary>
    /// Reply carrying one UserDef: an int32 version, an int32 ID, eight strings, an int32 Zip, then
    /// two strings. Fields carry no tags, so reading and packing must keep exactly this order.
    /// </summary>
    class Message_GetUserRegistration_A : MessageHL
    {
        public UserDef User { get { return user; } }

        /// <summary>
        /// Starts as a default record so the parsing constructor can fill it field by field; the
        /// sending constructor replaces it with the caller's object itself, not a copy.
        /// </summary>
        private UserDef user = new UserDef();

        public Message_GetUserRegistration_A(byte[] msg) : base(msg)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(msgData, 0, msgData.Length))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Skip version
                    reader.ReadInt32();

                    // Retrieve user registration data

                    user.ID = reader.ReadInt32();
                    user.NamePC = BinaryBuffer.GetStringHL(reader);
                    user.Login = BinaryBuffer.GetStringHL(reader);
                    user.NameUser = BinaryBuffer.GetStringHL(reader);
                    user.Company = BinaryBuffer.GetStringHL(reader);
                    user.StreetAddress1 = BinaryBuffer.GetStringHL(reader);
                    user.StreetAddress2 = BinaryBuffer.GetStringHL(reader);
                    user.City = BinaryBuffer.GetStringHL(reader);
                    user.State = BinaryBuffer.GetStringHL(reader);
                    // Zip sits between State and Phone as a raw int32, not a string; moving it on
                    // one side only would misread every field after it.
                    user.Zip = reader.ReadInt32();
                    user.Phone = BinaryBuffer.GetStringHL(reader);
                    user.EMail = BinaryBuffer.GetStringHL(reader);
                }
            }
            catch (Exception e)
            {
                string sError = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;
                throw new Exception(sError);
            }
        }
        public Message_GetUserRegistration_A(short shSenderID, UserDef user) : base(shSenderID,
            HLM_Message.HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_A)
        {
            this.user = user;
        }

        public override MessageHL Handle()
        {
            return null;
        }

        protected override void PackMessageData()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // Set version
                writer.Write(2);

                // Put user registration data
                writer.Write(user.ID);
                BinaryBuffer.PutStringHL(user.NamePC, writer);
                BinaryBuffer.PutStringHL(user.Login, writer);
                BinaryBuffer.PutStringHL(user.NameUser, writer);
                BinaryBuffer.PutStringHL(user.Company, writer);
                BinaryBuffer.PutStringHL(user.StreetAddress1, writer);
                BinaryBuffer.PutStringHL(user.StreetAddress2, writer);
                BinaryBuffer.PutStringHL(user.City, writer);
                BinaryBuffer.PutStringHL(user.State, writer);
                writer.Write(user.Zip);
                BinaryBuffer.PutStringHL(user.Phone, writer);
                BinaryBuffer.PutStringHL(user.EMail, writer);

                msgData = stream.ToArray();
            }
        }
    }
}
