using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// A page of quote goods keyed by goods Id, in display order.
    /// </summary>
    public class GoodsKeyedCollection : KeyedCollection<string, QuoteGoods>
    {
        /// <summary>
        /// The category of the goods held: that of the first one, or the default when empty.
        /// </summary>
        public QuoteCategory QuoteCategory
        {
            get { return this.Count > 0 ? this[0].Category : default(QuoteCategory); }
        }

        /// <summary>
        /// Index of the goods with the given Id, or -1.
        /// </summary>
        public int IndexOf(string id)
        {
            if (id != null && this.Contains(id))
            {
                return this.IndexOf(this[id]);
            }
            return -1;
        }

        protected override string GetKeyForItem(QuoteGoods item)
        {
            return item.Id;
        }
    }
}
