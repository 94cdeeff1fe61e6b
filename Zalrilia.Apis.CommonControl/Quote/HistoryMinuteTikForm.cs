/*
 * Shows the minute chart of one goods item for one past day, beside a price-detail panel.
 * InitGoods stores the date and then assigns Goods, whose setter runs FillGoods to load the panel
 * and set up the chart for a one-minute cycle on that date. The date must be set before Goods,
 * because FillGoods reads it. The Activated and Shown handlers adjust the chart's tools, Escape
 * closes the form, and SetGoodsChange and SetPriceVolume pass live updates to the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    public class HistoryMinuteTikForm : Form 
    {
        private QuoteGoods m_goods;

        private System.ComponentModel.IContainer components;
        private PriceDetailTabControl priceDetailTabControl1;
        private QuoteChart quoteChart1;
        private Splitter splitter1;

        private DateTime m_Date = new DateTime();

        public HistoryMinuteTikForm()
        {

            InitializeComponent();
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPreview is set to true in InitializeComponent, so the form sees key presses even
            // while the chart has focus; the Escape character (27) casts to Keys.Escape.
            Keys key = (Keys)e.KeyChar;
            switch (key)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                default:
                    break;
            }
            base.OnKeyPress(e);
        }

        public void InitGoods(QuoteGoods goods, DateTime time)
        {
            m_Date = time;
            // The date is stored first because this setter calls FillGoods, which formats m_Date
            // into the chart's date.
            Goods = goods;
            this.Text = time.ToLongDateString() + "--历史分时图";
        }

        /// <summary>
        /// 合约数据。
        /// </summary>
        public QuoteGoods Goods
        {
            get
            {
                return m_goods;
            }
            set
            {
                // A null value is ignored: the previous goods stay and nothing is refilled.
                if (value != null)
                {
                    m_goods = value;
                    OnGoodsChanged();
                }
            }
        }

        private void OnGoodsChanged()
        {
            FillGoods();
        }

        private void FillGoods()
        {
            this.priceDetailTabControl1.QuoteClear();
            this.priceDetailTabControl1.Goods = m_goods;
            quoteChart1.IsKLineMinuteTik = true;
            quoteChart1.IsDefaultCycle = false;
            // The chart takes the day as an eight-digit string in year, month, day order.
            quoteChart1.KLineMinuteDate = this.m_Date.ToString("yyyyMMdd"); 
            quoteChart1.Goods = m_goods;
            quoteChart1.CycleType = CycleType.MinuteLine1;
            // The panel and splitter are hidden for these goods and shown again for any other.
            if (m_goods.ExchangeCode == "250" || m_goods.Sort == GoodsType.TradeArams
                || m_goods.Sort == GoodsType.WarrantType || m_goods.Sort == GoodsType.WarrantT
                || m_goods.Sort == GoodsType.TradeArams01 || m_goods.Sort == GoodsType.TradeArams02
                || m_goods.Sort == GoodsType.TradeArams03)
            {
                priceDetailTabControl1.Visible = false;
                splitter1.Visible = false;
            }
            else
            {
                priceDetailTabControl1.Visible = true;
                splitter1.Visible = true;
            }

            // After the chart is switched to the new goods, the view is cleared through the
            // chart's handler.
            quoteChart1.ClearInvestLogByViewHandler();
        }

        public void SetGoodsChange(GoodsChangeDetailEventArgs e)
        {
            priceDetailTabControl1.SetGoodsChange(e);
        }
        public void SetPriceVolume(PriceVolumeRateEventArgs e)
        {
            priceDetailTabControl1.SetPriceVolume(e);
        }

        private void HistoryMinuteTikForm_Activated(object sender, EventArgs e)
        {
            // This runs every time the form gets focus, so the tip areas, line drawing and cycle
            // tool are hidden again each time.
            quoteChart1.SetAreaVisible(ChartArea.CycleTip, false);
            quoteChart1.SetAreaVisible(ChartArea.ToolBoxTip, false);
            quoteChart1.AllowDrawLine = false;
            quoteChart1.HideCycTool();
            quoteChart1.Focus();
        }

        private void HistoryMinuteTikForm_Shown(object sender, EventArgs e)
        {
            quoteChart1.ChartRefresh();
            quoteChart1.Focus();
            // FillGoods turned IsDefaultCycle off while the goods were loading. It is turned back
            // on only after the first refresh has drawn the fixed one-minute cycle.
            quoteChart1.IsDefaultCycle = true;
            quoteChart1.ClearInvestLogByViewHandler();
        }

        private void HistoryMinuteTikForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void HistoryMinuteTikForm_Deactivate(object sender, EventArgs e)
        {
            quoteChart1.CloseStatFrom();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.quoteChart1 = new QuoteChart();
            this.priceDetailTabControl1 = new PriceDetailTabControl();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Red;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(500, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 517);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // quoteChart1
            // 
            this.quoteChart1.AllowDrawLine = true;
            this.quoteChart1.ChartlevelMove = false;
            this.quoteChart1.CurrRehanotation = Rehanotation.None;
            this.quoteChart1.CycleType = CycleType.Minute;
            this.quoteChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteChart1.DrawState = false;
            this.quoteChart1.Goods = null;
            this.quoteChart1.IsDefaultCycle = true;
            this.quoteChart1.IsHidCycTool = true;
            this.quoteChart1.IsKLineMinuteTik = false;
            this.quoteChart1.IsSetDefaultCycle = true;
            this.quoteChart1.IsSetPreClose = false;
            this.quoteChart1.IsVialMenu = false;
            this.quoteChart1.KLineMinuteDate = null;
            this.quoteChart1.Location = new System.Drawing.Point(0, 0);
            this.quoteChart1.MainViewIndex = MainIndex.None;
            this.quoteChart1.Name = "quoteChart1";
            this.quoteChart1.Size = new System.Drawing.Size(501, 517);
            this.quoteChart1.TabIndex = 3;
            this.quoteChart1.ViewCount = 0;
            // 
            // priceDetailTabControl1
            // 
            this.priceDetailTabControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.priceDetailTabControl1.History = true;
            this.priceDetailTabControl1.Location = new System.Drawing.Point(501, 0);
            this.priceDetailTabControl1.Name = "priceDetailTabControl1";
            this.priceDetailTabControl1.Size = new System.Drawing.Size(260, 517);
            this.priceDetailTabControl1.TabIndex = 2;
            // 
            // HistoryMinuteTikForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 517);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.quoteChart1);
            this.Controls.Add(this.priceDetailTabControl1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HistoryMinuteTikForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HistoryMinuteTikDraw";
            this.Shown += new System.EventHandler(this.HistoryMinuteTikForm_Shown);
            this.Activated += new System.EventHandler(this.HistoryMinuteTikForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HistoryMinuteTikForm_FormClosed);
            this.Deactivate += new System.EventHandler(this.HistoryMinuteTikForm_Deactivate);
            this.ResumeLayout(false);

        }
    }
}
