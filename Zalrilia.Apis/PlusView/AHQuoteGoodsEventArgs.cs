/*
 * Carries a pair to open, the list rows it came from and its position in them, the three values
 * AHQuoteViewFrom.OpenGoods takes for PageUp/PageDown stepping.
 */
using System;
using System.Data;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// 打开一对A股与H股(或B股)的分时图
    /// </summary>
    public class AHQuoteGoodsEventArgs : EventArgs
    {
        public AHQuoteGoodsEventArgs(AHGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            this.Goods = goods;
            this.GoodsList = goodsList;
            // AHStockBalanceFrom passes its list view index, which matches its row array because
            // both are built from the same kept pairs.
            this.GoodsIndex = goodsIndex;
        }

        /// <summary>
        /// 股票对
        /// </summary>
        public AHGoods Goods { get; private set; }

        /// <summary>
        /// 股票对列表的行
        /// </summary>
        public DataRow[] GoodsList { get; private set; }

        /// <summary>
        /// 股票对在列表中的序号
        /// </summary>
        public int GoodsIndex { get; private set; }
    }
}
