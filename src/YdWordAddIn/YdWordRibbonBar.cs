/*
 * Runs whole-document translation of a saved .docx from a Word ribbon tab. The user picks a
 * language pair, or lets it be detected by counting characters. The file bytes are uploaded
 * through one shared HttpQueryEngine, and its completion events are routed by a DownloadType tag
 * to handlers that fetch result pages, poll progress, run a payment window and save the exported
 * file. These handlers share fields such as the server key m_strDocKey and the pay flag, so a
 * successful upload must come before any page, payment, generation or export request. Every UI
 * change made from an engine callback goes through Invoke on the progress, pay or pane control.
 */
namespace YdWordAddIn
{
    using Microsoft.Office.Interop.Word;
    using Microsoft.Office.Tools;
    using Microsoft.Office.Tools.Ribbon;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Windows.Forms;
    using System.Windows.Threading;
    using YoudaoQuery;
    using static YoudaoQuery.HttpQueryEngine;

    public partial class YdWordRibbonBar : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Runs when the ribbon loads. It logs the host Word version, hooks the document open, new
        /// and close events, then subscribes the engine events through InitDocTrans. Translation
        /// results arrive only through those subscriptions, so InitDocTrans must have run before
        /// any translate.
        /// </summary>
        void YdWordRibbonBar_Load(object sender, RibbonUIEventArgs e)
        {
            m_curWindowWidth = 0;
            Utility.SendLog("&action=plugin_load&type=" + Globals.YdWordAddIn.Application.Version.ToString());
            BindEvent();
            InitDocTrans();
        }

        /// <summary>
        /// Translate button on ribbon
        /// </summary>
        void TranslateButton_Click(object sender, RibbonControlEventArgs e)
        {
            Utility.SendLog("&action=filetrans_click&type=tab");
            // CreateTranslatePane must run first, because Translate calls m_wordPane.ClearResult
            // and m_wordPane is only assigned when a pane is created.
            CreateTranslatePane();
            Translate();
        }

        /// <summary>
        /// A click on the split button's main part, not on one of its items, resets the choice to
        /// automatic detection by passing LangAutoButton as the sender to the item handler.
        /// </summary>
        void LangSelectButton_Click(object sender, RibbonControlEventArgs e)
        {
            OnSelectLang(LangAutoButton, null);
        }

        /// <summary>
        /// Shared Click handler for all nine language toggles; the cast throws if the sender is not
        /// a RibbonToggleButton. It copies the picked label, with the trailing newline the designer
        /// also uses, onto the split button. It then clears every toggle and rechecks the sender,
        /// so exactly one stays checked, including when the user re-clicks the item that was
        /// already checked. GetTranslateLang reads these Checked flags.
        /// </summary>
        void OnSelectLang(object sender, RibbonControlEventArgs e)
        {
            RibbonToggleButton curButton = (RibbonToggleButton)sender;
            LangSelectButton.Label = curButton.Label + "\n";
            ResetAllLangButton();
            curButton.Checked = true;
        }

        void OnOpenDocument(Microsoft.Office.Interop.Word.Document document)
        {
            // The size handler is attached to the VSTO wrapper of the active document, not of the
            // document argument. The same handler serves both DocumentOpen and NewDocument.
            Globals.Factory.GetVstoObject(Globals.YdWordAddIn.Application.ActiveDocument).
                    WindowSize += OnDocumentWindowSizeChanged;
        }

        void OnBeforeCloseDocument(Microsoft.Office.Interop.Word.Document document,
                                           ref bool Cancel)
        {
            // Panes are titled with their document's name, so this matches the closing document
            // against the most recently created pane. On a match, the pane is removed both from
            // Word's collection and from the local taskPanes list.
            if (document.Name == m_translateResultPane.Title)
            {
                Globals.YdWordAddIn.CustomTaskPanes.Remove(m_translateResultPane);
                taskPanes.Remove(m_translateResultPane);
            }
        }

        void OnDocumentWindowSizeChanged(object sender, Microsoft.Office.Tools.Word.WindowEventArgs e)
        {
            m_curWindowWidth = e.Window.Width;
        }

        void DebugCheckBox_Click(object sender, RibbonControlEventArgs e)
        {
            RibbonCheckBox chkBox = (RibbonCheckBox)sender;
            // The flag is kept locally and also pushed to the engine so its requests follow the
            // checkbox.
            m_bEnableDebug = chkBox.Checked;
            m_QueryEngine.Debug = m_bEnableDebug;
        }

        void ReloadWebFront_Click(object sender, RibbonControlEventArgs e)
        {
            // Re-navigates the existing pane to the local web front. Nothing happens when no
            // resource directory is found. m_wordPane is only set once CreateTranslatePane has
            // run.
            string dir = GetWebResourceDir();
            if (!String.IsNullOrEmpty(dir))
            {
                string url = Path.Combine(dir, StringList.WebResourceLocation);
                m_wordPane.OpenUrl(url);
            }
        }

        void YdEntryButton_Click(object sender, RibbonControlEventArgs e)
        {
            Utility.SendLog("&action=tab_click&type=start");
            // The tab id passed here must match the Name given to YdWordBar in
            // InitializeComponent.
            this.RibbonUI.ActivateTab("YdWordBar");
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [System.Diagnostics.DebuggerNonUserCode()]
        public YdWordRibbonBar()
                : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.YdWordBar = this.Factory.CreateRibbonTab();
            this.LangGroup = this.Factory.CreateRibbonGroup();
            this.LangSelectButton = this.Factory.CreateRibbonSplitButton();
            this.LangAutoButton = this.Factory.CreateRibbonToggleButton();
            this.LangEnToCnButton = this.Factory.CreateRibbonToggleButton();
            this.LangCnToEnButton = this.Factory.CreateRibbonToggleButton();
            this.LangFrToCnButton = this.Factory.CreateRibbonToggleButton();
            this.LangCnToFrButton = this.Factory.CreateRibbonToggleButton();
            this.LangJaToCnButton = this.Factory.CreateRibbonToggleButton();
            this.LangCnToJaButton = this.Factory.CreateRibbonToggleButton();
            this.LangKoToCnButton = this.Factory.CreateRibbonToggleButton();
            this.LangCnToKoButton = this.Factory.CreateRibbonToggleButton();
            this.TransGroup = this.Factory.CreateRibbonGroup();
            this.TranslateButton = this.Factory.CreateRibbonButton();
            this.ReloadWebFront = this.Factory.CreateRibbonButton();
            this.DebugCheckBox = this.Factory.CreateRibbonCheckBox();
            this.YdEntryTab = this.Factory.CreateRibbonTab();
            this.EntryGroup = this.Factory.CreateRibbonGroup();
            this.YdEntryButton = this.Factory.CreateRibbonButton();
            this.YdWordBar.SuspendLayout();
            this.LangGroup.SuspendLayout();
            this.TransGroup.SuspendLayout();
            this.YdEntryTab.SuspendLayout();
            this.EntryGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // YdWordBar
            // 
            this.YdWordBar.Groups.Add(this.LangGroup);
            this.YdWordBar.Groups.Add(this.TransGroup);
            this.YdWordBar.Label = "云帆翻译";
            this.YdWordBar.Name = "YdWordBar";
            // 
            // LangGroup
            // 
            this.LangGroup.Items.Add(this.LangSelectButton);
            this.LangGroup.Label = "确定语种";
            this.LangGroup.Name = "LangGroup";
            // 
            // LangSelectButton
            // 
            this.LangSelectButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.LangSelectButton.Image = global::YdWordAddIn.Properties.Resources.LangSelect;
            this.LangSelectButton.Items.Add(this.LangAutoButton);
            this.LangSelectButton.Items.Add(this.LangEnToCnButton);
            this.LangSelectButton.Items.Add(this.LangCnToEnButton);
            this.LangSelectButton.Items.Add(this.LangFrToCnButton);
            this.LangSelectButton.Items.Add(this.LangCnToFrButton);
            this.LangSelectButton.Items.Add(this.LangJaToCnButton);
            this.LangSelectButton.Items.Add(this.LangCnToJaButton);
            this.LangSelectButton.Items.Add(this.LangKoToCnButton);
            this.LangSelectButton.Items.Add(this.LangCnToKoButton);
            this.LangSelectButton.Label = "自动识别\n";
            this.LangSelectButton.Name = "LangSelectButton";
            this.LangSelectButton.Click += new RibbonControlEventHandler(LangSelectButton_Click);
            // 
            // LangAutoButton
            // 
            this.LangAutoButton.Checked = true;
            this.LangAutoButton.Label = "自动识别";
            this.LangAutoButton.Name = "LangAutoButton";
            this.LangAutoButton.ShowImage = true;
            this.LangAutoButton.Tag = "auto";
            this.LangAutoButton.Click += OnSelectLang;
            // 
            // LangEnToCnButton
            // 
            this.LangEnToCnButton.Label = "英译中";
            this.LangEnToCnButton.Name = "LangEnToCnButton";
            this.LangEnToCnButton.ShowImage = true;
            this.LangEnToCnButton.Tag = "en2cn";
            this.LangEnToCnButton.Click += OnSelectLang;
            // 
            // LangCnToEnButton
            // 
            this.LangCnToEnButton.Label = "中译英";
            this.LangCnToEnButton.Name = "LangCnToEnButton";
            this.LangCnToEnButton.ShowImage = true;
            this.LangCnToEnButton.Tag = "cn2en";
            this.LangCnToEnButton.Click += OnSelectLang;
            // 
            // LangFrToCnButton
            // 
            this.LangFrToCnButton.Label = "法译中";
            this.LangFrToCnButton.Name = "LangFrToCnButton";
            this.LangFrToCnButton.ShowImage = true;
            this.LangFrToCnButton.Tag = "fr2cn";
            this.LangFrToCnButton.Visible = false;
            this.LangFrToCnButton.Click += OnSelectLang;
            // 
            // LangCnToFrButton
            // 
            this.LangCnToFrButton.Label = "中译法";
            this.LangCnToFrButton.Name = "LangCnToFrButton";
            this.LangCnToFrButton.ShowImage = true;
            this.LangCnToFrButton.Tag = "cn2fr";
            this.LangCnToFrButton.Visible = false;
            this.LangCnToFrButton.Click += OnSelectLang;
            // 
            // LangJaToCnButton
            // 
            this.LangJaToCnButton.Label = "日译中";
            this.LangJaToCnButton.Name = "LangJaToCnButton";
            this.LangJaToCnButton.ShowImage = true;
            this.LangJaToCnButton.Tag = "ja2cn";
            this.LangJaToCnButton.Visible = false;
            this.LangJaToCnButton.Click += OnSelectLang;
            // 
            // LangCnToJaButton
            // 
            this.LangCnToJaButton.Label = "中译日";
            this.LangCnToJaButton.Name = "LangCnToJaButton";
            this.LangCnToJaButton.ShowImage = true;
            this.LangCnToJaButton.Tag = "cn2ja";
            this.LangCnToJaButton.Visible = false;
            this.LangCnToJaButton.Click += OnSelectLang;
            // 
            // LangKoToCnButton
            // 
            this.LangKoToCnButton.Label = "韩译中";
            this.LangKoToCnButton.Name = "LangKoToCnButton";
            this.LangKoToCnButton.ShowImage = true;
            this.LangKoToCnButton.Tag = "ko2cn";
            this.LangKoToCnButton.Visible = false;
            this.LangKoToCnButton.Click += OnSelectLang;
            // 
            // LangCnToKoButton
            // 
            this.LangCnToKoButton.Label = "中译韩";
            this.LangCnToKoButton.Name = "LangCnToKoButton";
            this.LangCnToKoButton.ShowImage = true;
            this.LangCnToKoButton.Tag = "cn2ko";
            this.LangCnToKoButton.Visible = false;
            this.LangCnToKoButton.Click += OnSelectLang;
            // 
            // TransGroup
            // 
            this.TransGroup.Items.Add(this.TranslateButton);
            this.TransGroup.Items.Add(this.ReloadWebFront);
            this.TransGroup.Items.Add(this.DebugCheckBox);
            this.TransGroup.Label = "翻译";
            this.TransGroup.Name = "TransGroup";
            // 
            // TranslateButton
            // 
            this.TranslateButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.TranslateButton.Image = global::YdWordAddIn.Properties.Resources.Translate;
            this.TranslateButton.Label = "执行翻译\n";
            this.TranslateButton.Name = "TranslateButton";
            this.TranslateButton.ShowImage = true;
            this.TranslateButton.Click += new RibbonControlEventHandler(this.TranslateButton_Click);
            // 
            // ReloadWebFront
            // 
            this.ReloadWebFront.Image = global::YdWordAddIn.Properties.Resources.reload;
            this.ReloadWebFront.Label = "重新加载";
            this.ReloadWebFront.Name = "ReloadWebFront";
            this.ReloadWebFront.ShowImage = true;
            this.ReloadWebFront.Click += new RibbonControlEventHandler(this.ReloadWebFront_Click);
            // 
            // DebugCheckBox
            // 
            this.DebugCheckBox.Label = "调试";
            this.DebugCheckBox.Name = "DebugCheckBox";
            this.DebugCheckBox.Click += new RibbonControlEventHandler(this.DebugCheckBox_Click);
            // 
            // YdEntryTab
            // 
            this.YdEntryTab.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.YdEntryTab.ControlId.OfficeId = "TabHome";
            this.YdEntryTab.Groups.Add(this.EntryGroup);
            this.YdEntryTab.Label = "TabHome";
            this.YdEntryTab.Name = "YdEntryTab";
            // 
            // EntryGroup
            // 
            this.EntryGroup.Items.Add(this.YdEntryButton);
            this.EntryGroup.Label = "云帆翻译";
            this.EntryGroup.Name = "EntryGroup";
            // 
            // YdEntryButton
            // 
            this.YdEntryButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.YdEntryButton.Image = global::YdWordAddIn.Properties.Resources.Translate;
            this.YdEntryButton.Label = "打开\n云帆翻译";
            this.YdEntryButton.Name = "YdEntryButton";
            this.YdEntryButton.ShowImage = true;
            this.YdEntryButton.Click += new RibbonControlEventHandler(YdEntryButton_Click);
            // 
            // YdWordRibbonBar
            // 
            this.Name = "YdWordRibbonBar";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.YdWordBar);
            this.Tabs.Add(this.YdEntryTab);
            this.Load += new RibbonUIEventHandler(YdWordRibbonBar_Load);
            this.YdWordBar.ResumeLayout(false);
            this.YdWordBar.PerformLayout();
            this.LangGroup.ResumeLayout(false);
            this.LangGroup.PerformLayout();
            this.TransGroup.ResumeLayout(false);
            this.TransGroup.PerformLayout();
            this.YdEntryTab.ResumeLayout(false);
            this.YdEntryTab.PerformLayout();
            this.EntryGroup.ResumeLayout(false);
            this.EntryGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Requests one page of the translated result for the current key. The reply comes back
        /// through OnReadDataComplete tagged eGetPage, with idx as Item2, and ProcessPageData
        /// renders it. OnUploadComplete calls this with 1 after a successful upload.
        /// </summary>
        public void GetPage(int idx)
        {
            m_QueryEngine.GetPageAsync(m_strDocKey, idx);
        }

        /// <summary>
        /// Selects in Word the iTime-th occurrence (1-based) of curText. It searches the full text
        /// first, then the text with '/' removed, then both texts with parentheses removed. A match
        /// index is an offset into Range.Text, so the code converts it to a range position: it
        /// subtracts one per "\r\a" pair found before the match and widens the end by the count of
        /// '/' up to the match end. Example: with matches at 10, 50 and 90, iTime 2 and one "\r\a"
        /// before offset 50, the selection starts at 49. When iTime is below 1 or above the match
        /// count, nothing is selected.
        /// </summary>
        public void doContrast(string curText, int iTime)
        {
            Microsoft.Office.Interop.Word.Document doc = Globals.YdWordAddIn.Application.ActiveDocument;
            string docText = doc.Range().Text;
            string docTextRep = docText.Replace("/", "");
            MatchCollection reg = Regex.Matches(docText, Regex.Escape(curText));
            if (reg.Count == 0)
            {
                reg = Regex.Matches(docTextRep, Regex.Escape(curText));
                if (reg.Count == 0)
                {
                    string curTextRep = curText.Replace("(", "").Replace(")", "");
                    docText = doc.Range().Text.Replace("(", "").Replace(")", "");
                    reg = Regex.Matches(docText, Regex.Escape(curTextRep));
                }
            }
            if (iTime >= 1 && iTime <= reg.Count)
            {
                int index = reg[iTime - 1].Index;
                // When the match sits at offset 0, the range end becomes 1 rather than 0 so that
                // Range gets a non-empty span.
                int slashCount = Regex.Matches(doc.Range(0, index > 0 ? index + curText.Length : 1).Text, "/").Count;
                int cellEndCount = Regex.Matches(doc.Range(0, index > 0 ? index : 1).Text, "\r\a").Count;
                doc.Range(index - cellEndCount, index + curText.Length + slashCount - cellEndCount).Select();
            }
        }

        public void TryToExport()
        {
            // The path is kept so that ProcessQRCode can show the file name in the pay window
            // later.
            m_strCurFilePath = Globals.YdWordAddIn.Application.ActiveDocument.FullName;
            m_pay.SetWaitingStatus();
            GenerateDocument();
            // Called after GenerateDocument has sent its request, so a reply can arrive while the
            // modal pay window is open. Later callbacks close the window by hiding it.
            m_pay.ShowModal();
        }

        /// <summary>
        /// Starts the async download of the exported file to strFileName. OnReadDataProgress drives
        /// the bar for eGetDocument. The modal ShowDialog returns when ProcessDocumentDownload or
        /// the error path in OnReadDataComplete hides the dialog.
        /// </summary>
        public void Export(string strFileName)
        {
            m_QueryEngine.ExportDocumentAsync(m_strDocKey, strFileName);
            m_progress.SetInfo(StringList.DocExporting);
            m_progress.SetProgress(0);
            m_progress.ShowDialog();
        }

        public void CancelTranslation()
        {
            // A cancelled operation makes the completion handlers return early: OnUploadComplete
            // does so silently, and OnReadDataComplete first hides both windows.
            if (m_QueryEngine.IsBusy)
            {
                m_QueryEngine.CancelAsync();
            }
        }

        private void GenerateDocument()
        {
            // The reply is handled by ProcessGenerateDocument, and that is where the progress
            // polling begins.
            m_QueryEngine.GenerateDocumentAsync(m_strDocKey);
        }

        private void GetPayStatus()
        {
            // The reply is handled by ProcessPayStatus, which may call this again to keep polling.
            m_QueryEngine.GetPayStatusAsync(m_strDocKey);
        }

        private void QueryProgress()
        {
            // The reply is handled by ProcessQueryProgress, which calls this again for as long as
            // the server reports a non-negative parse or translate progress.
            m_QueryEngine.QueryProgressAsync(m_strDocKey);
        }

        private void InitDocTrans()
        {
            // One engine instance serves every request, so these four handlers receive all upload
            // and download completions. OnReadDataComplete tells the requests apart by their
            // UserState tag.
            m_QueryEngine.UploadProgressChanged += OnUploadProgress;
            m_QueryEngine.UploadDataCompleted += OnUploadComplete;
            m_QueryEngine.DownloadProgressChanged += OnReadDataProgress;
            m_QueryEngine.DownloadDataCompleted += OnReadDataComplete;
            m_QueryEngine.Headers["MIME-Version"] = "1.0";
        }

        /// <summary>
        /// Maps the checked toggle to server language codes. The defaults already give zh-CHS to
        /// en, which is why the CnToEn branch is empty; the defaults also stay when no toggle is
        /// checked. In auto mode, a detected ko or ja is treated as zh-CHS and a detected fr as en,
        /// so auto only ever yields zh-CHS to en or en to zh-CHS. Example: a document detected as
        /// "fr" becomes en to zh-CHS.
        /// </summary>
        private void GetTranslateLang(out string srcLang, out string dstLang)
        {
            srcLang = "zh-CHS";
            dstLang = "en";
            if (LangAutoButton.Checked)
            {
                srcLang = GetDocumentLang();
                if (srcLang == "zh-CHS" || srcLang == "ko" || srcLang == "ja")
                {
                    srcLang = "zh-CHS";
                }
                else
                {
                    srcLang = "en";
                }
                if (srcLang == "zh-CHS")
                {
                    dstLang = "en";
                }
                else
                {
                    dstLang = "zh-CHS";
                }
            }
            else if (LangCnToEnButton.Checked)
            {
            }
            else if (LangEnToCnButton.Checked)
            {
                srcLang = "en"; dstLang = "zh-CHS";
            }
            else if (LangCnToFrButton.Checked)
            {
                srcLang = "zh-CHS"; dstLang = "fr";
            }
            else if (LangFrToCnButton.Checked)
            {
                srcLang = "fr"; dstLang = "zh-CHS";
            }
            else if (LangJaToCnButton.Checked)
            {
                srcLang = "ja"; dstLang = "zh-CHS";
            }
            else if (LangCnToJaButton.Checked)
            {
                srcLang = "zh-CHS"; dstLang = "ja";
            }
            else if (LangKoToCnButton.Checked)
            {
                srcLang = "ko"; dstLang = "zh-CHS";
            }
            else if (LangCnToKoButton.Checked)
            {
                srcLang = "zh-CHS"; dstLang = "ko";
            }
        }

        private bool IsFrenchChar(char ch)
        {
            // Linear search through the g_frenchChar list.
            return g_frenchChar.IndexOf(ch) >= 0;
        }

        /// <summary>
        /// Guesses the source language by counting characters by class over the whole document
        /// text. Printable ASCII counts as alphabet and en, control characters are ignored,
        /// g_frenchChar letters count as alphabet and fr, kana count as cjk and ja, and the Hangul
        /// ranges count as cjk and ko. An empty document returns zh-CHS at once.
        /// </summary>
        private string GetDocumentLang()
        {
            Microsoft.Office.Interop.Word.Document doc = Globals.YdWordAddIn.Application.ActiveDocument;
            string docText = doc.Range().Text;
            Dictionary<string, int> freqByType = new Dictionary<string, int>{
              {"cjk", 0}, {"alphabet", 0}, {"en", 0}, {"cn", 0}, {"fr", 0}, {"ja", 0}, {"ko", 0}
          };
            // Iterate each character of document, get the frequency of each type of character
            if (docText.Length == 0)
                return "zh-CHS";
            for (int i = 0; i < docText.Length; ++i)
            {
                var ch = docText[i];
                // Spaces, digits and ASCII punctuation also land here, so they add to the alphabet
                // total even in a CJK document.
                if (ch < 128 && ch >= 32)
                {
                    freqByType["alphabet"]++;
                    freqByType["en"]++;
                }
                else if (ch < 32)
                {
                    // Paragraph marks, cell markers and tabs belong to no language
                }
                else if (IsFrenchChar(ch))
                {
                    ++freqByType["alphabet"];
                    ++freqByType["fr"];
                }
                else if ((ch >= 0x3040 && ch <= 0x309f) || (ch >= 0x30A0 && ch <= 0x30ff)) // Hiragana, Katakana
                {
                    ++freqByType["cjk"];
                    ++freqByType["ja"];
                }
                else if (ch >= 0xAC00 && ch <= 0xD7AF // Hangul Syllables
                      || ch >= 0x1100 && ch <= 0x11FF // Hangul Jamo
                      || ch >= 0x3130 && ch <= 0x318F // Hangul Compatibility Jamo
                      || ch >= 0xA960 && ch <= 0xA97F // Hangul Jamo Extended-A
                      || ch >= 0xD7B0 && ch <= 0xD7FF // Hangul Jamo Extended-B
                )
                {
                    ++freqByType["cjk"];
                    ++freqByType["ko"];
                }
                else
                {
                    // Catch-all. Every other non-ASCII character, including Han ideographs, curly
                    // quotes, dashes and Latin letters outside g_frenchChar, counts as Chinese.
                    ++freqByType["cjk"];
                    ++freqByType["cn"];
                }
            }
            // If alphabet frequency > cjk frequency, the text is English or French
            // There is no language whose alphabets and CJK are both majority
            if (freqByType["alphabet"] > freqByType["cjk"])
            {
                // The check above guarantees the alphabet count is non-zero. The text counts as
                // French when French letters exceed 10% of it. Example: 1000 alphabet characters
                // with 120 French letters give 0.12, so "fr"; with 80 they give 0.08, so "en".
                if ((freqByType["fr"] * 1.0f) / freqByType["alphabet"] > 0.1f)
                    return "fr";
                else
                    return "en";
            }

            // If cjk frequency > 0, the text is Chinese, Japanese or Korean
            if (freqByType["cjk"] > 0)
            {
                float ratio = 0.1f;
                // Kana and Hangul shares of all CJK characters are compared against 10%. Example:
                // cjk 500, ja 60 (0.12), ko 10 (0.02) gives "ja". When both exceed 10%, the larger
                // wins and a tie goes to "ko". A share of exactly 0.1 is neither above nor below
                // the threshold, so for instance ja at 0.1 with ko at 0.3 falls through to zh-CHS.
                float jaFreq = 1.0f * freqByType["ja"] / freqByType["cjk"];
                float koFreq = 1.0f * freqByType["ko"] / freqByType["cjk"];
                if (jaFreq > ratio && koFreq < ratio)
                {
                    return "ja";
                }
                else if (jaFreq < ratio && koFreq > ratio)
                {
                    return "ko";
                }
                else if (jaFreq > ratio && koFreq > ratio)
                {
                    if (jaFreq > koFreq)
                        return "ja";
                    else
                        return "ko";
                }
                else
                {
                    return "zh-CHS";
                }
            }
            // Reached only when the text held control characters alone, leaving both the alphabet
            // and cjk counts at zero.
            return "zh-CHS";
        }

        public void Translate()
        {
            // Only one engine operation may run at a time, since every later step shares the same
            // engine and the same result fields.
            if (m_QueryEngine.IsBusy)
            {
                MessageBox.Show(StringList.MbTranslating, StringList.MbTitle,
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Microsoft.Office.Interop.Word.Document doc = Globals.YdWordAddIn.Application.ActiveDocument;
            // The bytes on disk are what gets uploaded, so the file must exist and have no unsaved
            // edits.
            if (!File.Exists(doc.FullName) || !doc.Saved)
            {
                MessageBox.Show(StringList.MbNeedSave, StringList.MbTitle,
                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The comparison is case-insensitive because of ToLower, so ".DOCX" is accepted.
            string ext = Path.GetExtension(doc.FullName).ToLower();
            if (ext != ".docx")
            {
                MessageBox.Show(StringList.MbErrorFormat, StringList.MbTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            m_wordPane.ClearResult();
            // -1 marks "not parsed yet". If ParseUploadResult fails before reading the errorcode,
            // this stays -1 and ReportError shows the unknown-error message. The page count of 1
            // remains when the server omits parsePage.
            m_iUploadErrorCode = -1;
            m_iCharCount = 0;
            m_iParsePageCount = 1;
            DoTranslate();
        }

        private void DoTranslate()
        {
            string srcLang;
            string dstLang;
            GetTranslateLang(out srcLang, out dstLang);
            string strDocPath = Globals.YdWordAddIn.Application.ActiveDocument.FullName;
            TranslateDocument(strDocPath, srcLang, dstLang);
        }

        private void TranslateDocument(string strFilePath, string srcLang, string dstLang)
        {
            // FileShare.ReadWrite lets the file be opened while Word still holds it open.
            FileStream fileStream = new FileStream(strFilePath, System.IO.FileMode.Open,
                                                   System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            byte[] buffer = new byte[fileStream.Length];
            fileStream.Read(buffer, 0, buffer.Length);
            fileStream.Close();
            // The pay flag is cleared for each new upload, so hiding the pane removes it instead
            // of offering an export until payment succeeds again.
            m_bPayed = false;
            m_QueryEngine.UploadDocumentForTranslateAsync(Path.GetFileName(strFilePath),
                                                          buffer, srcLang, dstLang, false);
        }

        /// <summary>
        /// Shows the progress dialog on the first upload progress event. Visible is rechecked
        /// inside each marshalled delegate because the dialog may have been shown between the outer
        /// check and the Invoke.
        /// </summary>
        private void OnUploadProgress(object sender, UploadProgressChangedEventArgs e)
        {
            if (!m_progress.Visible)
            {
                m_progress.Invoke(new MethodInvoker(() =>
                {
                    if (!m_progress.Visible)
                    {
                        m_progress.SetInfo(StringList.Uploading);
                    }
                }));
                m_progress.Invoke(new MethodInvoker(() =>
                {
                    if (!m_progress.Visible)
                    {
                        m_progress.ShowDialog();
                    }
                }));
            }
            // Bytes sent as a whole percent. Example: 512 of 2048 bytes gives 0.25, which becomes
            // 25.
            int percentage = (int)((e.BytesSent * 1.0f / e.TotalBytesToSend) * 100.0f);
            m_progress.Invoke(new MethodInvoker(() =>
            {
                m_progress.SetProgress(percentage);
            }));
        }

        private void OnUploadComplete(object sender, UploadDataCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;
            // A network failure shows a 2000 ms toast and leaves m_iUploadErrorCode at -1.
            if (e.Error != null)
            {
                m_wordPane.Invoke(new MethodInvoker(() =>
                {
                    YdToast.ShowToast(StringList.NetworkErrorMsg, 2000);
                }));
                return;
            }
            byte[] result = Decompress(e.Result);
            if (result.Length == 0)
                return;
            string strResult = Encoding.UTF8.GetString(result);
            // The four shared fields are updated in place. On success, m_strDocKey becomes the key
            // used by every later request.
            ParseUploadResult(strResult, ref m_iUploadErrorCode, ref m_iCharCount, ref m_strDocKey, ref m_iParsePageCount);
            if (m_iUploadErrorCode == 0)
            {
                // The progress dialog is reused for the page fetch: its text and bar are reset
                // here, and ProcessPageData hides it.
                GetPage(1);
                if (m_progress != null)
                {
                    m_progress.Invoke(new MethodInvoker(() =>
                    {
                        m_progress.SetInfo(StringList.GettingResult);
                    }));
                    m_progress.Invoke(new MethodInvoker(() =>
                    {
                        m_progress.SetProgress(0);
                    }));
                }
            }
            else
            {
                ReportError(m_iUploadErrorCode);
            }
            // Only failed uploads hide the dialog here; on success it stays open for the page
            // download.
            if (m_iUploadErrorCode != 0 && m_progress != null)
            {
                m_progress.Invoke(new MethodInvoker(() =>
                {
                    m_progress.Hide();
                }));
            }
        }

        /// <summary>
        /// Update progress bar for page downloading and document downloading
        /// </summary>
        private void OnReadDataProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            // The engine tags each request with a tuple whose Item2 depends on the type: a page
            // number for eGetPage, a file path for eGetDocument and eGetResource. Only page and
            // document downloads move the bar; pay and progress polls do not.
            Tuple<DownloadType, string> state = e.UserState as Tuple<DownloadType, string>;
            if (m_progress != null)
            {
                if (state.Item1 == DownloadType.eGetPage || state.Item1 == DownloadType.eGetDocument)
                {
                    // Example: 300 of 1200 bytes received gives 25.
                    int percentage = (int)((e.BytesReceived * 1.0f / e.TotalBytesToReceive) * 100.0f);
                    m_progress.Invoke(new MethodInvoker(() =>
                    {
                        m_progress.SetProgress(percentage);
                    }));
                }
            }
        }

        private void OnReadDataComplete(object sender, DownloadDataCompletedEventArgs e)
        {
            // A cancel or an error closes both the pay and progress windows. Only an error also
            // shows the network toast.
            if (e.Cancelled || e.Error != null)
            {
                m_pay.Invoke(new MethodInvoker(() =>
                {
                    m_pay.Hide();
                }));
                m_progress.Invoke(new MethodInvoker(() =>
                {
                    m_progress.Hide();
                }));
                if (e.Error != null)
                {
                    m_wordPane.Invoke(new MethodInvoker(() =>
                    {
                        YdToast.ShowToast(StringList.NetworkErrorMsg, 2000);
                    }));
                }
                return;
            }
            byte[] result = e.Result;
            Tuple<DownloadType, string> state = e.UserState as Tuple<DownloadType, string>;
            // Resource downloads are a zip archive written straight to disk, so they skip
            // Decompress. Every other reply is text or the document itself.
            if (state.Item1 != DownloadType.eGetResource)
            {
                result = Decompress(e.Result);
            }
            switch (state.Item1)
            {
                case DownloadType.eGetPage:
                    string strPage = Encoding.UTF8.GetString(result);
                    // For pages, Item2 carries the page number as text.
                    ProcessPageData(strPage, int.Parse(state.Item2));
                    break;
                case DownloadType.eGetDocument:
                    // For exports, Item2 is the target path chosen for the saved file.
                    ProcessDocumentDownload(result, state.Item2);
                    break;
                case DownloadType.ePayStatus:
                    ProcessPayStatus(Encoding.UTF8.GetString(result));
                    break;
                case DownloadType.eGetQRCode:
                    ProcessQRCode(Encoding.UTF8.GetString(result));
                    break;
                case DownloadType.eGenDocument:
                    ProcessGenerateDocument(Encoding.UTF8.GetString(result));
                    break;
                case DownloadType.eQueryProgress:
                    ProcessQueryProgress(Encoding.UTF8.GetString(result));
                    break;
                case DownloadType.eGetResource:
                    ProcessResourceDownload(result, state.Item2);
                    break;
            }
        }

        /// <summary>
        /// Parse server responding for uploading document
        /// </summary>
        private bool ParseUploadResult(
                        string strResult,
                        ref int errCode,
                        ref int charCount,
                        ref string strKey,
                        ref int parsePage)
        {
            // Returns false for empty or unparsable input. A ref value may already be set when a
            // later field fails: errCode is read first, so it can be 0 while charCount or the key
            // were never read. The outputs are only filled when errorcode is 0. parsePage changes
            // only when the server sends it, otherwise the caller's value stays. OnUploadComplete
            // ignores the returned bool and relies on errCode alone.
            if (strResult.Length == 0)
                return false;
            try
            {
                var reader = JObject.Parse(strResult);
                if (null == reader)
                    return false;
                errCode = int.Parse(reader.GetValue("errorcode").ToString());
                if (errCode == 0)
                {
                    charCount = int.Parse(reader.GetValue("charCount").ToString());
                    strKey = reader.GetValue("key").ToString();
                    var page = reader.GetValue("parsePage");
                    if (null != page)
                    {
                        parsePage = int.Parse(page.ToString());
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private void ProcessPageData(string strJson, int pageIdx)
        {
            // JSON with no properties ends here without hiding the progress dialog.
            JObject reader = JObject.Parse(strJson);
            if ((null == reader) || !reader.HasValues)
                return;
            try
            {
                int errCode = int.Parse(reader.GetValue("errorcode").ToString());
                if (errCode == 0)
                {
                    m_wordPane.Invoke(new MethodInvoker(() =>
                    {
                        // The raw page JSON is passed to the pane as is. Making the task pane
                        // visible raises VisibleChanged, which sizes the pane for the current DPI.
                        m_wordPane.SetPage(pageIdx, strJson);
                        m_translateResultPane.Visible = true;
                    }));
                    return;
                }
                ReportError(errCode);
            }
            finally
            {
                // The finally hides the progress dialog on success, on a server error and on an
                // exception alike.
                if (m_progress != null)
                {
                    m_progress.Invoke(new MethodInvoker(() =>
                    {
                        m_progress.Hide();
                    }));
                }
            }
        }

        /// <summary>
        /// Check errorcode returned from server, and report error, else, save docTrans result
        /// </summary>
        private void ProcessDocumentDownload(byte[] docData, string strDocName)
        {
            // A successful download is the binary document, not JSON, so the parse throws and
            // errCode stays 0, which means "save". Only a JSON body with a non-zero errorcode
            // counts as a failure.
            int errCode = 0;
            try
            {
                string strResult = Encoding.UTF8.GetString(docData);
                // Try to parse an error JSON
                var reader = JObject.Parse(strResult);
                errCode = int.Parse(reader.GetValue("errorcode").ToString());
            }
            catch (Exception)
            {
                errCode = 0;
            }
            finally
            {
                if (errCode == 0)
                {
                    // FileMode.Create overwrites any existing file at the chosen path.
                    FileStream fs = new FileStream(strDocName, FileMode.Create, FileAccess.Write);
                    fs.Write(docData, 0, docData.Length);
                    // Notify user docTrans has completed
                    fs.Close();
                    m_progress.Invoke(new MethodInvoker(() =>
                    {
                        m_progress.Hide();
                    }));
                    m_wordPane.Invoke(new MethodInvoker(() =>
                    {
                        m_wordPane.NotifyExportStatus(StringList.ExportSuccess, true);
                    }));
                }
                else
                {
                    ReportError(errCode);
                }
                if (m_progress != null)
                {
                    m_progress.Invoke(new MethodInvoker(() =>
                    {
                        m_progress.Hide();
                    }));
                }
            }
        }

        /// <summary>
        /// Check pay status returned by server, if no failure occurs, query document progress
        /// else obtain a QR code for user to pay
        /// </summary>
        /// <param name="strJson"></param>
        private void ProcessPayStatus(string strJson)
        {
            // Holds the pay window's reader lock for the whole handler so that PayWinClosed cannot
            // change while the next step is decided. A closed window stops the flow here.
            m_pay.Lock.AcquireReaderLock(System.Threading.Timeout.Infinite);
            if (PayWinClosed)
            {
                m_pay.Lock.ReleaseReaderLock();
                return;
            }
            try
            {
                int errCode = 0;
                // Not paid with an error: hide the window and report. Not paid without an error:
                // ask for a QR code if no payment is under way yet, otherwise poll the status
                // again from the pay window's thread. IsPayed leaves errCode at 0 for an empty
                // reply, which takes the QR or poll path.
                if (!IsPayed(strJson, ref errCode))
                {
                    if (errCode != 0)
                    {
                        m_pay.Invoke(new MethodInvoker(() =>
                        {
                            m_pay.Hide();
                        }));
                        ReportError(errCode);
                    }
                    else
                    {
                        if (!m_pay.Paying)
                        {
                            m_QueryEngine.GetPayQRCodeAsync(m_strDocKey, Utility.GetUniqueID());
                        }
                        else
                        {
                            m_pay.Invoke(new MethodInvoker(() =>
                            {
                                GetPayStatus();
                            }));
                        }
                    }
                    return;
                }
                // Setting the pay flag makes hiding the pane ask about exporting instead of
                // removing the pane.
                m_bPayed = true;
                m_pay.Invoke(new MethodInvoker(() =>
                {
                    m_pay.Hide();
                }));
                // Once paid, progress polling resumes, and a finished translation then leads to
                // SelectFileAndExport.
                QueryProgress();
            }
            finally
            {
                m_pay.Lock.ReleaseReaderLock();
            }
        }

        private void ProcessQRCode(string strJson)
        {
            JObject reader = JObject.Parse(strJson);
            if (null == reader)
                return;
            // Unlike the other handlers, this parse is not wrapped in a try.
            int errCode = int.Parse(reader.GetValue("errorcode").ToString());
            if (errCode == 0)
            {
                string qrCode = reader.GetValue("qrcode").ToString();
                string strCost = reader.GetValue("cost").ToString();
                // The window is filled only if it is still open, checked under the same reader
                // lock as in ProcessPayStatus. The last step starts the status polling that
                // ProcessPayStatus keeps going.
                m_pay.Lock.AcquireReaderLock(System.Threading.Timeout.Infinite);
                if (!PayWinClosed)
                {
                    m_pay.Invoke(new MethodInvoker(() =>
                    {
                        m_pay.SetQRImage(qrCode);
                    }));
                    m_pay.Invoke(new MethodInvoker(() =>
                    {
                        // m_strCurFilePath comes from TryToExport.
                        m_pay.SetDocumentName(Path.GetFileName(m_strCurFilePath));
                    }));
                    m_pay.Invoke(new MethodInvoker(() =>
                    {
                        m_pay.SetPrice(strCost);
                    }));
                    m_pay.Invoke(new MethodInvoker(() =>
                    {
                        GetPayStatus();
                    }));
                }
                m_pay.Lock.ReleaseReaderLock();
            }
            else
            {
                m_pay.Invoke(new MethodInvoker(() =>
                {
                    m_pay.Hide();
                }));
                ReportError(errCode);
            }
        }

        private void ProcessGenerateDocument(string strJson)
        {
            try
            {
                // Codes 0 and 305 move on to progress polling; every other code except 807 hides
                // the pay window and reports the error.
                int errCode = int.Parse(JObject.Parse(strJson).GetValue("errorcode").ToString());
                if (errCode == 0 || errCode == 305)
                {
                    // Generating or has completed, query progress
                    QueryProgress();
                }
                else if (errCode == 807)
                {
                    // Server is still generating the document
                }
                else
                {
                    m_pay.Invoke(new MethodInvoker(() =>
                    {
                        m_pay.Hide();
                    }));
                    ReportError(errCode);
                }
            }
            catch (Exception)
            {
                // An unparsable reply closes the pay window and shows no message.
                m_pay.Invoke(new MethodInvoker(() =>
                {
                    m_pay.Hide();
                }));
            }
        }

        private void ProcessQueryProgress(string strJson)
        {
            try
            {
                // A successful reply is checked for its pay, parse and translate keys in that
                // order, and only the first one present is acted on. A negative parse or translate
                // value stops polling without any message.
                var reader = JObject.Parse(strJson);
                int errCode = int.Parse(reader.GetValue("errorcode").ToString());
                if (errCode == 0)
                {
                    JToken val;
                    if (reader.TryGetValue("pay", out val) && null != val)
                    {
                        // Get pay status
                        GetPayStatus();
                    }
                    else if (reader.TryGetValue("parse", out val) && null != val)
                    {
                        // Get parse status
                        int progress = int.Parse(val.ToString());
                        if (progress >= 0)
                            QueryProgress();
                    }
                    else if (reader.TryGetValue("translate", out val) && null != val)
                    {
                        // Get translate status
                        int progress = int.Parse(val.ToString());
                        // At 100 the pane asks the user for a target file and exports. Lower
                        // non-negative values update the bar and poll again.
                        if (progress == 100)
                        {
                            if (m_pay.Visible)
                            {
                                m_pay.Invoke(new MethodInvoker(() =>
                                {
                                    m_pay.Hide();
                                }));
                            }
                            m_wordPane.Invoke(new MethodInvoker(() =>
                            {
                                m_wordPane.SelectFileAndExport();
                            }));
                        }
                        else if (progress >= 0)
                        {
                            m_progress.Invoke(new MethodInvoker(() =>
                            {
                                m_progress.SetProgress(progress);
                            }));
                            QueryProgress();
                        }
                    }
                    return;
                }
                // A non-zero errorcode closes both windows before the message. The catch below
                // does the same, then reports -1, which maps to the unknown-error message.
                m_pay.Invoke(new MethodInvoker(() =>
                {
                    m_pay.Hide();
                }));
                m_progress.Invoke(new MethodInvoker(() =>
                {
                    m_progress.Hide();
                }));
                ReportError(errCode);
            }
            catch
            {
                m_pay.Invoke(new MethodInvoker(() =>
                {
                    m_pay.Hide();
                }));
                m_progress.Invoke(new MethodInvoker(() =>
                {
                    m_progress.Hide();
                }));
                ReportError(-1);
            }
        }

        /// <summary>
        /// Save the downloaded archive, unzip it into its own directory, then open the web front
        /// </summary>
        private void ProcessResourceDownload(byte[] data, string strPath)
        {
            // Everything in the directory that holds strPath is deleted first, because
            // ExtractToDirectory throws when a target file already exists. The archive is written
            // into that fresh directory and extracted next to itself.
            string strDir = Path.GetDirectoryName(strPath);
            if (Directory.Exists(strDir))
                Directory.Delete(strDir, true);
            Directory.CreateDirectory(strDir);
            FileStream fs = new FileStream(strPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            fs.Write(data, 0, data.Length);
            fs.Close();
            System.IO.Compression.ZipFile.ExtractToDirectory(strPath, strDir);
            string strIdxUrl = Path.Combine(strDir, StringList.WebResourceLocation);
            if (File.Exists(strIdxUrl))
            {
                m_wordPane.Invoke(new MethodInvoker(() =>
                {
                    // CreateTranslatePane disabled the button when it started this download, so
                    // only the first arrival opens the index and re-enables the button.
                    if (!TranslateButton.Enabled)
                    {
                        m_wordPane.OpenUrl(strIdxUrl);
                        TranslateButton.Enabled = true;
                    }
                }));
            }
        }

        private byte[] Decompress(byte[] data)
        {
            return data;
        }

        /// <summary>
        /// Check errorcode and docstatus
        /// </summary>
        private bool IsPayed(string strJson, ref int errCode)
        {
            // Counts as paid only when errorcode is 0 and docstatus equals 805. For empty input,
            // errCode keeps the caller's value.
            if (strJson.Length == 0)
                return false;
            var reader = JObject.Parse(strJson);
            if (null == reader)
                return false;
            errCode = int.Parse(reader.GetValue("errorcode").ToString());
            if (errCode != 0)
                return false;
            int docStatus = int.Parse(reader.GetValue("docstatus").ToString());
            return docStatus == 805;
        }

        /// <summary>
        /// Show error message for user
        /// </summary>
        private void ReportError(int iError)
        {
            // Maps server codes to user messages; any code not listed, including -1, gets the
            // unknown-error text. The toast lasts 2000 ms and is marshalled through m_wordPane, so
            // a pane must already exist.
            string strMsg = "";
            if (iError == 100 || iError == 101 || iError == 105 || iError == 900)
            {
                strMsg = StringList.DocParseFailed;
            }
            else if (iError == 111)
            {
                strMsg = StringList.DocEmpty;
            }
            else if (iError == 301 || iError == 202 || iError == 206 || iError == 208)
            {
                strMsg = StringList.DocTransFailed;
            }
            else if (iError == 201)
            {
                strMsg = StringList.DocTransIllegalSrcLang;
            }
            else if (iError == 209)
            {
                strMsg = StringList.DocTransMaxFreePage;
            }
            else if (iError == 205)
            {
                strMsg = StringList.DocTransInvalidPageIdx;
            }
            else if (iError == 107)
            {
                strMsg = StringList.DocExpDeleted;
            }
            else if (iError == 501)
            {
                strMsg = StringList.DocExpNotPay;
            }
            else if (iError == 808)
            {
                strMsg = StringList.MbTranslating;
            }
            else if (iError == 403)
            {
                strMsg = StringList.DocTransExpired;
            }
            else
            {
                strMsg = StringList.DocUnknownError;
            }
            m_wordPane.Invoke(new MethodInvoker(() =>
            {
                YdToast.ShowToast(strMsg, 2000);
            }));
        }

        /// <summary>
        /// Read under m_pay.Lock by ProcessPayStatus and ProcessQRCode to stop their work once the
        /// pay window is closed.
        /// </summary>
        public bool PayWinClosed
        {
            get { return m_bPayWinClosed; }
            set { m_bPayWinClosed = value; }
        }

        public float GetDpiScale()
        {
            // 96 DPI is the 1.0 baseline. Example: 144 DPI gives 1.5, which makes the pane 1200
            // pixels wide in TranslateResultPane_VisibleChanged.
            using (Graphics currentGraphics = Graphics.FromHwnd(m_wordPane.Handle))
            {
                return currentGraphics.DpiX / 96.0f;
            }
        }

        /// <summary>
        /// 获取网址资源存放目录，获取失败返回空字符串
        /// </summary>
        public string GetWebResourceDir()
        {
            // Looks for StringList.WebResourceLocation in three places, in order: the assembly's
            // own folder, the ClickOnce data directory, and a versioned folder under
            // LocalApplicationData. It returns the first folder that has the file, else "".
            // CodeBase is a URI, so the path is URL-decoded, turning "%20" back into spaces.
            Uri uri = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            string path = Path.GetDirectoryName(HttpUtility.UrlDecode(uri.AbsolutePath));
            if (File.Exists(Path.Combine(path, StringList.WebResourceLocation)))
                return path;
            try
            {
                // CurrentDeployment throws when the add-in is not network-deployed; the catch
                // turns that case into an empty path.
                path = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.DataDirectory;
            }
            catch (Exception)
            {
                path = "";
            }
            if (File.Exists(Path.Combine(path, StringList.WebResourceLocation)))
                return path;
            string strVersion = "";
            try
            {
                strVersion = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }
            catch (Exception)
            {
                strVersion = "";
            }
            path = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // With an empty version, Path.Combine returns the fixed subfolder itself, so the last
            // check looks in the unversioned folder.
            path = Path.Combine(path, "Galsadex", "OfficeAddIns", strVersion);
            if (File.Exists(Path.Combine(path, StringList.WebResourceLocation)))
                return path;
            return "";
        }

        private void ResetAllLangButton()
        {
            // A chained assignment clears all nine toggles, including the hidden ones.
            LangAutoButton.Checked =
            LangCnToEnButton.Checked =
            LangEnToCnButton.Checked =
            LangCnToFrButton.Checked =
            LangFrToCnButton.Checked =
            LangJaToCnButton.Checked =
            LangCnToJaButton.Checked =
            LangKoToCnButton.Checked =
            LangCnToKoButton.Checked =
                false;
        }

        private void CreateTranslatePane()
        {
            // There is one pane per document, found by a title equal to the document's name. When
            // a pane already exists nothing changes, and m_wordPane and m_translateResultPane keep
            // referring to the most recently created pane.
            int transPaneIndex = taskPanes.FindIndex(c => c.Title.Equals(
                              Globals.YdWordAddIn.Application.ActiveDocument.Name));

            if (transPaneIndex < 0)
            {
                m_wordPane = new YdWordPane();
                m_translateResultPane = Globals.YdWordAddIn.CustomTaskPanes.Add(
                                                        m_wordPane,
                                                        Globals.YdWordAddIn.Application.ActiveDocument.Name,
                                                        Globals.YdWordAddIn.Application.ActiveWindow);
                // The pane stays hidden until ProcessPageData receives the first page.
                m_translateResultPane.Visible = false;
                // This must be hooked before anything shows the pane, since VisibleChanged also
                // handles sizing and removal.
                m_translateResultPane.VisibleChanged += new EventHandler(TranslateResultPane_VisibleChanged);
                m_wordPane.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                string strDir = GetWebResourceDir();
                if (!String.IsNullOrEmpty(strDir))
                {
                    string url = Path.Combine(strDir, StringList.WebResourceLocation);
                    m_wordPane.OpenUrl(url);
                }
                else
                {
                    string strWebVersion = "";
                    try
                    {
                        strWebVersion = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                    }
                    catch (Exception)
                    {
                        strWebVersion = "";
                    }
                    // With no local web front, translating is blocked until
                    // ProcessResourceDownload has unpacked the downloaded files and opened the
                    // index.
                    TranslateButton.Enabled = false;
                    m_QueryEngine.UpdateWebFrontAsync(strWebVersion);
                }
                m_pay.LoadString(StringList.pay);
                taskPanes.Add(m_translateResultPane);
            }
        }

        /// <summary>
        /// When the pane is shown, its width (800 scaled by DPI) and the pane's DPI layout are
        /// queued with BeginInvoke so they run after this handler returns. When it is hidden after
        /// payment, YdMessageBox decides: OK shows the pane again and starts the export, Abort only
        /// shows it again, and any other result leaves it hidden. When it is hidden without
        /// payment, a pane belonging to the active document is removed, so the next translate
        /// builds a fresh one.
        /// </summary>
        private void TranslateResultPane_VisibleChanged(object sender, EventArgs e)
        {
            CustomTaskPane curPane = sender as CustomTaskPane;
            if (null == curPane)
                return;
            if (curPane.Visible == true)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    {
                        curPane.Width = (int)(GetDpiScale() * 800.0f);
                        m_wordPane.SetupUiForDpi();
                    }));
            }
            else if (m_bPayed)
            {
                YdMessageBox msgBox = new YdMessageBox();
                msgBox.ShowDialog();
                if (msgBox.DialogResult == DialogResult.OK)
                {
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    {
                        curPane.Visible = true;
                        m_wordPane.Invoke(new MethodInvoker(() =>
                        {
                            m_wordPane.SelectFileAndExport();
                        }));
                    }));
                }
                else if (msgBox.DialogResult == DialogResult.Abort)
                {
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                    {
                        curPane.Visible = true;
                    }));
                }
            }
            else if (curPane.Title == Globals.YdWordAddIn.Application.ActiveDocument.Name)
            {
                Globals.YdWordAddIn.CustomTaskPanes.Remove(curPane);
                taskPanes.Remove(curPane);
            }
        }

        private int PaneWidthFromWindowWidth(int wSize)
        {
            if (wSize <= 0)
                return 800;
            else
                return wSize;
        }
    }
}

namespace YdWordAddIn
{
    using Microsoft.Office.Tools;
    using Microsoft.Office.Tools.Ribbon;
    using System.Collections.Generic;
    using YoudaoQuery;

    partial class YdWordRibbonBar
    {
        #region Variables
        private RibbonTab YdWordBar;
        private RibbonGroup LangGroup;
        private RibbonButton TranslateButton;
        private RibbonSplitButton LangSelectButton;
        private RibbonToggleButton LangAutoButton;
        private RibbonToggleButton LangEnToCnButton;
        private RibbonToggleButton LangCnToEnButton;
        private RibbonToggleButton LangFrToCnButton;
        private RibbonToggleButton LangCnToFrButton;
        private RibbonToggleButton LangJaToCnButton;
        private RibbonToggleButton LangCnToJaButton;
        private RibbonToggleButton LangKoToCnButton;
        private RibbonToggleButton LangCnToKoButton;
        private RibbonGroup TransGroup;
        private RibbonTab YdEntryTab;
        private RibbonGroup EntryGroup;
        private RibbonButton YdEntryButton;
        private RibbonButton ReloadWebFront;
        private RibbonCheckBox DebugCheckBox;

        /// <summary>
        /// The only engine; its IsBusy flag enforces one upload or download at a time.
        /// </summary>
        private HttpQueryEngine m_QueryEngine = new HttpQueryEngine();
        /// <summary>
        /// Created up front so that callbacks can Invoke on them before any pane exists.
        /// </summary>
        private YdPay m_pay = new YdPay();
        private YdProgress m_progress = new YdProgress();
        /// <summary>
        /// Null until CreateTranslatePane runs; ReportError and many callbacks Invoke through it.
        /// </summary>
        private YdWordPane m_wordPane;
        private CustomTaskPane m_translateResultPane;
        /// <summary>
        /// Holds panes whose Title is their document's name; CreateTranslatePane searches this list
        /// and the close and hide handlers remove from it.
        /// </summary>
        private List<CustomTaskPane> taskPanes = new List<CustomTaskPane>();
        /// <summary>
        /// Set from the upload reply and sent with every page, pay, generate, progress and export
        /// request.
        /// </summary>
        private string m_strDocKey;
        private string m_strCurFilePath;
        private int m_iUploadErrorCode;
        private int m_iCharCount;
        private int m_iParsePageCount;
        /// <summary>
        /// True only after ProcessPayStatus confirms payment; TranslateDocument clears it for each
        /// upload.
        /// </summary>
        private bool m_bPayed;
        private bool m_bPayWinClosed;
        private bool m_bEnableDebug;
        private int m_curWindowWidth;
        // Letters that French has beyond ASCII; GetDocumentLang counts them as French.
        private string g_frenchChar = "àâæçéèêëîïôœùûüÿÀÂÆÇÉÈÊËÎÏÔŒÙÛÜŸ";
        #endregion

        private void BindEvent()
        {
            // NewDocument shares the open handler, so new documents also get the window-size hook.
            Globals.YdWordAddIn.Application.DocumentOpen += OnOpenDocument;
            Globals.YdWordAddIn.Application.NewDocument += OnOpenDocument;
            Globals.YdWordAddIn.Application.DocumentBeforeClose += OnBeforeCloseDocument;
        }
    }
}
