// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: the hit test answers and the header layout of the tab controls.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>PageHeader: a page header of a tab control or a tab of the tabbed MDI.</summary>
    public enum XtraTabHitTest { None, PageHeader }

    public class BaseTabHitInfo
    {
        private readonly XtraTabHitTest hitTest;

        internal BaseTabHitInfo(XtraTabHitTest hitTest)
        {
            this.hitTest = hitTest;
        }

        public XtraTabHitTest HitTest { get { return hitTest; } }
    }

    public class XtraTabHitInfo : BaseTabHitInfo
    {
        private readonly XtraTabPage page;

        internal XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page)
            : base(hitTest)
        {
            this.page = page;
        }

        public XtraTabPage Page { get { return page; } }
    }

    /// <summary>One page header and where it is drawn.</summary>
    public class BaseTabPageViewInfo
    {
        private readonly XtraTabPage page;
        private readonly Rectangle bounds;

        internal BaseTabPageViewInfo(XtraTabPage page, Rectangle bounds)
        {
            this.page = page;
            this.bounds = bounds;
        }

        internal XtraTabPage Page { get { return page; } }

        public Rectangle Bounds { get { return bounds; } }
    }

    public class BaseTabHeaderViewInfo
    {
        private readonly List<BaseTabPageViewInfo> allPages;

        internal BaseTabHeaderViewInfo(List<BaseTabPageViewInfo> allPages)
        {
            this.allPages = allPages;
        }

        /// <summary>The headers of the shown pages, in order.</summary>
        public List<BaseTabPageViewInfo> AllPages { get { return allPages; } }
    }

    public class BaseTabControlViewInfo
    {
        private readonly BaseTabHeaderViewInfo headerInfo;
        private readonly int selectedTabPageIndex;

        internal BaseTabControlViewInfo(List<BaseTabPageViewInfo> headers, int selectedTabPageIndex)
        {
            headerInfo = new BaseTabHeaderViewInfo(headers);
            this.selectedTabPageIndex = selectedTabPageIndex;
        }

        public BaseTabHeaderViewInfo HeaderInfo { get { return headerInfo; } }

        /// <summary>Index of the selected page's header in HeaderInfo.AllPages.</summary>
        public int SelectedTabPageIndex { get { return selectedTabPageIndex; } }
    }
}
