using System;

namespace GalbeTo.ElanEvents
{
    /// <summary>
    /// Payloads named only by ElanEventShowDialogHandler and ToolTipEventHandler.
    /// </summary>
    public class ElanEventShowDialogArgs : EventArgs
    {
    }

    public class ToolTipEventArgs : EventArgs
    {
    }
}
