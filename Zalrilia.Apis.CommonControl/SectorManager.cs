/*
 * Keeps two process-wide collections of Sector objects keyed by each sector's Code. The static
 * fields are created once, and the properties hand out those same instances, so all callers share
 * and modify them directly.
 */
using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public static class SectorManager
    {
        static SectorCollection sectors = new SectorCollection();
        public static SectorCollection Sectors
        {
            get 
            {
                return sectors;
            }
        }

        static SectorCollection sectorOfficial = new SectorCollection();
        public static SectorCollection OfficialSectors
        {
            get { return sectorOfficial; }
        }

    }

    public class SectorCollection : KeyedCollection<string, Sector>
    {
        /// <summary>
        /// KeyedCollection calls this on add, so adding a second sector with an existing Code
        /// throws ArgumentException.
        /// </summary>
        protected override string GetKeyForItem(Sector item)
        {
            return item.Code;
        }
    }
}
