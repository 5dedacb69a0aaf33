/*
 * Carries an error description as a message whose body is a single length-prefixed string padded
 * to 4 bytes. One constructor parses that body and the other builds the message for packing.
 */
using System;
using System.IO;

namespace HLUtilities
{
  public class Message_BrasatecError: MessageHL
  {
    private string sErrorDescription;
    public string ErrorDescription
    {
      get { return sErrorDescription; }
    }

    #region Message parsing/composition constructor

    public Message_BrasatecError(byte[] msg): base(msg)
    {
      try
      {
				// msgData already holds only the body, because the base constructor checked the
				// 8-byte header and stripped it.
				using (MemoryStream mstreamBIN = new MemoryStream(msgData, 0, msgData.Length))
				{
					using (BinaryReader readerBIN = new BinaryReader(mstreamBIN))
					{
            sErrorDescription = BinaryBuffer.GetStringHL(readerBIN);
          }
        }
      }
      catch(Exception e)
      {
        // Errors from GetStringHL, such as a length over 65535, come back here with the message ID
        // prefixed.
        string sError = "Message " + messageID.ToString() + " parsing failed. Error: " + e.Message;

        throw new Exception(sError);
      }
    }

    #endregion

    #region Message construction constructor

    public Message_BrasatecError(short shSenderID, string sErrorDescription):
        base(shSenderID, HLM_Message.HLM_BRASATEC_ERROR)
    {
      this.sErrorDescription = sErrorDescription;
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
          // For "Bad" this writes length 3, then 3 bytes and 1 zero pad, giving an 8-byte body.
          BinaryBuffer.PutStringHL(sErrorDescription, writerBIN);
        }

        msgData = mstreamBIN.ToArray();
      }
    }

    #endregion

		public override string ToString()
		{
			return string.Format("{0}\nError: {1}",
					base.ToString(), sErrorDescription);
		}
  }
}
