using System;

namespace Zalrilia.Apis.InvestLog
{
    /// <summary>
    /// 一条投资日志
    /// </summary>
    public class InvestLogItem
    {
        /// <summary>
        /// 日期时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 交易所代码
        /// </summary>
        public string ExchangeCode { get; set; }

        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsCode { get; set; }

        /// <summary>
        /// 操作: 买入, 卖出 ...
        /// </summary>
        public string Operate { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Volume { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }
}
