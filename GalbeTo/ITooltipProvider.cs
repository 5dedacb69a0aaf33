/*
 * Shows a titled tool tip with an icon at an offset from a control, optionally for a given
 * duration or after a queued delay, and hides it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalbeTo
{
    public interface ITooltipProvider
    {
        void ShowToolTipForControl(Control control, Point offset, string title, string text, ToolTipIcon icon);
        void ShowToolTipForControl(Control control, Point offset, string title, string text, ToolTipIcon icon, int duration);
        void QueueDelayedToolTipForControl(Control control, Point offset, string title, string text, ToolTipIcon icon, int delay);
        void HideToolTip();
    }

}
