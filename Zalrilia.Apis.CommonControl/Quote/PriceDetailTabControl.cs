using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 明细页: the goods' ticks as they come (成交), and the detail (明细) and price-volume (分价)
    /// lists answered for it. A double click on a page asks the host to open that detail.
    /// In history mode the live ticks are not taken.
    /// </summary>
    public class PriceDetailTabControl : TabControl
    {
        private readonly ListBox tikList = new ListBox();
        private readonly ListBox detailList = new ListBox();
        private readonly ListBox priceVolumeList = new ListBox();
        private QuoteGoods m_Goods;

        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen;

        public PriceDetailTabControl()
        {
            this.Alignment = TabAlignment.Bottom;
            this.AddPage("成交", tikList, TradeDetailType.OnlyTradeDetail);
            this.AddPage("明细", detailList, TradeDetailType.GoodsChangeDetail);
            this.AddPage("分价", priceVolumeList, TradeDetailType.PriceVolumeRate);
        }

        private void AddPage(string text, ListBox list, TradeDetailType type)
        {
            TabPage page = new TabPage(text);
            page.Tag = type;
            list.Dock = DockStyle.Fill;
            list.BorderStyle = BorderStyle.None;
            list.BackColor = Color.Black;
            list.ForeColor = Color.WhiteSmoke;
            list.DoubleClick += new EventHandler(this.list_DoubleClick);
            page.Controls.Add(list);
            this.TabPages.Add(page);
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            if (m_Goods != null && this.TradeDetailOpen != null)
            {
                TradeDetailType type = (TradeDetailType)((Control)sender).Parent.Tag;
                this.TradeDetailOpen(this, new TradeDetailEventArgs(m_Goods, type));
            }
        }

        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set
            {
                m_Goods = value;
                this.QuoteClear();
            }
        }

        /// <summary>
        /// 历史模式
        /// </summary>
        public bool History { get; set; }

        public void QuoteClear()
        {
            tikList.Items.Clear();
            detailList.Items.Clear();
            priceVolumeList.Items.Clear();
        }

        public void RefreshGoods()
        {
            this.Invalidate(true);
        }

        public void UpdateLastTik(LastTikQuote lastTik)
        {
            if (!this.History && m_Goods != null && m_Goods.Equals(lastTik.Goods))
            {
                this.AddTik();
            }
        }

        public void UpdateTik(UpdateTikQuoteEventArgs tik)
        {
            if (!this.History && m_Goods != null && m_Goods.Equals(tik.Goods))
            {
                this.AddTik();
            }
        }

        /// <summary>
        /// The goods' time, last price and volume, newest on top.
        /// </summary>
        private void AddTik()
        {
            tikList.Items.Insert(0, m_Goods.Time.ToString("HH:mm:ss") + "  " + m_Goods.Last.ToString("F" + m_Goods.DecimalPlaces) + "  " + m_Goods.Volume);
        }

        public void SetGoodsChange(GoodsChangeDetailEventArgs e)
        {
            if (m_Goods != null && m_Goods.Equals(e.Goods))
            {
                Fill(detailList, e.Details);
            }
        }

        public void SetPriceVolume(PriceVolumeRateEventArgs e)
        {
            if (m_Goods != null && m_Goods.Equals(e.Goods))
            {
                Fill(priceVolumeList, e.Details);
            }
        }

        private static void Fill(ListBox list, IList details)
        {
            list.Items.Clear();
            if (details != null)
            {
                foreach (object item in details)
                {
                    list.Items.Add(item);
                }
            }
        }
    }
}
