namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 资讯站点类型; names that mean one site are aliases of one value.
    /// </summary>
    public enum WebSiteType
    {
        /// <summary>财经新闻</summary>
        NewFinance = 0,
        NewsFinancial = NewFinance,
        /// <summary>A股新闻</summary>
        NewAShare = 1,
        NewsAShare = NewAShare,
        /// <summary>港股新闻</summary>
        NewHK = 2,
        NewsHShare = NewHK,
        /// <summary>黄金新闻</summary>
        NewGold = 3,
        NewsGold = NewGold,
        /// <summary>外汇新闻</summary>
        NewForex = 4,
        NewsForeign = NewForex,
        /// <summary>期货新闻</summary>
        NewFuture = 5,
        NewsFutures = NewFuture,
        /// <summary>综合新闻</summary>
        Active = 6,
        NewColligate = Active,
        /// <summary>沪深公告汇总</summary>
        HSNoticeTotal = 7,
        Trend = HSNoticeTotal,
        /// <summary>沪深F10</summary>
        HSF10 = 8,
        F9Overall = HSF10,
        /// <summary>沪深评级</summary>
        HSSelect = 9,
        F9Rate = HSSelect,
        /// <summary>沪深事件日历</summary>
        HSCalendar = 10,
        F9Event = HSCalendar,
        /// <summary>港股F10</summary>
        USF10 = 11,
        F10Overall = USF10,
        /// <summary>港股F11</summary>
        USF11 = 12,
        F11Str = USF11,
        /// <summary>港股评级</summary>
        USSelect = 13,
        F10Rate = USSelect,
        /// <summary>经济指标对比</summary>
        USCalendar = 14,
        EconomyIndex = USCalendar,
        /// <summary>经济数据</summary>
        Economics = 15,
        EconomyData = Economics,
        /// <summary>个股F10</summary>
        StockF10 = 16,
        股票查询_新浪 = StockF10,
        InfomationF10 = 17,
        综合指数 = InfomationF10,
        StockDataCenter = 18,
        股票查询_新浪DataCenter = StockDataCenter,
        InfomationDataCenter = 19,
        指数行情综合指数 = InfomationDataCenter,
        StockPreApprase = 20,
        券商合买 = StockPreApprase,
        InfomationPreApprase = 21,
        沪指退市预警行情 = InfomationPreApprase,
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
