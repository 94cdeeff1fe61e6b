using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 关联报价: the ways to list the goods related to a goods.
    /// </summary>
    public static class QuoteRelevanceExpress
    {
        /// <summary>
        /// Always the goods of the same exchange and sort first; then its index components when
        /// it has any; then each custom plate that holds it.
        /// </summary>
        public static Collection<RelevanceExpress> GetRelevanceExpress(QuoteGoods goods)
        {
            Collection<RelevanceExpress> list = new Collection<RelevanceExpress>();
            list.Add(new RelevanceExpress("同类品种", RelevanceExpressType.Express,
                "Exchange='" + goods.ExchangeCode.Replace("'", "''") + "' And Sort='" + (int)goods.Sort + "'"));
            if (QuoteCategoryManager.SelectIndexComponentRow(goods).Length > 0)
            {
                list.Add(new RelevanceExpress("成份品种", RelevanceExpressType.IndexCode, goods.GoodsCode));
            }
            if (QuoteCategoryManager.CustomPlate != null)
            {
                foreach (Plate plate in QuoteCategoryManager.CustomPlate)
                {
                    foreach (GoodsBase item in plate.Goods)
                    {
                        if (item.ExchangeCode == goods.ExchangeCode && item.GoodsCode == goods.GoodsCode)
                        {
                            list.Add(new RelevanceExpress(plate.Name, RelevanceExpressType.UserPlate, plate.Code));
                            break;
                        }
                    }
                }
            }
            return list;
        }
    }
}
