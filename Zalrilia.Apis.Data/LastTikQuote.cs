using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 报价快照：一个商品当前的完整报价，包括买卖盘口
    /// </summary>
    public class LastTikQuote
    {
        private Goods m_Goods;
        private CommissionedList m_AskList = new CommissionedList();
        private CommissionedList m_BidList = new CommissionedList();

        /// <summary>
        /// 创建并初始化 <see cref="LastTikQuote"/> 类的新实例
        /// </summary>
        /// <param name="goods">报价商品</param>
        public LastTikQuote(Goods goods)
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
        /// 开市价
        /// </summary>
        public decimal Open { get; set; }

        /// <summary>
        /// 最高价
        /// </summary>
        public decimal High { get; set; }

        /// <summary>
        /// 最低价
        /// </summary>
        public decimal Low { get; set; }

        /// <summary>
        /// 最新价
        /// </summary>
        public decimal Last { get; set; }

        /// <summary>
        /// 昨收
        /// </summary>
        public decimal Preclose { get; set; }

        /// <summary>
        /// 均价
        /// </summary>
        public decimal Average { get; set; }

        /// <summary>
        /// 参考平衡价
        /// </summary>
        public decimal Iep { get; set; }

        /// <summary>
        /// 参考平衡量
        /// </summary>
        public int Iev { get; set; }

        /// <summary>
        /// 持仓量
        /// </summary>
        public long OpenInterest { get; set; }

        /// <summary>
        /// 昨持仓量
        /// </summary>
        public long PreOpenInterest { get; set; }

        /// <summary>
        /// 总成交量
        /// </summary>
        public long TotalVolume { get; set; }

        /// <summary>
        /// 内盘
        /// </summary>
        public int InsideVolume { get; set; }

        /// <summary>
        /// 外盘
        /// </summary>
        public int OutsideVolume { get; set; }

        /// <summary>
        /// 现量
        /// </summary>
        public int Volume { get; set; }

        /// <summary>
        /// 总成交金额
        /// </summary>
        public decimal TotalTurnover { get; set; }

        /// <summary>
        /// 结算价
        /// </summary>
        public decimal Settel { get; set; }

        /// <summary>
        /// 昨结算价
        /// </summary>
        public decimal Presettel { get; set; }

        /// <summary>
        /// 卖盘
        /// </summary>
        public CommissionedList AskList
        {
            get { return m_AskList; }
        }

        /// <summary>
        /// 买盘
        /// </summary>
        public CommissionedList BidList
        {
            get { return m_BidList; }
        }
    }
}
