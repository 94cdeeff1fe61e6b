/*
 * Ordered groups of brokers looked up by level key. Add(string) creates an empty group, and a key
 * that is already present throws ArgumentException from the base collection.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 经纪队列：按档位键分组的经纪，保持加入次序
    /// </summary>
    public class BrokerOrderRank : KeyedCollection<string, BrokerOrderGroup>
    {
        /// <summary>
        /// 加入一个空的档位分组
        /// </summary>
        /// <param name="key">档位键</param>
        public void Add(string key)
        {
            Add(new BrokerOrderGroup(key));
        }

        protected override string GetKeyForItem(BrokerOrderGroup item)
        {
            return item.Key;
        }
    }
}
