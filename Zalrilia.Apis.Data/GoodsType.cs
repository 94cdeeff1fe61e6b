namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 商品品种（商品表的 Sort 列）。同一值的不同名称互为别名；数值与商品表、品种组配置中的 Sort 一致。
    /// </summary>
    public enum GoodsType
    {
        /// <summary>
        /// 整个交易所（品种组 0）
        /// </summary>
        Period = 0,

        /// <summary>
        /// A股
        /// </summary>
        SH = 1,
        A = SH,
        Ａ股 = SH,
        Stock = SH,
        股票 = SH,

        /// <summary>
        /// B股
        /// </summary>
        SHLBAG = 2,
        Ｂ股 = SHLBAG,
        /// <summary>
        /// 与A股联合报价的B股: its pair opens the AB view
        /// </summary>
        Joint = SHLBAG,

        /// <summary>
        /// 简易股票型基金
        /// </summary>
        XD = 3,
        简易股票型基金 = XD,

        /// <summary>
        /// 简易指数型基金
        /// </summary>
        XG = 4,
        简易指数型基金 = XG,

        /// <summary>
        /// 简易债券型基金
        /// </summary>
        XF = 5,
        简易债券型基金 = XF,

        /// <summary>
        /// 国内权证
        /// </summary>
        DomesticWarrants = 6,

        /// <summary>
        /// 香港衍生权证
        /// </summary>
        HongKongDerivativeWarrants = 7,

        /// <summary>
        /// 股本权证
        /// </summary>
        EquityWarrants = 8,

        /// <summary>
        /// 加权指数
        /// </summary>
        QQWRT = 13,
        加权指数 = QQWRT,

        /// <summary>
        /// 牛证
        /// </summary>
        CattleCard = 18,

        /// <summary>
        /// 熊证
        /// </summary>
        BearCard = 19,

        /// <summary>
        /// 伦敦金
        /// </summary>
        DSX = 23,
        伦敦金 = DSX,

        /// <summary>
        /// 美国指数
        /// </summary>
        QQS = 27,
        美国指数 = QQS,

        /// <summary>
        /// 美国指数ETF
        /// </summary>
        QQW = 28,
        美国指数ETF = QQW,

        TradeArams = 33,
        TradeArams01 = 34,
        TradeArams02 = 35,
        TradeArams03 = 36,
        WarrantType = 37,
        WarrantT = 38,
    }
}
