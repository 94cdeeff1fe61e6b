using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 分价表: the volume traded at each price of a goods; the rate is a price's share of the
    /// whole volume.
    /// </summary>
    public class PriceVolumeRate
    {
        private readonly SortedDictionary<decimal, long> m_Volumes = new SortedDictionary<decimal, long>();

        /// <summary>
        /// 各价位的成交量, by price
        /// </summary>
        public SortedDictionary<decimal, long> Volumes
        {
            get { return m_Volumes; }
        }

        public long TotalVolume
        {
            get
            {
                long total = 0;
                foreach (long volume in m_Volumes.Values)
                {
                    total += volume;
                }
                return total;
            }
        }

        /// <summary>
        /// 价位的成交量占比 (0..1)
        /// </summary>
        public decimal GetRate(decimal price)
        {
            long total = TotalVolume;
            long volume;
            if (total == 0 || !m_Volumes.TryGetValue(price, out volume))
            {
                return 0;
            }
            return (decimal)volume / total;
        }
    }
}
