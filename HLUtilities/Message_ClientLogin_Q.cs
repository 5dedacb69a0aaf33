/*
 * Login request whose body holds, in order, a schema int, the connection type, the login name as a
 * padded string, the encrypted password as a padded byte block and the process type. The parsing
 * constructor reads the same order and discards the schema. The building constructor takes a
 * password that is already encrypted, as DoLogin supplies it.
 */
using System;
using System.IO;

namespace HLUtilities
{
  public class Message_ClientLogin_Q: MessageHL
  {
    #region Constants

    private const int HL_PROC_WIN32 = 2;

    #endregion

    #region Member Variables

    /// <summary>
    /// Stays 2 for requests built here; only the parsing constructor overwrites it.
    /// </summary>
    private int iProcessType = HL_PROC_WIN32;

    private int iConnectionType;

    private string sLoginName;

    private byte[] passEncrypted;

    #endregion

    #region Message parsing/composition constructor

    public Message_ClientLogin_Q(byte[] msg): base(msg)
    {
      try
      {
        using (MemoryStream mstreamBIN = new MemoryStream(msgData, 0, msgData.Length))
        {
          using (BinaryReader readerBIN = new BinaryReader(mstreamBIN))
          {
            readerBIN.ReadInt32();

            iConnectionType = readerBIN.ReadInt32();

            sLoginName = BinaryBuffer.GetStringHL(readerBIN);

            // GetBytesHL returns null for a zero or negative length.
            passEncrypted = BinaryBuffer.GetBytesHL(readerBIN);

            iProcessType = readerBIN.ReadInt32();
          }
        }
      }
      catch(Exception e)
      {
        string sError = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;

        throw new Exception(sError);
      }
    }

    #endregion

    #region Message construction constructor

    public Message_ClientLogin_Q(short shSenderID, int iConnectionType, string sLoginName, byte[] passEncrypted):
        base(shSenderID, HLM_Message.HLM_CLIENTLOGIN_Q)
    {
      this.iConnectionType = iConnectionType; ;

      this.sLoginName = sLoginName;

      this.passEncrypted = passEncrypted;
    }

    #endregion

    #region Message handling

    public override MessageHL Handle()
    {
      return null;
    }

    #endregion

    #region Message Packing

    /// <summary>
    /// msgHeader.shLen must always reflect the the actual packed length
    /// </summary>
    protected override void PackMessageData()
    {
      using (MemoryStream mstreamBIN = new MemoryStream())
      {
        using (BinaryWriter writerBIN = new BinaryWriter(mstreamBIN))
        {
          // Writes 360, the HL schema, not the key-manager schema that the system-ID messages use.
          writerBIN.Write((int)HL_SCHEMA.SCHEMA_LATEST);

          writerBIN.Write(iConnectionType);

          BinaryBuffer.PutStringHL(sLoginName, writerBIN);
          // A null password writes a zero length. Login "admin" with a 16-byte password gives
          // 4+4+(4+8)+(4+16)+4 = 44 body bytes.
          BinaryBuffer.PutBytesHL(passEncrypted, writerBIN);

          writerBIN.Write(iProcessType);
        }

        msgData = mstreamBIN.ToArray();
      }
    }

    #endregion

    public override string ToString()
    {
      return string.Format("{0}\nConnectionType: {1}\nLoginName: {2}",
          base.ToString(), iConnectionType, sLoginName);
    }
  }
}
