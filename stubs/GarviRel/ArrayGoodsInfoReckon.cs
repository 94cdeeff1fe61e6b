// Stand-in for the native trade API (GarviRel COM library), played in-process: the list a
// settlement-price message carries.
using System.Collections.Generic;

namespace GarviRel
{
    public class ArrayGoodsInfoReckon
    {
        internal readonly List<GoodsInfoReckon> List = new List<GoodsInfoReckon>();

        public int Count
        {
            get { return List.Count; }
        }

        public bool GetGoodsInfo(int index, ref GoodsInfoReckon pGoodsInfo)
        {
            if (index < 0 || index >= List.Count)
                return false;
            pGoodsInfo = List[index];
            return true;
        }
    }
}
