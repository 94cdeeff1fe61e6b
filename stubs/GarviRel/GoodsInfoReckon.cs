// Stand-in for the native trade API (GarviRel COM library), played in-process: a settlement-price
// notice for one goods.
namespace GarviRel
{
    public class GoodsInfoReckon : GoodsInfo
    {
        private string reckonData = string.Empty;

        public string GoodsCode { get; set; }
        public string TradeTime { get; set; }

        public string ReckonData
        {
            get { return reckonData; }
            set { reckonData = value ?? string.Empty; }
        }
    }

    public class GoodsInfoReckonClass : GoodsInfoReckon
    {
    }
}
