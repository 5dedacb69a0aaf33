using System;

namespace KEY_MANAGER
{
    /// <summary>
    /// Resolves the login server address and port once, at construction, from Brasatec.dat or
    /// else from the default host.
    /// </summary>
    public class ServerDataRetriever
    {
        private bool bValid;

        private string sURL;

        private string sAddress;

        private Int16 shPort;

        public bool Valid { get { return (bValid); } }

        public string URL { get { return (sURL); } }

        public string IP { get { return (sAddress); } }

        public Int16 Port { get { return (shPort); } }

        public ServerDataRetriever()
        {
            // A missing file or an invalid address or port falls back to the default host, which
            // needs a DNS lookup here.
            if (!ReadBrasatecDataFromFile())
            {
                sURL = "authhost.example";
                sAddress = UtilitiesTCP.GetAddressFromURL(sURL).ToString();
                shPort = 500;
            }
            // Valid is set true on both paths, so it does not report whether the fallback lookup
            // found an address.
            bValid = true;
        }

        /// <summary>
        /// Expects one "address:port" line of single-byte characters; at most 1023 bytes are read.
        /// </summary>
        private bool ReadBrasatecDataFromFile()
        {
            bool bRet;
            if (System.IO.File.Exists("Brasatec.dat"))
            {
                Byte[] bytes = new Byte[1024];
                int iLength;
                using (System.IO.FileStream fsIn = System.IO.File.OpenRead("Brasatec.dat"))
                {
                    iLength = fsIn.Read(bytes, 0, 1023);
                    fsIn.Close();
                }
                char[] str = new char[iLength];
                for (int i = 0; i < iLength; i++)
                {
                    // Each byte maps straight to a char, so only ASCII content keeps its meaning.
                    str[i] = (char)bytes[i];
                }
                string sLine = new string(str);
                // A text with no ':', a port that is not a number or one above 32767 counts as
                // invalid, like a bad address.
                string[] sStrings = sLine.Split(':');
                sAddress = sStrings[0];
                // The port must be positive as an Int16, so 1 to 32767.
                bRet = sStrings.Length > 1 && Int16.TryParse(sStrings[1], out shPort) && UtilitiesTCP.IsValidIP(sAddress) && shPort > 0;
            }
            else
            {
                bRet = false;
            }
            return (bRet);
        }
    }
}
