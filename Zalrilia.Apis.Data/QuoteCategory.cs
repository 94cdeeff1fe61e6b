/*
 * Unknown is 0, and the other members take the values 1 to 12 in declaration order. Inserting a
 * member therefore renumbers every member that follows it.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 报价类别：决定列表的列布局与权证计算方式。Unknown 为未指定时的默认值。
    /// </summary>
    public enum QuoteCategory
    {
        Unknown = 0,
        QuoteList,
        HKStock,
        HKGOption,
        HSGOption,
        HSIOption,
        HS50FutureOption,
        StockWarrants,
        HKDerivativeWarrants,
        DomesticWarrants,
        Warrants,
        HKCbbc,
        TradeHistory,
    }
}
