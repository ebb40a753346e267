using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace YdWordAddIn
{
    /// <summary>
    /// The add-in's start class. The host creates it with its factory and its Word application,
    /// then loads the ribbons that CreateRibbonObjects hands back.
    /// </summary>
    [StartupObject(0)]
    public sealed partial class YdWordAddIn
    {
        internal Microsoft.Office.Interop.Word.Application Application;
        internal CustomTaskPaneCollection CustomTaskPanes = new CustomTaskPaneCollection();

        internal YdWordAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory,
                             Microsoft.Office.Interop.Word.Application application)
        {
            Globals.Factory = factory;
            Application = application;
            Globals.YdWordAddIn = this;
        }

        internal RibbonBase[] CreateRibbonObjects()
        {
            return new RibbonBase[] { new YdWordRibbonBar() };
        }
    }

    internal sealed partial class Globals
    {
        private static YdWordAddIn _YdWordAddIn;
        private static Microsoft.Office.Tools.Word.ApplicationFactory _factory;
    }
}
