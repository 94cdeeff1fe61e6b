/*
 * Shows an instrument's news beside a price grid of related instruments. Setting Goods creates an
 * empty per-kind news dictionary and fills the grouping combo box from QuoteRelevanceExpress. It
 * then selects the first grouping, which loads the grid rows. News batches reach ResponseNews,
 * possibly from another thread, and are marshalled to the UI thread. They are stored one per
 * NewsKind, and the stored kinds decide which bottom tabs are visible and which batch the list
 * shows. Quote updates only repaint grid rows in the visible set, and title, kind and "more"
 * clicks become URIs raised through UrlClick.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行情新闻相关控件
    /// </summary>
    public class QuoteNewsRelevance : UserControl
    {
        /// <summary>
        /// Holds components created with the container, such as the news list, and is released by
        /// Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NewsList newsList1;
        private QuoteGrid quoteGrid1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
        private System.Windows.Forms.Splitter splitter1;
        private DevExpress.XtraTab.XtraTabControl tabNews;
        private DevExpress.XtraTab.XtraTabPage pageCompany;
        private DevExpress.XtraTab.XtraTabPage pageFinance;
        /// <summary>
        /// Its single button's Tag stores the collapsed flag that buttonEdit1_ButtonClick reads and
        /// SetState writes.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraTab.XtraTabPage pageNew;
        private DevExpress.XtraTab.XtraTabPage pageNominalGold;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.LinkLabel linkLabel1;

        #region 公共事件定义
        /// <summary>
        /// Each public event below keeps its handlers in the inherited Events list under its own
        /// static key object. The handlers in this class look them up by the same key and cast them
        /// back to the delegate type.
        /// </summary>
        private static Object urlClick = new Object();
        /// <summary>
        /// 地址被点击事件
        /// </summary>
        public event EventHandler<UriEventArgs> UrlClick
        {
            add { Events.AddHandler(urlClick, value); }
            remove { Events.RemoveHandler(urlClick, value); }
        }

        /// <summary>
        /// Raised from quoteGrid1_FocusedRowOpen, passing on the grid's own EventArgs with this
        /// control as sender.
        /// </summary>
        private static Object focusedRowOpen = new Object();
        /// <summary>
        /// 行情焦点行行情事件
        /// </summary>
        public event EventHandler FocusedRowOpen
        {
            add { Events.AddHandler(focusedRowOpen, value); }
            remove { Events.RemoveHandler(focusedRowOpen, value); }
        }

        /// <summary>
        /// Raised from quoteGrid1_VisibleGoodsChanged when the grid reports a new visible set of
        /// goods.
        /// </summary>
        private static Object visibleGoodsChanged = new Object();
         /// <summary>
        /// 可见的行情品种更改后响应的事件
        /// </summary>
        public event EventHandler VisibleGoodsChanged
        {
            add { Events.AddHandler(visibleGoodsChanged, value); }
            remove { Events.RemoveHandler(visibleGoodsChanged, value); }
        }

        /// <summary>
        /// Raised only by the Glyph button of the grouping combo box, always with EventArgs.Empty.
        /// </summary>
        private static Object relevanceDetailOpen = new Object();
        /// <summary>
        /// 关联品种打开详细事件
        /// </summary>
        public event EventHandler RelevanceDetailOpen
        {
            add { Events.AddHandler(relevanceDetailOpen, value); }
            remove { Events.RemoveHandler(relevanceDetailOpen, value); }
        }

        /// <summary>
        /// Raised from newsList1_VisibleItemCountChanged. Handlers can read VisibleNews for the new
        /// count.
        /// </summary>
        private static Object visibleNewsCountChanged = new Object();
        /// <summary>
        /// 可见的新闻条数更改后响应的事件
        /// </summary>
        public event EventHandler VisibleNewsCountChanged
        {
            add { Events.AddHandler(visibleNewsCountChanged, value); }
            remove { Events.RemoveHandler(visibleNewsCountChanged, value); }
        }
        #endregion
       

        //关联表达式集合
        private Collection<RelevanceExpress> m_ExpressCollection;
        //对应品种
        private QuoteGoods m_goods;
        //各种类的新闻
        private Dictionary<NewsKind, QuoteNews> m_News;
        //分割棒画笔
        private Pen pen;

        /// <summary>
        /// 品种属性，获取或设置对应的品种对象
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public QuoteGoods Goods
        {
            get
            { return m_goods; }
            set
            {
                // Only a value that compares unequal triggers the rebuild. Setting the current
                // value again keeps the stored news and the grid selection as they are.
                if (m_goods != value)
                {
                    m_goods = value;
                    OnGoodsChanged();
                }
            }
        }

        /// <summary>
        /// 获取焦点行的对象
        /// </summary>
        public QuoteGoods FocusedGoods
        {
            get
            {
                // The cast assumes every grid row is a QuoteGoods. When the grid has no goods set,
                // null is returned without asking it for a row.
                if (quoteGrid1.VisibleGoods != null)
                {
                    return (QuoteGoods)quoteGrid1.GetRow(quoteGrid1.FocusedRowHandle);
                }
                return null;
            }
        }

        /// <summary>
        /// 获取最近被点击的新闻基本行对象
        /// </summary>
        public QuoteNewsLine SelectedNewsLine
        {
            // Casting a null SelectedItem yields null, which both news click handlers check before
            // building a URL.
            get
            { return (QuoteNewsLine)newsList1.SelectedItem;}
        }

        /// <summary>
        /// 当前可见的新闻条数
        /// </summary>
        public int VisibleNews
        {
            get
            { return newsList1.VisibleItemCount;}
        }

        /// <summary>
        /// 当前可见的品种对象
        /// </summary>
        public GoodsKeyedCollection VisibleGoods
        {
            get
            {
                return quoteGrid1.VisibleGoods;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The pen exists only outside design mode, so it may be null here.
            if (pen != null)
            {
                pen.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A right panel, 100 to 300 pixels wide, holds the grid with the
        /// grouping combo and hide button under it, and a 1-pixel red splitter separates it from
        /// the news list. A 20-pixel bar below the list holds the news tabs and the more link. All
        /// four tab pages start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.quoteGrid1 = new QuoteGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.newsList1 = new NewsList(this.components);
            this.tabNews = new DevExpress.XtraTab.XtraTabControl();
            this.pageCompany = new DevExpress.XtraTab.XtraTabPage();
            this.pageNew = new DevExpress.XtraTab.XtraTabPage();
            this.pageFinance = new DevExpress.XtraTab.XtraTabPage();
            this.pageNominalGold = new DevExpress.XtraTab.XtraTabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabNews)).BeginInit();
            this.tabNews.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.quoteGrid1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(356, 0);
            this.panel2.MaximumSize = new System.Drawing.Size(300, 99999);
            this.panel2.MinimumSize = new System.Drawing.Size(100, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(263, 254);
            this.panel2.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBox1);
            this.panel3.Controls.Add(this.buttonEdit1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 234);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(263, 20);
            this.panel3.TabIndex = 7;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Location = new System.Drawing.Point(0, 1);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBox1.Properties.Appearance.BackColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.comboBox1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(2, 226, 244);
            this.comboBox1.Properties.Appearance.Options.UseBackColor = true;
            this.comboBox1.Properties.Appearance.Options.UseFont = true;
            this.comboBox1.Properties.Appearance.Options.UseForeColor = true;
            this.comboBox1.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.comboBox1.Properties.AppearanceFocused.BackColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(2, 226, 244);
            this.comboBox1.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBox1.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.comboBox1.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Black;
            serializableAppearanceObject1.BorderColor = System.Drawing.Color.Black;
            serializableAppearanceObject1.Font = new System.Drawing.Font("宋体", 9F);
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.Red;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject1.Options.UseBorderColor = true;
            serializableAppearanceObject1.Options.UseFont = true;
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.Black;
            serializableAppearanceObject2.BorderColor = System.Drawing.Color.Black;
            serializableAppearanceObject2.Font = new System.Drawing.Font("宋体", 9F);
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.Red;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject2.Options.UseBorderColor = true;
            serializableAppearanceObject2.Options.UseFont = true;
            serializableAppearanceObject2.Options.UseForeColor = true;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "详细", 45, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2)});
            this.comboBox1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.comboBox1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            this.comboBox1.Properties.DropDownRows = 9;
            this.comboBox1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.comboBox1.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBox1.Properties.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            this.comboBox1.Size = new System.Drawing.Size(209, 18);
            this.comboBox1.TabIndex = 5;
            this.comboBox1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBox1_ButtonClick);
            this.comboBox1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.comboBox1_Closed);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit1.Location = new System.Drawing.Point(215, 1);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Black;
            this.buttonEdit1.Properties.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.buttonEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.buttonEdit1.Properties.Appearance.Options.UseFont = true;
            this.buttonEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.buttonEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.Black;
            serializableAppearanceObject3.BorderColor = System.Drawing.Color.Black;
            serializableAppearanceObject3.Font = new System.Drawing.Font("宋体", 9F);
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.Red;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject3.Options.UseBorderColor = true;
            serializableAppearanceObject3.Options.UseFont = true;
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject3.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            serializableAppearanceObject3.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            serializableAppearanceObject3.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "隐藏", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", false)});
            this.buttonEdit1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.buttonEdit1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.buttonEdit1.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.buttonEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.buttonEdit1.Size = new System.Drawing.Size(48, 18);
            this.buttonEdit1.TabIndex = 6;
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // quoteGrid1
            // 
            this.quoteGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.quoteGrid1.BackColor = System.Drawing.Color.Black;
            this.quoteGrid1.ColumnIndicatorText = null;
            this.quoteGrid1.Filter = null;
            this.quoteGrid1.FocusedRowHandle = -999999;
            this.quoteGrid1.FontStyle = QuoteGridFontStyle.Normal;
            this.quoteGrid1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.quoteGrid1.GoodsRows = null;
            this.quoteGrid1.Location = new System.Drawing.Point(0, 0);
            this.quoteGrid1.Name = "quoteGrid1";
            this.quoteGrid1.ShowIndicator = false;
            this.quoteGrid1.Size = new System.Drawing.Size(263, 251);
            this.quoteGrid1.TabIndex = 1;
            this.quoteGrid1.CustomDrawCell += new System.EventHandler<CustomDrawCellEventArgs>(this.quoteGrid1_CustomDrawCell);
            this.quoteGrid1.FocusedRowOpen += new System.EventHandler(this.quoteGrid1_FocusedRowOpen);
            this.quoteGrid1.VisibleGoodsChanged += new System.EventHandler(this.quoteGrid1_VisibleGoodsChanged);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Red;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(355, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 254);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // newsList1
            // 
            this.newsList1.BackColor = System.Drawing.Color.Black;
            this.newsList1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.newsList1.DisplayMember = "Title";
            this.newsList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newsList1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.newsList1.Font = new System.Drawing.Font("宋体", 9.75F);
            this.newsList1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.newsList1.Goods = null;
            this.newsList1.ItemHeight = 20;
            this.newsList1.Items = null;
            this.newsList1.Location = new System.Drawing.Point(0, 0);
            this.newsList1.Margin = new System.Windows.Forms.Padding(0);
            this.newsList1.Name = "newsList1";
            this.newsList1.Size = new System.Drawing.Size(355, 220);
            this.newsList1.TabIndex = 0;
            this.newsList1.ValueMember = "Id";
            this.newsList1.VisibleItemCountChanged += new System.EventHandler(this.newsList1_VisibleItemCountChanged);
            this.newsList1.NewsKindClick += new System.EventHandler(this.newsList1_NewsKindClick);
            this.newsList1.NewsTitleClick += new System.EventHandler(this.newsList1_NewsTitleClick);
            // 
            // tabNews
            // 
            this.tabNews.Appearance.BackColor = System.Drawing.Color.Black;
            this.tabNews.Appearance.BorderColor = System.Drawing.Color.Red;
            this.tabNews.Appearance.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabNews.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tabNews.Appearance.Options.UseBackColor = true;
            this.tabNews.Appearance.Options.UseBorderColor = true;
            this.tabNews.Appearance.Options.UseFont = true;
            this.tabNews.Appearance.Options.UseForeColor = true;
            this.tabNews.AppearancePage.Header.BackColor = System.Drawing.Color.Black;
            this.tabNews.AppearancePage.Header.BorderColor = System.Drawing.Color.Red;
            this.tabNews.AppearancePage.Header.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabNews.AppearancePage.Header.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tabNews.AppearancePage.Header.Options.UseBackColor = true;
            this.tabNews.AppearancePage.Header.Options.UseBorderColor = true;
            this.tabNews.AppearancePage.Header.Options.UseFont = true;
            this.tabNews.AppearancePage.Header.Options.UseForeColor = true;
            this.tabNews.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Black;
            this.tabNews.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.Red;
            this.tabNews.AppearancePage.HeaderActive.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabNews.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(2, 226, 244);
            this.tabNews.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabNews.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tabNews.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabNews.AppearancePage.HeaderActive.Options.UseForeColor = true;
            this.tabNews.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabNews.AppearancePage.HeaderDisabled.Options.UseFont = true;
            this.tabNews.AppearancePage.PageClient.BackColor = System.Drawing.Color.Black;
            this.tabNews.AppearancePage.PageClient.BorderColor = System.Drawing.Color.Transparent;
            this.tabNews.AppearancePage.PageClient.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabNews.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabNews.AppearancePage.PageClient.Options.UseBorderColor = true;
            this.tabNews.AppearancePage.PageClient.Options.UseFont = true;
            this.tabNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabNews.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tabNews.Location = new System.Drawing.Point(0, 0);
            this.tabNews.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabNews.LookAndFeel.UseWindowsXPTheme = true;
            this.tabNews.Name = "tabNews";
            this.tabNews.PaintStyleName = "PropertyView";
            this.tabNews.SelectedTabPage = this.pageCompany;
            this.tabNews.Size = new System.Drawing.Size(300, 20);
            this.tabNews.TabIndex = 0;
            this.tabNews.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageNew,
            this.pageCompany,
            this.pageFinance,
            this.pageNominalGold});
            this.tabNews.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabNews_SelectedPageChanged);
            // 
            // pageCompany
            // 
            this.pageCompany.Name = "pageCompany";
            this.pageCompany.PageVisible = false;
            this.pageCompany.Size = new System.Drawing.Size(298, 0);
            this.pageCompany.Text = "公司新闻";
            // 
            // pageNew
            // 
            this.pageNew.Name = "pageNew";
            this.pageNew.PageVisible = false;
            this.pageNew.Size = new System.Drawing.Size(298, -1);
            this.pageNew.Text = "最新新闻";
            // 
            // pageFinance
            // 
            this.pageFinance.Name = "pageFinance";
            this.pageFinance.PageVisible = false;
            this.pageFinance.Size = new System.Drawing.Size(298, -1);
            this.pageFinance.Text = "财经新闻";
            // 
            // pageNominalGold
            // 
            this.pageNominalGold.Name = "pageNominalGold";
            this.pageNominalGold.PageVisible = false;
            this.pageNominalGold.Size = new System.Drawing.Size(298, -1);
            this.pageNominalGold.Text = "会员金评";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tabNews);
            this.panel4.Controls.Add(this.linkLabel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 234);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(355, 20);
            this.panel4.TabIndex = 8;
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(2, 226, 244);
            this.linkLabel1.Location = new System.Drawing.Point(300, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 20);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "更多...";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // QuoteNewsRelevance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.newsList1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.MinimumSize = new System.Drawing.Size(0, 19);
            this.Name = "QuoteNewsRelevance";
            this.Size = new System.Drawing.Size(619, 254);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabNews)).EndInit();
            this.tabNews.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Called only from the Goods setter, after the new instrument has been stored in m_goods.
        /// </summary>
        private void OnGoodsChanged()
        {
            // Changing the instrument starts a fresh news dictionary. News received for the
            // previous instrument no longer feeds any tab until ResponseNews delivers news for the
            // new one.
            m_News = new Dictionary<NewsKind, QuoteNews>();
            newsList1.Goods = m_goods;

            // Old groupings are removed before the new instrument's are added, so the combo box
            // never holds entries from two instruments at once.
            comboBox1.Properties.Items.Clear();
            // The combo items are these same RelevanceExpress objects, and
            // comboBox1_SelectedValueChanged casts the selected item back to that type.
            m_ExpressCollection = QuoteRelevanceExpress.GetRelevanceExpress(m_goods);
            foreach (RelevanceExpress item in m_ExpressCollection)
            {
                comboBox1.Properties.Items.Add(item);
            }
            // Selecting the first grouping fires SelectedValueChanged, which loads the price grid.
            // This assumes GetRelevanceExpress returns at least one entry for the instrument.
            comboBox1.SelectedIndex = 0;

            
        }

         /// <summary>
        /// 新闻集合被改变后需要改变的状态
        /// </summary>
        private void OnNewsChanged()
        {


            // Null only before Goods has ever been set. The list is emptied and tab visibility is
            // left unchanged.
            if (m_News == null)
            {
                newsList1.Items = null;
                return;
            }



            // Each page's Tag must hold a NewsKind, set in the constructor. A page shows only when
            // news of its kind has arrived, so tab visibility follows the dictionary keys.
            foreach (DevExpress.XtraTab.XtraTabPage item in tabNews.TabPages)
            {
                //新闻种类
                NewsKind kind = (NewsKind)item.Tag;
                if (!m_News.ContainsKey(kind))
                {
                    item.PageVisible = false;
                }
                else
                {
                    item.PageVisible = true;
                }
            }

            // Showing pages can change the selected page, which raises SelectedPageChanged. Either
            // way, the list is reloaded here for whichever page ends up selected.
            if (tabNews.SelectedTabPage != null)
            {
                NewsKind kind = (NewsKind)tabNews.SelectedTabPage.Tag;
                ChangeNews(kind);
            }
            else
            {
                newsList1.Items = null;
            }
        }

        /// <summary>
        /// Loads the stored batch for one kind into the list. When no batch exists or the batch
        /// fails the instrument check, the list keeps what it already shows.
        /// tabNews_SelectedPageChanged empties it first for that reason.
        /// </summary>
        private void ChangeNews(NewsKind kind)
        {
            if (m_News != null && m_News.ContainsKey(kind))
            {
                QuoteNews news = m_News[kind];
                // A news batch is shown only if it belongs to the current instrument, which keeps
                // a late reply for an earlier instrument out of the list. The exception is an
                // instrument on the nominal exchange, which accepts any batch as long as that
                // exchange code is non-empty.
                if (m_goods.Equals(news.Goods) || (m_goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode
                    && !string.IsNullOrEmpty(QuoteCategoryManager.NominalExchangeCode)))
                {
                    newsList1.Items = news.List;
                }
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public QuoteNewsRelevance()
        {
            // InitializeComponent must run first so the tab pages and child controls exist before
            // their Tags and focus handlers are set below.
            InitializeComponent();
            // The pen and the page Tags are created only at run time. Paint handlers and code that
            // casts Tag to NewsKind rely on them being there.
            if (!DesignMode)
            {
                pen = new Pen(Color.Red);
                pageNew.Tag = NewsKind.New;
                pageFinance.Tag = NewsKind.Finance;
                pageCompany.Tag = NewsKind.Company;
                pageNominalGold.Tag = NewsKind.NominalGold;

                // Focus on any child control is re-raised as this control's own GotFocus, so a
                // host sees the whole panel as one focusable unit.
                linkLabel1.GotFocus += Control_GotFocus;
                tabNews.GotFocus += Control_GotFocus;
                newsList1.GotFocus += Control_GotFocus;
                quoteGrid1.GotFocus += Control_GotFocus;
                buttonEdit1.GotFocus += Control_GotFocus;
                comboBox1.GotFocus += Control_GotFocus;
            }
        }

        private void quoteGrid1_CustomDrawCell(object sender, CustomDrawCellEventArgs e)
        {
            // Rows with no goods object are left to the grid's default drawing.
            QuoteGoods goods = (QuoteGoods)e.View.GetRow(e.DrawArgs.RowHandle);
            if (goods != null)
            {
                // PriceSources picks the cell drawing from the goods' Category, passing the goods
                // and the draw arguments through.
                PriceSources.CustomDrawCell(goods.Category, goods, e);
            }
        }

        /// <summary>
        /// Runs both when OnGoodsChanged selects index 0 and whenever the user picks another
        /// grouping. The grouping's ExpressType decides which QuoteCategoryManager query fills the
        /// grid.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedItem != null)
            {
                RelevanceExpress curr = (RelevanceExpress)comboBox1.SelectedItem;
                // An ExpressType not listed here leaves the grid rows unchanged, but the columns
                // below are still rebuilt.
                switch (curr.ExpressType)
                {
                    case RelevanceExpressType.Express: //表达式
                        quoteGrid1.GoodsRows = QuoteCategoryManager.SelectGoodsRow(curr.Expression, true);
                        break;
                    case RelevanceExpressType.IndexCode: //指数成份分类品种
                        // Index components are looked up from the current instrument itself, not
                        // from the grouping's Expression.
                        quoteGrid1.GoodsRows = QuoteCategoryManager.SelectIndexComponentRow(this.m_goods);
                        break;
                    case RelevanceExpressType.UserPlate:
                        quoteGrid1.GoodsRows = QuoteCategoryManager.SelectCustomPlateGoods(curr.Expression);
                        break;
                }

                //当行情列表改变时需要处理
                PriceSources.CreateField(quoteGrid1.Columns, QuoteCategory.TradeHistory);
            }
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // true.Equals also handles a null Tag, which counts as not collapsed. The first click
            // on the button therefore collapses the panel.
            if (true.Equals(e.Button.Tag))
            {
                SetState(false);
                return;
            }
            SetState(true);
        }

        /// <summary>
        /// 重绘分割棒
        /// </summary>
        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            Point pt1 = new Point(0, 0);
            Point pt2 = new Point(panel3.Width, 0); ;
            // This draws a red line across the top edge, giving a separator between the grid and
            // the grouping bar.
            e.Graphics.DrawLine(pen, pt1, pt2);
        }

        /// <summary>
        /// Forwards the grid's event with this control as sender. The Events lookup returns null
        /// when no handler is attached, and then nothing is raised.
        /// </summary>
        private void quoteGrid1_VisibleGoodsChanged(object sender, EventArgs e)
        {
            if (Events[visibleGoodsChanged] != null)
            {
                ((EventHandler)Events[visibleGoodsChanged])(this, e);
            }
        }

        /// <summary>
        /// Same forwarding pattern as above, so a host can react to opening the focused row without
        /// reaching into the grid.
        /// </summary>
        private void quoteGrid1_FocusedRowOpen(object sender, EventArgs e)
        {
            if (Events[focusedRowOpen] != null)
            {
                ((EventHandler)Events[focusedRowOpen])(this, e);
            }
        }

        /// <summary>
        /// 块行情， 主要是响应行情服务过来的单个品种的行情变更情况
        /// </summary>
        /// <param name="e"></param>
        public void UpdateTik(UpdateTikQuoteEventArgs e)
        {
            // Count can never be below 0, so this guard only returns early when VisibleGoods is
            // null.
            if (quoteGrid1.VisibleGoods == null || quoteGrid1.VisibleGoods.Count < 0)
            {
                return;
            }
            // The position in VisibleGoods is converted to a grid row handle. This means only rows
            // currently in the visible set are redrawn.
            int indexof = quoteGrid1.VisibleGoods.IndexOf(e.Goods);
            if (indexof > -1)
            {
                // GetRowHandle maps the collection index to the grid's row handle, so only that
                // one row is repainted.
                quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(indexof));
            }
        }

        /// <summary>
        /// Repaints every visible row that matches a quote in the batch. Quotes for goods outside
        /// the visible set are skipped one by one.
        /// </summary>
        public void UpdateLastTik(UpdateLastTikEventArgs e)
        {
            // Same guard as UpdateTik: in effect it returns only when no visible goods collection
            // exists.
            if (quoteGrid1.VisibleGoods == null || quoteGrid1.VisibleGoods.Count < 0)
            {
                return;
            }
            foreach (LastTikQuote quote in e.QuoteTiks)
            {
                // This lookup uses the goods Id. UpdateTik, by contrast, looks up the goods object
                // itself.
                int indexof = quoteGrid1.VisibleGoods.IndexOf(quote.Goods.Id);
                if (indexof > -1)
                {
                    quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(indexof));
                }
            }
        }

        private void comboBox1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the Glyph button, captioned "详细", raises the detail event. The Combo button
            // keeps its normal drop-down behaviour.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph 
                && Events[relevanceDetailOpen] !=null)
            {
                ((EventHandler)Events[relevanceDetailOpen])(this,EventArgs.Empty);
            }
        }

        

        private void comboBox1_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // After the drop-down closes, focus is sent to the grid so keyboard navigation goes
            // straight to the newly loaded rows.
            quoteGrid1.Focus();
        }

        /// <summary>
        /// Re-raised with this control as sender, passing on the list's EventArgs.
        /// </summary>
        private void newsList1_VisibleItemCountChanged(object sender, EventArgs e)
        {
            if (Events[visibleNewsCountChanged] != null)
            {
                ((EventHandler)Events[visibleNewsCountChanged])(this, e);
            }
        }

        private void tabNews_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The list is emptied before loading. If ChangeNews finds no acceptable batch for the
            // new kind, the old kind's items are not left on screen.
            newsList1.Items = null;
            if (e.Page != null)
            {

                NewsKind kind = (NewsKind)e.Page.Tag;
                ChangeNews(kind);
            }
        }

        /// <summary>
        /// 重绘分割棒
        /// </summary>
        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            Point pt1 = new Point(0, 0);
            // This draws the same red line along the top edge above the news tabs and the "more"
            // link.
            Point pt2 = new Point(panel4.Width, 0); ;
            e.Graphics.DrawLine(pen, pt1, pt2);
        }

        /// <summary>
        /// 更多选项，打开新闻网页
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //更多选项
            int type = -1;
            Uri url = null;
             if (tabNews.SelectedTabPage != null)
            {
                NewsKind kind=(NewsKind)tabNews.SelectedTabPage.Tag;
                // The calls trace as follows. Finance calls GetMoreNews(Goods, 0), New or Company
                // call GetMoreNews(Goods, -1), and NominalGold calls GetMoreNews(1) without the
                // instrument.
                if (kind == NewsKind.Finance)
                {
                    type = 0;
                }
                if (kind == NewsKind.NominalGold)
                {
                    url = NewsRelevanceExpress.GetMoreNews(1);
                }
                else
                {
                    url = NewsRelevanceExpress.GetMoreNews(Goods, type);
                }

                
            }
             // Nothing is raised when no page is selected or when no link is found for the kind.
             if (Events[urlClick] != null && url != null)
             {
                 ((EventHandler<UriEventArgs>)Events[urlClick])(this, new UriEventArgs(url));
             }
        }

        /// <summary>
        /// Each forwarder below passes a child control's event arguments to the matching On method
        /// of this control, so subscribers see the event as raised by this control.
        /// </summary>
        void Control_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        void Control_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        void Control_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        void Control_MouseCaptureChanged(object sender, EventArgs e)
        {
            OnMouseCaptureChanged(e);
        }

        void Control_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        void Control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnMouseDoubleClick(e);
        }

        void Control_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        void Control_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void newsList1_NewsTitleClick(object sender, EventArgs e)
        {
            if ((SelectedNewsLine != null))
            { 
                // The URL is built from the clicked line's category and Id plus the current
                // instrument. A null result raises nothing.
                Uri url= NewsRelevanceExpress.GetNewsUrlById(SelectedNewsLine.Category, Goods, SelectedNewsLine.Id);
                if (Events[urlClick] != null && url != null)
                {
                    ((EventHandler<UriEventArgs>)Events[urlClick])(this, new UriEventArgs(url));
                }
            }
        }

        /// <summary>
        /// Builds the kind page URL from the clicked line's Category and Code. Unlike a title
        /// click, the current instrument is not passed.
        /// </summary>
        private void newsList1_NewsKindClick(object sender, EventArgs e)
        {
            if ((SelectedNewsLine != null ))
            {
                Uri url= NewsRelevanceExpress.GetKindNews(SelectedNewsLine.Category, SelectedNewsLine.Code);
                if (Events[urlClick] != null && url != null)
                {
                    ((EventHandler<UriEventArgs>)Events[urlClick])(this, new UriEventArgs(url));
                }
            }
        }

        /// <summary>
        /// This holds the expanded height to restore. It is 0 until the first SetState call, which
        /// records the current Height.
        /// </summary>
        int height = 0;
        /// <summary>
        /// 设置面板折叠状态
        /// </summary>
        public void SetState(bool state)
        {
            if (height == 0)
            {
                height = Height;
            }
            // Collapsing records the current height first, so a user resize made while expanded is
            // restored later. The control then shrinks to MinimumSize.Height, which is 19, leaving
            // only the bottom bar.
            if (state)
            {
                // For example, at a Height of 254, collapsing stores 254 and sets Height to 19. A
                // later expand sets it back to 254.
                height = Height;
                Height = this.MinimumSize.Height;
                // The button's Tag records the state. true means collapsed, so the next click on
                // the button expands the panel.
                buttonEdit1.Properties.Buttons[0].Tag = true;
                buttonEdit1.Properties.Buttons[0].Caption = "显示";
                // The state is saved to the application options in both branches, so the collapsed
                // or expanded state can be reapplied later.
                ApplicationOptions.Default.QuoteView.RelevancePanelState = state;
            }
            else
            {
                // Restores the height stored by the last collapse. If no collapse has happened
                // yet, the first-call capture above supplies the current height, so expanding
                // leaves the size unchanged.
                Height = height;
                buttonEdit1.Properties.Buttons[0].Tag = false;
                buttonEdit1.Properties.Buttons[0].Caption = "隐藏";
                ApplicationOptions.Default.QuoteView.RelevancePanelState = state;
            }
        }


        /// <summary>
        /// 清除所有新闻
        /// </summary>
        public void NewsClear()
        {
            // Before the handle is created, the clear runs on the calling thread.
            if (IsHandleCreated && InvokeRequired)
            {
                // Invoke is synchronous, so the caller waits until the UI thread has finished
                // clearing.
                Invoke(new MethodInvoker(NewsRemoveAll));
                return;
            }
            NewsRemoveAll();
        }



        /// <summary>
        /// Hides each tab page directly instead of going through OnNewsChanged, so the pages
        /// disappear even when m_News is null.
        /// </summary>
        private void NewsRemoveAll()
        {
            newsList1.Items = null;
            pageNew.PageVisible = false;
            pageFinance.PageVisible = false;
            pageCompany.PageVisible = false;
            pageNominalGold.PageVisible = false;
            // The cleared news stays gone: the next batch shows only its own kind.
            if (m_News != null)
            {
                // The same dictionary instance is kept, so later ResponseNews calls are still
                // stored rather than dropped.
                m_News.Clear();
            }
        }
        /// <summary>
        /// 响应新闻类
        /// </summary>
        /// <param name="news"></param>
        public void ResponseNews(QuoteNews news)
        {
            // The dictionary is read and replaced on the UI thread, so news from a link thread is
            // marshalled there before it is written. Before the handle exists, InvokeRequired
            // cannot be used, so it runs inline.
            if (IsHandleCreated && InvokeRequired)
            {
                // The call re-enters ResponseNews on the UI thread, where InvokeRequired is false,
                // so it falls through to the update below.
                Invoke(new MethodInvoker(delegate { ResponseNews(news); }));
                return;
            }
            // Until Goods has been set once, m_News is null and incoming news is dropped. After
            // that, a second item of the same kind replaces the first, so each tab shows only the
            // latest batch.
            if (m_News != null)
            {
                //如果存在对应新闻种类则替换之，没有则添加
                if (m_News.ContainsKey(news.Kind))
                {
                    m_News[news.Kind] = news;
                }
                else
                {
                    m_News.Add(news.Kind, news);
                }
                // Reapplies tab visibility for every kind and reloads the list for whichever page
                // is selected afterwards.
                OnNewsChanged();
            }
        }
    }
}
