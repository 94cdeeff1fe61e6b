/*
 * Holds one side of an order book as Commissioned entries and caches the sum of their Volume. Each
 * insert through the Collection API recomputes the sum, and clearing sets it to zero. If an
 * entry's volume is changed in place, CalcTotalVolume must be called to refresh the sum.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 一侧盘口（第一档在前）。TotalVolume 为各档委托量之和，由 CalcTotalVolume 重算。
    /// </summary>
    public class CommissionedList : Collection<Commissioned>
    {
        private int m_TotalVolume;

        /// <summary>
        /// 各档委托量合计
        /// </summary>
        public int TotalVolume
        {
            get { return m_TotalVolume; }
        }

        /// <summary>
        /// 重算各档委托量合计
        /// </summary>
        public void CalcTotalVolume()
        {
            int total = 0;
            foreach (Commissioned item in this)
            {
                total += item.Volume;
            }
            m_TotalVolume = total;
        }

        protected override void InsertItem(int index, Commissioned item)
        {
            base.InsertItem(index, item);
            // The whole list is summed again rather than adding item.Volume, so every insert costs
            // one pass over all entries.
            CalcTotalVolume();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // No entries remain, so zero is stored directly without another pass.
            m_TotalVolume = 0;
        }
    }
}
