/*
 * Drives the export flow end to end through the shared WordSession. A helper opens a two-paragraph
 * document, translates it, clicks the pane's export button and waits until the pay window shows
 * its QR code. The unpaid test reads the pay labels and closes the pay window. It then checks that
 * status polling stops and that an export is refused. The paid test marks the document key paid on
 * the test service and expects a save dialog and a written translation. The ribbon's private
 * fields are read by name through WordSession.Field, so renaming them in the add-in breaks these
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using WordHost;
using Xunit;

namespace YdWordAddIn.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Every test class takes the same WordSession.Instance, so the documents opened here share
        /// one session and one service log with the other test classes.
        /// </summary>
        private readonly WordSession m_session = WordSession.Instance;

        private static YdPay Pay
        {
            // Read through the ribbon's private m_pay field on every access rather than kept.
            get { return WordSession.Field<YdPay>(WordSession.Ribbon, "m_pay"); }
        }

        private int PayStatusQueries
        {
            // Counts the pay status polls logged so far. Two counts taken some seconds apart show
            // whether polling still runs.
            get { return Regex.Matches(m_session.ServiceOutput.ToString(), "GET /paystatus").Count; }
        }

        /// <summary>
        /// Translates a new document, clicks the pane's export button and waits for the QR code.
        /// </summary>
        private DocumentWindow ExportUntilTheQRCode(string name)
        {
            DocumentWindow window = m_session.Open(m_session.MakeDocx(name, "今天天气很好。", "我们去公园散步。"));
            m_session.Click(window, "TranslateButton");
            // The window is disabled while work runs, so waiting for window.Enabled as well as the
            // visible pane makes sure the translation has ended before the export click.
            m_session.WaitFor(() => WordSession.Field<CustomTaskPane>(WordSession.Ribbon, "m_translateResultPane").Visible
                                    && window.Enabled, "the result pane");
            // Posted rather than run with Ui, so the test can go on to poll for the QR state while
            // the click's work continues.
            m_session.Post(() => ((Button)window.Controls.Find("ExportDocButton", true).Single()).PerformClick());
            m_session.WaitFor(() => Pay.Visible && Pay.Paying, "the QR code");
            return window;
        }

        private static Label PayLabel(string name)
        {
            // Single throws if the pay window holds no control of that name or more than one, and
            // the test fails at that point.
            return (Label)Pay.Controls.Find(name, true).Single();
        }

        [Fact]
        public void UnpaidExportShowsThePayWindowUntilItIsClosed()
        {
            DocumentWindow window = ExportUntilTheQRCode("unpaid.docx");
            Assert.Equal("unpaid.docx", m_session.Ui(() => PayLabel("DocNameLabel").Text));
            // This is the price expected for the two short paragraphs that ExportUntilTheQRCode
            // creates.
            Assert.Equal("¥0.75", m_session.Ui(() => PayLabel("PriceLabel").Text));
            m_session.Ui(() => ((Button)Pay.Controls.Find("PayCloseButton", true).Single()).PerformClick());
            m_session.WaitFor(() => !Pay.Visible && window.Enabled, "the pay window closed");
            // The first pause lets a poll already in flight reach the log. The second pause then
            // shows no new GET /paystatus lines, which means closing the pay window stopped the
            // polling.
            Thread.Sleep(1500);
            int queries = PayStatusQueries;
            Thread.Sleep(2000);
            Assert.Equal(queries, PayStatusQueries);

            string file = Path.Combine(m_session.Dir, "unpaid-export.docx");
            // Without payment, exporting must only show the not-paid toast and must write no file.
            m_session.Post(() => WordSession.Ribbon.Export(file));
            m_session.WaitForToast(StringList.DocExpNotPay);
            Assert.False(File.Exists(file));

            // Unpaid, closing the pane removes it.
            CustomTaskPane pane = WordSession.Field<CustomTaskPane>(WordSession.Ribbon, "m_translateResultPane");
            m_session.Ui(() => ((Button)window.Controls.Find("ClosePane", true).Single()).PerformClick());
            Assert.DoesNotContain(pane, m_session.Ui(() => WordSession.Field<List<CustomTaskPane>>(WordSession.Ribbon, "taskPanes").ToArray()));
        }

        [Fact]
        public void PaidExportReachesTheSaveStepAndWritesTheTranslation()
        {
            DocumentWindow window = ExportUntilTheQRCode("paid.docx");
            // The ribbon's current document key is marked paid on the test service. The pay window
            // then hides on its own, and the save dialog follows.
            m_session.Service.MarkPaid(WordSession.Field<string>(WordSession.Ribbon, "m_strDocKey"));
            m_session.WaitFor(() => !Pay.Visible, "the pay window hidden");
            Form saveDialog = m_session.WaitForForm("DialogForm");
            // The save dialog is dismissed unused, and the file is written afterwards through
            // Ribbon.Export with a known path.
            m_session.Ui(() => saveDialog.Close());

            string file = Path.Combine(m_session.Dir, "paid-export.docx");
            m_session.Post(() => WordSession.Ribbon.Export(file));
            m_session.WaitForToast(StringList.ExportSuccess);
            // The test service's translation prefixes each source paragraph with "[en] ". The
            // export keeps one paragraph per source paragraph, in order.
            Assert.Equal(new[] { "[en] 今天天气很好。", "[en] 我们去公园散步。" }, DocxText.ReadParagraphs(File.ReadAllBytes(file)));

            // Paid, closing the pane asks whether to export first, and the pane stays.
            CustomTaskPane pane = WordSession.Field<CustomTaskPane>(WordSession.Ribbon, "m_translateResultPane");
            // Three ways to answer the close-pane question: the export button, the back button,
            // and closing the box with no button, which yields Cancel. None of them may remove the
            // pane while the document is paid.
            foreach (var answer in new[] { Tuple.Create("ExportButton", DialogResult.OK), Tuple.Create("BackButton", DialogResult.Abort),
                                           Tuple.Create("", DialogResult.Cancel) })
            {
                // Shown again each round so that ClosePane acts on a visible pane.
                m_session.Ui(() => pane.Visible = true);
                // Posted, so the test is free to find and answer the message box that the click
                // opens.
                m_session.Post(() => ((Button)window.Controls.Find("ClosePane", true).Single()).PerformClick());
                Form box = m_session.WaitForForm("YdMessageBox");
                m_session.Ui(() =>
                {
                    if (answer.Item1 == "")
                        box.Close();
                    else
                        ((Button)box.Controls.Find(answer.Item1, true).Single()).PerformClick();
                });
                // The box's DialogResult shows which answer it received, and window.Enabled shows
                // that the close handling has finished.
                m_session.WaitFor(() => !box.Visible && box.DialogResult == answer.Item2 && window.Enabled, "the answer " + answer.Item2);
                Assert.Contains(pane, m_session.Ui(() => WordSession.Field<List<CustomTaskPane>>(WordSession.Ribbon, "taskPanes").ToArray()));
            }
        }
    }
}
