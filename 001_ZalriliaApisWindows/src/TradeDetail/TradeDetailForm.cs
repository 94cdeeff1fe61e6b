using System;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.TradeDetail
{
    /// <summary>
    /// 成交明细或分价表窗口：整窗的明细页签，按页翻看
    /// </summary>
    public class TradeDetailForm : Form, IQuoteDetailOperate
    {
        private PriceDetailTabControl priceDetailTabControl1;
        private TradeDetailType m_DetailType;

        public TradeDetailForm()
        {
            InitializeComponent();
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
        }

        /// <summary>
        /// 显示品种的明细
        /// </summary>
        public void OpenDetail(QuoteGoods goods, TradeDetailType type)
        {
            m_DetailType = type;
            this.priceDetailTabControl1.DetailType = type;
            this.priceDetailTabControl1.Goods = goods;
            this.Text = goods.Name + " " + goods.GoodsCode + (type == TradeDetailType.OnlyTradeDetail ? " 成交明细" : " 分价表");
        }

        public QuoteGoods MainGoods
        {
            get { return this.priceDetailTabControl1.Goods; }
        }

        public TradeDetailType DetailType
        {
            get { return m_DetailType; }
        }

        public object DataSource
        {
            get { return this.priceDetailTabControl1.DataSource; }
        }

        public void MovePrevPage()
        {
            this.priceDetailTabControl1.MovePrevPage();
        }

        public void MoveNextPage()
        {
            this.priceDetailTabControl1.MoveNextPage();
        }

        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            foreach (LastTikQuote tick in e.QuoteTiks)
            {
                if (tick.Goods.Equals(MainGoods))
                {
                    this.priceDetailTabControl1.UpdateLastTik(tick);
                }
            }
        }

        private void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            if (e.Goods.Equals(MainGoods))
            {
                this.priceDetailTabControl1.UpdateTik(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // PageUp and PageDown page the detail as the main form's detail toolbar does.
            if (e.KeyCode == Keys.PageUp)
            {
                MovePrevPage();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                MoveNextPage();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.priceDetailTabControl1 = new PriceDetailTabControl();
            this.SuspendLayout();
            // 
            // priceDetailTabControl1
            // 
            this.priceDetailTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceDetailTabControl1.History = false;
            this.priceDetailTabControl1.Location = new System.Drawing.Point(0, 0);
            this.priceDetailTabControl1.Name = "priceDetailTabControl1";
            this.priceDetailTabControl1.Size = new System.Drawing.Size(784, 517);
            this.priceDetailTabControl1.TabIndex = 0;
            // 
            // TradeDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(784, 517);
            this.Controls.Add(this.priceDetailTabControl1);
            this.KeyPreview = true;
            this.Name = "TradeDetailForm";
            this.ShowIcon = false;
            this.Text = "明细";
            this.ResumeLayout(false);

        }
    }
}
