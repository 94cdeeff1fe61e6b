using System.Collections.Generic;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.KDB
{
    /// <summary>
    /// 商品分笔数据缓存, 按商品Id保存. 开盘信号到来时清除旧行情.
    /// </summary>
    public static class GoodsChangeManager
    {
        private static readonly Dictionary<string, object> changes = new Dictionary<string, object>();

        /// <summary>
        /// 清除一个商品的分笔数据
        /// </summary>
        public static void RemoveGoods(Goods goods)
        {
            lock (changes)
            {
                changes.Remove(goods.Id);
            }
        }

        /// <summary>
        /// 清除一个交易所所有商品的分笔数据. 商品Id为"交易所 代码".
        /// </summary>
        public static void RemoveGoodsByExchangeCode(string exchangeCode)
        {
            lock (changes)
            {
                List<string> keys = new List<string>();
                foreach (string id in changes.Keys)
                {
                    if (id.StartsWith(exchangeCode + " "))
                    {
                        keys.Add(id);
                    }
                }
                foreach (string id in keys)
                {
                    changes.Remove(id);
                }
            }
        }
    }
}
