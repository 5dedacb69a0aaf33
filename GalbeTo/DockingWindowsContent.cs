/*
 * Flags for dockable panels take one bit each so several combine; none is bit 128, not zero, so a
 * value of zero names no member.
 */
using System;

namespace GalbeTo
{
    [Flags]
    public enum DockingWindowsContent
    {
        debugExplorer = 1,
        projectExplorer = 2,
        propertyExplorer = 4,
        toolboxExplorer = 8,
        commandExplorer = 16,
        assignedCommandsExplorer = 32,
        aliasExplorer = 64,
        none = 128,
        workArea = 256,
        autofillSummaryExplorer = 512
    }

}
