using System;

namespace GalbeTo.Imaging {
    /// <summary>
    /// Delegate for Screen image to update to memory
    /// </summary>
    public delegate void UpdateScreenDelegate(ref int x, ref int y);
}
