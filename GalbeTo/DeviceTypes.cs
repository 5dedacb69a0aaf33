/*
 * Device-type flags take one bit each so they combine: devices | systemDevices gives 18.
 */
using System;

namespace GalbeTo
{
    [Flags]
    public enum DeviceTypes
    {
        systemController = 1,
        devices = 2,
        controlLocalDevices = 4,
        zoneLocalDevices = 8,
        systemDevices = 16
    }
}
