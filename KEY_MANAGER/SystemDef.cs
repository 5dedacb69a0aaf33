using System;
using System.Data;

namespace KEY_MANAGER
{
    public class SystemDef
    {
        public String MAC { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String IP { get; set; }
        public short Port { get; set; }
        public Boolean RelayOn { get; set; }

        public SystemDef(String sMAC, String sName, String sDescription, String sIP, short shPort, Boolean bRelayOn)
        {
            if (sName.Length < 1)
                throw new Exception("System name cannot be empty");

            MAC = sMAC;
            Name = sName;
            Description = sDescription;
            IP = sIP;
            Port = shPort;
            RelayOn = bRelayOn;

            // If IP or Port is not specified, try to set them from the name
            if (IP.Length <= 0 || Port <= 0)
                ParseName();
        }

        /// <summary>
        /// Copies the fields as they are, without the empty-name check or name parsing.
        /// </summary>
        public SystemDef(SystemDef system)
        {
            MAC = system.MAC;
            Name = system.Name;
            Description = system.Description;
            IP = system.IP;
            Port = system.Port;
            RelayOn = system.RelayOn;
        }

        public override String ToString()
        {
            return String.Format("{0} ({1}:{2})", Name, IP, Port);
        }

        public static Boolean operator ==(SystemDef s1, SystemDef s2)
        {
            if (System.Object.ReferenceEquals(s1, s2))
                return true;

            if (((Object)s1 == null) || ((Object)s2 == null))
                return false;

            // When MAC addresses are included they're the only valide comparison / equality check
            if (s1.MAC.Length > 0 && s2.MAC.Length > 0)
                return s1.MAC == s2.MAC;

            // Reached only when at least one side has an empty MAC.
            if (s1.IP == s2.IP && s1.Port == s2.Port)
                return true;

            return false; 
        }

        public static Boolean operator !=(SystemDef s1, SystemDef s2)
        { return !(s1 == s2); }

        public override Boolean Equals(object obj)
        {
            if (obj == null)
                return false;

            if (Convert.IsDBNull(obj))
                return false;

            // Another type gives null here, which is not equal.
            return (obj as SystemDef) == this;
        }

        public override int GetHashCode()
        {
            // Equality holds on the MAC alone, or on IP and port alone when a MAC is empty, so no
            // field is the same in every pair of equal systems: all systems hash alike.
            return 0;
        }

        /// <summary>
        /// Nulls sort after all systems. Non-null systems are ordered by String.CompareTo on Name.
        /// </summary>
        public static int CompareByName(SystemDef s1, SystemDef s2)
        {
            if (s1 == null && s2 == null)
                return 0;// equal
            // 1 to move nulls to the end of the array.
            if (s1 == null && s2 != null)
                return 1; // first arg is greater
            if (s1 != null && s2 == null)
                return -1; // otherwise, second arg is greater.
            else
                return s1.Name.CompareTo(s2.Name); // default comparison if they are not null
        }

        private void ParseName()
        {
            try
            {
                String[] sTokensColon = Name.Split(':');

                // Name is in the form of <IP Address>:<port> with the optional :<port> if value port is not 80
                if (sTokensColon.Length == 1 || sTokensColon.Length == 2)
                {
                    String[] sTokensIPAddress = sTokensColon[0].Split('.');

                    // Only the number of parts is checked here, not that each part is numeric.
                    if (sTokensIPAddress.Length == 4)
                    {
                        IP = sTokensColon[0];

                        // If there is a valid port specified
                        if (sTokensColon.Length == 2)
                            Port = Int16.Parse(sTokensColon[1]);
                        else
                            Port = 80;
                    }
                }
            }
            catch
            {
                // A port that is not numeric or is above 32767 makes Int16.Parse throw, so both
                // values are cleared.
                IP = ""; Port = 0;
            }
        }
    }
}
