/*
 * Holds one trade as a time, a price and a long volume. All three are set by the constructor and
 * cannot be changed afterwards.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 成交明细: one trade of a goods.
    /// </summary>
    public class GoodsChangeDetail
    {
        public GoodsChangeDetail(DateTime time, decimal price, long volume)
        {
            this.Time = time;
            this.Price = price;
            this.Volume = volume;
        }

        public DateTime Time { get; private set; }

        public decimal Price { get; private set; }

        public long Volume { get; private set; }
    }
}
