// Stand-in for the native trade API (GarviRel COM library), played in-process: the list a
// trading-status message carries.
using System.Collections.Generic;

namespace GarviRel
{
    public class ArraryGoodsInfo
    {
        internal readonly List<GoodsInfo> List = new List<GoodsInfo>();

        public int Count
        {
            get { return List.Count; }
        }

        public bool GetGoodsInfo(int index, ref GoodsInfo pGoodsInfo)
        {
            if (index < 0 || index >= List.Count)
                return false;
            pGoodsInfo = List[index];
            return true;
        }
    }
}
