/*
 * Shows a price card docked above a detail tab control and passes each quote update, clear and
 * refresh to both of them; goods changes and price-volume data go only to the detail control.
 * Setting Goods to a new non-null value clears both children, then hands them the new goods. When
 * the detail control raises its trade-detail-open event, this panel raises its own TradeDetailOpen
 * event with itself as sender.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
namespace Zalrilia.Apis.CommonControl
{
    public partial class PricePanel : System.Windows.Forms.UserControl, IQuoteGoodsUpdateTik
    {
        /// <summary>
        /// Key for this event's handler list in Component.Events; it is static, so every panel
        /// instance uses the same key object.
        /// </summary>
        private static readonly object tradeDetailOpen = new object();
        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen
        {
            add
            {
                Events.AddHandler(tradeDetailOpen, value);
            }
            remove
            {
                Events.RemoveHandler(tradeDetailOpen, value);
            }
        }
        public PricePanel()
        {
            InitializeComponent();
        }
        QuoteGoods m_Goods ;
        public QuoteGoods Goods
        {
            get
            {
                return m_Goods;
            }
            set
            {
                // A null assignment is ignored, so the children keep the current goods.
                if (value == null)
                {
                    return;
                }
                // Equal goods, by QuoteGoods.Equals, do nothing, so an unchanged selection does
                // not clear the quotes already shown.
                if (value.Equals(m_Goods))
                {
                    return;
                }
                else
                {
                    if (m_QuoteCategory != value.Category)
                    {
                        m_QuoteCategory = value.Category;
                    }
                    m_Goods = value;

                    OnGoodsChanged();
                }
            }
        }
        
       
        private void OnGoodsChanged()
        { 
                // Quotes are cleared before the new goods reach the children, so neither child
                // shows data from the previous goods.
                QuoteClear();
                priceCard1.Goods = m_Goods;
                priceDetailTableControl1.Goods = m_Goods;
        }

        QuoteCategory m_QuoteCategory;
        
        public void UpdateLastTik(LastTikQuote lastTik)
        {
            priceCard1.UpdateLastTik(lastTik);
            priceDetailTableControl1.UpdateLastTik(lastTik);
        }

        public void UpdateTik(UpdateTikQuoteEventArgs tik)
        {
            priceCard1.UpdateTik(tik);
            priceDetailTableControl1.UpdateTik(tik);
        }

        public void QuoteClear()
        {
            priceCard1.QuoteClear();
            priceDetailTableControl1.QuoteClear();
        }

        public void SetGoodsChange(GoodsChangeDetailEventArgs e)
        {
            priceDetailTableControl1.SetGoodsChange(e);
        }

        private void priceDetailTableControl1_TradeDetailOpen(object sender, TradeDetailEventArgs e)
        {
            // Nothing is called when there are no subscribers; otherwise DynamicInvoke calls every
            // handler with this panel, not the detail control, as sender.
            if (Events[tradeDetailOpen] != null)
            {
                Events[tradeDetailOpen].DynamicInvoke(this, e);
            }
        }

        public  void SetPriceVolume(PriceVolumeRateEventArgs e)
        {
            priceDetailTableControl1.SetPriceVolume(e);
        }

        public void RefreshGoods()
        {
            this.priceCard1.RefreshGoods();
            this.priceDetailTableControl1.RefreshGoods();
        }
    }
}
