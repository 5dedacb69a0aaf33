/*
 * Stores each VN message passed to Add as a fresh copy in an ArrayList, so later edits to the
 * caller's message fields or buffer list do not change the stored entry.
 */
using System.Collections;

namespace PelriRen
{
    /// <summary>
    /// A collection that stores copies of VN messages.
    /// </summary>
    public class VNMessageCollection : ArrayList
    {
        public int Add(VnMessage vnMessage)
        {
            VnMessage value = new VnMessage();
         
            value.VnTag = vnMessage.VnTag;
            value.VnTag2 = vnMessage.VnTag2;
            value.VnAddress = vnMessage.VnAddress;
            value.VnCommand = vnMessage.VnCommand;
            value.VnData = vnMessage.VnData;
            value.VnType = vnMessage.VnType;

            // A new list is built so clearing the caller's buffer leaves this copy intact; the
            // elements themselves are shared.
            value.DataExchangeBuffer = new ArrayList();
            for(int i=0; i<vnMessage.DataExchangeBuffer.Count; i++)
            {
                value.DataExchangeBuffer.Add(vnMessage.DataExchangeBuffer[i]);
            }
            return base.Add(value);
        }
    }
}
