namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 行情控制信号, 即控制信息中的交易状态(HqTradeStatus)
    /// </summary>
    public enum QuoteControlMessage
    {
        /// <summary>启动完成</summary>
        RealtimeInit = 1,
        /// <summary>交易日有效, 开盘</summary>
        Opening = 2,
        /// <summary>结算完成</summary>
        Settlement = 3,
    }
}
