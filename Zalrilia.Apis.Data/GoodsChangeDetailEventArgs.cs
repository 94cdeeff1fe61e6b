using System;
using System.Collections;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 成交明细应答: the goods and its detail lines, oldest first.
    /// </summary>
    public class GoodsChangeDetailEventArgs : EventArgs
    {
        public GoodsChangeDetailEventArgs(QuoteGoods goods, IList details)
        {
            this.Goods = goods;
            this.Details = details;
        }

        public QuoteGoods Goods { get; private set; }

        public IList Details { get; private set; }
    }
}
