using System;
using System.Threading;

namespace GalbeTo.BrivelorEvents
{
    /// <summary>
    /// Raises an event's delegate with the given arguments; a null delegate (no handlers) does
    /// nothing. Called as BrivelorEventHelper.FireSyncEvent(handler, args) or
    /// handler.FireSyncEvent(args).
    /// </summary>
    public static class BrivelorEventHelper
    {
        public static void FireSyncEvent(this Delegate handler, params object[] args)
        {
            if (handler != null)
                handler.DynamicInvoke(args);
        }

        /// <summary>
        /// Each handler runs on a thread-pool thread; the call returns at once.
        /// </summary>
        public static void FireAsyncEvent(this Delegate handler, params object[] args)
        {
            if (handler == null)
                return;
            foreach (Delegate d in handler.GetInvocationList())
                ThreadPool.QueueUserWorkItem(state => d.DynamicInvoke(args));
        }
    }
}
