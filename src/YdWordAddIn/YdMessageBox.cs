using System;
using System.Windows.Forms;

namespace YdWordAddIn
{
    /// <summary>
    /// Asks, before the pane of a paid translation closes, whether to export it: the export
    /// button gives DialogResult.OK, the back button Abort, and closing the box Cancel.
    /// </summary>
    public partial class YdMessageBox : Form
    {
        public YdMessageBox()
        {
            InitializeComponent();
        }

        private void MbButton_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = global::YdWordAddIn.Properties.Resources.MbBtnActive;
        }

        private void MbButton_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = global::YdWordAddIn.Properties.Resources.MbBtn;
        }
    }
}
