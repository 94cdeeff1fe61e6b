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
        /// 内存表中符合条件的行; 没有该表时为 null
        /// </summary>
        public static DataRow[] Select(MemoryCacheType type, string filter)
        {
            return Select(type, filter, string.Empty);
        }

        /// <summary>
        /// 内存表中符合条件的行, 按 sort 排序; 没有该表时为 null
        /// </summary>
        public static DataRow[] Select(MemoryCacheType type, string filter, string sort)
        {
            DataTable table;
            if (!memoryData.TryGetValue(type, out table))
            {
                return null;
            }
            lock (table.Rows.SyncRoot)
            {
                return table.Select(filter, sort);
            }
        }
    }
}
