/*
 * Small types of the tabbed groups: the enums of its settings, the notification that carries a
 * setting change down to every tab strip, and the page event arguments.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace App.Theming
{
    /// <summary>Shape of the tabs, mapped onto TabControl.Appearance.</summary>
    public enum TabShape
    {
        Squares,
        Buttons,
        FlatButtons
    }
}

namespace App.Controls
{
    /// <summary>Which pages the page navigation visits: the shown tabs, the hidden ones, or both.</summary>
    [System.Flags]
    public enum SelectionFlags
    {
        None = 0,
        Visible = 1,
        Hidden = 2,
        All = Visible | Hidden
    }

    /// <summary>Which leaves show their tab headers.</summary>
    public enum TabDisplayMode
    {
        ShowAll,
        ShowSelectedLeaf,
        HideAll
    }

    /// <summary>Standard draws system tabs; the enhanced styles draw them with the colour schemes.</summary>
    public enum TabRenderStyle
    {
        Standard,
        Enhanced,
        EnhancedDark
    }

    public enum TabColorScheme
    {
        SoftWhite,
        DarkEnhanced,
        SoftEnhanced
    }

    public enum GroupColorScheme
    {
        SoftWhite,
        DarkEnhanced,
        SoftEnhanced
    }

    /// <summary>A change the control sends to its stacks and leaves, or a stack reports back.</summary>
    public class TabNotification
    {
        public enum NotifyCode
        {
            StyleChanged,
            LayoutChanged
        }

        public readonly NotifyCode Code;

        public TabNotification(NotifyCode code)
        {
            Code = code;
        }
    }

    /// <summary>Raised before (Cancel vetoes) and after a page closes.</summary>
    public class PageCloseEventArgs : CancelEventArgs
    {
        public readonly TabbedPage Page;

        public PageCloseEventArgs(TabbedPage page)
        {
            Page = page;
        }
    }

    /// <summary>Raised before the page menu shows; handlers may change the menu or cancel it.</summary>
    public class PageContextMenuEventArgs : CancelEventArgs
    {
        public readonly TabbedPage Page;
        public readonly ContextMenuStrip ContextMenu;

        public PageContextMenuEventArgs(TabbedPage page, ContextMenuStrip menu)
        {
            Page = page;
            ContextMenu = menu;
        }
    }

    /// <summary>The page being loaded and a reader on its custom data element.</summary>
    public class PageLoadingEventArgs
    {
        public readonly TabbedPage Page;
        public readonly XmlTextReader XmlIn;

        public PageLoadingEventArgs(TabbedPage page, XmlTextReader xmlIn)
        {
            Page = page;
            XmlIn = xmlIn;
        }
    }

    /// <summary>The page being saved and the writer inside its custom data element.</summary>
    public class PageSavingEventArgs
    {
        public readonly TabbedPage Page;
        public readonly XmlTextWriter XmlOut;

        public PageSavingEventArgs(TabbedPage page, XmlTextWriter xmlOut)
        {
            Page = page;
            XmlOut = xmlOut;
        }
    }

    /// <summary>A tab page that hosts one control filling it.</summary>
    public class TabbedPage : TabPage
    {
        private Control control;

        public TabbedPage(Control control)
        {
            this.control = control;
            if (control != null)
            {
                Text = control.Text;
                Name = control.Name;
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
        }

        public Control Control
        {
            get { return control; }
        }
    }
}
