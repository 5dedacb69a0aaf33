/*
 * Holds the mode, connection type and port name for a session; each can be read or written through
 * its property, and the constructors set some or all of them.
 */
using System;

namespace Work {
    public class Session
    {
        private ModeType mode = ModeType.Automatic;
        private ConnectionDeviceType connection = ConnectionDeviceType.Direct;
        /// <summary>
        /// Port starts as an empty string, not null.
        /// </summary>
        private string port = String.Empty;

        public ModeType Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public ConnectionDeviceType Connection
        {
            get { return connection; }
            set { connection = value; }
        }
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        public Session()
        {
        }

        /// <summary>
        /// Port keeps its empty default here, while Mode and Connection replace the Automatic and
        /// Direct defaults.
        /// </summary>
        public Session(ModeType modeType, ConnectionDeviceType connectionType)
        {
            Mode = modeType;
            Connection = connectionType;
        }

        public Session(ModeType modeType, ConnectionDeviceType connectionType, string portName)
        {
            Mode = modeType;
            Connection = connectionType;
            Port = portName;
        }
    }
}
