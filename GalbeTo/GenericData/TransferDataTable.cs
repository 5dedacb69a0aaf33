using System.Data;

namespace GalbeTo.GenericData
{
    /// <summary>
    /// The table of devices found on the network.
    /// </summary>
    public class TransferDataTable : DataTable
    {
    }
}
