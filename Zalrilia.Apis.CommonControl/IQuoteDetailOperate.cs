using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 成交明细与分价表窗口提供给主窗体的操作
    /// </summary>
    public interface IQuoteDetailOperate
    {
        QuoteGoods MainGoods { get; }

        TradeDetailType DetailType { get; }

        /// <summary>
        /// 成交明细为 List&lt;GoodsChangeDetail&gt;，分价表为 PriceVolumeRate；未收到数据时为 null
        /// </summary>
        object DataSource { get; }

        void MovePrevPage();

        void MoveNextPage();
    }
}
