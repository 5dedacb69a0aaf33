using System.Windows.Forms;

namespace GalbeTo
{
    /// <summary>
    /// Summary description for IDialogProvider.
    /// </summary>
    public interface IDialogProvider
    {
        /// <summary>
        /// objectArgs carries dialog-specific data, and its shape depends on dialogType.
        /// </summary>
        System.Windows.Forms.Form GetDialog(BrivelorDialogType dialogType, System.Windows.Forms.Form parentForm, object objectArgs);
    }
}
