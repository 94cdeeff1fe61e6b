/*
 * Shows one quote goods in the base form's charts, each chart at its own fixed cycle.
 * InitMutilCycView stores the goods list and index and picks the goods. It then calls
 * UpdateViewCount, which lays out the charts and calls back into ShowViews. Paging steps the goods
 * through the list and wraps at both ends; a cycle change affects only the focused chart.
 */
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多周期图: 一个品种在多个周期中
    /// </summary>
    public class MultinoCycViewForm : MultinoViewForm
    {
        /// <summary>
        /// 各图的周期, 依次为分时、日线、60分钟、周线、30分钟、月线、15分钟、5分钟、季线
        /// </summary>
        private static readonly CycleType[] ViewCycles = new CycleType[] {
            CycleType.M_Min, CycleType.M_1120, CycleType.M_Min60,
            CycleType.M_1140, CycleType.M_Min30, CycleType.M_1150,
            CycleType.M_Min15, CycleType.M_Min5, CycleType.M_1160 };

        /// <summary>
        /// The goods that every chart shows; paging replaces it.
        /// </summary>
        private QuoteGoods m_Goods;

        /// <summary>
        /// 打开品种的多周期图. Without a goods the list's row at GoodsIndex (or its first row) is
        /// shown.
        /// </summary>
        public void InitMutilCycView(QuoteGoodsEventArgs args)
        {
            this.GoodsList = args.GoodsList;
            this.GoodsIndex = args.GoodsIndex < 0 ? 0 : args.GoodsIndex;
            // With no goods in the arguments, the row at the clamped index is looked up. An
            // out-of-range index gives null, and ShowChart then hides every chart.
            m_Goods = args.Goods ?? this.GetGoods(this.GoodsIndex);
            this.UpdateViewCount();
        }

        protected override void ShowViews()
        {
            // Chart i takes ViewCycles[i], so with 4 charts only the first four cycles are used.
            // The array needs at least as many entries as the largest chart count, which is 9.
            for (int i = 0; i < this.Charts.Count; i++)
            {
                ShowChart(this.Charts[i], m_Goods, ViewCycles[i]);
            }
        }

        /// <summary>
        /// 上一个品种
        /// </summary>
        public override void MovePrevPage()
        {
            this.MoveGoods(-1);
        }

        /// <summary>
        /// 下一个品种
        /// </summary>
        public override void MoveNextPage()
        {
            this.MoveGoods(1);
        }

        /// <summary>
        /// 焦点图换周期
        /// </summary>
        public override void ChangeCyc(CycleType cyc)
        {
            // The new cycle is not stored, so paging to another goods brings back the fixed
            // cycles.
            if (this.FocusChart != null && this.FocusChart.Visible)
            {
                ShowChart(this.FocusChart, this.FocusChart.Goods, cyc);
            }
        }

        /// <summary>
        /// Steps through the list, wrapping at both ends.
        /// </summary>
        private void MoveGoods(int step)
        {
            if (this.GoodsList == null || this.GoodsList.Length == 0)
            {
                return;
            }
            // Adding the length before the modulo keeps the result non-negative: with 5 rows at
            // index 0, a step of -1 gives (0 - 1 + 5) % 5 = 4.
            this.GoodsIndex = (this.GoodsIndex + step + this.GoodsList.Length) % this.GoodsList.Length;
            QuoteGoods goods = this.GetGoods(this.GoodsIndex);
            // If the row has no matching goods, the index still moves, but the charts and title
            // keep the previous goods.
            if (goods != null)
            {
                m_Goods = goods;
                this.Text = "多周期图[" + goods.Name + "]";
                this.ShowViews();
            }
        }
    }
}
