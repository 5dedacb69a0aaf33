/*
 * Read-only source capabilities: a default audio input level string with its list of choices,
 * whether source and local-zone IR ports can be routed, local-zone routing entries, and IR port
 * counts.
 */
using System.Collections;

namespace GalbeTo
{
    /// <summary>
    /// Summary description for ISourceSettings.
    /// </summary>
    public interface ISourceSettings
    {
        string SourceAudioInputLevelDefault
        {
            get;
        }
        ArrayList SourceAudioInputLevelList
        {
            get;
        }
        bool CanRouteSourceIRPorts
        {
            get;
        }
        bool CanRouteLocalZoneSourceIRPorts
        {
            get;
        }
        ArrayList LocalZoneSourceRouting
        {
            get;
        }
        int NumberOfIRPorts
        {
            get;
        }
        int NumberOfAllOutIRPorts
        {
            get;
        }
    }
}
