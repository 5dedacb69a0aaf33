namespace PelriRen
{

    public class UniformResourceIdentifier
    {
        #region Constant

        const string header = "http://";

        #endregion

        #region Instance Variable

        string ipAddress = null;
        int portIn ;
        #endregion

        #region Accessor

        public string Header
        {
            get { return header; }
        }

        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public int ListeningPort
        {
            get { return portIn; }
            set { portIn = value; }
        }

        #endregion

        #region Construction
        public UniformResourceIdentifier(string ipAddress, int port)
        {
            this.ipAddress = ipAddress;
            portIn = port;

        }

        #endregion

        #region Object Method

        /// <summary>
        /// Declared without override, so it hides Object.ToString; calls through an object
        /// reference never reach this version.
        /// </summary>
        public string ToString()
        {
            return header + ipAddress + ":" + portIn.ToString() + "/";
            
        }

        #endregion
    }
}
