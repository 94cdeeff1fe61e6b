using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteList
{
    /// <summary>
    /// 行情列表管理
    /// </summary>
    public static class QuoteListManager
    {
        /// <summary>
        /// 自选股板块代码
        /// </summary>
        private const string CustomGoodsPlate = "ZXG";

        /// <summary>
        /// 打开自选股列表. Without the "ZXG" plate the list opens empty.
        /// </summary>
        public static Form OpenQuoteList()
        {
            QuoteListForm form = new QuoteListForm();

            if ((QuoteCategoryManager.CustomPlate != null) && QuoteCategoryManager.CustomPlate.Contains(CustomGoodsPlate))
            {
                form.InitQuote(QuoteCategoryManager.SelectCustomPlateGoods(CustomGoodsPlate),
                    QuoteCategoryManager.CustomPlate[CustomGoodsPlate].Name, QuoteCategory.QuoteList);
                form.m_plateCode = CustomGoodsPlate;
            }
            return form;
        }

        /// <summary>
        /// 打开分类行情列表
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="filter">商品表的过滤条件</param>
        public static Form OpenQuoteList(string title, string filter)
        {
            QuoteListForm form = new QuoteListForm();

            // The same steps as a category header click in the list: rows, title, then filter.
            form.InitQuote(QuoteCategoryManager.SelectGoodsRow(filter, true), title);
            form.Filter = filter;
            return form;
        }
    }
}
