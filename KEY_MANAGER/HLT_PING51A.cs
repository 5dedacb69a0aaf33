/*
 * Decodes a fixed-layout gateway ping record from a byte buffer into read-only fields, and its
 * properties format those raw values on demand. All parsing happens once in the constructor, where
 * a BinaryReader reads the fields in order, so nothing changes after construction. The record
 * comes in two lengths that differ only in the size of the trailing description.
 */
using System;
using System.IO;

namespace KEY_MANAGER
{
    public class HLT_PING51A
    {
        /// <summary>
        /// Both sizes share a 52-byte head (4+4+2+1+1+28+12), so 52+28 gives 80 and 52+128 gives
        /// 180.
        /// </summary>
        public static int HLT_PING51A_SIZE_OLD = 80;  // presise size of struct 
        public static int HLT_PING51A_SIZE = 180;  // presise size of struct 
        private int iMessageID;

        private int iIP;
        public string IP
        {
            get
            {
                // The lowest byte of iIP is printed first, so an int read little-endian keeps the
                // byte order it had in the buffer: lowest byte 10 and highest byte 1 gives a
                // string starting with 10 and ending with 1.
                return string.Format("{0}.{1}.{2}.{3}", iIP & 0xFF, (iIP & 0xFF00) >> 8,
                    (iIP & 0xFF0000) >> 16, (iIP & 0xFF000000) >> 24);
            }
        }
        private Int16 shPort;
        public Int16 Port
        {
            get { return shPort; }
        }

        private byte byGatewayType;
        public byte GatewayType
        {
            get { return byGatewayType; }
        }

        private byte byGatewaySubType;
        public byte GatewaySubType
        {
            get { return byGatewaySubType; }
        }

        private char[] cGatewayName;
        public string GatewayName
        {
            get
            {
                string s = new string(cGatewayName);
                // Trim strips NUL padding from both ends of the fixed-width field; the same is
                // done for the MAC and the description.
                return s.Trim(new char[] { '\0' });
            }
        }

        private char[] cGatewayMAC;
        public string GatewayMAC
        {
            get
            {
                string s = new string(cGatewayMAC);
                return s.Trim(new char[] { '\0' });
            }
        }

        private char[] cDescription;
        public string Description
        {
            get
            {
                string s = new string(cDescription);
                return s.Trim(new char[] { '\0' });
            }
        }

        public int MessageID
        {
            get { return iMessageID; }
        }

        public HLT_PING51A(byte[] buf)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(buf, 0, buf.Length))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        this.iMessageID = br.ReadInt32();
                        this.iIP = br.ReadInt32();
                        this.shPort = br.ReadInt16();
                        this.byGatewayType = br.ReadByte();
                        this.byGatewaySubType = br.ReadByte();
                        this.cGatewayName = br.ReadChars(28);
                        this.cGatewayMAC = br.ReadChars(12);
                        // Only an exact 180-byte buffer gets the 128-char description; any other
                        // length, such as 80, reads 28, and a buffer too short for that throws
                        // inside the try.
                        int descrSize = HLT_PING51A_SIZE == buf.Length ? 128 : 28;
                        this.cDescription = br.ReadChars(descrSize);
                    }
                }
            }
            catch (Exception e)
            {
                // Any read failure, including end of stream, is rethrown as a plain Exception that
                // keeps only the inner message text.
                throw new Exception(
                    string.Format("(HLT_PING51A) Message parsing failed. Error: {0}", e.Message));
            }
        }
    }
}
