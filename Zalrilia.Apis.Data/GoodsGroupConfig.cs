using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 品种组配置：一个交易所中一个品种的交易日、交易时间与显示设置。Id 为"交易所 品种值"（如 "81 3"）。
    /// </summary>
    public class GoodsGroupConfig
    {
        private string m_ExchangeCode;
        private GoodsType m_Sort;
        private Collection<TradeTime> m_Time = new Collection<TradeTime>();

        /// <summary>
        /// 创建并初始化 <see cref="GoodsGroupConfig"/> 类的新实例
        /// </summary>
        /// <param name="exchangeCode">交易所内码</param>
        /// <param name="sort">品种</param>
        public GoodsGroupConfig(string exchangeCode, GoodsType sort)
        {
            m_ExchangeCode = exchangeCode;
            m_Sort = sort;
            // The groups built from the trade-date reply carry volume; only the nominal group file says otherwise.
            this.HasVolume = true;
        }

        /// <summary>
        /// 配置标识：交易所内码 + " " + 品种值
        /// </summary>
        public string Id
        {
            get { return m_ExchangeCode + " " + (int)m_Sort; }
        }

        /// <summary>
        /// 交易所内码
        /// </summary>
        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
        }

        /// <summary>
        /// 报价类别
        /// </summary>
        public QuoteCategory QuoteCategory { get; set; }

        /// <summary>
        /// 默认图表周期
        /// </summary>
        public CycleType DefaultCycle { get; set; }

        /// <summary>
        /// 图表刻度
        /// </summary>
        public int Scale { get; set; }

        /// <summary>
        /// 均价线计算方式
        /// </summary>
        public AveragePriceCalculateMode AverageLineMode { get; set; }

        /// <summary>
        /// 是否具有成交量统计
        /// </summary>
        public bool HasVolume { get; set; }

        /// <summary>
        /// 交易日
        /// </summary>
        public DateTime TradeDate { get; set; }

        /// <summary>
        /// 交易时间串（开1,收1,开2,收2,开3,收3）
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// 交易时间点
        /// </summary>
        public Collection<TradeTime> Time
        {
            get { return m_Time; }
        }
    }
}
