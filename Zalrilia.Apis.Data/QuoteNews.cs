/*
 * Groups the news lines of one goods under a kind. The constructor creates the list empty, and
 * only its contents can change afterwards.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 品种的一批新闻
    /// </summary>
    public class QuoteNews
    {
        public QuoteNews(Goods goods)
        {
            this.Goods = goods;
            this.List = new Collection<QuoteNewsLine>();
        }

        public Goods Goods { get; private set; }

        public NewsKind Kind { get; set; }

        public Collection<QuoteNewsLine> List { get; private set; }
    }
}
