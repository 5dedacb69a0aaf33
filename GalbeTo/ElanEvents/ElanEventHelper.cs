using System;

namespace GalbeTo.ElanEvents
{
    /// <summary>
    /// The name ElanEvents callers use for BrivelorEvents.BrivelorEventHelper.
    /// </summary>
    public static class ElanEventHelper
    {
        public static void FireSyncEvent(Delegate handler, params object[] args)
        {
            BrivelorEvents.BrivelorEventHelper.FireSyncEvent(handler, args);
        }
    }
}
