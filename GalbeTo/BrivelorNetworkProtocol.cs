/*
 * EthernetResponse uses explicit codes 200 and 400; protocols count up from None = 0 to VNet2 = 5.
 */
namespace GalbeTo
{
    public enum EthernetResponse
    {
        Ok = 200,
        TimeIsOut = 400
    }

    public enum BrivelorNetworkProtocol
    {
        None = 0,
        TCP,
        UDP,
        VNet0,
        VNet1,
        VNet2
    }

}
