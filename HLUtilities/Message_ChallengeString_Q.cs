/*
 * Challenge request with an empty body: both constructors rely only on the base class, and packing
 * yields just the 8-byte header that DoLogin's first call sends.
 */
namespace HLUtilities
{
  public class Message_ChallengeString_Q: MessageHL
  {
    #region Message parsing/composition constructor

    public Message_ChallengeString_Q(byte[] msg): base(msg)
    {
    }

    #endregion

    #region Message construction constructor

    public Message_ChallengeString_Q(short shSenderID): base(shSenderID, HLM_Message.HLM_CHALLENGESTRING_Q)
    {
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
      // A null body makes PackMessage write length 0.
      msgData = null;
    }

    #endregion
  }
}
