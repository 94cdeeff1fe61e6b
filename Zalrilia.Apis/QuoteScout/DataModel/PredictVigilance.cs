namespace Zalrilia.Apis.QuoteScout.DataModel
{
    /// <summary>
    /// 一个商品的预警条件: 价格上破或下破设定的价格时报警, 价格为 0 的条件不用
    /// </summary>
    public class PredictVigilance
    {
        /// <summary>
        /// 交易所代码
        /// </summary>
        public string ExchangeCode { get; set; }

        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 上破价
        /// </summary>
        public decimal UpPrice { get; set; }

        /// <summary>
        /// 下破价
        /// </summary>
        public decimal DownPrice { get; set; }

        /// <summary>
        /// 上一笔的价格, 0 为还没有收到 (不保存)
        /// </summary>
        public decimal LastPrice { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(GoodsName) ? ExchangeCode + " " + GoodsCode : GoodsName;
        }
    }
}
