using System;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 关联品种: a quote grid of the goods whose code is the goods' relevance code. The focused
    /// row is FocusGoods.
    /// </summary>
    public class HKRelevanceGoods : UserControl
    {
        private readonly QuoteGrid quoteGrid = new QuoteGrid();
        private QuoteGoods m_Goods;

        public event EventHandler FocusGoodsChanged;

        public HKRelevanceGoods()
        {
            this.quoteGrid.Dock = DockStyle.Fill;
            this.quoteGrid.ShowIndicator = false;
            this.quoteGrid.FocusedRowChanged += new EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(this.quoteGrid_FocusedRowChanged);
            this.Controls.Add(this.quoteGrid);
        }

        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set
            {
                m_Goods = value;
                if (value == null || string.IsNullOrEmpty(value.RelevanceCode))
                {
                    this.quoteGrid.GoodsRows = null;
                    return;
                }
                PriceSources.CreateField(this.quoteGrid.Columns, value.Category);
                this.quoteGrid.GoodsRows = QuoteCategoryManager.SelectGoodsRow("SecCode='" + value.RelevanceCode.Replace("'", "''") + "'", true);
            }
        }

        public GoodsBase FocusGoods { get; set; }

        private void quoteGrid_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.FocusGoods = (GoodsBase)this.quoteGrid.GetRow(this.quoteGrid.FocusedRowHandle);
            if (this.FocusGoodsChanged != null)
            {
                this.FocusGoodsChanged(this, EventArgs.Empty);
            }
        }
    }
}
