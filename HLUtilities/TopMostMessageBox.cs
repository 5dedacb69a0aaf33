/*
 * Shows a standard message box whose owner is a 1x1 form marked TopMost. The shorter overloads
 * default the title to empty, the buttons to OK and the icon to none.
 */
using System.Windows.Forms;
using System.Drawing;

namespace HLUtilities
{
  public static class TopMostMessageBox
  {
    #region Methods

    public static DialogResult Show(string message)
    {
      return Show(message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);
    }

    public static DialogResult Show(string message, string title)
    {
      return Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.None);
    }

    public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
    {
      return Show(message, title, buttons, MessageBoxIcon.None);
    }

    public static DialogResult Show(string message, string title,
        MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      Form topmostForm = new Form();
      topmostForm.Size = new Size(1, 1);
      topmostForm.StartPosition = FormStartPosition.Manual;

      // move the underlying form off screen
      Rectangle rect = SystemInformation.VirtualScreen;
      topmostForm.Location = new Point(rect.Bottom + 10, rect.Right + 10);

      topmostForm.Show();
      topmostForm.Focus();
      topmostForm.BringToFront();
      // The owner is shown and made topmost before MessageBox.Show, which blocks until the user
      // answers. The owner is disposed only after that.
      topmostForm.TopMost = true;

      DialogResult DR = MessageBox.Show(topmostForm, message, title, buttons, icon);

      topmostForm.Dispose();

      return DR;
    }

    #endregion
  }
}
