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
    }
}
