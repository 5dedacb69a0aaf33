/*
 * Driver kinds are numbered from 0, so eOneWay rather than eNoDriver is the default value.
 */
namespace GalbeTo
{
    public enum DriverType
    {
        eOneWay,
        eTwoWay,
        eNormal,
        eNoDriver,
        eSpecialComponent,
        eMergeSource
    }
}
