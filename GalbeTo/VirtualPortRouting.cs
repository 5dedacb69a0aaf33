/*
 * Two routing targets; ToSerialPort is 0 and therefore the default.
 */
namespace GalbeTo
{
    public enum VirtualPortRouting  { ToSerialPort, ToIpPort };
}
