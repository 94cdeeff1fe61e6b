namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 枚举数据应用的功能
    /// </summary>
    public enum AppFunction
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,

        /// <summary>
        /// 请求区域
        /// </summary>
        ReqArea = 1,//0x000001

        /// <summary>
        /// 注销
        /// </summary>
        LoginOff = 2,//0x000002

        /// <summary>
        /// 登陆
        /// </summary>
        LogOn = 4,//0x000004        

        /// <summary>
        /// 用户帐户信息
        /// </summary>
        UserInfoQuery = 9,

        /// <summary>
        /// 板块目录
        /// </summary>
        MarketCatagory = 52,//0x000034

        /// <summary>
        /// 板块 详细品种
        /// </summary>
        MarketDetail = 53,//0x000035

        /// <summary>
        /// 商品指数列表
        /// </summary>
        DefaultExponent = 54,

        /// <summary>
        /// 自选股
        /// </summary>
        AdditionalGoods = 45,

        /// <summary>
        /// 交易所列表
        /// </summary>
        ExchangeList = 4023,//0x000fb7

        /// <summary>
        /// 因子列表
        /// </summary>
        FactorList = 4024,//0x000fb8

        /// <summary>
        /// 因子内容
        /// </summary>
        FactorContent = 4025,//0x000fb9

        /// <summary>
        /// 人民汇率
        /// </summary>
        RmbRate = 4026,//0x000fba

        /// <summary>
        /// 资讯挖掘
        /// </summary>
        InformationMine = 3027,

        /// <summary>
        /// 资讯挖掘经简单
        /// </summary>
        InformationMineSimply = 3028,

        /// <summary>
        /// 财务指标
        /// </summary>
        LastFinancialIndicatorsData = 4029,//0x000fbd

        /// <summary>
        /// 板块列表
        /// </summary>
        SectorList = 4031,//0x000fbf

        /// <summary>
        /// Broker名称列表
        /// </summary>
        BrokerList = 4033,//0x000FC1

        /// <summary>
        /// 请求报价头详细信息
        /// </summary>
        QuoteHeadDetail = 4034,//0x000FC2

        /// <summary>
        /// 请求报价头
        /// </summary>
        QuoteHead = 4035,//0x000FC3

        /// <summary>
        /// 板块指数列表
        /// </summary>
        ExponentList = 4036,//0x000FC4

        /// <summary>
        /// 财务数据列表
        /// </summary>
        FinanceList = 4037,

        /// <summary>
        /// 修改密码
        /// </summary>
        ModifyPassword = 38,

        /// <summary>
        /// 请求次全日5档
        /// </summary>
        AdditionalQuoteData = 4039,//0x000fc7

        /// <summary>
        /// 因子选股
        /// </summary>
        FactorOption = 4040,//0x000fc8

        /// <summary>
        /// 信息挖掘权限
        /// </summary>
        InformationMineReright = 4041,//0x000fc9

        /// <summary>
        /// 商品组列表
        /// </summary>
        GoodsGroupInfo = 4042,//0x000fca

        /// <summary>
        /// 资讯列表
        /// </summary>
        NewsList = 3043,

        /// <summary>
        /// 经济指标
        /// </summary>
        EconomyIndex = 4044,//0x000fcc

        /// <summary>
        /// WarrantData and WarrantInfo have no description. Their values are sent as decimal
        /// strings.
        /// </summary>
        WarrantData = 4046,//0x000fce

        WarrantInfo = 4047,//0x000fcf

        /// <summary>
        /// 领涨领跌  热点板块
        /// </summary>
        HotPointPlate = 4048,

        /// <summary>
        /// 公司资讯
        /// </summary>
        CompanyNews = 3050,

        /// <summary>
        /// 财库资讯
        /// </summary>
        FinanceNews = 3051,

        /// <summary>
        /// 完整品种列表
        /// </summary>
        GoodsList = 4057,//0x000fd9

        /// <summary>
        /// 港股财务列表
        /// </summary>
        HKStockFinanceList = 4058,//0x000fda

        /// <summary>
        /// 国股财务列表
        /// </summary>
        DomesticStockFinanceList = 4059,//0x000fdb

        /// <summary>
        /// 维嘉品种列表
        /// </summary>
        HKWarrantList = 4060,//0x000fdc

        /// <summary>
        /// 国内维嘉列表
        /// </summary>
        DomesticWarrantList = 4061,//0x000fdd

        /// <summary>
        /// AH股
        /// </summary>
        AHGoods = 4062,//0x000fde

        /// <summary>
        /// 数据提取器列表
        /// </summary>
        DataExtractorList = 4064,//0x000fe0

        /// <summary>
        /// 品种所在板块列表
        /// </summary>
        OfficialSectorList = 4065,//0x000fe1

        /// <summary>
        /// AB股
        /// </summary>
        ABGoods = 4066,//0x000FE2

        /// <summary>
        /// 数据提取器内容
        /// </summary>
        ReqDataDistllContent = 4068,//0x000FE4

        /// <summary>
        /// 滚动新闻
        /// </summary>
        RollingNews = 3069,



        /// <summary>
        /// End is 1000, which is lower than many other codes, so it cannot be used as an upper
        /// bound.
        /// </summary>
        End = 1000
    }
}
