/*
 * Event data that pairs a paint flag with a drag-and-drop event; the flag starts false and the
 * drag data starts null.
 */
namespace GalbeTo.BrivelorEvents
{
    public class PaintExceptonArgs : System.EventArgs 
    {
        private bool paint;
        private System.Windows.Forms.DragEventArgs dragEventArgs;

        public bool Paint { get { return paint; } set { paint = value; } }
        public System.Windows.Forms.DragEventArgs DragEventArgs { get { return dragEventArgs; } set { dragEventArgs = value; } }
    }
} // end of PaintExceptonArgs class
