namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 报价分项：一笔 TIK 中各字段的键。价格为 decimal，数量为 int，总量与持仓为 long，队列为 string。
    /// 同一字段的不同名称互为别名。
    /// </summary>
    public enum QuotePartical
    {
        /// <summary>
        /// 卖一价
        /// </summary>
        Ask,
        BestAsk = Ask,
        /// <summary>
        /// 卖二价至卖五价
        /// </summary>
        Ask2,
        Ask3,
        Ask4,
        Ask5,
        Ask1,

        /// <summary>
        /// 买一价
        /// </summary>
        Bid,
        BestBid = Bid,
        /// <summary>
        /// 买二价至买五价
        /// </summary>
        Bid2,
        BidPrice2 = Bid2,
        Bid3,
        BidPrice3 = Bid3,
        Bid4,
        BidPrice4 = Bid4,
        Bid5,
        BidPrice5 = Bid5,

        /// <summary>
        /// 卖一量至卖五量
        /// </summary>
        AskVolume,
        AskQuantity = AskVolume,
        AskVolume2,
        AskQuantity2 = AskVolume2,
        AskVolume3,
        AskQuantity3 = AskVolume3,
        AskVolume4,
        AskQuantity4 = AskVolume4,
        AskVolume5,
        AskQuantity5 = AskVolume5,

        /// <summary>
        /// 买一量至买五量
        /// </summary>
        BidVolume,
        BidQuantity = BidVolume,
        BidVolume2,
        BidQuantity2 = BidVolume2,
        BidVolume3,
        BidQuantity3 = BidVolume3,
        BidVolume4,
        BidQuantity4 = BidVolume4,
        BidVolume5,
        BidQuantity5 = BidVolume5,

        /// <summary>
        /// 卖一至卖五笔数
        /// </summary>
        AskOrder,
        AskOrder2,
        AskOrder3,
        AskOrder4,
        AskOrder5,

        /// <summary>
        /// 买一至买五笔数
        /// </summary>
        BidOrder,
        BidOrder2,
        BidOrder3,
        BidOrder4,
        BidOrder5,

        /// <summary>
        /// 卖经纪队列
        /// </summary>
        AskQueueInfo,
        AskSequence = AskQueueInfo,
        /// <summary>
        /// 买经纪队列
        /// </summary>
        BidQueueInfo,
        BidSequence = BidQueueInfo,

        /// <summary>
        /// 均价
        /// </summary>
        Average,
        /// <summary>
        /// 最高价
        /// </summary>
        High,
        Ceiling = High,
        /// <summary>
        /// 最低价
        /// </summary>
        Low,
        Floor = Low,
        /// <summary>
        /// 最新价
        /// </summary>
        Last,
        LatestPrice = Last,
        /// <summary>
        /// 现量
        /// </summary>
        LastVolume,
        LatestQuantity = LastVolume,
        /// <summary>
        /// 开盘价
        /// </summary>
        Open,
        OpenPrice = Open,
        /// <summary>
        /// 参考平衡价
        /// </summary>
        IEP,
        /// <summary>
        /// 参考平衡量
        /// </summary>
        IEV,
        /// <summary>
        /// 总金额
        /// </summary>
        TotalTurnover,
        /// <summary>
        /// 总量
        /// </summary>
        TotalVolume,
        TotalQuantity = TotalVolume,
        /// <summary>
        /// 持仓量
        /// </summary>
        OpenInterest,
        TotalPosition = OpenInterest,
        /// <summary>
        /// 市盈率
        /// </summary>
        PriceEarningsRatio1,
        /// <summary>
        /// 成交类型
        /// </summary>
        PublicTradeType,
    }
}
