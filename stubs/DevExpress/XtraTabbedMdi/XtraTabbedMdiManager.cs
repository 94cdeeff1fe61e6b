// Stands in for the DevExpress WinForms suite (commercial, not served here), built on
// System.Windows.Forms: tabs over the MDI children of a form. While MdiParent is set, a header
// row docked above the MDI area has one tab per child; the children are maximized, a click on a
// tab activates its child, and closing a child removes its tab.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPage
    {
        private readonly Form mdiChild;
        private readonly XtraTabPage tab;

        internal XtraMdiTabPage(Form mdiChild, XtraTabPage tab)
        {
            this.mdiChild = mdiChild;
            this.tab = tab;
        }

        public Form MdiChild { get { return mdiChild; } }

        internal XtraTabPage Tab { get { return tab; } }
    }

    public class XtraMdiTabPageCollection : Collection<XtraMdiTabPage>
    {
    }

    public class XtraTabbedMdiManager : Component
    {
        private readonly XtraMdiTabPageCollection pages = new XtraMdiTabPageCollection();
        private readonly XtraTabControl header = new XtraTabControl();
        private Form mdiParent;
        private XtraMdiTabPage selectedPage;
        private bool syncing;

        public XtraTabbedMdiManager()
        {
            header.Dock = DockStyle.Top;
            header.SelectedPageChanged += header_SelectedPageChanged;
            header.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
        }

        public XtraTabbedMdiManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>The form whose MDI children get tabs; null takes the tabs away (for cascade or tile).</summary>
        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value)
                {
                    return;
                }
                if (mdiParent != null)
                {
                    Detach();
                }
                mdiParent = value;
                if (mdiParent != null)
                {
                    Attach();
                }
            }
        }

        /// <summary>One page per child, in the order they came; a child keeps its page object.</summary>
        public XtraMdiTabPageCollection Pages { get { return pages; } }

        /// <summary>The page of the active child.</summary>
        public XtraMdiTabPage SelectedPage { get { return selectedPage; } }

        public event EventHandler SelectedPageChanged;

        /// <summary>Mouse-up on the tab row; the location is in its coordinates, as CalcHitInfo takes it.</summary>
        public event MouseEventHandler MouseUp;

        /// <summary>PageHeader for a point on a tab, else None.</summary>
        public BaseTabHitInfo CalcHitInfo(Point point)
        {
            return new BaseTabHitInfo(header.CalcHitInfo(point).HitTest);
        }

        private void Attach()
        {
            header.Height = header.HeaderHeight;
            mdiParent.Controls.Add(header);
            mdiParent.ControlAdded += mdiParent_ControlAdded;
            mdiParent.MdiChildActivate += mdiParent_MdiChildActivate;
            PlaceHeader();
            foreach (Form child in mdiParent.MdiChildren)
            {
                Track(child);
            }
            Sync();
        }

        private void Detach()
        {
            mdiParent.ControlAdded -= mdiParent_ControlAdded;
            mdiParent.MdiChildActivate -= mdiParent_MdiChildActivate;
            mdiParent.Controls.Remove(header);
            syncing = true;
            foreach (XtraMdiTabPage page in pages)
            {
                page.MdiChild.FormClosed -= child_FormClosed;
                page.MdiChild.TextChanged -= child_TextChanged;
                page.MdiChild.WindowState = FormWindowState.Normal;
            }
            pages.Clear();
            header.TabPages.Clear();
            syncing = false;
            selectedPage = null;
        }

        /// <summary>
        /// Keeps the tab row in front of every other docked control in z-order: docking runs from
        /// the back, so the row docks after the bars, on top of the MDI area (which fills last).
        /// </summary>
        private void PlaceHeader()
        {
            if (!mdiParent.Controls.OfType<MdiClient>().Any())
            {
                return;
            }
            int first = mdiParent.Controls.Cast<Control>().Where(c => c != header && c.Dock != DockStyle.None).Min(c => mdiParent.Controls.GetChildIndex(c));
            if (mdiParent.Controls.GetChildIndex(header) > first)
            {
                mdiParent.Controls.SetChildIndex(header, first);
            }
        }

        private void Track(Form child)
        {
            if (child.IsDisposed || pages.Any(p => p.MdiChild == child))
            {
                return;
            }
            XtraTabPage tab = new XtraTabPage { Text = child.Text };
            pages.Add(new XtraMdiTabPage(child, tab));
            child.FormClosed += child_FormClosed;
            child.TextChanged += child_TextChanged;
            child.WindowState = FormWindowState.Maximized;
            syncing = true;
            header.TabPages.Add(tab);
            syncing = false;
        }

        /// <summary>Selects the active child's tab, raising SelectedPageChanged when it is another page.</summary>
        private void Sync()
        {
            Form active = mdiParent.ActiveMdiChild;
            XtraMdiTabPage page = pages.FirstOrDefault(p => p.MdiChild == active);
            syncing = true;
            header.SelectedTabPage = page == null ? null : page.Tab;
            syncing = false;
            if (page != selectedPage)
            {
                selectedPage = page;
                if (SelectedPageChanged != null)
                {
                    SelectedPageChanged(this, EventArgs.Empty);
                }
            }
        }

        private void mdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            if (mdiParent.ActiveMdiChild != null)
            {
                Track(mdiParent.ActiveMdiChild);
            }
            Sync();
        }

        private void mdiParent_ControlAdded(object sender, ControlEventArgs e)
        {
            PlaceHeader();
        }

        private void header_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            XtraMdiTabPage page = pages.FirstOrDefault(p => p.Tab == e.Page);
            if (!syncing && page != null)
            {
                page.MdiChild.Activate();
            }
        }

        private void child_FormClosed(object sender, FormClosedEventArgs e)
        {
            XtraMdiTabPage page = pages.FirstOrDefault(p => p.MdiChild == sender);
            if (page != null)
            {
                page.MdiChild.FormClosed -= child_FormClosed;
                page.MdiChild.TextChanged -= child_TextChanged;
                pages.Remove(page);
                header.TabPages.Remove(page.Tab);
            }
        }

        private void child_TextChanged(object sender, EventArgs e)
        {
            XtraMdiTabPage page = pages.FirstOrDefault(p => p.MdiChild == sender);
            if (page != null)
            {
                page.Tab.Text = page.MdiChild.Text;
            }
        }

        private void OnMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }
    }
}
