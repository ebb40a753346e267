/*
 * Checks the ribbon's wiring inside the hosted Word window. The add-in's buttons must sit on the
 * expected tabs and the load must be logged. The entry button must switch tabs, and the language
 * menu must keep exactly one checked item while the split button's body resets to automatic
 * detection. Window width changes and document closing must also reach the ribbon's private state.
 * Reads of UI objects go through m_session.Ui, and changes caused by clicks are waited for with
 * WaitFor rather than asserted at once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using WordHost;
using Xunit;

namespace YdWordAddIn.Tests
{
    public class RibbonTests
    {
        private readonly WordSession m_session = WordSession.Instance;

        [Fact]
        public void StartLoadsTheAddInIntoTheWordWindow()
        {
            // FirstWindow is the document the session starts with. Its text is the two paragraphs
            // checked below, each ending in a newline.
            DocumentWindow window = m_session.FirstWindow;
            Assert.Equal("今天天气很好。\n我们去公园散步。\n", m_session.Ui(() => window.DocumentText.Text));
            // Owner.Parent is the tab that holds the item's tool strip. So the entry button must
            // sit on TabHome, and the language and translate buttons on YdWordBar.
            Assert.Equal("TabHome", m_session.Ui(() => WordSession.Item(window, "YdEntryButton").Owner.Parent.Name));
            Assert.Equal("YdWordBar", m_session.Ui(() => WordSession.Item(window, "LangSelectButton").Owner.Parent.Name));
            Assert.Equal("YdWordBar", m_session.Ui(() => WordSession.Item(window, "TranslateButton").Owner.Parent.Name));
            // The load log line can arrive after startup, so it is waited for instead of asserted.
            m_session.WaitFor(() => m_session.ServiceOutput.ToString().Contains("action=plugin_load&type=16.0"), "plugin_load log");
        }

        [Fact]
        public void EntryButtonActivatesTheAddInTab()
        {
            DocumentWindow window = m_session.Open(m_session.MakeDocx("entry.docx", "今天天气很好。"));
            // A freshly opened window starts on TabHome, so the later switch can only come from
            // the click.
            Assert.Equal("TabHome", m_session.Ui(() => window.RibbonTabs.SelectedTab.Name));
            m_session.Click(window, "YdEntryButton");
            m_session.WaitFor(() => window.RibbonTabs.SelectedTab.Name == "YdWordBar", "the add-in's tab");
        }

        [Fact]
        public void ChoosingALanguageChecksOnlyItAndTheSplitBodyGoesBackToAuto()
        {
            DocumentWindow window = m_session.FirstWindow;
            m_session.Click(window, "LangEnToCnButton");
            m_session.WaitFor(() => ((ToolStripMenuItem)WordSession.Item(window, "LangEnToCnButton")).Checked, "英译中 checked");
            ToolStripSplitButton split = (ToolStripSplitButton)m_session.Ui(() => WordSession.Item(window, "LangSelectButton"));
            // The split button's body shows the chosen language's label followed by a newline.
            Assert.Equal("英译中\n", m_session.Ui(() => split.Text));
            Assert.Equal(new[] { "LangEnToCnButton" }, m_session.Ui(() =>
                split.DropDownItems.Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name).ToArray()));

            // Clicking the split body rather than its drop-down resets the choice to 自动识别 and
            // moves the single check to LangAutoButton.
            m_session.Click(window, "LangSelectButton");
            m_session.WaitFor(() => split.Text == "自动识别\n", "自动识别 on the split button");
            Assert.Equal(new[] { "LangAutoButton" }, m_session.Ui(() =>
                split.DropDownItems.Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Name).ToArray()));
        }

        [Fact]
        public void DocumentEventsTrackTheWindowWidthAndClosingADocumentRemovesItsPane()
        {
            DocumentWindow window = m_session.Open(m_session.MakeDocx("events.docx", "今天天气很好。"));
            // The width is asserted without waiting, so the new value must reach m_curWindowWidth
            // while the Ui call is still running.
            m_session.Ui(() => window.Width = 900);
            Assert.Equal(900, m_session.Ui(() => WordSession.Field<int>(WordSession.Ribbon, "m_curWindowWidth")));

            m_session.Click(window, "TranslateButton");
            // The lambda yields null while the window is disabled, so WaitFor returns the pane
            // only once the translation has let the window go.
            CustomTaskPane pane = m_session.WaitFor(() => window.Enabled ? WordSession.Field<CustomTaskPane>(WordSession.Ribbon, "m_translateResultPane") : null, "the pane");
            m_session.WaitFor(() => pane.Visible && window.Enabled, "the result");
            // Closing the window must drop its pane from the ribbon's taskPanes list.
            m_session.Ui(() => window.Close());
            Assert.DoesNotContain(pane, m_session.Ui(() => WordSession.Field<List<CustomTaskPane>>(WordSession.Ribbon, "taskPanes").ToArray()));
        }
    }
}
