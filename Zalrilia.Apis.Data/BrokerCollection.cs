/*
 * Brokers keyed by Code; adding a second broker with an existing code throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 按经纪编码索引的经纪集合
    /// </summary>
    public class BrokerCollection : KeyedCollection<string, Broker>
    {
        protected override string GetKeyForItem(Broker item)
        {
            return item.Code;
        }
    }
}
