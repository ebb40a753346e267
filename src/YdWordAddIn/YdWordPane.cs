/*
 * Hosts a web page of translation results inside a Word task pane and links it with the ribbon
 * bar. Outward calls go through CallJsFunc, which invokes named script functions in the loaded
 * page with string arguments and does nothing until a document is loaded. Inward, page script
 * reaches the public methods here because the control is COM-visible and set as the browser's
 * ObjectForScripting. Those methods, the buttons and DPI scaling all hand work to the ribbon bar
 * reached through Globals.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Windows.Forms;


namespace YdWordAddIn
{
    [ComVisible(true)]
    public partial class YdWordPane : UserControl
    {
        public YdWordPane()
        {
            InitializeComponent();
            if (TranslateResultWnd != null)
            {
                // Page script can then call public methods such as GetPage and
                // SelectFileAndExport, which needs the class to stay ComVisible. Suppressing
                // script errors keeps error dialogs from the page out of view.
                TranslateResultWnd.ObjectForScripting = this;
                TranslateResultWnd.ScriptErrorsSuppressed = true;
            }

            // Reading Handle forces the window handle to be created now, ahead of later calls that
            // use it, such as Graphics.FromHwnd in SetupUiForDpi.
            IntPtr createdHandle = Handle;
        }

        public void OpenUrl(string strUrl)
        {
            if (TranslateResultWnd != null)
            {
                TranslateResultWnd.Navigate(strUrl);
            }
        }

        public void ClearResult()
        {
            CallJsFunc("ClearResult", null);
        }

        public void SetMargin(int mLeft, int mTop, int mRight, int mBottom)
        {
            // Margins reach the page as CSS point strings, so SetMargin(72, 72, 90, 90) sends
            // "72pt", "72pt", "90pt" and "90pt".
            CallJsFunc("SetMargin", new String[] {
                mLeft.ToString() + "pt",
                mTop.ToString() + "pt",
                mRight.ToString() + "pt",
                mBottom.ToString() + "pt"
            });
        }

        public void AddResultParagraph(string jsonText)
        {
            CallJsFunc("AddParagraph", new string[] { jsonText });
        }

        // Script function
        public void SetupUiForDpi()
        {
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // The scale is DPI relative to 96. At 144 DPI it is 1.5, so the 24 px icons become
                // 36 px; adding 0.5 makes the int cast round rather than truncate.
                float scale = g.DpiX / 96.0f;
                Size iconSize = new Size((int)(24 * scale + 0.5f), (int)(24 * scale + 0.5f));

                ExportDocButton.Image = Utility.ResizeImage(global::YdWordAddIn.Properties.Resources.DocExport, iconSize);
                RetranslateButton.Image = Utility.ResizeImage(global::YdWordAddIn.Properties.Resources.Retranslate, iconSize);
            }
        }


        public void GetPage(string idx)
        {
            // Script passes the page index as a string, and int.Parse throws on text that is not
            // an integer.
            Globals.Ribbons.YdWordRibbonBar.GetPage(int.Parse(idx));
        }

        public void doContrast(string currentText, string iTime)
        {
            // iTime also arrives from script as text and is parsed before the ribbon bar is
            // called.
            Globals.Ribbons.YdWordRibbonBar.doContrast(currentText, int.Parse(iTime));
        }

        public void SetPage(int idx, string strPage)
        {
            float dpiScale = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
            // The DPI scale goes to the script as text alongside the index and the page content.
            CallJsFunc("SetPage", new String[] { idx.ToString(), strPage, dpiScale.ToString() });
        }

        public void SelectFileAndExport()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // The dialog opens in the active document's folder, taken from its full path.
                string activeDocPath = Globals.YdWordAddIn.Application.ActiveDocument.FullName;
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(activeDocPath);
                saveFileDialog.Filter = "word文档|*.docx";
                saveFileDialog.FileName = GetDefaultSaveName();
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FilterIndex = 1;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Export runs only when the user confirms; cancelling the dialog does nothing.
                    Globals.Ribbons.YdWordRibbonBar.Export(saveFileDialog.FileName);
                }
            }
        }

        public void NotifyExportStatus(string strMsg, bool bSuc)
        {
            // Shows strMsg as a toast for 2000 ms, whatever the value of bSuc.
            YdToast.ShowToast(strMsg, 2000);
        }

        private string GetDefaultSaveName()
        {
            string srcFileName = Path.GetFileNameWithoutExtension(Globals.YdWordAddIn.Application.ActiveDocument.FullName);
            // For C:\a\report.docx this returns report, then StringList.ExportTail, then .docx.
            return srcFileName + StringList.ExportTail + ".docx";
        }

        private void ExportDocButton_Click(object sender, EventArgs e)
        {
            Utility.SendLog("&action=filetrans_save");
            // PayWinClosed is cleared before TryToExport, so the ribbon bar begins each export
            // attempt with it false.
            Globals.Ribbons.YdWordRibbonBar.PayWinClosed = false;
            Globals.Ribbons.YdWordRibbonBar.TryToExport();
        }

        // private method
        private void CallJsFunc(string strFunc, string[] args)
        {
            // Both checks stop calls made before a page has loaded from reaching InvokeScript.
            if (TranslateResultWnd != null
                && TranslateResultWnd.Document != null)
            {
                TranslateResultWnd.Document.InvokeScript(strFunc, args);
            }

        }

        private void TranslateResultWnd_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            float scale = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
            // Each time a page finishes loading, its body gets a CSS zoom equal to the DPI scale;
            // a scale of 1.25 gives zoom:1.25.
            TranslateResultWnd.Document.Body.Style = string.Format("zoom:{0}", scale);
        }

        private void RetranslateButton_Click(object sender, EventArgs e)
        {
            // Logs the click first, then asks the ribbon bar to translate again.
            Utility.SendLog("&action=filetrans_click&type=renew");
            Globals.Ribbons.YdWordRibbonBar.Translate();
        }
    }
}
