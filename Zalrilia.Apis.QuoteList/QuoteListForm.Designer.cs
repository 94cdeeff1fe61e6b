namespace Zalrilia.Apis.QuoteList
{
    partial class QuoteListForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.UnregistEvent();
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.quoteGrid1 = new Zalrilia.Apis.CommonControl.Quote.QuoteList();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmOpenArtanalyse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsNewWindowsOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsAddOptionalStock = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeleteOptionalStock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsQuoteRelevance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsExportData = new System.Windows.Forms.ToolStripMenuItem();
            this.TsSetSortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCustomListHead = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // quoteGrid1
            // 
            this.quoteGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteGrid1.Filter = null;
            this.quoteGrid1.FocusedRowHandle = -999999;
            this.quoteGrid1.FontStyle = Zalrilia.Apis.CommonControl.Quote.QuoteGridFontStyle.Regular;
            this.quoteGrid1.GoodsRows = null;
            this.quoteGrid1.Location = new System.Drawing.Point(0, 0);
            this.quoteGrid1.Name = "quoteGrid1";
            this.quoteGrid1.Size = new System.Drawing.Size(784, 562);
            this.quoteGrid1.TabIndex = 0;
            this.quoteGrid1.CustomDrawCell += new System.EventHandler<Zalrilia.Apis.CommonControl.CustomDrawCellEventArgs>(this.quoteGrid1_CustomDrawCell);
            this.quoteGrid1.HeaderClick += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.HeaderClickEventArgs>(this.quoteGrid1_HeaderClick);
            this.quoteGrid1.FocusedRowChanged += new System.EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(this.quoteGrid1_FocusedRowChanged);
            this.quoteGrid1.ColumnSort += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.QuoteSortEventArgs>(this.quoteGrid1_ColumnSort);
            this.quoteGrid1.FocusedRowOpen += new System.EventHandler(this.quoteGrid1_FocusedRowOpen);
            this.quoteGrid1.TopRowChanged += new System.EventHandler(this.quoteGrid1_TopRowChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOpenArtanalyse,
            this.toolStripSeparator1,
            this.tsNewWindowsOpen,
            this.toolStripSeparator4,
            this.tsAddOptionalStock,
            this.tsDeleteOptionalStock,
            this.toolStripSeparator2,
            this.tsQuoteRelevance,
            this.toolStripSeparator3,
            this.tsExportData,
            this.TsSetSortMenu,
            this.tsmCustomListHead});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 204);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // tsmOpenArtanalyse
            // 
            this.tsmOpenArtanalyse.Name = "tsmOpenArtanalyse";
            this.tsmOpenArtanalyse.Size = new System.Drawing.Size(154, 22);
            this.tsmOpenArtanalyse.Text = "打开";
            this.tsmOpenArtanalyse.Click += new System.EventHandler(this.tsmOpenArtanalyse_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // tsNewWindowsOpen
            // 
            this.tsNewWindowsOpen.Name = "tsNewWindowsOpen";
            this.tsNewWindowsOpen.Size = new System.Drawing.Size(154, 22);
            this.tsNewWindowsOpen.Text = "在新窗口中打开";
            this.tsNewWindowsOpen.Click += new System.EventHandler(this.tsNewWindowsOpen_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(151, 6);
            // 
            // tsAddOptionalStock
            // 
            this.tsAddOptionalStock.Name = "tsAddOptionalStock";
            this.tsAddOptionalStock.Size = new System.Drawing.Size(154, 22);
            this.tsAddOptionalStock.Text = "添加自选股";
            this.tsAddOptionalStock.Click += new System.EventHandler(this.tsAddOptionalStock_Click);
            // 
            // tsDeleteOptionalStock
            // 
            this.tsDeleteOptionalStock.Name = "tsDeleteOptionalStock";
            this.tsDeleteOptionalStock.Size = new System.Drawing.Size(154, 22);
            this.tsDeleteOptionalStock.Text = "删除自选股";
            this.tsDeleteOptionalStock.Click += new System.EventHandler(this.tsDeleteOptionalStock_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(151, 6);
            // 
            // tsQuoteRelevance
            // 
            this.tsQuoteRelevance.Name = "tsQuoteRelevance";
            this.tsQuoteRelevance.Size = new System.Drawing.Size(154, 22);
            this.tsQuoteRelevance.Text = "关联报价";
            this.tsQuoteRelevance.Click += new System.EventHandler(this.tsQuoteRelevance_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(151, 6);
            // 
            // tsExportData
            // 
            this.tsExportData.Name = "tsExportData";
            this.tsExportData.Size = new System.Drawing.Size(154, 22);
            this.tsExportData.Text = "数据导出";
            this.tsExportData.Click += new System.EventHandler(this.tsExportData_Click);
            // 
            // TsSetSortMenu
            // 
            this.TsSetSortMenu.Name = "TsSetSortMenu";
            this.TsSetSortMenu.Size = new System.Drawing.Size(154, 22);
            this.TsSetSortMenu.Text = "设置分类菜单栏";
            this.TsSetSortMenu.Click += new System.EventHandler(this.TsSetSortMenu_Click);
            // 
            // tsmCustomListHead
            // 
            this.tsmCustomListHead.Name = "tsmCustomListHead";
            this.tsmCustomListHead.Size = new System.Drawing.Size(154, 22);
            this.tsmCustomListHead.Text = "设置列表抬头";
            this.tsmCustomListHead.Click += new System.EventHandler(this.tsmCustomListHead_Click);
            // 
            // QuoteListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.quoteGrid1);
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.KeyPreview = true;
            this.Name = "QuoteListForm";
            this.ShowIcon = false;
            this.Deactivate += new System.EventHandler(this.QuoteListForm_Deactivate);
            this.Shown += new System.EventHandler(this.QuoteListForm_Shown);
            this.Activated += new System.EventHandler(this.QuoteListForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuoteListForm_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.QuoteListForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.QuoteListForm_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuoteListForm_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Zalrilia.Apis.CommonControl.Quote.QuoteList quoteGrid1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmOpenArtanalyse;
        private System.Windows.Forms.ToolStripMenuItem tsAddOptionalStock;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOptionalStock;
        private System.Windows.Forms.ToolStripMenuItem tsQuoteRelevance;
        private System.Windows.Forms.ToolStripMenuItem tsExportData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsNewWindowsOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem TsSetSortMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmCustomListHead;

    }
}
