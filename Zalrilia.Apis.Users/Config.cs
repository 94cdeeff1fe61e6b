namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 配置文件
    /// </summary>
    static class ConfigFiles
    {
        /// <summary>
        /// 自定义盘面配置文件
        /// </summary>
        public const string CustomPlate = "CustomPlate.xml";
        /// <summary>
        /// 自定义模版配置文件
        /// </summary>
        public const string CustomLayout = "CustomLayout.xml";

        /// <summary>
        /// Market category definitions file; file names here are plain names with no folder.
        /// </summary>
        public const string MarketCategory = "MarketCategory.xml";

        /// <summary>
        /// Per-category quote detail file, read alongside MarketCategory.xml.
        /// </summary>
        public const string QuoteCategoryDetail = "QuoteCategoryDetail.xml";
        /// <summary>
        /// 自定义指数配置文件指数名为"\""+GoodNo+"\""
        /// </summary>
        public const string CustomStaticIndex = "CustomStaticIndex.xml";

        /// <summary>
        /// 自定义因子配置文件
        /// </summary>
        public const string CustomFactor = "CustomFactor.xml";

        /// <summary>
        /// 自定义钱包板块配置文件名为"\""+GoodNo+"\""
        /// </summary>
        public const string DistillPlate = "DistllPlate.xml";

        /// <summary>
        /// 投资日志配置文件
        /// </summary>
        public const string InvestLogs = "InvestLog.xml";

        /// <summary>
        /// 预警配置文件
        /// </summary>
        public const string PredictVigilance = "PredictVigilanceData.xml";

        /// <summary>
        /// 预测看涨看跌配置文件
        /// </summary>
        public const string PriedictFormula = "PredictFormula.xml";

        /// <summary>
        /// 行情雷达标准口径
        /// </summary>
        public const string MarketRada = "MarketRadaConfig.xml";

        /// <summary>
        /// 行情雷达自选列表
        /// </summary>
        public const string MarketRadaGoods = "MarketRadaGoods.xml";

        /// <summary>
        /// 预测看涨看跌语音提示
        /// </summary>
        public const string PriedictVoice = "PriedictVoice.xml";

        /// <summary>
        /// File name for the add-goods view settings, kept beside the other per-user XML files.
        /// </summary>
        public const string AddGoodsView = "AddGoodsView.xml";
    }



    /// <summary>
    /// Action applied to the watched goods list; None (zero) is the default value of an unset
    /// field.
    /// </summary>
    public enum OperateType
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None = 0,


        /// <summary>
        /// 添加自选商品
        /// </summary>
        AddGood = 1,

        /// <summary>
        /// 移除自选商品
        /// </summary>
        RemoveGood = 2,
    }
}
