/*
 * Declares six event-handler delegate types, each taking a sender object and one argument object;
 * three take their argument types from the BrivelorEvents namespace.
 */
namespace GalbeTo.ElanEvents {
    public delegate void ElanEventHandler(object sender, BrivelorEvents.BrivelorEventArgs e);
    public delegate void ElanEventTransferHandler(object sender, BrivelorEvents.BrivelorEventTransferArgs e);
    public delegate void ElanEventDatatTableHandler(object sender, ElanEventDataTableArgs e);
    public delegate void RequestDriverDataHandler(object sender, BrivelorEvents.DriverDataArgs dda);
    public delegate void ElanEventShowDialogHandler(object sender, ElanEventShowDialogArgs e);
    public delegate void ToolTipEventHandler(object sender, ToolTipEventArgs e);
}
