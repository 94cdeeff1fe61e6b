using System.Collections.Generic;
using System.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 内存缓存: the in-memory tables of the session, by kind.
    /// </summary>
    public static class Caches
    {
        private static Dictionary<MemoryCacheType, DataTable> memoryData = new Dictionary<MemoryCacheType, DataTable>();

        public static Dictionary<MemoryCacheType, DataTable> MemoryData
        {
            get { return Caches.memoryData; }
        }

        /// <summary>
        /// 查询缓存表; null when the table is not loaded.
        /// </summary>
        public static DataRow[] Select(MemoryCacheType type, string filter)
        {
            return Select(type, filter, string.Empty);
        }

        /// <summary>
        /// 查询缓存表, in the order given; null when the table is not loaded.
        /// </summary>
        public static DataRow[] Select(MemoryCacheType type, string filter, string sort)
        {
            DataTable table;
            if (!memoryData.TryGetValue(type, out table))
            {
                return null;
            }
            return table.Select(filter, sort);
        }
    }
}
