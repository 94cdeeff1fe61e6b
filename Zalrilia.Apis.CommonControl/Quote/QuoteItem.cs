namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 行情请求及商品表的字段名, 名称即请求项的键和商品表的列名
    /// </summary>
    public enum QuoteItem
    {
        /// <summary>交易所</summary>
        Exchange,
        /// <summary>名称</summary>
        Name,
        /// <summary>品种</summary>
        Sort,
        /// <summary>关联交易所</summary>
        HqExchange,
        /// <summary>板块代码</summary>
        SectorCode,
        /// <summary>关联商品</summary>
        HqCode,
        /// <summary>关联代码</summary>
        RelateCode,
        /// <summary>小数位</summary>
        DPlace,
        /// <summary>市场代码</summary>
        MarketCode,
        /// <summary>最小变动价位</summary>
        MinQPrice,
        /// <summary>交易所编号</summary>
        ExchangeId,
        /// <summary>商品组编号</summary>
        GoodsGroupId,
        /// <summary>商品代码</summary>
        GoodsCode,
        /// <summary>请求类型</summary>
        Type,
        /// <summary>数据长度</summary>
        DataLen,
        /// <summary>开始时间</summary>
        StartTime,
        /// <summary>结束时间</summary>
        EndTime,
    }
}
