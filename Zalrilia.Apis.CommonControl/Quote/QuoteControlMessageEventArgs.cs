using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 行情控制信号事件参数: 收到信号的商品及信号
    /// </summary>
    public class QuoteControlMessageEventArgs : EventArgs
    {
        private QuoteGoods m_Goods;
        private QuoteControlMessage m_Message;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="goods">商品</param>
        /// <param name="message">控制信号</param>
        public QuoteControlMessageEventArgs(QuoteGoods goods, QuoteControlMessage message)
        {
            m_Goods = goods;
            m_Message = message;
        }

        /// <summary>商品</summary>
        public QuoteGoods Goods
        {
            get { return m_Goods; }
        }

        /// <summary>控制信号</summary>
        public QuoteControlMessage Message
        {
            get { return m_Message; }
        }
    }
}
