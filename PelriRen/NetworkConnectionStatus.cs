using System.Drawing;
using GalbeTo;
namespace PelriRen
{
    /// <summary>
    /// This class provides connection status on a specific device connection (identified by ConnectionID)
    /// </summary>
    public class NetworkConnectionStatus
    {
        /// <summary>
        /// The amount of time you wish to establish a communication baseline with. 
        /// </summary>
        public enum CommunicationHistory
        {
            /// <summary>
            /// There is no Communication History
            /// </summary>
            none = 0,
            /// <summary>
            /// Communication are kept for 1 second at least.
            /// </summary>
            [System.ComponentModel.Description( "Short term" )]
            Short = 1,
            /// <summary>
            /// Communications are kept for 5 seconds.
            /// </summary>
            [System.ComponentModel.Description( "Medium term" )]
            Medium = 5,
            /// <summary>
            /// Communications are kept for 10 seconds.
            /// </summary>
            [System.ComponentModel.Description( "Long term" )]
            Long = 10
        }

        /// <summary>
        /// Values returned by the status helpers below correspond to these names, but those helpers
        /// return strings and colors rather than this enum.
        /// </summary>
        public enum ConnectionStatus
        {
            /// <summary>
            /// No Connection established and we are not looking for one.
            /// </summary>
            none = 0,
            /// <summary>
            /// Connection is tenuous - there has been recent heartbeats in the specified time history.
            /// </summary>
            poor = 1,
            /// <summary>
            /// Connection is consistent - there has been no unexpected gaps in heartbeats within the 
            /// specified time history.
            /// </summary>
            good = 2,
            /// <summary>
            /// Connection is consistent - there has been no unexpected gaps in heartbeats within the 
            /// specified time history.  NOTE, this fact has gained a higher enough confidence that it
            /// is more likely that there is a heartbeat on a second-by-second basis in time history
            /// important to the this system.
            /// </summary>
            excellent = 3,
            /// <summary>
            /// Good communication, but System CRC does not match.
            /// </summary>
            mismatch = 4,
            /// <summary>
            /// Good communication, but device is not is project
            /// </summary>
            notInProject = 5,
            /// <summary>
            /// Unknown status
            /// </summary>
            unknown = 6
        }

        /// <summary>
        /// Resolution of testing
        /// </summary>
        public enum ConnectionTestThoroughness
        {
            /// <summary>
            /// ConnectionStatus is based upon heartbeats.
            /// </summary>
            none = 0,
            /// <summary>
            /// ConnectionStatus is based upon heartbeats.  If no heartbeat recieved after Communication Time
            /// expires, this class will test every 10 Hz while after the ConnectionidThreshold has expired, 
            /// then 100 times per second until new heartbeat is received.  The resultant frequency is as 
            /// follows:
            /// 
            /// After LastHeartBeat:= 
            /// 10 Hz from 100ms to 90%ConnectionStatusTime, and 100Hz from 90%ConnectionStatusTime to 100% Time
            /// </summary>
            light = 10,
            /// <summary>
            /// ConnectionStatus is based upon heartbeats.  If no heartbeat recieved after Communication Time
            /// expires, this class will test every second (1 Hz) until after the ConnectionidThreshold has expired, 
            /// then 10 times per second until new heartbeat is received.  The resultant frequency is as 
            /// follows:
            /// 
            /// After LastHeartBeat:= 
            /// 1 Hz from 100ms to 90%ConnectionStatusTime, and 10Hz from 90%ConnectionStatusTime to 100% Time
            /// </summary>
            medium = 40,
            /// <summary>
            /// ConnectionStatus is based upon heartbeats.  If no heartbeat recieved after Communication Time
            /// expires, this class will test continuously at 100Hz until new heartbeat is received.  The resultant 
            /// frequency is as follows:
            /// 
            /// After LastHeartBeat:= 
            /// 100 Hz from 100ms to 100%ConnectionStatusTime
            /// </summary>
            maximum = 100
        }

        private int number;
        private int percent;
        private ConnectionTestThoroughness thoroughness;
        private CommunicationHistory history;

        /// <summary>
        /// The percentage of communication over the given time span
        /// </summary>
        public int CommunicationPercent { get { return percent; } set { percent = value; } }

        /// <summary>
        /// Takes the unique number representing a connection between the current device and a remote device.
        /// </summary>
        public int ConnectionID { get { return number; } set { number = value; } }
        /// <summary>
        /// Determines the likelyhood of a heartbeat every second based on the resolution at which we check
        /// for timely heartbeats.
        /// </summary>
        public ConnectionTestThoroughness TestThoroughness { get { return thoroughness; } set { thoroughness = value; } }
        /// <summary>
        /// The amount of time over which we would want to check for a device for communication.
        /// </summary>
        public CommunicationHistory History { get { return history; } set { history = value; } }
        private bool projectMatch = false;
        /// <summary>
        /// Specifies whether the device is in the networked ISP project.
        /// </summary>
        public bool ProjectMatch { get { return projectMatch; } set { projectMatch = value; } }
        private bool configurationMatch = false;
        /// <summary>
        /// Specifies whether the device's configuration matches what is in the networked ISP project.
        /// </summary>
        public bool ConfigurationMatch { get { return configurationMatch; } set { configurationMatch = value; } }
        /// <summary>
        /// Returns a StringLib message depending upon whether System CRC matches
        /// </summary>
        /// <returns></returns>
        public string GetCRCStatus()
        {
            string strStatus = StringLib.stringNeedsUpdate;
            if ( ConfigurationMatch == true)
                strStatus = StringLib.stringProgrammed;

            return strStatus;
        }

        /// <summary>
        /// Returns a StringLib message summary of current status of communication.
        /// </summary>
        /// <returns></returns>
        public string GetCurrentStatus()
        {
            // The checks run in order of priority: no traffic first, then not in project, then CRC
            // mismatch. Only a fully matching device is rated by percent.
            string strStatus = StringLib.stringUnknown;

            if (CommunicationPercent == 0)
                strStatus = StringLib.stringNoCommunicatoin;
            else if (projectMatch == false)
                strStatus = StringLib.stringNotInProject;
            else if (configurationMatch == false)
                strStatus = StringLib.stringCRCMismatch;
            else
            {
                if (CommunicationPercent == 100)
                {
                    strStatus = StringLib.stringExcellent;
                }
                else if ( (CommunicationPercent < 100) && (CommunicationPercent > 50) )
                {
                    strStatus = StringLib.stringGood;
                }
                else
                {
                    strStatus = StringLib.stringPoor;
                }
            }

            return strStatus;

        }

        /// <summary>
        /// Returns a suggested color based upon current communication or project/configuration matches.
        /// </summary>
        /// <returns></returns>
        public Color GetCurrentStatusColor()
        {

            Color background = Color.White;

            if (CommunicationPercent == 0)
                background = Color.LightPink;
            else if (projectMatch == false)
                background = Color.LightSalmon;
            else if (configurationMatch == false)
                background = Color.LightBlue;
            else
            {
                // Excellent and good share the same green; only poor differs.
                if (CommunicationPercent == 100)
                {
                    background = Color.LightGreen;
                }
                else if ((CommunicationPercent < 100) && (CommunicationPercent > 50))
                {
                    background = Color.LightGreen;
                }
                else
                {
                    background = Color.LightYellow;
                }
            }

            return background;
        }

        public Color GetCheckSumColor()
        {
            return configurationMatch ? Color.LightGreen : Color.LightPink;
        }
    }
}
