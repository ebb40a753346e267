/*
 * Covers how the add-in gets its web front and its debug output. One test hides the shipped web
 * folder so that the add-in must download and unpack the page into the local application data
 * folder. Afterwards it puts the shipped folder back and deletes the download. The other test
 * switches the debug check box on and captures Console.Out to watch the engine write its requests.
 */
using System;
using System.IO;
using System.Linq;
using WordHost;
using YoudaoQuery;
using Xunit;

namespace YdWordAddIn.Tests
{
    public class WebFrontTests
    {
        private readonly WordSession m_session = WordSession.Instance;

        [Fact]
        public void MissingPageIsDownloadedAndUnpacked()
        {
            // The web folder next to the test binaries is the shipped page. Moving it away makes
            // the add-in fall back to downloading.
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");
            string downloaded = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Galsadex", "OfficeAddIns");
            // Renamed rather than deleted, so the finally block can restore it whatever the test's
            // outcome.
            Directory.Move(shipped, shipped + ".hidden");
            try
            {
                DocumentWindow window = m_session.Open(m_session.MakeDocx("download.docx", "今天天气很好。"));
                // The service writes each request to its log before it answers, so holding the log
                // holds the download: it keeps the query engine busy, and this translation is refused.
                lock (m_session.ServiceOutput)
                {
                    m_session.Click(window, "TranslateButton");
                    Assert.Equal(StringList.MbTranslating, m_session.MessageBoxText());
                }
                // Once the lock is released, the download finishes and the translate button is
                // enabled again; only then is the unpacked index.html checked.
                m_session.WaitFor(() => WordSession.Item(window, "TranslateButton").Enabled, "the translate button enabled again");
                Assert.True(File.Exists(Path.Combine(downloaded, "web", "index.html")));
                Assert.Contains("GET /webfront?version=", m_session.ServiceOutput.ToString());
            }
            finally
            {
                Directory.Move(shipped + ".hidden", shipped);
                // Deleting the downloaded copy means a later run has to download again rather than
                // find this one.
                Directory.Delete(downloaded, true);
            }
        }

        [Fact]
        public void DebugCheckBoxMakesTheEngineWriteItsRequests()
        {
            DocumentWindow window = m_session.Open(m_session.MakeDocx("debug.docx", "今天天气很好。"));
            StringWriter console = new StringWriter();
            TextWriter previous = Console.Out;
            // Synchronized, because the engine may write from another thread while the test reads
            // the captured text.
            Console.SetOut(TextWriter.Synchronized(console));
            try
            {
                m_session.Click(window, "DebugCheckBox");
                m_session.Click(window, "TranslateButton");
                // The upload's answer with parsePage 1, followed by the page request URL, shows
                // that the engine writes both answers and requests.
                m_session.WaitFor(() => console.ToString().Contains("\"parsePage\":1"), "the upload's answer");
                m_session.WaitFor(() => console.ToString().Contains("request: http://127.0.0.1:8790/page?key="), "the page request");
                m_session.WaitFor(() => !WordSession.Field<HttpQueryEngine>(WordSession.Ribbon, "m_QueryEngine").IsBusy, "the page");
                // A second click switches debug off, and the engine's Debug flag confirms it, so
                // later tests no longer write to the console.
                m_session.Click(window, "DebugCheckBox");
                m_session.WaitFor(() => !WordSession.Field<HttpQueryEngine>(WordSession.Ribbon, "m_QueryEngine").Debug, "debug off");
            }
            finally
            {
                Console.SetOut(previous);
            }
        }
    }
}
