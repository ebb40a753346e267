using System;
using System.Drawing;
using System.IO;
using System.Threading;

namespace YdWordAddIn
{
    /// <summary>
    /// The pay window: the service's QR code, the document's name and its price. The ribbon reads
    /// PayWinClosed under Lock's reader lock; closing the window sets it under the writer lock.
    /// </summary>
    public partial class YdPay : YdDialog
    {
        public YdPay()
        {
            InitializeComponent();
            // The ribbon calls Invoke on this window before it is first shown.
            IntPtr createdHandle = Handle;
        }

        public ReaderWriterLock Lock { get; } = new ReaderWriterLock();

        /// <summary>
        /// True once a QR code is shown, until the window waits again.
        /// </summary>
        public bool Paying { get; private set; }

        public void LoadString(string strPrompt)
        {
            PromptLabel.Text = strPrompt;
        }

        public void SetWaitingStatus()
        {
            Paying = false;
            QRImage.Image = global::YdWordAddIn.Properties.Resources.doctran_loading;
        }

        public void ShowModal()
        {
            ShowDialog();
        }

        /// <summary>
        /// The service sends the QR code as a base64 PNG.
        /// </summary>
        public void SetQRImage(string strQRCode)
        {
            QRImage.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(strQRCode)));
            Paying = true;
        }

        public void SetDocumentName(string strName)
        {
            DocNameLabel.Text = strName;
        }

        public void SetPrice(string strCost)
        {
            PriceLabel.Text = "¥" + strCost;
        }

        private void PayCloseButton_Click(object sender, EventArgs e)
        {
            Lock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                Globals.Ribbons.YdWordRibbonBar.PayWinClosed = true;
            }
            finally
            {
                Lock.ReleaseWriterLock();
            }
            Hide();
        }
    }
}
