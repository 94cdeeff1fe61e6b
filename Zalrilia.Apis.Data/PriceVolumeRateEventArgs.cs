using System;
using System.Collections;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 分价表应答: the goods and its price-volume lines.
    /// </summary>
    public class PriceVolumeRateEventArgs : EventArgs
    {
        public PriceVolumeRateEventArgs(QuoteGoods goods, IList details)
        {
            this.Goods = goods;
            this.Details = details;
        }

        public QuoteGoods Goods { get; private set; }

        public IList Details { get; private set; }
    }
}
