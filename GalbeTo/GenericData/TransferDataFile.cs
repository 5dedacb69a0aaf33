using System.Collections.Generic;

namespace GalbeTo.GenericData
{
    /// <summary>
    /// The bytes of a file to transfer, as Convert.IntelHexFileToByteArray fills them.
    /// </summary>
    public class TransferDataFile
    {
        public List<byte> data = new List<byte>();
    }
}
