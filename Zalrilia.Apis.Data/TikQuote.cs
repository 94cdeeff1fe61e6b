using System;
using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 一笔 TIK 报价：商品、报价时间和本笔变化的各分项值
    /// </summary>
    public class TikQuote
    {
        private Goods m_Goods;
        private Dictionary<QuotePartical, object> m_TikValue = new Dictionary<QuotePartical, object>();

        /// <summary>
        /// 创建并初始化 <see cref="TikQuote"/> 类的新实例
        /// </summary>
        /// <param name="goods">报价商品</param>
        public TikQuote(Goods goods)
        {
            m_Goods = goods;
        }

        /// <summary>
        /// 报价商品
        /// </summary>
        public Goods Goods
        {
            get { return m_Goods; }
            set { m_Goods = value; }
        }

        /// <summary>
        /// 报价时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 本地报价时间
        /// </summary>
        public DateTime LocalTime { get; set; }

        /// <summary>
        /// 本笔报价的分项值
        /// </summary>
        public Dictionary<QuotePartical, object> TikValue
        {
            get { return m_TikValue; }
        }

        /// <summary>
        /// 加入一个分项值，同一分项再次加入时以后者为准
        /// </summary>
        /// <param name="partical">分项</param>
        /// <param name="value">值</param>
        public void Add(QuotePartical partical, object value)
        {
            m_TikValue[partical] = value;
        }
    }
}
