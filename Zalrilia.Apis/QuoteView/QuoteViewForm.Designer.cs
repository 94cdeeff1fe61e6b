using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.QuoteView
{
    partial class QuoteViewForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnregistEvent();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.quoteChart1 = new QuoteChart();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pricePanel1 = new PricePanel();
            this.chartMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDrawTool = new System.Windows.Forms.ToolStripMenuItem();
            this.miTradeDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.miPriceDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.miRelevance = new System.Windows.Forms.ToolStripMenuItem();
            this.miF10 = new System.Windows.Forms.ToolStripMenuItem();
            this.chartMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // quoteChart1
            // 
            this.quoteChart1.AllowDrawLine = true;
            this.quoteChart1.ChartlevelMove = false;
            this.quoteChart1.CurrRehanotation = Rehanotation.None;
            this.quoteChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteChart1.DrawState = true;
            this.quoteChart1.IsDefaultCycle = true;
            this.quoteChart1.IsHidCycTool = true;
            this.quoteChart1.IsKLineMinuteTik = false;
            this.quoteChart1.IsSetDefaultCycle = true;
            this.quoteChart1.IsVialMenu = true;
            this.quoteChart1.Location = new System.Drawing.Point(0, 0);
            this.quoteChart1.Name = "quoteChart1";
            this.quoteChart1.Size = new System.Drawing.Size(533, 517);
            this.quoteChart1.TabIndex = 0;
            this.quoteChart1.ChangeMenuItem += new System.EventHandler(this.quoteChart1_ChangeMenuItem);
            this.quoteChart1.CycleTypeChange += new System.EventHandler(this.quoteChart1_CycleTypeChange);
            this.quoteChart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.quoteChart1_MouseClick);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Red;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(533, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 517);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // pricePanel1
            // 
            this.pricePanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pricePanel1.Location = new System.Drawing.Point(534, 0);
            this.pricePanel1.Name = "pricePanel1";
            this.pricePanel1.Size = new System.Drawing.Size(250, 517);
            this.pricePanel1.TabIndex = 2;
            this.pricePanel1.TradeDetailOpen += new System.EventHandler<TradeDetailEventArgs>(this.pricePanel1_TradeDetailOpen);
            // 
            // chartMenu
            // 
            this.chartMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDrawTool,
            this.miTradeDetail,
            this.miPriceDetail,
            this.miRelevance,
            this.miF10});
            this.chartMenu.Name = "chartMenu";
            this.chartMenu.Size = new System.Drawing.Size(125, 114);
            // 
            // miDrawTool
            // 
            this.miDrawTool.Name = "miDrawTool";
            this.miDrawTool.Size = new System.Drawing.Size(124, 22);
            this.miDrawTool.Text = "画线工具";
            this.miDrawTool.Click += new System.EventHandler(this.miDrawTool_Click);
            // 
            // miTradeDetail
            // 
            this.miTradeDetail.Name = "miTradeDetail";
            this.miTradeDetail.Size = new System.Drawing.Size(124, 22);
            this.miTradeDetail.Text = "成交明细";
            this.miTradeDetail.Click += new System.EventHandler(this.miTradeDetail_Click);
            // 
            // miPriceDetail
            // 
            this.miPriceDetail.Name = "miPriceDetail";
            this.miPriceDetail.Size = new System.Drawing.Size(124, 22);
            this.miPriceDetail.Text = "分价表";
            this.miPriceDetail.Click += new System.EventHandler(this.miPriceDetail_Click);
            // 
            // miRelevance
            // 
            this.miRelevance.Name = "miRelevance";
            this.miRelevance.Size = new System.Drawing.Size(124, 22);
            this.miRelevance.Text = "关联品种";
            this.miRelevance.Click += new System.EventHandler(this.miRelevance_Click);
            // 
            // miF10
            // 
            this.miF10.Name = "miF10";
            this.miF10.Size = new System.Drawing.Size(124, 22);
            this.miF10.Text = "F10资料";
            this.miF10.Click += new System.EventHandler(this.miF10_Click);
            // 
            // QuoteViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(784, 517);
            this.Controls.Add(this.quoteChart1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pricePanel1);
            this.Name = "QuoteViewForm";
            this.ShowIcon = false;
            this.Text = "报价图";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuoteViewForm_FormClosed);
            this.chartMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QuoteChart quoteChart1;
        private System.Windows.Forms.Splitter splitter1;
        private PricePanel pricePanel1;
        private System.Windows.Forms.ContextMenuStrip chartMenu;
        private System.Windows.Forms.ToolStripMenuItem miDrawTool;
        private System.Windows.Forms.ToolStripMenuItem miTradeDetail;
        private System.Windows.Forms.ToolStripMenuItem miPriceDetail;
        private System.Windows.Forms.ToolStripMenuItem miRelevance;
        private System.Windows.Forms.ToolStripMenuItem miF10;
    }
}
