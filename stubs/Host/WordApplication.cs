// Stand-in for Microsoft Word, the add-in's host, which is not on this machine. It loads the
// add-in and its ribbon, opens each .docx named on the command line in a window of its own
// (the paragraphs' text in a text box), renders the ribbon tabs, docks the task panes and raises
// the events the add-in binds. Like Word, it writes an exception thrown from an add-in's event
// handler to stderr and goes on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    public sealed class WordApplication : Word.Application, IRibbonUI
    {
        internal readonly ApplicationFactory Factory = new ApplicationFactory();
        internal RibbonBase[] Ribbons;
        private readonly List<DocumentWindow> m_windows = new List<DocumentWindow>();
        private DocumentWindow m_activeWindow;
        private int m_newDocumentCount;

        public event Word.ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;

        public event Word.ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;

        public event Word.ApplicationEvents4_NewDocumentEventHandler NewDocument;

        [STAThread]
        public static void Main(string[] args)
        {
            new WordApplication().Start(args);
            System.Windows.Forms.Application.Run();
        }

        /// <summary>
        /// With no window open this stub gives null, unlike Word, whose ActiveDocument throws a COM
        /// exception when no document is open.
        /// </summary>
        public Word.Document ActiveDocument
        {
            get { return m_activeWindow?.Document; }
        }

        public Word.Window ActiveWindow
        {
            get { return m_activeWindow; }
        }

        /// <summary>
        /// This stub always gives "16.0", unlike Word, where Version reports the version of the
        /// Word that is running.
        /// </summary>
        public string Version
        {
            get { return "16.0"; }
        }

        /// <summary>
        /// Loads the add-in and its ribbons, then opens each file named, or a new document.
        /// </summary>
        public void Start(string[] files)
        {
            System.Windows.Forms.Application.ThreadException += (s, e) => Console.Error.WriteLine(e.Exception);
            YdWordAddIn.YdWordAddIn addIn = new YdWordAddIn.YdWordAddIn(Factory, this);
            Ribbons = addIn.CreateRibbonObjects();
            foreach (RibbonBase ribbon in Ribbons)
            {
                Factory.GetRibbonFactory().Load(ribbon, this);
            }
            if (files.Length == 0)
            {
                CreateDocument();
            }
            foreach (string file in files)
            {
                Open(file);
            }
        }

        /// <summary>
        /// Opens a saved .docx; a file that is no readable .docx opens with no text.
        /// </summary>
        public DocumentWindow Open(string file)
        {
            List<string> paragraphs = DocxText.ReadParagraphs(File.ReadAllBytes(file));
            string text = paragraphs == null ? "" : string.Concat(paragraphs.Select(p => p + "\r"));
            WordDocument document = new WordDocument(Path.GetFileName(file), Path.GetFullPath(file), true, text);
            DocumentWindow window = ShowWindow(document);
            Raise(() => DocumentOpen?.Invoke(document));
            return window;
        }

        /// <summary>
        /// A new document is empty and unsaved.
        /// </summary>
        public DocumentWindow CreateDocument()
        {
            string name = "文档" + ++m_newDocumentCount;
            WordDocument document = new WordDocument(name, name, false, "");
            DocumentWindow window = ShowWindow(document);
            Raise(() => NewDocument?.Invoke(document));
            return window;
        }

        public void ActivateTab(string ControlID)
        {
            m_activeWindow?.ActivateTab(ControlID);
        }

        internal static void Raise(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        private DocumentWindow ShowWindow(WordDocument document)
        {
            DocumentWindow window = new DocumentWindow(this, document);
            m_windows.Add(window);
            m_activeWindow = window;
            window.Activated += (s, e) => m_activeWindow = window;
            window.FormClosing += (s, e) =>
            {
                bool cancel = false;
                Raise(() => DocumentBeforeClose?.Invoke(document, ref cancel));
                e.Cancel = cancel;
            };
            window.FormClosed += (s, e) =>
            {
                m_windows.Remove(window);
                if (m_activeWindow == window)
                    m_activeWindow = m_windows.LastOrDefault();
                if (m_windows.Count == 0)
                    System.Windows.Forms.Application.ExitThread();
            };
            window.Show();
            return window;
        }
    }

    /// <summary>
    /// A document's window: the ribbon's tabs above the document's text, task panes at the right.
    /// </summary>
    public sealed class DocumentWindow : Form, Word.Window
    {
        public readonly TextBox DocumentText = new TextBox
        {
            Name = "DocumentText", Multiline = true, ReadOnly = true, HideSelection = false,
            ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 12f)
        };
        public readonly TabControl RibbonTabs = new TabControl { Name = "RibbonTabs", Dock = DockStyle.Top, Height = 120 };
        internal readonly WordDocument Document;
        private readonly WordApplication m_word;

        internal DocumentWindow(WordApplication word, WordDocument document)
        {
            m_word = word;
            Document = document;
            document.Window = this;
            Text = document.Name + " - Word";
            Size = new Size(1280, 800);
            DocumentText.Text = document.Text.Replace('\r', '\n');
            Controls.Add(DocumentText);
            Controls.Add(RibbonTabs);
            RibbonTabs.TabPages.Add(new TabPage("开始") { Name = "TabHome" });
            foreach (RibbonTab tab in word.Ribbons.SelectMany(r => r.Tabs))
            {
                AddRibbonTab(tab);
            }
        }

        string Word.Window.Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        internal void ActivateTab(string id)
        {
            RibbonTabs.SelectedTab = RibbonTabs.TabPages[id];
        }

        internal void AddPane(Control frame)
        {
            Controls.Add(frame);
            RibbonTabs.SendToBack();
            DocumentText.BringToFront();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            DocumentText.Select(0, 0);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Document != null)
                m_word.Factory.GetVstoObject(Document).OnWindowSize(this);
        }

        /// <summary>
        /// A tab with an Office id adds its groups to that built-in tab.
        /// </summary>
        private void AddRibbonTab(RibbonTab tab)
        {
            TabPage page = tab.ControlId.ControlIdType == RibbonControlIdType.Office ? RibbonTabs.TabPages[tab.ControlId.OfficeId] : null;
            if (page == null)
            {
                page = new TabPage(tab.Label) { Name = tab.Name };
                RibbonTabs.TabPages.Add(page);
            }
            ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, AutoSize = false, Height = 84, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32) };
            foreach (RibbonGroup group in tab.Groups)
            {
                strip.Items.AddRange(group.Items.Select(c => CreateItem(c, false)).ToArray());
                strip.Items.Add(new ToolStripLabel(group.Label) { Name = group.Name, ForeColor = Color.Gray });
                strip.Items.Add(new ToolStripSeparator());
            }
            page.Controls.Add(strip);
        }

        /// <summary>
        /// Renders a ribbon control as a tool strip item of the same name, kept in step with it.
        /// Clicking a toggle button or check box flips Checked before its Click is raised.
        /// </summary>
        private ToolStripItem CreateItem(RibbonControl control, bool inMenu)
        {
            RibbonSplitButton splitControl = control as RibbonSplitButton;
            ToolStripItem item = splitControl != null ? new ToolStripSplitButton()
                : inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            item.Name = control.Name;
            item.TextImageRelation = TextImageRelation.ImageAboveText;
            ToolStripSplitButton split = item as ToolStripSplitButton;
            if (split != null)
            {
                split.DropDownItems.AddRange(splitControl.Items.Select(c => CreateItem(c, true)).ToArray());
                split.ButtonClick += (s, e) => control.PerformClick();
            }
            else
            {
                item.Click += (s, e) =>
                {
                    if (control is RibbonToggleButton || control is RibbonCheckBox)
                        control.Checked = !control.Checked;
                    control.PerformClick();
                };
            }
            EventHandler update = (s, e) =>
            {
                item.Text = control.Label;
                item.Image = control.Image;
                item.Enabled = control.Enabled;
                item.Available = control.Visible;
                if (item is ToolStripButton button)
                    button.Checked = control.Checked;
                else if (item is ToolStripMenuItem menuItem)
                    menuItem.Checked = control.Checked;
            };
            update(null, null);
            control.Changed += update;
            FormClosed += (s, e) => control.Changed -= update;
            return item;
        }
    }

    internal sealed class WordDocument : Word.Document
    {
        internal string Text;
        internal DocumentWindow Window;

        internal WordDocument(string name, string fullName, bool saved, string text)
        {
            Name = name;
            FullName = fullName;
            Saved = saved;
            Text = text;
        }

        public string Name { get; private set; }

        public string FullName { get; private set; }

        public bool Saved { get; private set; }

        /// <summary>
        /// Bounds are clamped to the text, as Word does; an omitted one is the text's start or end.
        /// </summary>
        public Word.Range Range(ref object Start, ref object End)
        {
            int start = Start == Type.Missing ? 0 : Math.Max(0, Math.Min(Convert.ToInt32(Start), Text.Length));
            int end = End == Type.Missing ? Text.Length : Math.Max(start, Math.Min(Convert.ToInt32(End), Text.Length));
            return new WordRange(this, start, end);
        }
    }

    internal sealed class WordRange : Word.Range
    {
        private readonly WordDocument m_document;
        private readonly int m_start;
        private readonly int m_end;

        internal WordRange(WordDocument document, int start, int end)
        {
            m_document = document;
            m_start = start;
            m_end = end;
        }

        public string Text
        {
            get { return m_document.Text.Substring(m_start, m_end - m_start); }
            set
            {
                m_document.Text = m_document.Text.Remove(m_start, m_end - m_start).Insert(m_start, value);
                m_document.Window.DocumentText.Text = m_document.Text.Replace('\r', '\n');
            }
        }

        public void Select()
        {
            m_document.Window.DocumentText.Select(m_start, m_end - m_start);
            m_document.Window.DocumentText.ScrollToCaret();
        }
    }
}
