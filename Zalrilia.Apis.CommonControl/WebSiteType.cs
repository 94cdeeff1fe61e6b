/*
 * Numbers the information sites, each member with an explicit value from 0 through 42 and no gaps.
 * Code that keeps or compares the number instead of the name depends on these assignments, so
 * existing values must not shift.
 */
namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 资讯站点类型
    /// </summary>
    public enum WebSiteType
    {
        /// <summary>财经新闻</summary>
        NewFinance = 0,
        /// <summary>A股新闻</summary>
        NewAShare = 1,
        /// <summary>港股新闻</summary>
        NewHK = 2,
        /// <summary>黄金新闻</summary>
        NewGold = 3,
        /// <summary>外汇新闻</summary>
        NewForex = 4,
        /// <summary>期货新闻</summary>
        NewFuture = 5,
        /// <summary>综合新闻</summary>
        Active = 6,
        /// <summary>沪深公告汇总</summary>
        HSNoticeTotal = 7,
        /// <summary>沪深F10</summary>
        HSF10 = 8,
        /// <summary>沪深评级</summary>
        HSSelect = 9,
        /// <summary>沪深事件日历</summary>
        HSCalendar = 10,
        /// <summary>港股F10</summary>
        USF10 = 11,
        /// <summary>港股F11</summary>
        USF11 = 12,
        /// <summary>港股评级</summary>
        USSelect = 13,
        /// <summary>经济指标对比</summary>
        USCalendar = 14,
        /// <summary>经济数据</summary>
        Economics = 15,
        /// <summary>个股F10</summary>
        StockF10 = 16,
        /// <summary>
        /// The values go on without a break from StockF10. WebSiteKeyPress carries one of them as
        /// the site of the page where a goods code was clicked.
        /// </summary>
        InfomationF10 = 17,
        StockDataCenter = 18,
        InfomationDataCenter = 19,
        StockPreApprase = 20,
        InfomationPreApprase = 21,
        KCFGK = 22,
        KCFSJ = 23,
        KCFSJZX = 24,
        KCFVIP = 25,
        KCFK = 26,
        KCFYL = 27,
        KCFQH = 28,
        KCFZBZL = 29,
        KCFDGZBDB = 30,
        KCFDGZB = 31,
        KCFZBPL = 32,
        KCFGG = 33,
        KCFHJ = 34,
        KCFCJ = 35,
        KCFWH = 36,
        KCFQHXW = 37,
        KCFJJ = 38,
        CaiJingInfo = 39,
        SinaQhInfo = 40,
        SinaEcoIndex = 41,
        ForexMIIEconomyIndex = 42,
    }
}
