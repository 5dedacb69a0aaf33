/*
 * Helpers for finding and checking dotted IPv4 addresses.
 */
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions; 


namespace HLUtilities
{
    public static class UtilitiesTCP
    {
        /// <summary>
        /// Gets a valid IP from a URL
        /// </summary>
        /// <param name="sURL">Web URL</param>
        /// <returns>IP address or null</returns>
        public static IPAddress GetAddressFromURL(string sURL)
        {
            IPAddress ipRet = null;
            // GetHostEntry throws when the name cannot be resolved. Otherwise the first address
            // that passes IsValidIP is returned, so IPv6 addresses are skipped and the result is
            // null if none qualifies.
            IPAddress[] aryAddresses = Dns.GetHostEntry(sURL).AddressList;
            foreach (IPAddress addr in aryAddresses)
            {
                if (IsValidIP(addr.ToString()))
                {
                    ipRet = addr;
                    break;
                }
            }
            return ipRet;
        }
        public static bool IsValidIP(string sAddress)
        {
            bool bValid = false;
            if ((sAddress != null) && (sAddress.Length > 0))
            {
                string sPattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
                Regex reg = new Regex(sPattern);
                bValid = reg.IsMatch(sAddress, 0);
            }
            return bValid;
        }
        
    }
}
