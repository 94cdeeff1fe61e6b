/*
 * Wraps a QuoteGrid with a bottom strip of category tabs and external scroll bars, and
 * re-publishes the grid's events with this control as the sender. Grid events land in the private
 * quoteGrid1_* handlers, which look up subscribers in base.Events by static key and call them only
 * if some exist. A click on a tab header is hit-tested in tabMenu_MouseClick and passed to
 * RaiseHeaderClick. That method either fills and shows a popup menu (plates or sub-categories) or
 * raises HeaderClick with a sort code or a filter; picking a popup item raises HeaderClick again
 * through buttonItem_Click. Scroll state runs both ways: the grid's ScrollInfo is copied onto the
 * external bars, and dragging a bar writes its value back into the grid. OnLoad builds the tabs
 * and menus once through CategoryMenuManager before Load subscribers run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using System.Reflection;

namespace Zalrilia.Apis.CommonControl.Quote
{
    public class QuoteList : UserControl
    {
        /// <summary>
        /// Name given to the Advance tab page. Clicks on that page leave keyboard focus where it is
        /// instead of moving it to the grid.
        /// </summary>
        internal const string AdvanceMenu = "Advance";

        /// <summary>
        /// The same glyph ends the Advance and pagePlate tab texts.
        /// </summary>
        internal const string PopupString = "◥";

        /// <summary>
        /// Created first in InitializeComponent so both ContextMenuStrip instances can be
        /// constructed with it as their container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region columnsort

        // Events
        private static readonly object columnSort = new object();
        /// <summary>
        /// Each static object is only a lookup key into base.Events. The keys are shared by all
        /// instances, but the handlers stored under them live in each control's own
        /// EventHandlerList.
        /// </summary>
        private static readonly object customDrawCell = new object();
        private static readonly object focusedRowChanged = new object();
        private static readonly object focusedRowMouseClick = new object();
        private static readonly object focusedRowOpen = new object();
        private static readonly object headerClick = new object();
        private static readonly object topRowChanged = new object();

        /// <summary>
        /// Height of the bottom tab strip.
        /// </summary>
        public int BottomToolHeigh
        {
            get
            {
                // tabMenu is docked to fill panel1, so this follows the strip's height; with the
                // designer sizes it is 21.
                return this.tabMenu.Height;
            }
        }


        /// <summary>
        /// Handlers are combined in the EventHandlerList under the static key rather than in a
        /// delegate field; adding two handlers makes the key hold one multicast delegate.
        /// </summary>
        public event EventHandler<QuoteSortEventArgs> ColumnSort
        {
            add
            {
                base.Events.AddHandler(columnSort, value);
            }
            remove
            {
                base.Events.RemoveHandler(columnSort, value);
            }
        }

        public event EventHandler TopRowChanged
        {
            add
            {
                base.Events.AddHandler(topRowChanged, value);
            }
            remove
            {
                base.Events.RemoveHandler(topRowChanged, value);
            }
        }


        public event EventHandler<CustomDrawCellEventArgs> CustomDrawCell
        {
            add
            {
                base.Events.AddHandler(customDrawCell, value);
            }
            remove
            {
                base.Events.RemoveHandler(customDrawCell, value);
            }
        }

        public event EventHandler<FocusedRowChangedEventArgs> FocusedRowChanged
        {
            add
            {
                base.Events.AddHandler(focusedRowChanged, value);
            }
            remove
            {
                base.Events.RemoveHandler(focusedRowChanged, value);
            }
        }

        public event MouseEventHandler FocusedRowMouseClick
        {
            add
            {
                base.Events.AddHandler(focusedRowMouseClick, value);
            }
            remove
            {
                base.Events.RemoveHandler(focusedRowMouseClick, value);
            }
        }

        public event EventHandler FocusedRowOpen
        {
            add
            {
                base.Events.AddHandler(focusedRowOpen, value);
            }
            remove
            {
                base.Events.RemoveHandler(focusedRowOpen, value);
            }
        }

        public event EventHandler<HeaderClickEventArgs> HeaderClick
        {
            add
            {
                base.Events.AddHandler(headerClick, value);
            }
            remove
            {
                base.Events.RemoveHandler(headerClick, value);
            }
        }

        #endregion


        public QuoteList()
        {

            // Must come first: InitViewInfo reads tabMenu, which is null until InitializeComponent
            // creates it.
            this.InitializeComponent();
            // Stores the ViewInfo once here, so m_ViewInfo is set before any click reaches
            // RaiseHeaderClick.
            InitViewInfo();
        }

        /// <summary>
        /// Reads the tab control's non-public ViewInfo by reflection. If the property is absent,
        /// GetProperty returns null and GetValue throws. If the value is another type, m_ViewInfo
        /// becomes null. It is read again before each header click so the header bounds are
        /// current.
        /// </summary>
        private void InitViewInfo()
        {
            Type tabType = tabMenu.GetType();

            PropertyInfo info = tabType.GetProperty("ViewInfo", BindingFlags.Instance | BindingFlags.NonPublic);
            m_ViewInfo = info.GetValue(tabMenu, null) as DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo;
        }
        /// <summary>
        /// Defaults to false, so the first OnLoad builds the tabs unless TabAndMenuInited was set
        /// earlier.
        /// </summary>
        bool tabAndMenuInited ;


        /// <summary>
        /// Setting this to true before load skips CategoryMenuManager's tab and menu setup.
        /// </summary>
        internal bool TabAndMenuInited
        {
            get { return tabAndMenuInited; }
            set { tabAndMenuInited = value; }
        }

        public string Filter
        {
            get 
            { 
                // Passed straight through to the grid; the designer starts it as null.
                return this.quoteGrid1.Filter; 
            }

            set 
            {
                this.quoteGrid1.Filter = value;
            }
        }


        /// <summary>
        /// Tabs and menus are built at most once per instance. base.OnLoad runs afterwards, so Load
        /// subscribers already see the built tabs.
        /// </summary>
        protected override sealed void OnLoad(EventArgs e)
        {
            if (!this.tabAndMenuInited)
            {
                // The arguments carry both this control and tabMenu, so the manager can work on
                // the tab pages directly.
                CustomTabAndMenuEventArgs tabMenuInit = new CustomTabAndMenuEventArgs(this, this.tabMenu);
                
                CategoryMenuManager.InitCustomTabAndMenu(tabMenuInit);
                // Set only after the call returns; if InitCustomTabAndMenu throws, the flag stays
                // false and base.OnLoad is not reached.
                this.tabAndMenuInited = true;
            }
            base.OnLoad(e);
        }

       
        /// <summary>
        /// 自选或本地版块菜单聚焦
        /// </summary>
        public bool CustomPlateMenuFocused
        {
            get
            {
                // Only these two pages count; Advance, or any other selected page, gives false.
                return (this.tabMenu.SelectedTabPage == this.pageCustom ||
                    this.tabMenu.SelectedTabPage == this.pagePlate);
            }
        }

        /// <summary>
        /// This property and the members below forward to quoteGrid1 and keep no cached copy, so
        /// each read reflects the grid at that moment.
        /// </summary>
        public int RowCount
        {
            get 
            {
                return quoteGrid1.RowCount;
            }
        }

        public DataRow[] GoodsRows
        {
            get
            {
                return this.quoteGrid1.GoodsRows;
            }
            set 
            {
                this.quoteGrid1.GoodsRows = value;
            }
        }

        public GoodsKeyedCollection VisibleGoods
        {
            get
            {
                return this.quoteGrid1.VisibleGoods;
            }
        }

        public DevExpress.XtraGrid.Columns.GridColumnCollection Columns
        {
            get 
            {
                return this.quoteGrid1.Columns;
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                return this.quoteGrid1.FocusedRowHandle;
            }
            set
            {
                this.quoteGrid1.FocusedRowHandle = value;
            }
        }

        public QuoteGridFontStyle FontStyle 
        {
            get
            {
                return this.quoteGrid1.FontStyle;
            }
            set 
            {
                this.quoteGrid1.FontStyle = value;
            }
        }

        public int TopRowIndex 
        {
            get
            {
                return this.quoteGrid1.TopRowIndex;
            }
        }

        public int VisibleRowCount
        {
            get 
            {
                return this.quoteGrid1.VisibleRowCount;
            }
        }

        public object GetRow(int rowHandle)
        {
            return this.quoteGrid1.GetRow(rowHandle);
        }

        /// <summary>
        /// Pushes the external bar's position into the grid only on a real change. Both bars scroll
        /// the grid this way.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Equal values, such as OldValue 10 and NewValue 10 when the thumb is released in
            // place, leave the grid's scroll value untouched.
            if (e.NewValue != e.OldValue)
            {
                this.quoteGrid1.ScrollInfo.VScroll.Value = e.NewValue;
            }
        }

        private void hScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                this.quoteGrid1.ScrollInfo.HScroll.Value = e.NewValue;
            }
        }

        public DevExpress.XtraGrid.Views.Grid.GridState State 
        {
            get
            {
                return quoteGrid1.State;
            }
        }

        /// <summary>
        /// Mirrors the grid's own scroll state onto the external bars. Value is copied last because
        /// ScrollBar.Value throws when it falls outside Minimum..Maximum. With the old range it
        /// could do so.
        /// </summary>
        private void quoteGrid1_ScrollInfoPropertiesChanged(object sender, EventArgs e)
        {
            this.hScrollBar2.Enabled = quoteGrid1.ScrollInfo.HScroll.Enabled;
            this.hScrollBar2.Maximum = quoteGrid1.ScrollInfo.HScroll.Maximum;
            this.hScrollBar2.Minimum = quoteGrid1.ScrollInfo.HScroll.Minimum;
            this.hScrollBar2.SmallChange = quoteGrid1.ScrollInfo.HScroll.SmallChange;
            this.hScrollBar2.LargeChange = quoteGrid1.ScrollInfo.HScroll.LargeChange;
            this.hScrollBar2.Value = quoteGrid1.ScrollInfo.HScroll.Value;

            // The vertical bar is mirrored in the same way, even though the designer creates it
            // hidden and disabled; Enabled is overwritten here from the grid.
            this.vScrollBar1.Enabled = quoteGrid1.ScrollInfo.VScroll.Enabled;
            this.vScrollBar1.Maximum = quoteGrid1.ScrollInfo.VScroll.Maximum;
            this.vScrollBar1.Minimum = quoteGrid1.ScrollInfo.VScroll.Minimum;
            this.vScrollBar1.SmallChange = quoteGrid1.ScrollInfo.VScroll.SmallChange;
            this.vScrollBar1.LargeChange = quoteGrid1.ScrollInfo.VScroll.LargeChange;
            this.vScrollBar1.Value = quoteGrid1.ScrollInfo.VScroll.Value;
        }

        /// <summary>
        /// Each grid event is re-raised with this QuoteList as sender, and only when a handler is
        /// attached.
        /// </summary>
        private void quoteGrid1_FocusedRowOpen(object sender, EventArgs e)
        {
            if (this.Events[focusedRowOpen] != null)
            {
                // DynamicInvoke is late-bound: an exception thrown by a subscriber reaches the
                // caller wrapped in a TargetInvocationException.
                this.Events[focusedRowOpen].DynamicInvoke(this, e);
            }
        }

        private void quoteGrid1_FocusedRowMouseClick(object sender, MouseEventArgs e)
        {
            if (this.Events[focusedRowMouseClick] != null)
            {
                this.Events[focusedRowMouseClick].DynamicInvoke(this, e);
            }
        }

        private void quoteGrid1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.Events[focusedRowChanged] != null)
            {
                this.Events[focusedRowChanged].DynamicInvoke(this, e);
            }
        }
        /// <summary>
        /// Clicks that miss every tab page do nothing. A header hit runs the tab's menu or filter
        /// logic.
        /// </summary>
        private void tabMenu_MouseClick(object sender, MouseEventArgs e)
        {
            // Maps the click point, in tabMenu client coordinates, to the tab element and page
            // under it.
            DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitinfo = this.tabMenu.CalcHitInfo(e.Location);

            // Both checks are needed: a hit on the strip itself can leave Page null even when
            // HitTest is not None.
            if (hitinfo.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.None || hitinfo.Page == null)
            {
                return;
            }

            // Hits on other parts of a page skip the header logic but still reach the focus step
            // below.
            if (hitinfo.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
            {
                XtraTabPage xPage = hitinfo.Page;
                this.RaiseHeaderClick(xPage);
            }

            // This runs after RaiseHeaderClick returns, so it also follows any popup shown there.
            // Advance matches because the designer sets its Name from AdvanceMenu.
            if (hitinfo.Page.Name != AdvanceMenu)
            {
                this.quoteGrid1.Focus();
            }
        }
        /// <summary>
        /// Set in the constructor by InitViewInfo and replaced at the start of every
        /// RaiseHeaderClick.
        /// </summary>
        DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo m_ViewInfo;
        /// <summary>
        /// Popups are anchored at the top-left of the selected page's header, whichever page was
        /// passed. pagePlate is matched first, so its Tag is never read. If CustomPlate is null, a
        /// pagePlate click does nothing.
        /// </summary>
        internal void RaiseHeaderClick(XtraTabPage Page)
        {
            InitViewInfo();  
            // Header bounds are in tabMenu client coordinates, which is what the Show(tabMenu, p,
            // ...) calls below expect for their point.
            Point p = m_ViewInfo.HeaderInfo.AllPages[m_ViewInfo.SelectedTabPageIndex].Bounds.Location;

            if (Page == pagePlate)
            {
                if (QuoteCategoryManager.CustomPlate!= null)
                {
                    // Disposing a ToolStripItem removes it from its owner, so the collection
                    // shrinks and the loop ends. Disposing also drops the old Click handlers.
                    while (popupPlate.Items.Count > 0)
                    {
                        popupPlate.Items[0].Dispose();
                    }
                    // Every other plate becomes one menu item, with the plate's Name as its text
                    // and its Code as a string tag; buttonItem_Click reads that tag back as a sort
                    // code.
                    foreach (Plate pl in QuoteCategoryManager.CustomPlate)
                    {
                        // Skips the plate coded "ZXG", the same code as pageCustom's tag, which
                        // has its own tab.
                        if (pl.Code == "ZXG")
                            continue;
                        ToolStripMenuItem tempItem = new ToolStripMenuItem();
                        tempItem.Text = pl.Name;
                        tempItem.Tag = pl.Code;
                        this.popupPlate.Items.Add(tempItem);
                        tempItem.Click += new EventHandler(buttonItem_Click);
                    }
                    // AboveRight opens the menu upward from the header, away from the bottom edge
                    // where the strip sits.
                    this.popupPlate.Show(this.tabMenu, p, ToolStripDropDownDirection.AboveRight);
                    return;
                }
            }
            else if (Page.Tag != null)
            {

                // A non-empty string tag is a sort code, such as "ZXG" or "PageSort", passed
                // straight to HeaderClick.
                string strSortCode = Page.Tag as string;

                // An empty string tag fails this test. Cast to CategoryMenuData below it gives
                // null, so such a page raises nothing.
                if (!string.IsNullOrEmpty(strSortCode))
                {
                    if (this.Events[headerClick] != null)
                    {
                        // This overload pairs the sort code with the header point; the category
                        // path below pairs a name with a filter instead.
                        HeaderClickEventArgs eventArgs = new HeaderClickEventArgs(strSortCode, p);
                        this.Events[headerClick].DynamicInvoke(this, eventArgs);
                    }
                }
                else
                {
                    // A tag of any other type also casts to null here and the click is ignored.
                    CategoryMenuData CateMenuData = Page.Tag as CategoryMenuData;

                    if (CateMenuData != null)
                    {

                        // A non-null sub-list opens the market-to-variety popup, even when the
                        // list is empty. A null sub-list applies the category's own filter
                        // directly.
                        if (CateMenuData.lstSubCateMenuData != null)
                        {
                            //如果不为空显示树形菜单 市场-》品种
                            categoryContextMenu = popupContext;
                            // Same dispose loop as the plate menu: each disposed item leaves the
                            // collection, and its Click handler goes with it.
                            while (categoryContextMenu.Items.Count > 0)
                            {
                                categoryContextMenu.Items[0].Dispose();
                            }

                            // The dispose loop has already emptied the collection.
                            categoryContextMenu.Items.Clear();

                            if (CateMenuData.lstSubCateMenuData.Count > 0)
                            {
                                foreach (CategoryMenuData SubCateMenuData in CateMenuData.lstSubCateMenuData)
                                {
                                    ToolStripMenuItem tempItem = new ToolStripMenuItem();
                                    tempItem.Text = SubCateMenuData.strModeName;
                                    // The tag is the sub-category object itself, so
                                    // buttonItem_Click takes its category path and uses that
                                    // sub-category's strSortFiler.
                                    tempItem.Tag = SubCateMenuData;

                                    categoryContextMenu.Items.Add(tempItem);
                                    tempItem.Click += new EventHandler(buttonItem_Click);
                                }
                            }

                            categoryContextMenu.Show(this.tabMenu, p, ToolStripDropDownDirection.AboveRight);
                        }
                        else
                        {
                            if (this.Events[headerClick] != null)
                            {
                                // Page.Text goes out unchanged as the display name, together with
                                // the category's strSortFiler.
                                HeaderClickEventArgs eventArgs = new HeaderClickEventArgs(Page.Text, CateMenuData.strSortFiler);
                                this.Events[headerClick].DynamicInvoke(this, eventArgs);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plate items carry their code as a string tag and are reported with this control's
        /// Location, not the menu position. Category items report their text and filter. An empty
        /// string tag raises nothing. This handler is only attached to ToolStripMenuItem instances.
        /// </summary>
        private void buttonItem_Click(object sender, EventArgs e)
        {
            // sender is always a ToolStripItem here, so the cast does not produce null.
            ToolStripItem menuitem = sender as ToolStripItem;
            string strSortFilter = menuitem.Tag as string;

            HeaderClickEventArgs eventArgs = null;

            // Only plate items carry a string tag, so this branch reports a plate code.
            if (!string.IsNullOrEmpty(strSortFilter))
            {
                // Location is this control's position within its parent, not the point where the
                // menu opened.
                eventArgs = new HeaderClickEventArgs(strSortFilter, this.Location);
            }
            else
            {
                CategoryMenuData CateMenuData = menuitem.Tag as CategoryMenuData;
                if (CateMenuData != null)
                {
                    eventArgs = new HeaderClickEventArgs(menuitem.Text, CateMenuData.strSortFiler);
                }
            }

            // eventArgs stays null when the tag is neither a non-empty string nor a
            // CategoryMenuData, and nothing is raised.
            if (eventArgs != null)
            {
                if (this.Events[headerClick] != null)
                {
                    this.Events[headerClick].DynamicInvoke(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// The grid's VisibleGoodsChanged is surfaced to callers as TopRowChanged.
        /// </summary>
        private void quoteGrid1_VisibleGoodsChanged(object sender, EventArgs e)
        {
            if (this.Events[topRowChanged] != null)
            {
                this.Events[topRowChanged].DynamicInvoke(this, e);
            }
        }
        /// <summary>
        /// The grid is not docked, so it is sized here to the control minus 3 px of height, for
        /// example 355 to 352. The horizontal bar takes a third of the width, for example 499 to
        /// 166. panel1 comes earlier in Controls, so it is drawn over the grid's lower edge.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Integer division drops the remainder, for example 500 / 3 gives 166.
            hScrollBar2.Width = this.Width / 3;
            Size size = this.Size;
            size.Height = size.Height - 3;
            this.quoteGrid1.Size = size;
        }

        public void RefreshRow(int rowHandle)
        {
            quoteGrid1.RefreshRow(rowHandle);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            return quoteGrid1.GetRowHandle(dataSourceIndex);
        }

        /// <summary>
        /// These navigation methods only forward to the grid; this control checks no bounds of its
        /// own.
        /// </summary>
        public void MoveNext()
        {
            quoteGrid1.MoveNext();
        }

        public void MoveNextPage()
        {
            this.quoteGrid1.MoveNextPage();
        }

        public void MoveLast()
        {
            this.quoteGrid1.MoveLast();
        }
        public void MovePrev()
        {
            this.quoteGrid1.MovePrev();
        }

        public void MovePrevPage()
        {
            this.quoteGrid1.MovePrevPage();
        }
        public void MoveFirst()
        {
            this.quoteGrid1.MoveFirst();
        }

        #region IDisposable Members

        /// <summary>
        /// components owns popupContext and popupPlate, so both are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed children are released when disposing is true; a finalizer call (false)
            // goes straight to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The tab pages are added in the order Advance, pageCustom, pagePlate, with pageCustom
        /// selected at start. pagePlate's Tag is set to popupContext, which is created before that
        /// assignment. The grid is added to Controls last and given no Dock, so OnSizeChanged sets
        /// its size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar2 = new System.Windows.Forms.HScrollBar();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabMenu = new DevExpress.XtraTab.XtraTabControl();
            this.pageCustom = new DevExpress.XtraTab.XtraTabPage();
            this.Advance = new DevExpress.XtraTab.XtraTabPage();
            this.pagePlate = new DevExpress.XtraTab.XtraTabPage();
            this.popupContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.quoteGrid1 = new Zalrilia.Apis.CommonControl.Quote.QuoteGrid();
            this.popupPlate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMenu)).BeginInit();
            this.tabMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(361, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 21);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Enabled = false;
            this.vScrollBar1.Location = new System.Drawing.Point(482, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 334);
            this.vScrollBar1.TabIndex = 8;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // hScrollBar2
            // 
            this.hScrollBar2.Dock = System.Windows.Forms.DockStyle.Right;
            this.hScrollBar2.Enabled = false;
            this.hScrollBar2.Location = new System.Drawing.Point(364, 0);
            this.hScrollBar2.Name = "hScrollBar2";
            this.hScrollBar2.Size = new System.Drawing.Size(118, 21);
            this.hScrollBar2.TabIndex = 4;
            this.hScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar2_Scroll);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(482, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 21);
            this.label1.TabIndex = 5;
            this.label1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabMenu);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.hScrollBar2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 334);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 21);
            this.panel1.TabIndex = 7;
            // 
            // tabMenu
            // 
            this.tabMenu.AppearancePage.Header.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabMenu.AppearancePage.Header.Options.UseFont = true;
            this.tabMenu.AppearancePage.HeaderActive.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabMenu.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabMenu.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMenu.HeaderButtons = ((DevExpress.XtraTab.TabButtons)(((DevExpress.XtraTab.TabButtons.Default | DevExpress.XtraTab.TabButtons.Scroll) 
            | DevExpress.XtraTab.TabButtons.DropDown)));
            this.tabMenu.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
            this.tabMenu.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tabMenu.Location = new System.Drawing.Point(0, 0);
            this.tabMenu.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tabMenu.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tabMenu.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.PaintStyleName = "WindowsXP";
            this.tabMenu.SelectedTabPage = this.pageCustom;
            this.tabMenu.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabMenu.Size = new System.Drawing.Size(361, 21);
            this.tabMenu.TabIndex = 1;
            this.tabMenu.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.Advance,
            this.pageCustom,
            this.pagePlate});
            this.tabMenu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabMenu_MouseClick);
            // 
            // pageCustom
            // 
            this.pageCustom.Name = "pageCustom";
            this.pageCustom.Size = new System.Drawing.Size(361, 1);
            this.pageCustom.Tag = "ZXG";
            this.pageCustom.Text = "自选";
            // 
            // Advance
            // 
            this.Advance.Name = AdvanceMenu;
            this.Advance.Size = new System.Drawing.Size(361, 1);
            this.Advance.Tag = "PageSort";
            this.Advance.Text = "分类◥";
            // 
            // pagePlate
            // 
            this.pagePlate.Name = "pagePlate";
            this.pagePlate.Size = new System.Drawing.Size(361, 1);
            this.pagePlate.Tag = popupContext;
            this.pagePlate.Text = "自定◥";
            // 
            // popupContext
            // 
            this.popupContext.DropShadowEnabled = false;
            this.popupContext.Font = new System.Drawing.Font("宋体", 9.75F);
            this.popupContext.Name = "contextMenuStrip1";
            this.popupContext.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.popupContext.Size = new System.Drawing.Size(61, 4);
            // 
            // quoteGrid1
            // 
            this.quoteGrid1.BackColor = System.Drawing.Color.Black;
            this.quoteGrid1.ColumnIndicatorText = null;
            this.quoteGrid1.Filter = null;
            this.quoteGrid1.FocusedRowHandle = -999999;
            this.quoteGrid1.FontStyle = Zalrilia.Apis.CommonControl.Quote.QuoteGridFontStyle.Normal;
            this.quoteGrid1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.quoteGrid1.GoodsRows = null;
            this.quoteGrid1.Location = new System.Drawing.Point(0, 0);
            this.quoteGrid1.Margin = new System.Windows.Forms.Padding(4);
            this.quoteGrid1.Name = "quoteGrid1";
            this.quoteGrid1.ShowHScroll = true;
            this.quoteGrid1.Size = new System.Drawing.Size(499, 352);
            this.quoteGrid1.TabIndex = 6;
            this.quoteGrid1.CustomDrawCell += new System.EventHandler<Zalrilia.Apis.CommonControl.CustomDrawCellEventArgs>(this.quoteGrid1_CustomDrawCell);
            this.quoteGrid1.ScrollInfoPropertiesChanged += new System.EventHandler(this.quoteGrid1_ScrollInfoPropertiesChanged);
            this.quoteGrid1.FocusedRowChanged += new System.EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(this.quoteGrid1_FocusedRowChanged);
            this.quoteGrid1.ColumnSort += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.QuoteSortEventArgs>(this.quoteGrid1_ColumnSort);
            this.quoteGrid1.FocusedRowMouseClick += new System.Windows.Forms.MouseEventHandler(this.quoteGrid1_FocusedRowMouseClick);
            this.quoteGrid1.FocusedRowOpen += new System.EventHandler(this.quoteGrid1_FocusedRowOpen);
            this.quoteGrid1.VisibleGoodsChanged += new System.EventHandler(this.quoteGrid1_VisibleGoodsChanged);
            // 
            // popupPlate
            // 
            this.popupPlate.DropShadowEnabled = false;
            this.popupPlate.Font = new System.Drawing.Font("宋体", 9.75F);
            this.popupPlate.Name = "contextMenuStrip1";
            this.popupPlate.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.popupPlate.Size = new System.Drawing.Size(61, 4);
            // 
            // QuoteList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.quoteGrid1);
            this.Name = "QuoteList";
            this.Size = new System.Drawing.Size(499, 355);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMenu)).EndInit();
            this.tabMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Undocked; OnSizeChanged sizes it, and every data and navigation member of this control
        /// forwards to it.
        /// </summary>
        private QuoteGrid quoteGrid1;
        private Splitter splitter1;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar2;
        private Label label1;
        private Panel panel1;

        /// <summary>
        /// Rebuilt as the sub-category popup through categoryContextMenu, and also stored as
        /// pagePlate's Tag.
        /// </summary>
        private ContextMenuStrip popupContext;
        private XtraTabControl tabMenu;
        private XtraTabPage pageCustom;
        private XtraTabPage pagePlate;

        /// <summary>
        /// Emptied and refilled from QuoteCategoryManager.CustomPlate on each pagePlate header
        /// click.
        /// </summary>
        ContextMenuStrip popupPlate;
        private XtraTabPage Advance;

        /// <summary>
        /// Null until the first category popup opens, then the same instance as popupContext.
        /// </summary>
        private ContextMenuStrip categoryContextMenu; //市场->品种

        private void quoteGrid1_CustomDrawCell(object sender, Zalrilia.Apis.CommonControl.CustomDrawCellEventArgs e)
        {
            // Re-raised per cell with the grid's own arguments, so subscribers can change the same
            // event object the grid uses.
            if (this.Events[customDrawCell] != null)
            {
                this.Events[customDrawCell].DynamicInvoke(this, e);
            }
        }

        private void quoteGrid1_ColumnSort(object sender, QuoteSortEventArgs e)
        {
            // Passes the grid's sort arguments on unchanged, with only the sender replaced by this
            // control.
            if (this.Events[columnSort] != null)
            {
                this.Events[columnSort].DynamicInvoke(this, e);
            }
        }

    }
}
