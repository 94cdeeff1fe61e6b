using System;
using System.Data;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 报价商品事件参数：商品、所在列表及其位置，以及要打开的周期（-1 表示未指定）
    /// </summary>
    public class QuoteGoodsEventArgs : EventArgs
    {
        private QuoteGoods m_Goods;
        private DataRow[] m_GoodsList;
        private int m_GoodsIndex;
        private CycleType m_Cycle = (CycleType)(-1);

        /// <summary>
        /// 创建并初始化 <see cref="QuoteGoodsEventArgs"/> 类的新实例
        /// </summary>
        /// <param name="goods">报价商品</param>
        /// <param name="goodsList">商品所在列表</param>
        /// <param name="goodsIndex">商品在列表中的位置</param>
        public QuoteGoodsEventArgs(QuoteGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            m_Goods = goods;
            m_GoodsList = goodsList;
            m_GoodsIndex = goodsIndex;
        }

        /// <summary>
        /// 报价商品
        /// </summary>
        public QuoteGoods Goods
        {
            get { return m_Goods; }
        }

        /// <summary>
        /// 商品所在列表
        /// </summary>
        public DataRow[] GoodsList
        {
            get { return m_GoodsList; }
        }

        /// <summary>
        /// 商品在列表中的位置
        /// </summary>
        public int GoodsIndex
        {
            get { return m_GoodsIndex; }
        }

        /// <summary>
        /// 周期，-1 表示未指定
        /// </summary>
        public CycleType Cycle
        {
            get { return m_Cycle; }
            set { m_Cycle = value; }
        }
    }
}
