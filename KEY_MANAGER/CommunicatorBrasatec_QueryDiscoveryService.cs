using System;
using System.Windows.Forms;
using HLUtilities;

namespace KEY_MANAGER
{
    /// <summary>
    /// Implements IPC with Discovery Service.
    /// </summary>
    public class CommunicatorBrasatec_QueryDiscoveryService : HLUtilities.CommunicatorBrasatec
    {
        /// <summary>
        /// This login name is sent with every gateway-data query made by this class.
        /// </summary>
        private const string SERVICE_LOGIN = "TelneLor Service";       // Name of Service login for Discovery Service

        private SystemDef systemSearch;         // Search system
        /// <summary>
        /// This stays null until a response arrives with RecordFound set. A not-found response
        /// leaves any earlier value as it was.
        /// </summary>
        private SystemDef systemDiscovered;     // Discovered system

        /// <summary>
        /// Getter for SystemDiscovered.
        /// </summary>
        public SystemDef SystemDiscovered
        {
            get
            {
                return systemDiscovered;
            }
        }

        /// <summary>
        /// Maps domain name to IP, and returns GatewayData.
        /// </summary>
        /// <returns>Message object to send.</returns>
        protected override MessageHL GenerateRequest()
        {
            base.OutputTrace(string.Format("Querying Discovery Service for system data: {0}", systemSearch.Name));
            // The service is queried by system name, not by MAC.
            return new Message_GetGatewayData_Q(0, systemSearch.Name, SERVICE_LOGIN);
        }

        /// <summary>
        /// Unpack socket data into a MessageHL object based on Message-ID.
        /// </summary>
        /// <param name="byte[]"></param>
        /// <returns>MessageHL object.</returns>
        protected override MessageHL UnpackResponse(Int16 shMessageID, byte[] msgSocket)
        {
            switch (shMessageID)
            {
                case 18000:
                    {
                        return new Message_BrasatecError(msgSocket);
                    }
                // ID 18004 is the gateway-data answer, and 18000 is a server error. Any other ID
                // gives null.
                case 18004:
                    {
                        return new Message_GetGatewayData_A(msgSocket);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Processes a MessageHL object.
        /// </summary>
        /// <param name="msgA"></param>
        protected override void ProcessResponse(MessageHL msgA)
        {
            Message_GetGatewayData_A msgGatewayDataAck = msgA as Message_GetGatewayData_A;
            if (msgGatewayDataAck.RecordFound)
            {
                // MAC, name, description and version are kept from the search system. Only
                // address, port and relay mode come from the service.
                systemDiscovered = new SystemDef(systemSearch.MAC, systemSearch.Name, systemSearch.Description,
                                                     msgGatewayDataAck.AddressExternal, msgGatewayDataAck.PortExternal,
                                                     msgGatewayDataAck.RelayOn, systemSearch.Version);

                base.OutputTrace(string.Format("Server responded with data for system: {0}", systemDiscovered.Name));
                base.OutputTrace(string.Format("    IP:        {0}", systemDiscovered.IP));
                base.OutputTrace(string.Format("    Port:      {0}", systemDiscovered.Port));
                base.OutputTrace(string.Format("    RelayMode: {0}\r\n", systemDiscovered.RelayOn ? "ON" : "OFF"));
            }
            else
            {
                // Not-found is reported through sLastError rather than thrown.
                sLastError = string.Format("Unknown system: {0}\r\n", systemSearch.Name);
            }
        }
    }
}
