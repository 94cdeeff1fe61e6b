namespace Zalrilia.Apis.Data.CommResponse
{
    /// <summary>
    /// 历史行情请求及应答的命令类型
    /// <remarks>
    /// 值为命令字符, 请求时作为Type发送, 应答时为数据包首字节.
    /// </remarks>
    /// </summary>
    public enum QuoteHistoryRequestType
    {
        /// <summary>交易日</summary>
        TradeDate = 'd',
        /// <summary>开收盘时间(压缩格式), 开收盘请求的应答</summary>
        CloseComp = 'u',
        /// <summary>交易所开收盘变更, 历史开收盘请求的应答</summary>
        ExchangeChange = 'z',
        /// <summary>分笔</summary>
        MarketSnapshot = 'N',
        /// <summary>分价</summary>
        MarketCannonballSnapshot = 'A',
        /// <summary>大事记</summary>
        Notifys = 'e',
    }
}
