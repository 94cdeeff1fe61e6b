namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 交易时间点类型
    /// </summary>
    public enum TradeTimeType
    {
        /// <summary>
        /// 开市前准备
        /// </summary>
        Prepare,
        /// <summary>
        /// 开市
        /// </summary>
        Open,
        /// <summary>
        /// 闭市
        /// </summary>
        Close,
        /// <summary>
        /// 交易日开始
        /// </summary>
        Start,
        /// <summary>
        /// 清盘
        /// </summary>
        Clear,
    }
}
