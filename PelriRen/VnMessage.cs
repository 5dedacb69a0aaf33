using System.Collections;

namespace PelriRen
{
    /// <summary>
    /// VnMessage objects contain all information that defines a virtual network(VN) message.
    /// </summary>
    public class VnMessage
    {
        /// <summary>
        /// The VnTag is used for identification. For use by users of BrivelorComm.
        /// </summary>
         public object VnTag;

        /// <summary>
        /// The VnTag2 is used for indentification. For use by users of BrivelorComm.
        /// </summary>
        public int VnTag2;

        /// <summary>
        /// This represents the type of message. There are six different types:
        /// 0, 1, 2, 3 : Handshake Messages
        /// 4          : Transfer Request Messages
        /// 5          : Transfer Result Messages
        /// </summary>
        public byte VnType;

#region Message Packet Structure

        /// <summary>
        /// This stores the address of the VN message.
        /// </summary>
        public byte VnAddress;

        /// <summary>
        /// This stores the command of the VN message.
        /// </summary>
        public byte VnCommand;

        /// <summary>
        /// This stores the data of the VN message.
        /// </summary>
        public byte VnData;

        /// <summary>
        /// This stores the data exchange buffer of the VN message.
        /// </summary>
        public ArrayList DataExchangeBuffer;

        /// <summary>
        /// When a connection is currently in progress, the packet length counter is messed around with because
        /// the end of a regular VN message is used as a flag. When the connection is complete, the packet length
        /// counter needs to be restored to its original values. This stores the original limit value.
        /// </summary>
        public int TransferDataLimit = 0;

        /// <summary>
        /// When a connection is currently in progress, the packet length counter is messed around with because
        /// the end of a regular VN message is used as a flag. When the connection is complete, the packet length
        /// counter needs to be restored to its original values. This stores the original counter value.
        /// </summary>
        public int TransferDataCurrent = 0;

#endregion

        /// <summary>
        /// This is the default constructor for a VN message.
        /// </summary>
        public VnMessage()
        {
            // Buffer must exist before Clear, which empties it.
            this.DataExchangeBuffer = new ArrayList();
            this.Clear();
        }

        /// <summary>
        /// This clears all of the data of the VN message.
        /// </summary>
        public void Clear()
        {
            // Resets every field, including the transfer counters and tags, so a reused message
            // carries nothing over from its last use.
            this.VnType       = 0;
            this.VnAddress    = 0;
            this.VnCommand    = 0;
            this.VnData       = 0;
            this.VnTag        = null;
            this.VnTag2       = 0;
            this.TransferDataCurrent = 0;
            this.TransferDataLimit   = 0;
            // Empties the existing ArrayList in place, so any other holder of the same buffer
            // reference sees it emptied as well.
            this.DataExchangeBuffer.Clear();
        }
    }
}
