// Stand-in for the native trade API (GarviRel COM library), played in-process: a trading-status
// notice for one goods, group or exchange.
namespace GarviRel
{
    public class GoodsInfo
    {
        public int ExchangeCode { get; set; }
        public int GoodsGroupCode { get; set; }
        public string HqCode { get; set; }
        public int HqTradeStatus { get; set; }
        public string HqTradeDate { get; set; }
    }

    public class GoodsInfoClass : GoodsInfo
    {
    }
}
