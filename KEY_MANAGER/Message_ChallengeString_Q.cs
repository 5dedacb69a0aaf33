using System.Linq;

namespace KEY_MANAGER
{
    //---------------------------------------------------------------------------------------------------
    // Message_ChallengeString_Q
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// HLM message for requesting a challenge string
    /// </summary>
    public class Message_ChallengeString_Q : MessageHL
    {
        //--------------------------------------------------
        /// <summary>
        /// Constructor of the message class taking a received HLM message as input. 
        /// The received HLM message is parsed into a message class with its members.
        /// </summary>
        /// <param name="msg">HLM message received from the network</param>
        public Message_ChallengeString_Q(byte[] msg)
            :
            base(msg)
        {
        }

        //--------------------------------------------------
        /// <summary>
        /// Constructor of the message class taking in the message properties
        /// </summary>
        /// <param name="shSenderID">ID of the sender of the message</param>
        public Message_ChallengeString_Q(short shSenderID)
            :
            base(shSenderID, HLM_Message.HLM_CHALLENGESTRING_Q)
        {
        }

        //--------------------------------------------------
        /// <summary>
        /// Process the message by executing the appropriate functionality.
        /// </summary>
        /// <returns>Response message</returns>
        public override MessageHL Handle()
        {
            // No reply is produced here, so a caller receiving this message gets null from Handle.
            return null;
        }

        //--------------------------------------------------
        /// <summary>
        /// Pack the members of the message class into an HLM message
        /// </summary>
        protected override void PackMessageData()
        {
            // The request has no payload; a null msgData stands for an empty body.
            msgData = null;
        }
    }
}
