using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 交易时间点：时间及其类型
    /// </summary>
    public class TradeTime
    {
        private DateTime m_DateTime;
        private TradeTimeType m_TradeTimeType;

        /// <summary>
        /// 创建并初始化 <see cref="TradeTime"/> 类的新实例
        /// </summary>
        /// <param name="dateTime">时间</param>
        /// <param name="tradeTimeType">类型</param>
        public TradeTime(DateTime dateTime, TradeTimeType tradeTimeType)
        {
            m_DateTime = dateTime;
            m_TradeTimeType = tradeTimeType;
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime DateTime
        {
            get { return m_DateTime; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public TradeTimeType TradeTimeType
        {
            get { return m_TradeTimeType; }
        }
    }
}
