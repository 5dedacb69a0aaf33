using System;
using System.IO;

namespace HLUtilities
{
  /// <summary>
  /// Login accepted. The body is a one-byte local flag followed by 16 data bytes.
  /// </summary>
  public class Message_ClientLogin_A: MessageHL
  {
    #region Member Variables

    private bool bLocal;

    private byte[] data; // right now the data is empty, the results of an operation are included in the given notification object

    #endregion

    #region Public properties

    public bool IsLocal
    {
      get { return bLocal; }
    }

    public byte[] Data
    {
      get { return data; }
    }

    #endregion

    #region Message parsing/composition constructor

    public Message_ClientLogin_A(byte[] msg): base(msg)
    {
      try
      {
        using (MemoryStream mstreamBIN = new MemoryStream(msgData, 0, msgData.Length))
        {
          using (BinaryReader readerBIN = new BinaryReader(mstreamBIN))
          {
            // Only a byte equal to 1 counts as local; any other value reads as false.
            bLocal = 1 == readerBIN.ReadByte();

            // get the useless data
            data = readerBIN.ReadBytes(16);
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

    /// <summary>
    /// data must not be null, because BinaryWriter.Write(byte[]) throws on null.
    /// </summary>
    public Message_ClientLogin_A(short shSenderID, bool bLocal, byte[] data):
        base(shSenderID, HLM_Message.HLM_CLIENTLOGIN_A)
    {
      this.bLocal = bLocal;

      this.data = data; // it doesn"t look like this data is used, but it is necessary to initialize with something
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
          // The flag is written as exactly one byte to match the parser above.
          writerBIN.Write((byte)(bLocal ? 1 : 0));
          writerBIN.Write(data); // it doesn"t look like this data is used, but it is necessary to intialize with something
        }

        msgData = mstreamBIN.ToArray();
      }
    }

    #endregion
  }
}
