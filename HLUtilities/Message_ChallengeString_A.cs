/*
 * Reply carrying the challenge string that GetChallengeString returns; DoLogin encrypts it with
 * the password before it sends the login request. The body is one length-prefixed string padded to
 * a 4-byte boundary.
 */
using System;
using System.IO;

namespace HLUtilities
{
  public class Message_ChallengeString_A: MessageHL
  {
    private string sChallengeStr;
    public string ChallengeStr
    {
      get { return sChallengeStr; }
    }

    #region Message parsing/composition constructor

    public Message_ChallengeString_A(byte[] msg): base(msg)
    {
      try
      {
        using (MemoryStream mstreamBIN = new MemoryStream(msgData, 0, msgData.Length))
        {
          using (BinaryReader readerBIN = new BinaryReader(mstreamBIN))
          {
            // If the length word has its top bit set, GetStringHL reads UTF-16 and halves the byte
            // count to get a character count.
            sChallengeStr = BinaryBuffer.GetStringHL(readerBIN);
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

    public Message_ChallengeString_A(short shSenderID, string sChallengeStr):
        base(shSenderID, HLM_Message.HLM_CHALLENGESTRING_A)
    {
      this.sChallengeStr = sChallengeStr;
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
          // PutStringHL narrows each character to one byte and never sets the top bit, so a packed
          // challenge is read back as single-byte text.
          BinaryBuffer.PutStringHL(sChallengeStr, writerBIN);
        }

        msgData = mstreamBIN.ToArray();
      }
    }

    #endregion

    public override string ToString()
    {
      return string.Format("{0}\nChallenge: {1}",
          base.ToString(), sChallengeStr);
    }
  }
}
