namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 明细窗口的种类；打开时的名称与窗口报告的名称互为别名。
    /// </summary>
    public enum TradeDetailType
    {
        /// <summary>
        /// 成交明细
        /// </summary>
        OnlyTradeDetail = 0,
        GoodsChangeDetail = OnlyTradeDetail,

        /// <summary>
        /// 分价表
        /// </summary>
        OnlyPriceDetail = 1,
        PriceVolumeRate = OnlyPriceDetail,
    }
}
