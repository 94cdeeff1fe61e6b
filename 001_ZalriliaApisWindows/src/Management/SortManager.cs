using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// 排序管理: 列表按某列排序时, 向行情服务器请求主品种所在交易所与品种按该列的排行
    /// </summary>
    public static class SortManager
    {
        /// <summary>
        /// 请求按列排行
        /// </summary>
        /// <param name="column">排序的列; 其字段名即要排行的数据列</param>
        public static void Manage(GridColumn column)
        {
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (column == null || goods == null)
            {
                return;
            }
            GoodsSortInfo info = new GoodsSortInfo();
            info.ExchangeCode = goods.ExchangeCode;
            info.GoodsSort = ((int)goods.Sort).ToString();
            info.NeedDataColumn = column.FieldName;
            LinkerManager.RequestQuoteSort(new List<GoodsSortInfo> { info });
        }
    }
}
