using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 以商品Id为键的行情商品集合(行情列表的可显示品种)
    /// </summary>
    public class GoodsKeyedCollection : KeyedCollection<string, QuoteGoods>
    {
        /// <summary>
        /// 集合中品种的类别: 全部品种同一类别时为该类别, 类别不一时为 QuoteList, 空集合为 Unknown
        /// </summary>
        public QuoteCategory QuoteCategory
        {
            get
            {
                if (this.Count == 0)
                {
                    return QuoteCategory.Unknown;
                }
                QuoteCategory category = this[0].Category;
                foreach (QuoteGoods goods in this)
                {
                    if (goods.Category != category)
                    {
                        return QuoteCategory.QuoteList;
                    }
                }
                return category;
            }
        }

        /// <summary>
        /// 按商品Id查找序号, 没有时返回 -1
        /// </summary>
        /// <param name="id">商品Id(交易所 + " " + 商品代码)</param>
        public int IndexOf(string id)
        {
            if (id == null || !this.Contains(id))
            {
                return -1;
            }
            return this.IndexOf(this[id]);
        }

        protected override string GetKeyForItem(QuoteGoods item)
        {
            return item.Id;
        }
    }
}
