namespace Zalrilia.Apis.CommonControl
{
	partial class HKRelevance
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabRelevance = new DevExpress.XtraTab.XtraTabControl();
			this.pageGoods = new DevExpress.XtraTab.XtraTabPage();
			this.hkRelevanceGoods1 = new Zalrilia.Apis.CommonControl.Quote.HKRelevanceGoods();
			this.pageComNews = new DevExpress.XtraTab.XtraTabPage();
			this.comNewsList = new Zalrilia.Apis.CommonControl.NewsList(this.components);
			this.pageFinanceNews = new DevExpress.XtraTab.XtraTabPage();
			this.financeNewsList = new Zalrilia.Apis.CommonControl.NewsList(this.components);
			this.pageNews = new DevExpress.XtraTab.XtraTabPage();
			this.latestNewsList = new Zalrilia.Apis.CommonControl.NewsList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabRelevance)).BeginInit();
			this.tabRelevance.SuspendLayout();
			this.pageGoods.SuspendLayout();
			this.pageComNews.SuspendLayout();
			this.pageFinanceNews.SuspendLayout();
			this.pageNews.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabRelevance
			// 
			this.tabRelevance.Appearance.BackColor = System.Drawing.Color.Black;
			this.tabRelevance.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.tabRelevance.Appearance.Options.UseBackColor = true;
			this.tabRelevance.Appearance.Options.UseForeColor = true;
			this.tabRelevance.AppearancePage.Header.BackColor = System.Drawing.Color.Black;
			this.tabRelevance.AppearancePage.Header.BorderColor = System.Drawing.Color.Red;
			this.tabRelevance.AppearancePage.Header.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.tabRelevance.AppearancePage.Header.Options.UseBackColor = true;
			this.tabRelevance.AppearancePage.Header.Options.UseBorderColor = true;
			this.tabRelevance.AppearancePage.Header.Options.UseForeColor = true;
			this.tabRelevance.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.Red;
			this.tabRelevance.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(2, 226, 244);
			this.tabRelevance.AppearancePage.HeaderActive.Options.UseBorderColor = true;
			this.tabRelevance.AppearancePage.HeaderActive.Options.UseForeColor = true;
			this.tabRelevance.AppearancePage.PageClient.BackColor = System.Drawing.Color.Black;
			this.tabRelevance.AppearancePage.PageClient.Options.UseBackColor = true;
			this.tabRelevance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tabRelevance.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tabRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabRelevance.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
			this.tabRelevance.Location = new System.Drawing.Point(0, 0);
			this.tabRelevance.Name = "tabRelevance";
			this.tabRelevance.PaintStyleName = "PropertyView";
			this.tabRelevance.SelectedTabPage = this.pageGoods;
			this.tabRelevance.Size = new System.Drawing.Size(350, 249);
			this.tabRelevance.TabIndex = 0;
			this.tabRelevance.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageGoods,
            this.pageComNews,
            this.pageFinanceNews,
            this.pageNews});
			// 
			// pageGoods
			// 
			this.pageGoods.Controls.Add(this.hkRelevanceGoods1);
			this.pageGoods.Name = "pageGoods";
			this.pageGoods.Size = new System.Drawing.Size(350, 228);
			this.pageGoods.Text = "关联品种";
			// 
			// hkRelevanceGoods1
			// 
			this.hkRelevanceGoods1.BackColor = System.Drawing.Color.Black;
			this.hkRelevanceGoods1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hkRelevanceGoods1.FocusGoods = null;
			this.hkRelevanceGoods1.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.hkRelevanceGoods1.Location = new System.Drawing.Point(0, 0);
			this.hkRelevanceGoods1.Name = "hkRelevanceGoods1";
			this.hkRelevanceGoods1.Size = new System.Drawing.Size(350, 228);
			this.hkRelevanceGoods1.TabIndex = 0;
			this.hkRelevanceGoods1.FocusGoodsChanged += new System.EventHandler(this.hkRelevanceGoods1_FocusGoodsChanged);
			// 
			// pageComNews
			// 
			this.pageComNews.Controls.Add(this.comNewsList);
			this.pageComNews.Name = "pageComNews";
			this.pageComNews.Size = new System.Drawing.Size(350, 228);
			this.pageComNews.Text = "公司新闻";
			// 
			// comNewsList
			// 
			this.comNewsList.BackColor = System.Drawing.Color.Black;
			this.comNewsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.comNewsList.DisplayMember = "Title";
			this.comNewsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comNewsList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comNewsList.Font = new System.Drawing.Font("宋体", 9.75F);
			this.comNewsList.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.comNewsList.Goods = null;
			this.comNewsList.ItemHeight = 20;
			this.comNewsList.Items = null;
			this.comNewsList.Location = new System.Drawing.Point(0, 0);
			this.comNewsList.Name = "comNewsList";
			this.comNewsList.Size = new System.Drawing.Size(350, 220);
			this.comNewsList.TabIndex = 0;
			this.comNewsList.ValueMember = "Id";
			this.comNewsList.VisibleItemCountChanged += new System.EventHandler(this.comNewsList_VisibleItemCountChanged);
			this.comNewsList.NewsKindClick += new System.EventHandler(this.comNewsList_NewsKindClick);
			this.comNewsList.NewsTitleClick += new System.EventHandler(this.comNewsList_NewsTitleClick);
			// 
			// pageFinanceNews
			// 
			this.pageFinanceNews.Controls.Add(this.financeNewsList);
			this.pageFinanceNews.Name = "pageFinanceNews";
			this.pageFinanceNews.Size = new System.Drawing.Size(350, 228);
			this.pageFinanceNews.Text = "财经新闻";
			// 
			// financeNewsList
			// 
			this.financeNewsList.BackColor = System.Drawing.Color.Black;
			this.financeNewsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.financeNewsList.DisplayMember = "Title";
			this.financeNewsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.financeNewsList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.financeNewsList.Font = new System.Drawing.Font("宋体", 9.75F);
			this.financeNewsList.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.financeNewsList.Goods = null;
			this.financeNewsList.ItemHeight = 20;
			this.financeNewsList.Items = null;
			this.financeNewsList.Location = new System.Drawing.Point(0, 0);
			this.financeNewsList.Name = "financeNewsList";
			this.financeNewsList.Size = new System.Drawing.Size(350, 220);
			this.financeNewsList.TabIndex = 0;
			this.financeNewsList.ValueMember = "Id";
			this.financeNewsList.VisibleItemCountChanged += new System.EventHandler(this.financeNewsList_VisibleItemCountChanged);
			this.financeNewsList.NewsKindClick += new System.EventHandler(this.financeNewsList_NewsKindClick);
			this.financeNewsList.NewsTitleClick += new System.EventHandler(this.financeNewsList_NewsTitleClick);
			// 
			// pageNews
			// 
			this.pageNews.Controls.Add(this.latestNewsList);
			this.pageNews.Name = "pageNews";
			this.pageNews.Size = new System.Drawing.Size(350, 228);
			this.pageNews.Text = "最新新闻";
			// 
			// latestNewsList
			// 
			this.latestNewsList.BackColor = System.Drawing.Color.Black;
			this.latestNewsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.latestNewsList.DisplayMember = "Title";
			this.latestNewsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.latestNewsList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.latestNewsList.Font = new System.Drawing.Font("宋体", 9.75F);
			this.latestNewsList.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.latestNewsList.Goods = null;
			this.latestNewsList.ItemHeight = 20;
			this.latestNewsList.Items = null;
			this.latestNewsList.Location = new System.Drawing.Point(0, 0);
			this.latestNewsList.Name = "latestNewsList";
			this.latestNewsList.Size = new System.Drawing.Size(350, 220);
			this.latestNewsList.TabIndex = 1;
			this.latestNewsList.ValueMember = "Id";
			this.latestNewsList.VisibleItemCountChanged += new System.EventHandler(this.latestNewsList_VisibleItemCountChanged);
			this.latestNewsList.NewsKindClick += new System.EventHandler(this.latestNewsList_NewsKindClick);
			this.latestNewsList.NewsTitleClick += new System.EventHandler(this.latestNewsList_NewsTitleClick);
			// 
			// HKRelevance
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.tabRelevance);
			this.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "HKRelevance";
			this.Size = new System.Drawing.Size(350, 249);
			((System.ComponentModel.ISupportInitialize)(this.tabRelevance)).EndInit();
			this.tabRelevance.ResumeLayout(false);
			this.pageGoods.ResumeLayout(false);
			this.pageComNews.ResumeLayout(false);
			this.pageFinanceNews.ResumeLayout(false);
			this.pageNews.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraTab.XtraTabControl tabRelevance;
		private DevExpress.XtraTab.XtraTabPage pageGoods;
		private DevExpress.XtraTab.XtraTabPage pageComNews;
		private DevExpress.XtraTab.XtraTabPage pageFinanceNews;
		private NewsList comNewsList;
		private NewsList financeNewsList;
		private Zalrilia.Apis.CommonControl.Quote.HKRelevanceGoods hkRelevanceGoods1;
		private DevExpress.XtraTab.XtraTabPage pageNews;
		private NewsList latestNewsList;
	}
}
