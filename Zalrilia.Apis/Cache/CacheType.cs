namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// 缓存表. 表的值为接入服务器上该表的功能号.
    /// </summary>
    public enum CacheType
    {
        /// <summary>
        /// 保存缓存
        /// </summary>
        CacheSave = 0,
        /// <summary>
        /// 行情分类模式(modecode, vercode, isvalid)
        /// </summary>
        CCategoryMode = 52,
        /// <summary>
        /// 行情分类明细(modecode, modename, exchange, sort, indexcode, sort2, isvalid, vercode)
        /// </summary>
        MarketDetail = 53,
        /// <summary>
        /// 商品表
        /// </summary>
        GoodsList = 4057,
        /// <summary>
        /// 载入结束
        /// </summary>
        End = -1,
    }
}
