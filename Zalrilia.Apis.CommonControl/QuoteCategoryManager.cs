using System.Collections.Generic;
using System.Data;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 品种分类管理: selects goods rows from the goods table (Caches.MemoryData[AdvQuote]) and
    /// keeps one QuoteGoods per goods Id, so that every view and the quote feed share it.
    /// </summary>
    public static class QuoteCategoryManager
    {
        private static Dictionary<string, QuoteGoods> goodsCache = new Dictionary<string, QuoteGoods>();

        /// <summary>
        /// 名义行情交易所代码; nothing in this build names one, so a session has no nominal quote.
        /// </summary>
        public static string NominalExchangeCode { get; }

        /// <summary>
        /// 名义行情交易所简称, the caption of its tab.
        /// </summary>
        public static string NominalExchangeAbbr { get; set; }

        /// <summary>
        /// 行情列表当前显示的商品; null when no list shows goods.
        /// </summary>
        public static GoodsKeyedCollection VisibleGoods { get; set; }

        public static bool HasNominalQuote
        {
            get { return !string.IsNullOrEmpty(NominalExchangeCode); }
        }

        /// <summary>
        /// The goods filter of the nominal exchange.
        /// </summary>
        public static string NominalQuoteFilterExpression
        {
            get { return "Exchange='" + NominalExchangeCode + "'"; }
        }

        /// <summary>
        /// 用户自定义板块; null until the user's plates are loaded.
        /// </summary>
        public static PlateCollection CustomPlate { get; set; }

        private static DataTable GoodsTable
        {
            get
            {
                DataTable table;
                Caches.MemoryData.TryGetValue(MemoryCacheType.AdvQuote, out table);
                return table;
            }
        }

        /// <summary>
        /// The goods rows matching a DataTable filter, in goods-code order. With removeInverse the
        /// nominal exchange's rows are left out. A bad filter throws EvaluateException.
        /// </summary>
        public static DataRow[] SelectGoodsRow(string filter, bool removeInverse)
        {
            DataTable table = GoodsTable;
            if (table == null)
            {
                return new DataRow[0];
            }
            string expression = string.IsNullOrEmpty(filter) ? string.Empty : "(" + filter + ")";
            if (removeInverse && HasNominalQuote)
            {
                string inverse = "Exchange<>'" + NominalExchangeCode.Replace("'", "''") + "'";
                expression = expression.Length == 0 ? inverse : expression + " And " + inverse;
            }
            lock (table.Rows.SyncRoot)
            {
                return table.Select(expression, "SecCode asc");
            }
        }

        /// <summary>
        /// The rows of the goods' exchange.
        /// </summary>
        public static DataRow[] SelectGoodsExchangeRow(QuoteGoods goods)
        {
            return SelectGoodsRow("Exchange='" + goods.ExchangeCode.Replace("'", "''") + "'", false);
        }

        /// <summary>
        /// The rows of the goods' exchange and sort.
        /// </summary>
        public static DataRow[] SelectGoodsSortRow(QuoteGoods goods)
        {
            return SelectGoodsRow("Exchange='" + goods.ExchangeCode.Replace("'", "''") + "' And Sort='" + (int)goods.Sort + "'", false);
        }

        /// <summary>
        /// 指数成份品种: the rows whose IndexCode is the goods' code.
        /// </summary>
        public static DataRow[] SelectIndexComponentRow(QuoteGoods goods)
        {
            return SelectGoodsRow("IndexCode='" + goods.GoodsCode.Replace("'", "''") + "'", true);
        }

        /// <summary>
        /// The rows of a custom plate's goods, in the plate's order; goods missing from the table
        /// are skipped. An unknown plate gives no rows.
        /// </summary>
        public static DataRow[] SelectCustomPlateGoods(string code)
        {
            List<DataRow> rows = new List<DataRow>();
            DataTable table = GoodsTable;
            if (table != null && CustomPlate != null && code != null && CustomPlate.Contains(code))
            {
                foreach (GoodsBase goods in CustomPlate[code].Goods)
                {
                    DataRow row = FindGoodsRow(table, goods.ExchangeCode, goods.GoodsCode);
                    if (row != null)
                    {
                        rows.Add(row);
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The shared QuoteGoods of a goods in the table, made on first use; null if the table
        /// does not hold it.
        /// </summary>
        public static QuoteGoods FindGoods(string exchangeCode, string goodsCode)
        {
            DataTable table = GoodsTable;
            if (table == null)
            {
                return null;
            }
            string id = exchangeCode + " " + goodsCode;
            lock (goodsCache)
            {
                QuoteGoods goods;
                if (!goodsCache.TryGetValue(id, out goods))
                {
                    DataRow row = FindGoodsRow(table, exchangeCode, goodsCode);
                    if (row == null)
                    {
                        return null;
                    }
                    goods = CreateGoods(row);
                    goodsCache.Add(id, goods);
                }
                return goods;
            }
        }

        private static DataRow FindGoodsRow(DataTable table, string exchangeCode, string goodsCode)
        {
            lock (table.Rows.SyncRoot)
            {
                if (table.PrimaryKey.Length == 2)
                {
                    return table.Rows.Find(new object[] { exchangeCode, goodsCode });
                }
                DataRow[] rows = table.Select("Exchange='" + exchangeCode.Replace("'", "''") + "' And SecCode='" + goodsCode.Replace("'", "''") + "'");
                return rows.Length > 0 ? rows[0] : null;
            }
        }

        /// <summary>
        /// A goods row becomes a QuoteGoods of the category its group config names.
        /// </summary>
        private static QuoteGoods CreateGoods(DataRow row)
        {
            string exchange = row["Exchange"].ToString();
            int sort;
            int.TryParse(row["Sort"].ToString(), out sort);
            QuoteCategory category = default(QuoteCategory);
            string configId = exchange + " " + sort;
            lock (GroupConfigManager.SyncRoot)
            {
                if (GroupConfigManager.Configs.Contains(configId))
                {
                    category = GroupConfigManager.Configs[configId].QuoteCategory;
                }
            }
            QuoteGoods goods = new QuoteGoods(exchange, row["SecCode"].ToString(), category);
            goods.Sort = (GoodsType)sort;
            if (row.Table.Columns.Contains("Name"))
            {
                goods.Name = row["Name"].ToString();
            }
            int decimalPlaces;
            if (row.Table.Columns.Contains("DecimalPlace") && int.TryParse(row["DecimalPlace"].ToString(), out decimalPlaces))
            {
                goods.DecimalPlaces = decimalPlaces;
            }
            GroupConfigManager.FillConfig(goods);
            return goods;
        }
    }
}
