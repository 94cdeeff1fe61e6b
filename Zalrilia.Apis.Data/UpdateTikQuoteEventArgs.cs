using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 报价商品已按一笔 TIK 更新
    /// </summary>
    public class UpdateTikQuoteEventArgs : EventArgs
    {
        private QuoteGoods m_Goods;

        /// <summary>
        /// 创建并初始化 <see cref="UpdateTikQuoteEventArgs"/> 类的新实例
        /// </summary>
        /// <param name="goods">已更新的报价商品</param>
        public UpdateTikQuoteEventArgs(QuoteGoods goods)
        {
            m_Goods = goods;
        }

        /// <summary>
        /// 已更新的报价商品
        /// </summary>
        public QuoteGoods Goods
        {
            get { return m_Goods; }
        }
    }
}
