namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// A view of one goods that takes its quote updates.
    /// </summary>
    public interface IQuoteGoodsUpdateTik
    {
        QuoteGoods Goods { get; set; }

        void UpdateLastTik(LastTikQuote lastTik);

        void UpdateTik(UpdateTikQuoteEventArgs tik);

        void QuoteClear();
    }
}
