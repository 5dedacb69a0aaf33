using System.Diagnostics;

namespace GalbeTo
{
    /// <summary>
    /// Writes log lines (a text, an Exception, an Alert) through System.Diagnostics.Trace, so
    /// whichever listener is attached, such as BrivelorTraceListener, receives them.
    /// </summary>
    public static class Logger
    {
        public static void Log(object message)
        {
            Trace.WriteLine(message);
        }
    }
}
