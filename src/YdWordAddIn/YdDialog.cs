using System;
using System.Windows.Forms;

namespace YdWordAddIn
{
    /// <summary>
    /// A dialog that the ribbon shows modally, ends by hiding it, and calls Invoke on between
    /// two showings, as it does the progress dialog and the pay window.
    /// </summary>
    public class YdDialog : Form
    {
        /// <summary>
        /// Shows the dialog modally. Its native window is created again afterwards, since
        /// ShowDialog may destroy it and Invoke needs it.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            DialogResult result = base.ShowDialog();
            IntPtr createdHandle = Handle;
            return result;
        }

        /// <summary>
        /// Hiding the dialog ends ShowDialog; a dialog result also ends it as a close does, which
        /// enables again the windows that it disabled.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!Visible && Modal)
                DialogResult = DialogResult.Cancel;
            base.OnVisibleChanged(e);
        }
    }
}
