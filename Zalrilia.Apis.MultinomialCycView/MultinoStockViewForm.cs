/*
 * Shows consecutive goods from a list in the base form's charts, all at one shared cycle.
 * IniteStockView stores the list and start index. UpdateViewCount then lays out the charts and
 * calls ShowViews, which fills chart i with row GoodsIndex + i. Paging moves the start by a full
 * page, and a cycle change redraws every chart.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多股同列: 多个品种在同一周期中
    /// </summary>
    public class MultinoStockViewForm : MultinoViewForm
    {
        private CycleType m_CurrCyc;
        private QuoteGoods m_Goods;

        /// <summary>
        /// 各图共用的周期
        /// </summary>
        public CycleType CurrCyc
        {
            get { return m_CurrCyc; }
            set { m_CurrCyc = value; }
        }

        /// <summary>
        /// 打开列表的多股同列, 从 GoodsIndex 的品种开始. A list without rows shows the goods
        /// alone.
        /// </summary>
        public void IniteStockView(QuoteGoodsEventArgs args)
        {
            m_Goods = args.Goods;
            this.GoodsList = args.GoodsList;
            this.GoodsIndex = args.GoodsIndex < 0 ? 0 : args.GoodsIndex;
            this.UpdateViewCount();
        }

        protected override void ShowViews()
        {
            for (int i = 0; i < this.Charts.Count; i++)
            {
                QuoteGoods goods = null;
                // Rows past the end of the list give null, and those charts are hidden. Without a
                // list, only chart 0 shows the single goods.
                if (this.GoodsList != null && this.GoodsList.Length > 0)
                {
                    goods = this.GetGoods(this.GoodsIndex + i);
                }
                else if (i == 0)
                {
                    goods = m_Goods;
                }
                ShowChart(this.Charts[i], goods, m_CurrCyc);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        public override void MovePrevPage()
        {
            if (this.GoodsIndex > 0)
            {
                // Steps back one page but stops at 0: with 4 charts, index 6 goes to 2, and index
                // 3 or 4 goes to 0.
                this.GoodsIndex = this.GoodsIndex > this.Charts.Count ? this.GoodsIndex - this.Charts.Count : 0;
                this.ShowViews();
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        public override void MoveNextPage()
        {
            // Moves only when the next page starts inside the list: with 10 rows and 4 charts,
            // index 4 moves to 8, but index 8 stays because 12 is not below 10.
            if (this.GoodsList != null && this.GoodsIndex + this.Charts.Count < this.GoodsList.Length)
            {
                this.GoodsIndex += this.Charts.Count;
                this.ShowViews();
            }
        }

        /// <summary>
        /// 全部图换周期
        /// </summary>
        public override void ChangeCyc(CycleType cyc)
        {
            // The cycle is kept, so later paging and relayouts reuse it.
            m_CurrCyc = cyc;
            this.ShowViews();
        }
    }
}
