using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using TranslationService;
using WordHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YdWordAddIn.Tests
{
    /// <summary>
    /// One Word stand-in with the add-in, on its own UI thread, and one service stand-in, for the
    /// whole run: the add-in's Globals can be set once per process. Tests drive the UI as a user
    /// does: Post clicks (a click may open a modal dialog), then wait for what follows.
    /// </summary>
    public sealed class WordSession
    {
        public static readonly WordSession Instance = new WordSession();
        public readonly ServiceLog ServiceOutput = new ServiceLog();
        public readonly TranslationServer Service;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ydword-tests-" + Guid.NewGuid().ToString("N"));
        public WordApplication Word;
        public DocumentWindow FirstWindow;
        private Control m_ui;

        private WordSession()
        {
            Directory.CreateDirectory(Dir);
            Service = new TranslationServer(Properties.Settings.Default.ServiceUrl,
                                            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web"), ServiceOutput);
            Service.Start();
            string firstDocument = MakeDocx("start.docx", "今天天气很好。", "我们去公园散步。");
            ManualResetEvent ready = new ManualResetEvent(false);
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    m_ui = new Control();
                    IntPtr handle = m_ui.Handle;
                    Word = new WordApplication();
                    Word.Start(new[] { firstDocument });
                    FirstWindow = (DocumentWindow)Application.OpenForms.Cast<Form>().Last();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                ready.Set();
                if (failure == null)
                    Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            if (failure != null)
                throw new InvalidOperationException("Word did not start", failure);
        }

        public static YdWordRibbonBar Ribbon
        {
            get { return Globals.Ribbons.YdWordRibbonBar; }
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)m_ui.Invoke(func);
        }

        public void Ui(Action action)
        {
            m_ui.Invoke(action);
        }

        public void Post(Action action)
        {
            m_ui.BeginInvoke(action);
        }

        /// <summary>
        /// Polls on the UI thread until the value is neither null nor false.
        /// </summary>
        public T WaitFor<T>(Func<T> func, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                T value = Ui(func);
                if (value != null && !(value is bool && !(bool)(object)value))
                    return value;
                Thread.Sleep(50);
            }
            throw new TimeoutException("waited for " + what);
        }

        public string MakeDocx(string name, params string[] paragraphs)
        {
            return MakeDocxFromBody(name, string.Concat(paragraphs.Select(p => "<w:p><w:r><w:t>" + SecurityElement.Escape(p) + "</w:t></w:r></w:p>")));
        }

        public string MakeDocxFromBody(string name, string body)
        {
            string path = Path.Combine(Dir, name);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
            {
                writer.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                             + body + "</w:body></w:document>");
            }
            return path;
        }

        public DocumentWindow Open(string path)
        {
            return Ui(() => Word.Open(path));
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static ToolStripItem Item(DocumentWindow window, string name)
        {
            return window.RibbonTabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<ToolStrip>())
                .SelectMany(s => s.Items.Cast<ToolStripItem>())
                .SelectMany(i => new[] { i }.Concat((i as ToolStripDropDownItem)?.DropDownItems.Cast<ToolStripItem>() ?? new ToolStripItem[0]))
                .Single(i => i.Name == name);
        }

        /// <summary>
        /// Clicks the ribbon item of that name in the window, as a user does.
        /// </summary>
        public void Click(DocumentWindow window, string name)
        {
            Post(() =>
            {
                ToolStripItem item = Item(window, name);
                if (item is ToolStripSplitButton)
                    ((ToolStripSplitButton)item).PerformButtonClick();
                else
                    item.PerformClick();
            });
        }

        /// <summary>
        /// Waits for a shown form of that type, and returns it.
        /// </summary>
        public Form WaitForForm(string typeName)
        {
            return WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName), typeName);
        }

        /// <summary>
        /// Waits for a toast with that message.
        /// </summary>
        public void WaitForToast(string message)
        {
            Control label = WaitFor(() => Application.OpenForms.OfType<YdToast>().Where(t => t.Visible).Select(t => t.Controls.Find("YdToastMessage", true)[0])
                                                     .FirstOrDefault(l => l.Text == message),
                                    "the toast " + message);
            // Mono draws no line that does not fit, so a label shorter than its font shows nothing.
            Assert.True(Ui(() => label.Height >= label.Font.Height), "the toast's text fits its label");
        }

        /// <summary>
        /// Waits for a message box, closes it, and returns its text.
        /// </summary>
        public string MessageBoxText()
        {
            Form box = WaitForForm("MessageBoxForm");
            return Ui(() =>
            {
                box.Close();
                return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            });
        }

        public sealed class ServiceLog : StringWriter
        {
            public override void WriteLine(string value)
            {
                lock (this)
                    base.WriteLine(value);
            }

            public override string ToString()
            {
                lock (this)
                    return base.ToString();
            }
        }
    }
}
