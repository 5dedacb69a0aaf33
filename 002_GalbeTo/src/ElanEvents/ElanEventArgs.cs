namespace GalbeTo.ElanEvents {
    /// <summary>
    /// Handlers take the sender plus a typed args object, matching the standard .NET event pattern
    /// so they can back ordinary events.
    /// </summary>
    public delegate void ElanEventHandler(object sender, ElanEventArgs e);
    public delegate void ElanEventTransferHandler(object sender, ElanEventTransferArgs e);
    public delegate void ElanEventDatatTableHandler(object sender, ElanEventDataTableArgs e);
    /// <summary>
    /// This one names its args parameter dda rather than e.
    /// </summary>
    public delegate void RequestDriverDataHandler(object sender, DriverDataArgs dda);
    public delegate void ElanEventShowDialogHandler(object sender, ElanEventShowDialogArgs e);
    public delegate void ToolTipEventHandler(object sender, ToolTipEventArgs e);
}
