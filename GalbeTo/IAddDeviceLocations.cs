/*
 * Lets an object fill a caller-supplied list with locations for a device type.
 */
using System.Collections.Generic;

namespace GalbeTo
{
    public interface IAddDeviceLocations : IBrivelorObject
    {
        void GetAddDevLocations(List<IBrivelorObject> deviceAddTypesL, System.Type deviceType);
    }

}
