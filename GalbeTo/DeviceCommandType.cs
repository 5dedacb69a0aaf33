/*
 * Command kinds are numbered 0 to 4, so flat, not none, is the default value.
 */
namespace GalbeTo
{
    public enum DeviceCommandType
    {
        flat,
        special,
        oneWay,
        twoWay,
        none
    }

}
