/*
 * A dictionary of tables keyed by cache type whose indexer returns null for a missing type instead
 * of throwing.
 */
using System.Collections.Generic;
using System.Data;

namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// 按缓存类型存放的缓存表; 没有的表取出为 null
    /// </summary>
    public class CacheCollection : Dictionary<CacheType, DataTable>
    {
        public new DataTable this[CacheType type]
        {
            get
            {
                DataTable table;
                // The table stays null when the type is absent.
                TryGetValue(type, out table);
                return table;
            }
            set { base[type] = value; }
        }
    }
}
