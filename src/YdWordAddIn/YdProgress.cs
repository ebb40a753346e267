using System;

namespace YdWordAddIn
{
    /// <summary>
    /// Shows the upload, result and export progress, with a button that cancels the request.
    /// </summary>
    public partial class YdProgress : YdDialog
    {
        public YdProgress()
        {
            InitializeComponent();
            // The ribbon calls Invoke on this dialog before it is first shown, so the native
            // window is created now, in the constructor.
            IntPtr createdHandle = Handle;
        }

        public void SetInfo(string strInfo)
        {
            InfoLabel.Text = strInfo;
        }

        /// <summary>
        /// Takes any percentage the ribbon computes: an upload of unknown size gives a negative
        /// one. The bar shows it clamped to 0..100.
        /// </summary>
        public void SetProgress(int percentage)
        {
            ProgressBar.Value = Math.Max(ProgressBar.Minimum, Math.Min(ProgressBar.Maximum, percentage));
        }

        private void ProgressCancelButton_Click(object sender, EventArgs e)
        {
            Globals.Ribbons.YdWordRibbonBar.CancelTranslation();
            Hide();
        }

        private void ProgressCancelButton_MouseEnter(object sender, EventArgs e)
        {
            ProgressCancelButton.Image = global::YdWordAddIn.Properties.Resources.ProgressCancelHover;
        }

        private void ProgressCancelButton_MouseLeave(object sender, EventArgs e)
        {
            ProgressCancelButton.Image = global::YdWordAddIn.Properties.Resources.ProgressCancel;
        }
    }
}
