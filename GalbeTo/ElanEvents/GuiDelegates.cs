using System;
using System.ComponentModel;

namespace GalbeTo.ElanEvents {
    /// <summary>
    /// Delegate for progress bars.
    /// </summary>
    public delegate void ElanProgressEventHandler(object sender, ProgressChangedEventArgs e);
    /// <summary>
    /// Delegate for void Gui Updater methods.
    /// </summary>
    public delegate void GuiUpdater();
    /// <summary>
    /// Delegate for Gui Updater methods with return int.
    /// </summary>
    public delegate int GuiUpdaterWithIntReturn();
}
