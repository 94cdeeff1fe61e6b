// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the enums, links and event types of the bars.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Saved options store these as ints; Left is 1.</summary>
    public enum BarDockStyle { None = 0, Left = 1, Top = 2, Right = 3, Bottom = 4 }

    [Flags]
    public enum BarCanDockStyle
    {
        Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16,
        All = Floating | Left | Top | Right | Bottom
    }

    public enum BarItemVisibility { Always, Never }

    public enum BarItemLinkAlignment { Default, Left, Right }

    /// <summary>One place where an item shows: a menu entry or a strip button.</summary>
    public class BarItemLink
    {
        private readonly BarItem item;
        private readonly ToolStripItem view;

        internal BarItemLink(BarItem item, ToolStripItem view)
        {
            this.item = item;
            this.view = view;
        }

        public BarItem Item { get { return item; } }

        /// <summary>The link's bounds within its bar.</summary>
        public Rectangle Bounds { get { return view.Bounds; } }
    }

    public class ItemClickEventArgs : EventArgs
    {
        private readonly BarItem item;

        public ItemClickEventArgs(BarItem item)
        {
            this.item = item;
        }

        public BarItem Item { get { return item; } }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        private readonly BarItemLink link;

        public HighlightedLinkChangedEventArgs(BarItemLink link)
        {
            this.link = link;
        }

        /// <summary>The link under the mouse, or null when the mouse has left it.</summary>
        public BarItemLink Link { get { return link; } }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    /// <summary>A bar manager's shared settings; the bars are drawn one way, so it holds none.</summary>
    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : Component
    {
        public PopupMenu() { }
    }
}
