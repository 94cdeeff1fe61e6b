// Stand-in for the native trade API (GarviRel COM library), played in-process: one real-time quote
// as the quote server pushes it. Every field is text.
namespace GarviRel
{
    public class QuoteTick
    {
        public string ExchangeID { get; set; }
        public string Ware { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string Ask { get; set; }
        public string Ask2 { get; set; }
        public string Ask3 { get; set; }
        public string Ask4 { get; set; }
        public string Ask5 { get; set; }
        public string AskVolume { get; set; }
        public string AskVolume2 { get; set; }
        public string AskVolume3 { get; set; }
        public string AskVolume4 { get; set; }
        public string AskVolume5 { get; set; }
        public string Bid { get; set; }
        public string Bid2 { get; set; }
        public string Bid3 { get; set; }
        public string Bid4 { get; set; }
        public string Bid5 { get; set; }
        public string BidVolume { get; set; }
        public string BidVolume2 { get; set; }
        public string BidVolume3 { get; set; }
        public string BidVolume4 { get; set; }
        public string BidVolume5 { get; set; }
        public string Last { get; set; }
        public string LastVolume { get; set; }
        public string Open { get; set; }
        public string High { get; set; }
        public string Low { get; set; }
        public string TotalVolume { get; set; }
        public string TotalTurnover { get; set; }
        public string PriceEarningsRatio1 { get; set; }
        public string AskQueueInfo { get; set; }
        public string BidQueueInfo { get; set; }
        public string PublicTradeType { get; set; }
        public string TotalOpenInterest { get; set; }
        public string IEP { get; set; }
        public string IEV { get; set; }
        public string BidOrder { get; set; }
        public string BidOrder2 { get; set; }
        public string BidOrder3 { get; set; }
        public string BidOrder4 { get; set; }
        public string BidOrder5 { get; set; }
        public string AskOrder { get; set; }
        public string AskOrder2 { get; set; }
        public string AskOrder3 { get; set; }
        public string AskOrder4 { get; set; }
        public string AskOrder5 { get; set; }
    }
}
