// Stand-in for the VSTO runtime (Visual Studio Tools for Office), which is not on this machine:
// the ribbon objects, custom task panes, the Word host-item factory and the start-object
// attribute, with only the members the add-in calls. The Word stand-in (WordApplication.cs)
// loads, renders and raises them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using WordHost;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>
    /// Marks the add-in's start class, the one the host creates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int number)
        {
        }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// A task pane docked at the right of a Word window, under a title bar whose close button
    /// hides it. It starts hidden.
    /// </summary>
    public sealed class CustomTaskPane
    {
        internal readonly Panel Frame = new Panel { Dock = DockStyle.Right, Width = 420, Visible = false };
        private bool m_visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
            Panel titleBar = new Panel { Dock = DockStyle.Top, Height = 28 };
            Button closeButton = new Button { Name = "ClosePane", Text = "×", Dock = DockStyle.Right, Width = 28 };
            closeButton.Click += (s, e) => Visible = false;
            titleBar.Controls.Add(new Label { Text = title, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            titleBar.Controls.Add(closeButton);
            control.Dock = DockStyle.Fill;
            Frame.Controls.Add(control);
            Frame.Controls.Add(titleBar);
        }

        public event EventHandler VisibleChanged;

        public UserControl Control { get; private set; }

        public string Title { get; private set; }

        public int Width
        {
            get { return Frame.Width; }
            set { Frame.Width = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value)
                    return;
                m_visible = Frame.Visible = value;
                WordApplication.Raise(() => VisibleChanged?.Invoke(this, EventArgs.Empty));
            }
        }
    }

    public sealed class CustomTaskPaneCollection
    {
        /// <summary>
        /// Docks a new, hidden pane holding the control in the given Word window.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title);
            ((DocumentWindow)window).AddPane(pane.Frame);
            return pane;
        }

        public void Remove(CustomTaskPane pane)
        {
            pane.Frame.Parent?.Controls.Remove(pane.Frame);
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public enum RibbonControlIdType
    {
        Custom,
        Office
    }

    /// <summary>
    /// Office ids name the host's built-in tabs, which a ribbon tab of that id adds to.
    /// </summary>
    public sealed class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }

        public string OfficeId { get; set; }
    }

    /// <summary>
    /// Every ribbon item. Changed tells the host to show the new label, image, checked, enabled
    /// or visible state.
    /// </summary>
    public class RibbonControl
    {
        private string m_label;
        private Image m_image;
        private bool m_checked;
        private bool m_enabled = true;
        private bool m_visible = true;

        internal RibbonControl()
        {
        }

        public event RibbonControlEventHandler Click;

        internal event EventHandler Changed;

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool ShowImage { get; set; }

        public RibbonControlSize ControlSize { get; set; }

        public string Label { get { return m_label; } set { m_label = value; OnChanged(); } }

        public Image Image { get { return m_image; } set { m_image = value; OnChanged(); } }

        public bool Checked { get { return m_checked; } set { m_checked = value; OnChanged(); } }

        public bool Enabled { get { return m_enabled; } set { m_enabled = value; OnChanged(); } }

        public bool Visible { get { return m_visible; } set { m_visible = value; OnChanged(); } }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }

        internal void PerformClick()
        {
            WordApplication.Raise(() => Click?.Invoke(this, new RibbonControlEventArgs()));
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public sealed class RibbonButton : RibbonControl
    {
    }

    public sealed class RibbonToggleButton : RibbonControl
    {
    }

    public sealed class RibbonCheckBox : RibbonControl
    {
    }

    public sealed class RibbonSplitButton : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public sealed class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public sealed class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();

        public RibbonControlId ControlId { get; } = new RibbonControlId();
    }

    /// <summary>
    /// Creates the ribbon items and keeps the ribbons the host loaded.
    /// </summary>
    public sealed class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }

        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }

        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }

        public RibbonToggleButton CreateRibbonToggleButton() { return new RibbonToggleButton(); }

        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }

        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }

        /// <summary>
        /// The host loads a ribbon once: it is kept for RibbonCollectionBase, then its Load runs.
        /// </summary>
        internal void Load(RibbonBase ribbon, IRibbonUI ribbonUI)
        {
            Ribbons.Add(ribbon);
            ribbon.RibbonUI = ribbonUI;
            WordApplication.Raise(() => ribbon.OnLoad());
        }
    }

    public class RibbonBase : Component
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
        }

        public event RibbonUIEventHandler Load;

        public RibbonFactory Factory { get; private set; }

        public IRibbonUI RibbonUI { get; internal set; }

        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        internal void OnLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory m_factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            m_factory = factory;
        }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return m_factory.Ribbons.OfType<T>().FirstOrDefault();
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public delegate void WindowEventHandler(object sender, WindowEventArgs e);

    public sealed class WindowEventArgs : EventArgs
    {
        internal WindowEventArgs(Microsoft.Office.Interop.Word.Window window)
        {
            Window = window;
        }

        public Microsoft.Office.Interop.Word.Window Window { get; private set; }
    }

    /// <summary>
    /// The VSTO view of a Word document; the host raises WindowSize when its window is resized.
    /// </summary>
    public sealed class Document
    {
        public event WindowEventHandler WindowSize;

        internal void OnWindowSize(Microsoft.Office.Interop.Word.Window window)
        {
            WordApplication.Raise(() => WindowSize?.Invoke(this, new WindowEventArgs(window)));
        }
    }

    public sealed class ApplicationFactory
    {
        private readonly Ribbon.RibbonFactory m_ribbonFactory = new Ribbon.RibbonFactory();
        private readonly Dictionary<Microsoft.Office.Interop.Word._Document, Document> m_documents =
            new Dictionary<Microsoft.Office.Interop.Word._Document, Document>();

        public Ribbon.RibbonFactory GetRibbonFactory()
        {
            return m_ribbonFactory;
        }

        public Document GetVstoObject(Microsoft.Office.Interop.Word._Document document)
        {
            Document vstoDocument;
            if (!m_documents.TryGetValue(document, out vstoDocument))
            {
                vstoDocument = new Document();
                m_documents.Add(document, vstoDocument);
            }
            return vstoDocument;
        }
    }
}
