/*
 * Reuses the AH premium list for A/B pairs, replacing only the title, column headers and pair
 * table, which the base constructor and LoadGoods read.
 */
using System.Data;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// AB溢价: 每对A股与B股的价格与溢价率
    /// </summary>
    public class ABStockBalanceFrom : AHStockBalanceFrom
    {
        protected override string Caption
        {
            get { return "AB溢价"; }
        }

        protected override string[] ColumnCaptions
        {
            get { return new string[] { "名称", "A股代码", "A股价", "B股代码", "B股价", "汇率", "B股价(人民币)", "溢价率%" }; }
        }

        protected override DataTable GoodsTable
        {
            get { return PlusManager.ABGoodsTable; }
        }
    }
}
