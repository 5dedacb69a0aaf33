using System;
using System.Windows.Forms;
using HLUtilities;

namespace KEY_MANAGER
{
    /// <summary>
    /// BrasaTec communicator for Deactivating Keys.
    /// </summary>
    public class CommunicatorBrasatec_DeactivateKey : HLUtilities.CommunicatorBrasatec
    {
        private SystemDef system;               // Search system
        private string sKey;                    // Key to deactivate
        private int iDeactivatorUserID;         // Web user-ID for user deactivating the key

        /// <summary>
        /// Deactivates a Key by sending a request to BrasaTec.
        /// </summary>
        /// <returns>Message object to send.</returns>
        protected override MessageHL GenerateRequest()
        {
            base.OutputTrace(string.Format("Sending deactivation request for key: {0}", sKey));
            // The request carries the key, the controller MAC and the user ID held in this
            // object's fields.
            return new Message_DeactivateKey_Q(0, sKey, system.MAC, iDeactivatorUserID);
        }

        /// <summary>
        /// Unpack socket data into a MessageHL object based on Message-ID.
        /// </summary>
        /// <param name="byte[]"></param>
        /// <returns>MessageHL object.</returns>
        protected override MessageHL UnpackResponse(Int16 shMessageID, byte[] msgSocket)
        {
            // ID 18000 is always unpacked as a server error. Only 18164 is unpacked as the
            // deactivation answer, and any other ID gives null.
            switch (shMessageID)
            {
                case 18000:
                    {
                        return new Message_BrasatecError(msgSocket);
                    }
                case 18164:
                    {
                        return new Message_DeactivateKey_A(msgSocket);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Processes a MessageHL object.
        /// </summary>
        /// <param name="msgA"></param>
        protected override void ProcessResponse(MessageHL msgA)
        {
            Message_DeactivateKey_A msgDeactivateKey = msgA as Message_DeactivateKey_A;
            // Only the product key sent back by the server is traced. The local keys file is not
            // touched here.
            base.OutputTrace(string.Format("Deactivated key: {0}\r\n", msgDeactivateKey.ProductKey));
        }
    }
}
