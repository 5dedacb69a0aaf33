using System;
using System.IO;
using System.Text;

namespace HLUtilities
{
  /// <summary>
  /// Encodes strings and byte blocks as a 4-byte length followed by data padded to a multiple of 4
  /// bytes.
  /// </summary>
  public static class BinaryBuffer
  {
    /// <summary>
    /// Decoded strings longer than this are rejected before any characters are read.
    /// </summary>
    private const int MAX_STRING = 65535;
    /// <summary>
    /// The high bit of the length marks a UTF-16 string whose length is given in bytes.
    /// </summary>
    private const uint UNICODE_BIT = 0x80000000;

    #region Public methods

    /// <summary>
    /// Writes the length, then one byte per character; characters above 0xFF lose their high byte.
    /// A 5-character string gives 4 + 8 bytes.
    /// </summary>
    public static void PutStringHL(string sString, BinaryWriter writerBIN)
    {
      int iStrLen = sString.Length;
      writerBIN.Write(iStrLen);

      // An empty string is written as only its zero length, with no padding.
      if (0!=iStrLen)
      {
        int iStrLenAligned = DWORDAlign(iStrLen);
        byte[] bytesAligned = new byte[iStrLenAligned];

        char[] cBuffer = sString.ToCharArray();

        // convert to single byte chars and pad with 0s if that was needed to DWORD align
        for (int i = 0; i < iStrLenAligned; ++i)
        {
          if (i < cBuffer.Length)
          {
            bytesAligned[i] = (byte)cBuffer[i];
          }
          else
          {
            bytesAligned[i] = 0;
          }
        }

        writerBIN.Write(bytesAligned);
      }
    }

    public static string GetStringHL(BinaryReader readerBIN)
    {
      string sString;

      // Read in the string's length
      int iStrLen = readerBIN.ReadInt32();

      int iActualLen;
      // The length is an int, so the & with this uint value is computed as a long; a set high bit
      // gives a nonzero test.
      bool bUnicode = (iStrLen & UNICODE_BIT) > 0;

      if (bUnicode)
      {
        iStrLen = (int)(iStrLen & ~UNICODE_BIT);
        // A byte count of 10 with the flag set becomes 5 UTF-16 characters.
        iActualLen = iStrLen/sizeof(char);

        // Is this a UNICODE string? if so then we need to tell the reader to switch encoding
        readerBIN = new BinaryReader(readerBIN.BaseStream, new UnicodeEncoding());
      }
      else
      {
        iActualLen = iStrLen;
      }

      // if so bad we don't know about it we will get a buffer overflow that we don't know about in the native code
      if (0 > iActualLen || iActualLen > MAX_STRING)
      {
        string sError = "Invalid message: String length (" + iActualLen + ") is invalid";

        throw new System.Exception(sError);
      }

      // Read in the actual string
      if (0 != iActualLen)
      {
        char[] cString = readerBIN.ReadChars(iActualLen);
        sString = new string(cString, 0, iActualLen);

        // Read in the pad bytes, if any, to DWORD-align things
        int iBytesPadding = DWORDAlign(iStrLen) - iStrLen;
        readerBIN.ReadBytes(iBytesPadding);
      }
      else
      {
        sString = "";
      }

      return sString;
    }

    /// <summary>
    /// A null array is written as a zero length and nothing more, the same as an empty one.
    /// </summary>
    public static void PutBytesHL(byte[] data, BinaryWriter writerBIN)
    {
      int iNumberBytes = data != null ? data.Length : 0;

      writerBIN.Write(iNumberBytes);

      if (0 != iNumberBytes)
      {
        writerBIN.Write(data);

        int iNumberBytesAlign = DWORDAlign(iNumberBytes);
        // 5 data bytes are aligned to 8, so 3 zero bytes follow.
        int iBytesPadding = iNumberBytesAlign - data.Length;

        byte[] bytesPadding = new byte[iBytesPadding];

        for (int i = 0; i < iBytesPadding; ++i)
        {
          bytesPadding[i] = 0;
        }

        writerBIN.Write(bytesPadding);
      }
    }

    public static byte[] GetBytesHL(BinaryReader readerBIN)
    {
      byte[] data;

      // Read in the data's length
      int iDataLen = readerBIN.ReadInt32();

      // A zero or negative length reads no data and returns null, not an empty array.
      if (0 < iDataLen)
      {
        // Read in the data
        data = readerBIN.ReadBytes(iDataLen);

        // Read in the pad bytes, if any, to DWORD-align things
        int iDataAligned = DWORDAlign(iDataLen);
        int iBytesPadding = iDataAligned - iDataLen;

        readerBIN.ReadBytes(iBytesPadding);
      }
      else
      {
        data = null;
      }

      return data;
    }

    #endregion
    #region Private methods

    /// <summary>
    /// Rounds up to a multiple of 4: 0→0, 5→8, 8→8.
    /// </summary>
    public static int DWORDAlign(int iN)
    {
      // Return nearest DWORD-aligned (rounded up) value
			int iR = iN%4;

			if (0==iR)
			{
				return iN;
			}

      return iN + 4 - iR;
    }

    #endregion
  }
}
