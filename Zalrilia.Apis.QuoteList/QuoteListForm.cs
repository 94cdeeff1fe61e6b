using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Users;
using Zalrilia.Apis.ExportQuote;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.QuoteList
{
    public partial class QuoteListForm : Form, IQuoteListOperate
    {
        /// <summary>
        /// This form's own key object. AddGoods and Remove calls from this list act only on its
        /// registration in QuoteGoodsManager, so other open lists keep theirs.
        /// </summary>
        private readonly object QuoteListGoodsKey = new object();
        private QuoteGoods m_MainGoods;
        private SortBoard sortBoard;
        /// <summary>
        /// This is the last VisibleGoods collection sent to QuoteGoodsManager. It is compared with
        /// object.Equals, so assigning a new collection instance triggers a fresh request even if
        /// it holds the same goods.
        /// </summary>
        private GoodsKeyedCollection Requested;
        /// <summary>
        /// This is the custom plate code last chosen from the header, or the self-select plate of a
        /// list QuoteListManager opened on it. UserManager_CustomPlateChanged uses it to reload that plate.
        /// </summary>
        internal string m_plateCode;
        #region event
        public event EventHandler OpenRelevanceExpress;
        #endregion

        #region property
        /// <summary>
        /// 主品种(当焦点选择改变的时候改变)
        /// </summary>
        public QuoteGoods MainGoods
        {
            get { return m_MainGoods; }
        }

        /// <summary>
        /// 当前可显示的品种
        /// </summary>
        public GoodsKeyedCollection DataSource
        {
            get { return this.quoteGrid1.VisibleGoods; }
        }

        /// <summary>
        /// 可显示列集合
        /// </summary>
        public GridColumnCollection Columns
        {
            get { return this.quoteGrid1.Columns; }
        }
        #endregion
        #region construction
        /// <summary>
        /// Initializes a new instance of the <see cref="T:QuoteListForm"/> class.
        /// </summary>
        public QuoteListForm()
        {
            InitializeComponent();
            this.RegistEvent();
        }


        #endregion

        #region method

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegistEvent()
        {
            // These are static events, so they hold a reference to this form until they are
            // removed. UnregistEvent runs from both FormClosed and Dispose. Removing a handler a
            // second time has no effect, so running it twice is harmless.
            QuoteGoodsManager.NeedRefreshQuote += new EventHandler<QuoteGoodsEventArgs>(this.QuoteGoodsManager_NeedRefreshQuote);
            QuoteGoodsManager.QuoteControl += new EventHandler<QuoteControlMessageEventArgs>(this.QuoteGoodsManager_QuoteGoodsClear);
            UserManager.CustomPlateChanged += new EventHandler(this.UserManager_CustomPlateChanged);
            UserManager.UserOptionsChanged += new EventHandler(this.UserManager_UserOptionsChanged);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_UpdateTikQuote);
        }

        /// <summary>
        /// 卸载事件
        /// </summary>
        private void UnregistEvent()
        {
            QuoteGoodsManager.NeedRefreshQuote -= new EventHandler<QuoteGoodsEventArgs>(this.QuoteGoodsManager_NeedRefreshQuote);
            QuoteGoodsManager.QuoteControl -= new EventHandler<QuoteControlMessageEventArgs>(this.QuoteGoodsManager_QuoteGoodsClear);
            UserManager.CustomPlateChanged -= new EventHandler(this.UserManager_CustomPlateChanged);
            UserManager.UserOptionsChanged -= new EventHandler(this.UserManager_UserOptionsChanged);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_UpdateTikQuote);
        }

        /// <summary>
        /// Refreshes only the row of the goods that changed. The collection index is turned into a
        /// grid row handle before refreshing.
        /// </summary>
        private void QuoteGoodsManager_NeedRefreshQuote(object sender, QuoteGoodsEventArgs e)
        {
            if ((e.Goods != null) && (this.quoteGrid1.VisibleGoods != null))
            {
                int rowIndex = this.quoteGrid1.VisibleGoods.IndexOf(e.Goods);

                if (rowIndex > -1)
                {
                    this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(rowIndex));
                }
            }
        }

        /// <summary>
        /// Applying the stored style back through the property does nothing when it already
        /// matches. That is because the setter compares before writing.
        /// </summary>
        private void UserManager_UserOptionsChanged(object sender, EventArgs e)
        {
            this.FontStyle = ApplicationOptions.Default.QuoteList.FontStyle;
        }

        /// <summary>
        /// Quotes the goods manager quote goods clear.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalrilia.Apis.CommonControl.Quote.QuoteControlMessageEventArgs"/> instance containing the event data.</param>
        private void QuoteGoodsManager_QuoteGoodsClear(object sender, QuoteControlMessageEventArgs e)
        {
            if (this.quoteGrid1.VisibleGoods != null)
            {
                int rowIndex = this.quoteGrid1.VisibleGoods.IndexOf(e.Goods);

                if (rowIndex > -1)
                {
                    this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(rowIndex));
                }
            }
        }

        /// <summary>
        /// Moves the next.
        /// </summary>
        public void MoveNext()
        {
            this.quoteGrid1.MoveNext();
        }

        /// <summary>
        /// Moves the next page.
        /// </summary>
        public void MoveNextPage()
        {
            this.quoteGrid1.MoveNextPage();
        }

        /// <summary>
        /// Moves the last.
        /// </summary>
        public void MoveLast()
        {
            this.quoteGrid1.MoveLast();
        }

        /// <summary>
        /// Moves the prev.
        /// </summary>
        public void MovePrev()
        {
            this.quoteGrid1.MovePrev();
        }

        /// <summary>
        /// Moves the prev page.
        /// </summary>
        public void MovePrevPage()
        {
            this.quoteGrid1.MovePrevPage();
        }

        /// <summary>
        /// Moves the first.
        /// </summary>
        public void MoveFirst()
        {
            this.quoteGrid1.MoveFirst();
        }


        /// <summary>
        /// Gets or sets the font style.
        /// </summary>
        /// <value>The font style.</value>
        public QuoteGridFontStyle FontStyle
        {
            get
            {
                return this.quoteGrid1.FontStyle;
            }
            set
            {
                // The setter writes to the shared application options before updating the grid. It
                // does so only on a real change, which keeps option-change notifications from
                // setting the same value again.
                if (this.quoteGrid1.FontStyle != value)
                {
                    ApplicationOptions.Default.QuoteList.FontStyle = value;
                    this.quoteGrid1.FontStyle = value;
                    // A font change alters how many rows fit, so the visible goods and the
                    // subscription are re-evaluated.
                    this.OnFontStyleChanged();
                }
            }
        }

        /// <summary>
        /// 过滤字符串
        /// </summary>
        public string Filter
        {
            get { return this.quoteGrid1.Filter; }
            set { this.quoteGrid1.Filter = value; }
        }

        private void OnFontStyleChanged()
        {
            this.OnGoodsListChanged();
        }


        /// <summary>
        /// Handles the CustomPlateChanged event of the UserManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void UserManager_CustomPlateChanged(object sender, EventArgs e)
        {
            // Rebuilds the list only when the custom plate menu has focus and a plate code was
            // chosen earlier. In every other case the grid is simply redrawn.
            if (this.quoteGrid1.CustomPlateMenuFocused && (QuoteCategoryManager.CustomPlate != null))
            {
                if (!string.IsNullOrEmpty(this.m_plateCode))
                {
                    // If the current plate was deleted, the list falls back to the "ZXG" plate.
                    // The lookup on the next lines then still finds an entry.
                    if (!QuoteCategoryManager.CustomPlate.Contains(this.m_plateCode))
                    {
                        this.m_plateCode = "ZXG";
                    }
                    DataRow[] drs = QuoteCategoryManager.SelectCustomPlateGoods(m_plateCode);
                    this.InitQuote(drs, QuoteCategoryManager.CustomPlate[this.m_plateCode].Name, QuoteCategory.QuoteList);
                    return;
                }

                this.quoteGrid1.Refresh();
            }
            else
            {
                this.quoteGrid1.Refresh();
            }
        }

        private void QuoteGoodsManager_UpdateTikQuote(object sender, UpdateTikQuoteEventArgs e)
        {
            if ((this.quoteGrid1.VisibleGoods == null) || (this.quoteGrid1.VisibleGoods.Count < 0))
            {
                return;
            }

            int index = this.quoteGrid1.VisibleGoods.IndexOf(e.Goods);

            if (index > -1)
            {
                this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(index));
            }
        }

        private void QuoteGoodsManager_UpdateLastTik(object sender, UpdateLastTikEventArgs e)
        {
            if ((this.quoteGrid1.VisibleGoods == null) || (this.quoteGrid1.VisibleGoods.Count < 0))
            {
                return;
            }

            foreach (LastTikQuote tick in e.QuoteTiks)
            {
                // Ticks are matched by goods Id, while the other handlers match by the goods
                // object.
                int index = this.quoteGrid1.VisibleGoods.IndexOf(tick.Goods.Id);

                if (index > -1)
                {
                    this.quoteGrid1.RefreshRow(this.quoteGrid1.GetRowHandle(index));
                }
            }
        }
        /// <summary>
        /// Inits the quote.
        /// </summary>
        /// <param name="goodsRows">The goods rows.</param>
        /// <param name="title">The title.</param>
        internal void InitQuote(DataRow[] goodsRows, string title)
        {
            this.InitQuote(goodsRows, title, QuoteCategory.Unknown);
        }


        /// <summary>
        /// Inits the quote, use for grid columns initialization.
        /// </summary>
        /// <param name="goodsRows">The goods rows.</param>
        /// <param name="title">The title.</param>
        /// <param name="category">The category.</param>
        internal void InitQuote(DataRow[] goodsRows, string title, QuoteCategory category)
        {
            // Null rows leave the grid, the title and the filter exactly as they were.
            if (goodsRows == null)
            {
                return;
            }

            //清空过滤方式
            this.Filter = null;
            this.Text = string.Format(Properties.Resources.QuoteListFormText, title);
            this.quoteGrid1.GoodsRows = goodsRows;
            //获取品种类型
            QuoteCategory categoryAfterInitQuote = default(QuoteCategory);

            // An explicit category wins. Otherwise the category comes from the loaded goods. If
            // neither is available, the enum default is used to build the columns.
            if (category != QuoteCategory.Unknown)
            {
                categoryAfterInitQuote = category;
            }
            else
            {
                if (this.quoteGrid1.VisibleGoods != null)
                {
                    categoryAfterInitQuote = this.quoteGrid1.VisibleGoods.QuoteCategory;
                }
            }
            PriceSources.CreateField(this.quoteGrid1.Columns, categoryAfterInitQuote, UserManager.GetQuoteCategoryDetailColumn(categoryAfterInitQuote));

            // The first row becomes the main goods after a reload. An empty list leaves the
            // previous main goods in place.
            if ((this.quoteGrid1.VisibleGoods != null) && (this.quoteGrid1.VisibleGoods.Count > 0))
            {
                this.m_MainGoods = this.quoteGrid1.VisibleGoods[0];
                this.OnGoodsListChanged();
            }
        }

        private void quoteGrid1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (this.quoteGrid1.FocusedRowHandle > -1)
            {
                QuoteGoods goods = (QuoteGoods)this.quoteGrid1.GetRow(e.FocusedRowHandle);

                if (goods != null)
                {
                    this.m_MainGoods = goods;
                }
            }

            this.OnGoodsListChanged();
        }

        /// <summary>
        /// Shows the quote view form.
        /// </summary>
        private void quoteGrid1_FocusedRowOpen(object sender, EventArgs e)
        {
            // The index passed is the top row index plus the focused row handle. For example, top
            // row 40 with focused handle 3 gives 43 in GoodsRows.
            QuoteGoodsManager.Open(this.m_MainGoods, this.quoteGrid1.GoodsRows, this.quoteGrid1.TopRowIndex + this.quoteGrid1.FocusedRowHandle);
        }

        private void quoteGrid1_TopRowChanged(object sender, EventArgs e)
        {
            this.OnGoodsListChanged();
        }

        private void OnGoodsListChanged()
        {
            // Nothing is requested while the grid is in any state other than Normal, or while the
            // form has no active control.
            if ((this.quoteGrid1.State != DevExpress.XtraGrid.Views.Grid.GridState.Normal) || (this.ActiveControl == null))
            {
                return;
            }

            if ((this.quoteGrid1.VisibleGoods != null) && (this.quoteGrid1.VisibleGoods.Count > 0))
            {
                QuoteGoods focusGoods = (QuoteGoods)this.quoteGrid1.GetRow(this.quoteGrid1.FocusedRowHandle);

                // Keeps MainGoods in line with the focused row before the goods are registered.
                if ((focusGoods != null) && (focusGoods != this.m_MainGoods))
                {
                    this.m_MainGoods = focusGoods;
                }
                QuoteGoodsManager.MainGoods = this.m_MainGoods;

                // Subscription and warrant requests are sent only when the visible collection
                // instance changes. Scrolling that yields the same instance sends nothing.
                if (!object.Equals(this.Requested, this.quoteGrid1.VisibleGoods))
                {
                    QuoteGoodsManager.AddGoods(QuoteListGoodsKey, this.quoteGrid1.VisibleGoods, this.m_MainGoods);
                    QuoteGoodsManager.RequestGoodsWarrant(this.quoteGrid1.VisibleGoods);
                    this.Requested = this.quoteGrid1.VisibleGoods;
                }
            }
            else
            {
                // An empty or missing list drops this list's registration.
                QuoteGoodsManager.Remove(QuoteListGoodsKey);
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the QuoteListForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void QuoteListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            QuoteGoodsManager.Remove(QuoteListGoodsKey);
            this.UnregistEvent();
        }


        /// <summary>
        /// Handles the Activated event of the QuoteListForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void QuoteListForm_Activated(object sender, EventArgs e)
        {
            // Re-evaluates the subscription on activation, but only when the grid actually has
            // rows.
            if (this.quoteGrid1.RowCount > 0 && this.quoteGrid1.VisibleGoods != null)
            {
                this.OnGoodsListChanged();
            }
        }

        /// <summary>
        /// Handles the Deactivate event of the QuoteListForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void QuoteListForm_Deactivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 自定义画单元格
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Zalrilia.Apis.CommonControl.CustomDrawCellEventArgs"/> instance containing the event data.</param>
        private void quoteGrid1_CustomDrawCell(object sender, CustomDrawCellEventArgs e)
        {
            if (e.DrawArgs.RowHandle > -1)
            {
                QuoteGoods goods = (QuoteGoods)this.quoteGrid1.GetRow(e.DrawArgs.RowHandle);

                if (goods != null)
                {
                    PriceSources.CustomDrawCell(goods.Category, goods, e);
                }
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the QuoteListForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void QuoteListForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A letter or digit opens the keyboard wizard with that key. The key is marked handled
            // whether or not the wizard returns a result, so it never reaches the grid.
            if (Char.IsLetterOrDigit(e.KeyChar) && !e.Handled)
            {
                KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.QuotePannel | KeysWizardFilters.Goods);

                if (result.HasResult)
                {
                    if (result.Type == KeysWizardFilters.Goods)
                    {
                        QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);

                        if (goods != null)
                        {
                            QuoteGoodsManager.Open(goods);
                        }
                    }

                    // A wizard result can be either a goods item or a panel. A panel result
                    // reloads the list with that custom plate.
                    if ((result.Type == KeysWizardFilters.QuotePannel) && (QuoteCategoryManager.CustomPlate != null))
                    {
                        DataRow[] drs = QuoteCategoryManager.SelectCustomPlateGoods(result.Value);
                        this.InitQuote(drs, QuoteCategoryManager.CustomPlate[result.Value].Name, QuoteCategory.QuoteList);
                    }
                }

                e.Handled = true;
            }
        }

        #region 动态商品列表

        private void quoteGrid1_HeaderClick(object sender, HeaderClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PlateCode))
            {
                // "PageSort" is a reserved code that opens the sort board instead of loading a
                // plate. The board is created and hooked once, then reused and repositioned on
                // every click.
                if (e.PlateCode == "PageSort")
                {
                    if (this.sortBoard == null)
                    {
                        this.sortBoard = new SortBoard();
                        this.sortBoard.MaxHeight = this.Height;

                        Point position = e.Position;
                        Form parent = this;

                        this.Controls.Add(this.sortBoard);
                        this.sortBoard.FilterSortBoard += new EventHandler<SortBoardFilterEventArgs>(this.sortBoard_FilterSortBoard);
                        this.sortBoard.BringToFront();

                        // The board is placed above the bottom toolbar, near the clicked header.
                        // For example, position (100,20), form height 562, board height 200 and
                        // toolbar 24 give client point (102,358).
                        Point clientPoint = new Point(position.X + 2, position.Y + this.Height - this.sortBoard.Height - this.quoteGrid1.BottomToolHeigh);
                        Point screenPoint = this.PointToScreen(clientPoint);
                        this.sortBoard.Location = GetSortBoardLocation(this, screenPoint, ref parent);
                        this.sortBoard.Show();
                    }
                    else
                    {
                        Point position = e.Position;
                        Form parent = this;
                        Point clientPoint = new Point(position.X + 2, position.Y + this.Height - this.sortBoard.Height - this.quoteGrid1.BottomToolHeigh);
                        Point screenPoint = this.PointToScreen(clientPoint);
                        this.sortBoard.Location = GetSortBoardLocation(this, screenPoint, ref parent);
                        this.sortBoard.Show();
                    }
                    return;
                }

                if (QuoteCategoryManager.CustomPlate != null)
                {
                    DataRow[] drs = QuoteCategoryManager.SelectCustomPlateGoods(e.PlateCode);
                    // This overload passes QuoteCategory.Unknown, so the column category is taken
                    // from the loaded goods.
                    this.InitQuote(drs, QuoteCategoryManager.CustomPlate[e.PlateCode].Name);
                    this.m_plateCode = e.PlateCode;
                }
            }
            else
            {
                try
                {
                    bool removeInverse = true;
                    // Only the nominal exchange title keeps inverse rows. Every other content
                    // filter removes them.
                    if (e.Title == QuoteCategoryManager.NominalExchangeAbbr)
                    {
                        removeInverse = false;
                    }
                    DataRow[] drs = QuoteCategoryManager.SelectGoodsRow(e.Content, removeInverse);
                    this.InitQuote(drs, e.Title);
                    //保存过滤字符串
                    this.Filter = e.Content;
                }
                catch (EvaluateException x)
                {
                    Zalrilia.Diagnostics.AddinConsole.FileLog.Write(e.Content + " " + x.ToString());
                }
            }


        }

        private void sortBoard_FilterSortBoard(object sender, SortBoardFilterEventArgs e)
        {
            DataRow[] drs = QuoteCategoryManager.SelectGoodsRow(e.RowFilter, true);
            this.InitQuote(drs, e.Caption);
        }

        /// <summary>
        /// Walks up the parent chain to the first control whose direct base type is named XtraForm,
        /// miSDIForm or Form. It returns the screen point in that form's client coordinates.
        /// </summary>
        private Point GetSortBoardLocation(Control ctrl, Point pScreen, ref Form parentForm)
        {
            while (true)
            {
                if (ctrl.GetType().BaseType.Name != "XtraForm" && ctrl.GetType().BaseType.Name != "miSDIForm" && ctrl.GetType().BaseType.Name != "Form")
                {
                    ctrl = ctrl.Parent;
                    continue;
                }
                else
                {
                    break;
                }
            }

            parentForm = ctrl as Form;

            Point pClient = new Point(0, 0);
            try
            {
                // If the conversion throws, the board is placed at (0,0).
                pClient = parentForm.PointToClient(pScreen);
            }
            catch
            {
            }

            return pClient;
        }
        #endregion

        private void QuoteListForm_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void QuoteListForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // Ctrl+Z adds the main goods to custom goods, the same as Insert. Insert and Delete do
            // not mark the key handled.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Z:
                        if (this.MainGoods != null)
                        {
                            UserManager.AddCustomGoods(this.MainGoods, this);
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    // PageDown and PageUp are consumed here so the grid does not page a second
                    // time.
                    case Keys.Next:
                        this.MoveNextPage();
                        e.Handled = true;
                        break;
                    case Keys.Prior:
                        this.MovePrevPage();
                        e.Handled = true;
                        break;
                    case Keys.Insert:
                        if (this.MainGoods != null)
                        {
                            UserManager.AddCustomGoods(this.MainGoods, this);
                        }
                        break;
                    case Keys.Delete:
                        if (this.MainGoods != null)
                        {
                            UserManager.RemoveCustomGoods(this.MainGoods, this);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #region 右键菜单操作事件处理


        /// <summary>
        /// Handles the Click event of the tsmOpenArtanalyse control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsmOpenArtanalyse_Click(object sender, EventArgs e)
        {
            if (this.MainGoods != null)
            {
                QuoteGoodsManager.Open(this.MainGoods);
            }
        }


        /// <summary>
        /// Handles the Click event of the tsNewWindowsOpen control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsNewWindowsOpen_Click(object sender, EventArgs e)
        {
            if (this.MainGoods != null)
            {
                // The open mode is switched to NewForm only for this one call, then the user's
                // setting is restored.
                QuoteViewOpenMode viewMode = ApplicationOptions.Default.QuoteView.OpenMode;
                ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.NewForm;
                QuoteGoodsManager.Open(this.MainGoods);
                ApplicationOptions.Default.QuoteView.OpenMode = viewMode;
            }
        }

        /// <summary>
        /// Handles the Click event of the tsAddOptionalStock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsAddOptionalStock_Click(object sender, EventArgs e)
        {
            if (this.MainGoods != null)
            {
                UserManager.ShowCustomChooseToPlate(this, OperateType.AddGood, this.MainGoods);
            }
        }

        /// <summary>
        /// Handles the Click event of the tsDeleteOptionalStock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsDeleteOptionalStock_Click(object sender, EventArgs e)
        {
            if (this.MainGoods != null)
            {
                // Deletion is offered only when the goods belongs to some custom plate. Otherwise
                // a message is shown.
                if (UserManager.IsExitGoodsPlate(this.MainGoods))
                {
                    UserManager.ShowCustomChooseToPlate(this, OperateType.RemoveGood, this.MainGoods);
                }
                else
                {
                    MessageDialog.Show(this, "不存在于自定义板块中！");
                }

            }
        }

        /// <summary>
        /// Handles the Click event of the tsQuoteRelevance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsQuoteRelevance_Click(object sender, EventArgs e)
        {
            if (this.OpenRelevanceExpress != null)
            {
                // The event is raised with null event arguments.
                this.OpenRelevanceExpress(this, null);
            }
        }

        /// <summary>
        /// Handles the Click event of the tsExportData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsExportData_Click(object sender, EventArgs e)
        {
            GoodsKeyedCollection quoteDataSource = this.DataSource;
            string titleText = this.Text;
            // Export runs only with at least one goods and one column.
            if (quoteDataSource != null && quoteDataSource.Count > 0)
            {
                GridColumnCollection visibleColumns = this.Columns;
                if (visibleColumns.Count > 0)
                {
                    ExportQuoteFrom exportForm = ExportQuoteManager.OpenQuoteListExport(quoteDataSource, visibleColumns, titleText);
                    exportForm.ShowDialog(this);
                    // A dialog shown with ShowDialog is hidden, not closed, when it returns, so it
                    // is closed explicitly.
                    exportForm.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the TsSetSortMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TsSetSortMenu_Click(object sender, EventArgs e)
        {
            UserManager.ShowQuoteNavigate(this);
        }
        /// <summary>
        /// Handles the Shown event of the QuoteListForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void QuoteListForm_Shown(object sender, EventArgs e)
        {
            // Applied directly to the grid, so the stored options are not written back on show.
            this.quoteGrid1.FontStyle = ApplicationOptions.Default.QuoteList.FontStyle;
            // Rows loaded before the form was shown are subscribed once it has an active control.
            // Activated does not follow Show everywhere (Mono without a window manager), so the
            // grid is made the active control here, as activation would.
            this.ActiveControl = this.quoteGrid1;
            this.OnGoodsListChanged();
        }
        /// <summary>
        /// Handles the Opening event of the contextMenuStrip1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // With no goods, only the category menu setting stays usable. Everything else needs a
            // main goods.
            if (this.quoteGrid1.VisibleGoods == null || this.quoteGrid1.VisibleGoods.Count == 0)
            {
                foreach (ToolStripItem tsi in this.contextMenuStrip1.Items)
                {
                    if (tsi == this.TsSetSortMenu)
                    {
                        tsi.Enabled = true;
                    }
                    else
                    {
                        tsi.Enabled = false;
                    }
                }
            }
            else
            {
                foreach (ToolStripItem tsi in this.contextMenuStrip1.Items)
                {
                    tsi.Enabled = true;
                }
            }
        }

        public int GoodsIndex
        {
            get
            {
                // Uses the same top row plus focused handle sum as the open action.
                return this.quoteGrid1.TopRowIndex + this.quoteGrid1.FocusedRowHandle;
            }

        }

        DataRow[] IQuoteListOperate.GoodsRow
        {
            get
            {
                return this.quoteGrid1.GoodsRows;
            }
        }

        #region 自定义列表抬头
        /// <summary>
        /// Handles the ColumnSort event of the quoteGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Zalrilia.Apis.CommonControl.Quote.QuoteSortEventArgs"/> instance containing the event data.</param>
        private void quoteGrid1_ColumnSort(object sender, QuoteSortEventArgs e)
        {
            SortManager.Manage(e.SortInfo);
        }

        /// <summary>
        /// Handles the Click event of the tsmCustomListHead control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsmCustomListHead_Click(object sender, EventArgs e)
        {
            QuoteCategoryDetail detail = null;
            // Details are stored by each column's VisibleIndex, so the array order follows display
            // order rather than collection order. Hidden columns (VisibleIndex -1) follow the
            // visible ones in collection order.
            QuoteCategoryDetail[] details = new QuoteCategoryDetail[this.Columns.Count];
            int hiddenIndex = this.Columns.Count;

            foreach (GridColumn gc in this.Columns)
            {
                if (gc.VisibleIndex < 0)
                {
                    hiddenIndex--;
                }
            }

            foreach (GridColumn gc in this.Columns)
            {
                detail = new QuoteCategoryDetail(gc.FieldName, gc.Width, gc.Visible);
                details.SetValue(detail, gc.VisibleIndex > -1 ? gc.VisibleIndex : hiddenIndex++);
            }

            Collection<QuoteCategoryDetail> detailCol = new Collection<QuoteCategoryDetail>(details);

            // Reads the category from VisibleGoods, which is expected to be loaded when this menu
            // is enabled.
            using (Zalrilia.Apis.CommonControl.SetQuoteColumnForm frm = new SetQuoteColumnForm(this.quoteGrid1.VisibleGoods.QuoteCategory, detailCol))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    UserManager.SaveUseQuoteCategoryDetailColumn(this.quoteGrid1.VisibleGoods.QuoteCategory, frm.NotarizeList);
                    // Columns are rebuilt from the saved layout for the same category.
                    PriceSources.CreateField(this.Columns, this.quoteGrid1.VisibleGoods.QuoteCategory, frm.NotarizeList);
                }
                frm.Close();
            }
        }
        #endregion
        #endregion
    }
}
