/*
 * Parses a fixed-layout gateway announcement buffer in the constructor and exposes the fields
 * read-only, turning the packed IP and the NUL-padded character fields into strings on each
 * property read. The fixed part is 4+4+2+1+1+28+12 = 52 bytes. The buffer's total length alone
 * decides how long the description that follows is.
 */
using System;
using System.IO;

namespace HLUtilities
{
  /// <summary>
  /// This is the gateway discovery broadcast ping
  /// </summary>
  public class HLT_PING51A
  {
    #region Static Contants

    /// <summary>
    /// Lengths of the two layouts: 52 fixed bytes plus a 28-char description is 80, and plus a
    /// 128-char description is 180.
    /// </summary>
    public static int HLT_PING51A_SIZE_OLD = 80; 
    public static int HLT_PING51A_SIZE = 180;

    #endregion

    #region Member Variables

    private int iMessageID;

    private int iIP;
    private short shPort;

    private byte byGatewayType;
    private byte byGatewaySubType;

    private char[] cGatewayName;    // fixed length
    private char[] cGatewayMAC;     // fixed length

    private char[] cDescription;    // free length

    #endregion

    #region Public properties

    public int MessageID
    {
      get { return iMessageID; }
    }
    
    public string IP
    {
      get
      {
        return string.Format("{0}.{1}.{2}.{3}", (byte)(iIP & 0xFF), (byte)((iIP & 0xFF00) >> 8),
            (byte)((iIP & 0xFF0000) >> 16), (byte)((iIP & (0xFF000000)) >> 24));
      }
    }

    public short Port
    {
      get { return shPort; }
    }

    public byte GatewayType
    {
      get { return byGatewayType; }
    }

    public byte GatewaySubType
    {
      get { return byGatewaySubType; }
    }

    public string GatewayName
    {
      get
      {
        string s = new string(cGatewayName);
        // Trim removes NUL padding from both ends of the fixed-length field.
        return s.Trim(new char[] { '\0' });
      }
    }

    public string GatewayMAC
    {
      get
      {
        string s = new string(cGatewayMAC);
        return s.Trim(new char[] { '\0' });
      }
    }

    public string Description
    {
      get
      {
        string s = new string(cDescription);
        return s.Trim(new char[] { '\0' });
      }
    }

    #endregion

    #region Message construction/parsing
    public HLT_PING51A(byte[] buf)
    {
      // Parse the message
      try
      {
        using (MemoryStream mstreamBIN = new MemoryStream(buf, 0, buf.Length))
        {
          using (BinaryReader reader = new BinaryReader(mstreamBIN))
          {
            iMessageID = reader.ReadInt32();

            iIP = reader.ReadInt32();
            shPort = reader.ReadInt16();

            byGatewayType = reader.ReadByte();
            byGatewaySubType = reader.ReadByte();

            // ReadChars counts characters in the reader's default UTF-8, so 28 and 12 equal byte
            // widths only while the text is single-byte.
            cGatewayName = reader.ReadChars(28);
            cGatewayMAC = reader.ReadChars(12);

            // NOTE: if message blob==HLT_PING51A_SIZE then the gateway sent along a description

            int iStrLen = (HLT_PING51A_SIZE) == buf.Length ? 128 : 28;
            // Any length other than exactly 180, 80 included, reads a 28-char description.
            cDescription = reader.ReadChars(iStrLen);
          }
        }
      }
      catch(Exception e)
      {
        // Every read failure, including a null buffer, is rethrown as a plain Exception carrying
        // only the original message.
        throw new Exception(string.Format("(HLT_PING51A) Message parsing failed. Error: {0}", e.Message));
      }
    }
    #endregion
  }
}
