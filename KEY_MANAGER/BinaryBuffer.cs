using System;
using System.Text;
using System.IO;

namespace KEY_MANAGER
{
    //---------------------------------------------------------------------------------------------------
    // BinaryBuffer
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Static class with helper methods for binary operations
    /// </summary>
    public static class BinaryBuffer
    {
        /// <summary>
        /// Upper limit on a decoded string length; longer values are rejected as a corrupt message.
        /// </summary>
        private const int MAX_STRING        = 65535;            // For parsing a message
        /// <summary>
        /// When the high bit of the length field is set, the string is UTF-16 and the rest of the
        /// field is a byte count.
        /// </summary>
        private const uint UNICODE_BIT      = 0x80000000;       // For Unicoder Strings

        //-------------------------------------------
        /// <summary>
        /// Save string to binary stream with DWORD-alignment
        /// </summary>
        /// <param name="sString">string to be saved</param>
        /// <param name="writerBIN">BinaryWriter to be used for saving to</param>
        public static void PutStringHL(string sString, BinaryWriter writerBIN)
        {
            // The length is written as the character count and the unicode bit is never set, so
            // only one-byte strings are produced.
            int iLen = sString.Length;
            writerBIN.Write(iLen);
            if (iLen > 0)
            {
                int iLenAli = BinaryBuffer.DWORDAlign(iLen);
                byte[] data = new byte[iLenAli];

                char[] chars = sString.ToCharArray();
                for (int i = 0; i < iLenAli; i++)
                {
                    if (i < chars.Length)
                    {
                        // Each character is cut to its low byte, so characters above 255 lose
                        // their upper bits.
                        data[i] = (byte)chars[i];
                    }
                    else
                    {
                        // Example: 5 characters give a length of 5 followed by 8 data bytes, the
                        // last 3 of them zero.
                        data[i] = 0;
                    }
                }

                writerBIN.Write(data);
            }
        }

        //-------------------------------------------
        /// <summary>
        /// Parse string from data buffer with DWORD-alignment
        /// </summary>
        /// <param name="readerBIN">BinaryReader to be used for reading from</param>
        /// <returns>the parsed string</returns>
        public static string GetStringHL(BinaryReader readerBIN)
        {
            string sString;
            int iStrLen = readerBIN.ReadInt32();

            bool bUnicode = (iStrLen & UNICODE_BIT) > 0;
            if(bUnicode)
            {
                // The masked value is a byte count, so it is halved to get characters; 0x8000000A
                // becomes 5.
                iStrLen = (int)(iStrLen & ~UNICODE_BIT) / 2;
                // From here on chars are read as UTF-16 from the same stream, so the position
                // keeps going where the length field ended.
                readerBIN = new BinaryReader(readerBIN.BaseStream, System.Text.Encoding.Unicode);
            }

            // A negative length or one above MAX_STRING throws before any data is read.
            if ((iStrLen < 0) || (iStrLen > MAX_STRING))
            {
                string sEx = "Invalid message: String length (" + iStrLen + ") is invalid";
                throw new Exception(sEx);
            }

            if (iStrLen > 0)
            {
                // The padding aligns the byte count, two bytes a character in UTF-16, so 5 UTF-16
                // characters (10 bytes) take 12 bytes, 6 characters.
                int iStrLenDW = bUnicode ? BinaryBuffer.DWORDAlign(iStrLen * 2) / 2 : BinaryBuffer.DWORDAlign(iStrLen);
                // The padding characters are read as well so that the stream lands on the next
                // field, then they are dropped from the result.
                char[] chars = readerBIN.ReadChars(iStrLenDW);
                sString = new string(chars, 0, iStrLen);
            }
            else
            {
                sString = "";
            }

            return sString;
        }

        //-------------------------------------------
        /// <summary>
        /// Save a byte array to binary stream with DWORD-alignment
        /// </summary>
        /// <param name="data">byte array to be saved</param>
        /// <param name="writerBIN">BinaryWriter to be used for saving to</param>
        public static void PutBytesHL(byte[] data, BinaryWriter writerBIN)
        {
            // A null array is written as a length of zero with no data.
            int iLen = data != null ? data.Length : 0;
            writerBIN.Write(iLen);

            if (iLen > 0)
            {
                writerBIN.Write(data);
                int iLenAli = BinaryBuffer.DWORDAlign(iLen);
                // Example: 6 bytes are followed by 2 zero bytes to reach 8.
                int iAddZeros = iLenAli - data.Length;
                byte[] dataAlign = new byte[iAddZeros];

                for (int i = 0; i < iAddZeros; i++)
                {
                    dataAlign[i] = 0; 
                }

                writerBIN.Write(dataAlign);
            }
        }

        //-------------------------------------------
        /// <summary>
        /// Parse a byte array from data buffer with DWORD-alignment
        /// </summary>
        /// <param name="readerBIN">BinaryReader to be used for reading from</param>
        /// <returns>the parsed byte array</returns>
        public static byte[] GetBytesHL(BinaryReader readerBIN)
        {
            byte[] recv;
            int iLen = readerBIN.ReadInt32();
            if (iLen > 0)
            {
                // ReadBytes returns fewer bytes at the end of the stream, so a short message gives
                // a shorter array and does not throw.
                recv = readerBIN.ReadBytes(iLen);
                int iLenAli = BinaryBuffer.DWORDAlign(iLen);
                int iRemain = iLenAli - iLen;
                // The padding is skipped to line up with the next four-byte field.
                readerBIN.ReadBytes(iRemain);
            }
            else
            {
                // An empty field comes back as null, not as an empty array, matching how
                // PutBytesHL writes a null.
                recv = null;
            }

            return recv;
        }

        //-------------------------------------------
        /// <summary>
        /// DWORDAlign a number to multiple of 4 bytes
        /// </summary>
        /// <param name="iN">A number to be rounded up to a multiple of 4</param>
        /// <returns>The number rounded up</returns>
        public static int DWORDAlign(int iN)
        {
            // Example: 5 gives 8, 8 stays 8, and 0 stays 0.
            int iRest = iN % 4;
            if (iRest == 0) // number is divde-able with 4
            {
                return iN;
            }
            // else return yet another 4-byte-word (rest bytes can not be filled with anything else
            return iN + (4 - iRest);
        }
    }
}
