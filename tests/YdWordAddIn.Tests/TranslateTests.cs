/*
 * Exercises translation through the ribbon and the result pane against the shared test service,
 * reading the service's request log to see what the add-in sent. The Translate helper counts
 * page-1 requests before clicking and waits for a new one, so it still works when earlier tests
 * have already fetched page 1. The tests cover the languages sent with the upload and refusals of
 * unsaved, non-docx, empty and unparsable documents. They also cover retranslating from the pane,
 * the pane's page and source-selection calls, and cancelling a running upload.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using WordHost;
using YoudaoQuery;
using Xunit;

namespace YdWordAddIn.Tests
{
    public class TranslateTests
    {
        private readonly WordSession m_session = WordSession.Instance;

        private static YdProgress Progress
        {
            get { return WordSession.Field<YdProgress>(WordSession.Ribbon, "m_progress"); }
        }

        /// <summary>
        /// The whole service log as text; each read takes a fresh snapshot.
        /// </summary>
        private string Output
        {
            get { return m_session.ServiceOutput.ToString(); }
        }

        private static YdWordPane Pane(DocumentWindow window)
        {
            return (YdWordPane)window.Controls.Find("YdWordPane", true).Single();
        }

        /// <summary>
        /// Translates the window's document and waits until page 1 is in its pane and the
        /// progress dialog has ended.
        /// </summary>
        private void Translate(DocumentWindow window)
        {
            // Counting &idx=1 before the click makes the wait below react only to this
            // translation. For example, with three page-1 requests already logged, it waits for a
            // fourth.
            int pages = Regex.Matches(Output, "&idx=1").Count;
            m_session.Click(window, "TranslateButton");
            m_session.WaitFor(() => Regex.Matches(Output, "&idx=1").Count > pages
                                    && WordSession.Field<CustomTaskPane>(WordSession.Ribbon, "m_translateResultPane").Visible
                                    && !Progress.Visible && window.Enabled, "page 1 in the pane");
        }

        [Fact]
        public void TranslateButtonUploadsShowsProgressAndPageOneInThePane()
        {
            DocumentWindow window = m_session.Open(m_session.MakeDocx("zh.docx", "今天天气很好。", "我们去公园散步。", "公园里有很多花。"));
            bool progressShown = false;
            // The progress dialog can appear and close between two polls, so its VisibleChanged
            // event records whether it was ever shown.
            m_session.Ui(() => Progress.VisibleChanged += (s, e) => progressShown |= Progress.Visible);
            Translate(window);
            Assert.True(progressShown);
            // With no language chosen, Chinese text is uploaded from zh-CHS to en, and the click
            // is logged with type=tab.
            Assert.Contains("POST /upload?name=zh.docx&from=zh-CHS&to=en", Output);
            Assert.Contains("action=filetrans_click&type=tab", Output);
        }

        [Fact]
        public void TranslationDirectionFollowsTheChoiceOrTheDocumentText()
        {
            DocumentWindow chosen = m_session.Open(m_session.MakeDocx("chosen.docx", "今天天气很好。"));
            m_session.Click(chosen, "LangEnToCnButton");
            Translate(chosen);
            // Clicking the split body sets the choice back to automatic, so the English document
            // below is judged by its own text.
            m_session.Click(chosen, "LangSelectButton");
            Assert.Contains("POST /upload?name=chosen.docx&from=en&to=zh-CHS", Output);

            DocumentWindow english = m_session.Open(m_session.MakeDocx("english.docx", "The weather is fine today."));
            Translate(english);
            Assert.Contains("POST /upload?name=english.docx&from=en&to=zh-CHS", Output);
        }

        [Fact]
        public void DocumentsThatCannotBeTranslatedAreReported()
        {
            // A new unsaved document has no file to upload, so translation stops at the need-save
            // message.
            DocumentWindow unsaved = m_session.Ui(() => m_session.Word.CreateDocument());
            m_session.Click(unsaved, "TranslateButton");
            Assert.Equal(StringList.MbNeedSave, m_session.MessageBoxText());

            string doc = Path.Combine(m_session.Dir, "old.doc");
            // A .doc file gets the format error before any upload; the last assertion checks that
            // upload?name=old.doc never appears.
            File.WriteAllText(doc, "not a docx");
            m_session.Click(m_session.Open(doc), "TranslateButton");
            Assert.Equal(StringList.MbErrorFormat, m_session.MessageBoxText());

            // Paragraphs that are empty or hold only a space count as an empty document.
            m_session.Click(m_session.Open(m_session.MakeDocx("empty.docx", "", " ")), "TranslateButton");
            m_session.WaitForToast(StringList.DocEmpty);

            string broken = Path.Combine(m_session.Dir, "broken.docx");
            // Unlike old.doc, this file has a .docx name, so it passes the format check and fails
            // only when it is parsed.
            File.WriteAllText(broken, "not a zip");
            m_session.Click(m_session.Open(broken), "TranslateButton");
            m_session.WaitForToast(StringList.DocParseFailed);
            Assert.DoesNotContain("upload?name=old.doc", Output);
        }

        [Fact]
        public void RetranslateButtonInThePaneTranslatesAgain()
        {
            DocumentWindow window = m_session.Open(m_session.MakeDocx("again.docx", "今天天气很好。"));
            Translate(window);
            int pages = Regex.Matches(Output, "&idx=1").Count;
            m_session.Post(() => ((Button)window.Controls.Find("RetranslateButton", true).Single()).PerformClick());
            m_session.WaitFor(() => Regex.Matches(Output, "&idx=1").Count > pages && !Progress.Visible && window.Enabled, "page 1 again");
            // Two uploads of again.docx: one from Translate and one from the pane's retranslate
            // button, which is logged with type=renew.
            Assert.Equal(2, Regex.Matches(Output, "POST /upload\\?name=again.docx").Count);
            Assert.Contains("action=filetrans_click&type=renew", Output);
        }

        [Fact]
        public void PageScriptCallsFetchPagesAndSelectTheSourceText()
        {
            // Eight numbered paragraphs come first so the document has a page 2. 苹果很好吃。 appears
            // twice, and 版本1x0。 comes before 版本1.0。, so a search that treated the dot as a
            // wildcard would stop on the wrong paragraph.
            string[] paragraphs = Enumerable.Range(1, 8).Select(i => "第" + i + "段。").Concat(new[] { "苹果很好吃。", "我喜欢香蕉。", "苹果很好吃。", "版本1x0。", "版本1.0。" }).ToArray();
            DocumentWindow window = m_session.Open(m_session.MakeDocx("long.docx", paragraphs));
            Translate(window);

            // GetPage takes the page index as a string. The wait also needs the query engine idle,
            // so that page 2's answer has arrived.
            m_session.Ui(() => Pane(window).GetPage("2"));
            m_session.WaitFor(() => Regex.IsMatch(Output, "GET /page\\?key=\\w+&idx=2")
                                    && !WordSession.Field<HttpQueryEngine>(WordSession.Ribbon, "m_QueryEngine").IsBusy, "page 2");
            // Page 9 lies past the document's pages and gives the invalid-index toast.
            m_session.Ui(() => Pane(window).GetPage("9"));
            m_session.WaitForToast(StringList.DocTransInvalidPageIdx);

            // doContrast selects the n-th occurrence of the source text, counted from 1. The
            // second 苹果很好吃。 is also its last, hence LastIndexOf.
            m_session.Ui(() => Pane(window).doContrast("苹果很好吃。", "2"));
            string text = m_session.Ui(() => window.DocumentText.Text);
            Assert.Equal(text.LastIndexOf("苹果很好吃。"), m_session.Ui(() => window.DocumentText.SelectionStart));
            Assert.Equal("苹果很好吃。", m_session.Ui(() => window.DocumentText.SelectedText));

            // A third occurrence that is not there leaves the selection as it is.
            m_session.Ui(() => Pane(window).doContrast("苹果很好吃。", "3"));
            Assert.Equal(text.LastIndexOf("苹果很好吃。"), m_session.Ui(() => window.DocumentText.SelectionStart));
            // The source text is found as it is written: its dot is no pattern.
            m_session.Ui(() => Pane(window).doContrast("版本1.0。", "1"));
            // IndexOf finds 版本1.0。 only after 版本1x0。, so the selection would start earlier if the
            // text were taken as a pattern.
            Assert.Equal(text.IndexOf("版本1.0。"), m_session.Ui(() => window.DocumentText.SelectionStart));
        }

        [Fact]
        public void CancelButtonStopsARunningUpload()
        {
            // The service takes a while to read a document of so much markup, so the upload is
            // still running when the progress dialog shows.
            string markup = string.Concat(Enumerable.Repeat("<w:bookmarkStart w:id=\"1\" w:name=\"b\"/>", 600000));
            // MakeDocxFromBody takes raw body XML, so the repeated bookmark markup goes into the
            // document as written.
            DocumentWindow window = m_session.Open(m_session.MakeDocxFromBody("big.docx", "<w:p><w:r><w:t>今天天气很好。</w:t></w:r></w:p>" + markup));
            // Counts the page requests made so far; after cancelling, this count must not grow.
            int pages = Regex.Matches(Output, "GET /page").Count;
            m_session.Click(window, "TranslateButton");
            m_session.WaitFor(() => Progress.Visible, "the progress dialog");
            m_session.Ui(() => ((Button)Progress.Controls.Find("ProgressCancelButton", true).Single()).PerformClick());
            m_session.WaitFor(() => !WordSession.Field<HttpQueryEngine>(WordSession.Ribbon, "m_QueryEngine").IsBusy && window.Enabled, "the upload cancelled");
            Assert.False(m_session.Ui(() => Progress.Visible));
            // The pause gives any page fetch that slipped past the cancel time to reach the log
            // before the count is compared.
            Thread.Sleep(3000);
            Assert.Equal(pages, Regex.Matches(Output, "GET /page").Count);
        }
    }
}
