namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 明细类别. The names of two versions are kept; names for one value are aliases.
    /// </summary>
    public enum TradeDetailType
    {
        OnlyTradeDetail = 0,
        TechTrade = OnlyTradeDetail,
        OnlyPriceDetail = 1,
        Entrust = OnlyPriceDetail,
        GoodsChangeDetail = 2,
        PriceVolumeRate = 3,
        PriceVolumRate = PriceVolumeRate
    }
}
