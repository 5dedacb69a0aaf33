/*
 * Exposes the device-type values an implementor permits, as an untyped Array.
 */
using System;

namespace GalbeTo
{
    public interface IAllowableEnumerations
    {
        Array GetAvailableDeviceTypes();
    }
}
