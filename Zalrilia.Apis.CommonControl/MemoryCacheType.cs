namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 内存缓存表. The names of several versions are kept; names for one table are aliases.
    /// </summary>
    public enum MemoryCacheType
    {
        /// <summary>
        /// 品种表 (Exchange, SecCode, Name, Sort, Sort2, IndexCode, DecimalPlace, ...)
        /// </summary>
        AdvQuote = 0,
        GoodsTbl = AdvQuote,
        GoodsInfo = AdvQuote,
        /// <summary>
        /// 自选品种表
        /// </summary>
        ZiXuan = 1,
        Goods = ZiXuan,
        /// <summary>
        /// 键盘精灵表
        /// </summary>
        KeysWizard = 2
    }
}
