/*
 * Resolves host names to IPv4 addresses and checks dotted IPv4 text; GetAddressFromURL keeps the
 * first DNS result that IsValidIP accepts, or returns null.
 */
using System.Net;
using System.Net.Sockets;

namespace KEY_MANAGER
{
    public static class UtilitiesTCP
    {
        public static IPAddress GetAddressFromURL(string sURL)
        {
            IPAddress addr = null;
            IPAddress[] addrList = Dns.GetHostEntry(sURL).AddressList;
            foreach (IPAddress address in addrList)
            {
                if (UtilitiesTCP.IsValidIP(address.ToString()))
                {
                    addr = address;
                    break;
                }
            }
            return (addr);
        }

        public static bool IsValidIP(string sAddress)
        {
            bool bRet = false;

            if (sAddress != null && sAddress.Length > 0)
            {
                string pattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
                bRet = reg.IsMatch(sAddress);
            }

            return (bRet);
        }
    }
}
