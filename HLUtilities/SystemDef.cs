/*
 * Describes one system by MAC, name, IP, port, relay state and version, and decides when two
 * descriptions mean the same system. The main constructor requires a name. When the IP or port is
 * missing, it tries to take both from a name written as an IPv4 host with an optional port.
 * Equality prefers the MAC and falls back to IP and port, which is why hashing is constant.
 * CompareByName gives a sort order by name with nulls last.
 */
using System;

namespace HLUtilities
{
    public class SystemDef
    {
        #region Properties

        public string MAC
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        public string IP
        {
            get;
            set;
        }
        public int Port
        {
            get;
            set;
        }
        public bool RelayOn
        {
            get;
            set;
        }
        public string Version
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        public SystemDef(string sMAC, string sName, string sDescription, string sIP, int iPort, bool bRelayOn, string sVersion)
        {
            // A null name throws NullReferenceException here rather than this message.
            if (sName.Length < 1)
            {
                throw new Exception("System name cannot be empty");
            }
            MAC = sMAC;
            Name = sName;
            Description = sDescription;
            IP = sIP;
            Port = iPort;
            RelayOn = bRelayOn;
            // Runs when IP is empty or Port is zero or negative, and ParseName may leave both
            // unchanged; a null IP throws NullReferenceException here.
            if ((IP.Length <= 0) || (Port <= 0))
            {
                ParseName();
            }
            Version = sVersion;
        }


        /// <summary>
        /// Copies every property without the name check or name parsing.
        /// </summary>
        public SystemDef(SystemDef system)
        {
            MAC = system.MAC;
            Name = system.Name;
            Description = system.Description;
            IP = system.IP;
            Port = system.Port;
            RelayOn = system.RelayOn;
            Version = system.Version;
        }
        #endregion

        #region Methods


        public override string ToString()
        {
            return string.Format("{0} ({1}:{2})", Name, IP, Port);
        }

        public static bool operator ==(SystemDef s1, SystemDef s2)
        {
            if (Object.ReferenceEquals(s1, s2))
            {
                return true;
            }
            if ((((Object)s1) == null) || (((Object)s2) == null))
            {
                return false;
            }
            // When both MACs are set they alone decide, so equal MACs with different IPs are
            // equal. If either MAC is empty, IP and port decide. Name, description, relay state
            // and version never count.
            if ((s1.MAC.Length > 0) && (s2.MAC.Length > 0))
            {
                return (s1.MAC == s2.MAC);
            }
            if ((s1.IP == s2.IP) && (s1.Port == s2.Port))
            {
                return true;
            }
            return false;
        }
        public static bool operator !=(SystemDef s1, SystemDef s2)
        {
            return !(s1 == s2);
        }
        public override bool Equals(Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }
            if (Convert.IsDBNull(obj))
            {
                return false;
            }
            // A non-SystemDef argument gives null here, which is not equal.
            return ((obj as SystemDef) == this);
        }

        public override int GetHashCode()
        {
            // Equality holds on the MAC alone, or on IP and port alone when a MAC is empty, so no
            // field is the same in every pair of equal systems: all systems hash alike.
            return 0;
        }

        public static int CompareByName(SystemDef s1, SystemDef s2)
        {
            // The overloaded == handles null here; nulls sort after any system, and two systems
            // compare by name with string.CompareTo.
            if ((s1 == null) && (s2 == null))
            {
                return 0;
            }
            if ((s1 == null) && (s2 != null))
            {
                return 1;
            }
            if ((s1 != null) && (s2 == null))
            {
                return -1;
            }
            return (s1.Name.CompareTo(s2.Name));
        }
        #endregion

        #region Private methods
        private void ParseName()
        {
            try
            {
                string[] sHostAndPort = Name.Split(':');
                if ((sHostAndPort.Length == 1) || (sHostAndPort.Length == 2))
                {
                    string[] sOctets = sHostAndPort[0].Split('.');
                    if (sOctets.Length == 4)
                    {
                        IP = sHostAndPort[0];
                        if (sHostAndPort.Length == 2)
                        {
                            // A port outside 0 to 65535 or non-numeric text throws here and clears
                            // both IP and Port.
                            Port = ushort.Parse(sHostAndPort[1]);
                        }
                        else
                        {
                            Port = 80;
                        }
                    }
                }
            }
            catch
            {
                IP = "";
                Port = 0;
            }
        }
        #endregion
    }
}
