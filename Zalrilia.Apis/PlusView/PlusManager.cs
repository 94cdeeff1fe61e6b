/*
 * Keeps the AH and AB pair lists and the RMB rates that the premium and quote views read, and
 * opens those views. The first Open call subscribes to the link's responses and asks for the three
 * lists. Each reply either replaces its table or merges rates under SyncRoot, then raises
 * GoodsTableChanged. Views turn a list row into an AHGoods through GetGoods, which finds both
 * goods and attaches the rate of the row's currency. The two premium windows are kept and reused
 * until disposed, while the quote views are created anew on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// AH溢价与AB溢价: the pairs come from the server's AH and AB goods lists (AppFunction.AHGoods,
    /// ABGoods) and the currencies' rates from its RMB rate list (RmbRate), requested once when a
    /// view first opens. A pair row has the columns AExchange, ACode, HExchange, HCode and Currency
    /// (the H or B share's quote currency); a rate row has Currency and Rate (RMB for one unit).
    /// </summary>
    public static class PlusManager
    {
        /// <summary>
        /// Guards m_Rates and m_Requested; the two table fields are assigned and read outside it.
        /// </summary>
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Replaced whole by each AHGoods reply and never edited in place here; null until the
        /// first reply.
        /// </summary>
        private static DataTable m_AHGoodsTable;
        private static DataTable m_ABGoodsTable;
        /// <summary>
        /// Currency keys compare ignoring case, so "hkd" and "HKD" share one entry; a later rate
        /// row for the same currency overwrites the earlier one.
        /// </summary>
        private static readonly Dictionary<string, decimal> m_Rates = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set by the first RequestGoods and never cleared, so the three requests go out once per
        /// process.
        /// </summary>
        private static bool m_Requested;

        /// <summary>
        /// The single AH premium window, rebuilt by OpenAHStockFrom only after the user has closed
        /// and disposed it.
        /// </summary>
        private static AHStockBalanceFrom m_AHStockFrom;
        private static ABStockBalanceFrom m_ABStockFrom;

        /// <summary>
        /// 股票对列表或汇率到达; raised on the link's thread
        /// </summary>
        public static event EventHandler GoodsTableChanged;

        /// <summary>
        /// AH股列表, 未到达时为 null
        /// </summary>
        public static DataTable AHGoodsTable
        {
            get { return m_AHGoodsTable; }
        }

        /// <summary>
        /// AB股列表, 未到达时为 null
        /// </summary>
        public static DataTable ABGoodsTable
        {
            get { return m_ABGoodsTable; }
        }

        /// <summary>
        /// 币种对人民币的汇率, 未知时为 0
        /// </summary>
        public static decimal GetRate(string currency)
        {
            decimal rate;
            lock (SyncRoot)
            {
                // A null currency, or one no rate row has named, gives 0: a row with Currency
                // "USD" and no "USD" rate yields 0.
                return currency != null && m_Rates.TryGetValue(currency, out rate) ? rate : 0;
            }
        }

        /// <summary>
        /// 列表行的股票对; 商品表中没有其中一个品种时为 null
        /// </summary>
        public static AHGoods GetGoods(DataRow row)
        {
            // Both goods are looked up from the row's cells as text; a cell CreateGoodsTable
            // filled with an empty string is passed on as "".
            if (row == null)
            {
                return null;
            }
            QuoteGoods aGoods = QuoteCategoryManager.FindGoods(row["AExchange"].ToString(), row["ACode"].ToString());
            QuoteGoods hGoods = QuoteCategoryManager.FindGoods(row["HExchange"].ToString(), row["HCode"].ToString());
            if (aGoods == null || hGoods == null)
            {
                return null;
            }
            // The rate is read now, so a pair built before the rate reply arrives gets 0.
            return new AHGoods(aGoods, hGoods, GetRate(row["Currency"].ToString()));
        }

        /// <summary>
        /// AH溢价
        /// </summary>
        public static AHStockBalanceFrom OpenAHStockFrom()
        {
            // The window can be created and shown before the replies come, while AHGoodsTable is
            // still null.
            RequestGoods();
            // IsDisposed covers a window the user closed; the field still holds it, so it must not
            // be reused.
            if (m_AHStockFrom == null || m_AHStockFrom.IsDisposed)
            {
                m_AHStockFrom = new AHStockBalanceFrom();
            }
            return m_AHStockFrom;
        }

        /// <summary>
        /// AB溢价
        /// </summary>
        public static ABStockBalanceFrom OpenABStockFrom()
        {
            RequestGoods();
            if (m_ABStockFrom == null || m_ABStockFrom.IsDisposed)
            {
                m_ABStockFrom = new ABStockBalanceFrom();
            }
            return m_ABStockFrom;
        }

        /// <summary>
        /// AH分时: 列表的第一对
        /// </summary>
        public static AHQuoteViewFrom OpenQuoteView()
        {
            RequestGoods();
            // Unlike the overloads below, this one starts from no pair, so it needs the lists
            // requested.
            return OpenFirst(false);
        }

        /// <summary>
        /// AB分时: 列表的第一对
        /// </summary>
        public static AHQuoteViewFrom OpenABQuoteView()
        {
            RequestGoods();
            return OpenFirst(true);
        }

        /// <summary>
        /// AH分时: 列表中的一对
        /// </summary>
        public static AHQuoteViewFrom OpenQuoteView(AHGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            // No RequestGoods here: the caller already holds the row list and the pair to show.
            AHQuoteViewFrom form = new AHQuoteViewFrom(false);
            form.OpenGoods(goods, goodsList, goodsIndex);
            return form;
        }

        /// <summary>
        /// AB分时: 列表中的一对
        /// </summary>
        public static AHQuoteViewFrom OpenABQuoteView(AHGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            AHQuoteViewFrom form = new AHQuoteViewFrom(true);
            form.OpenGoods(goods, goodsList, goodsIndex);
            return form;
        }

        /// <summary>
        /// A view opened before the list has arrived shows its first pair when it does.
        /// </summary>
        private static AHQuoteViewFrom OpenFirst(bool isAB)
        {
            AHQuoteViewFrom form = new AHQuoteViewFrom(isAB);
            form.OpenFirstGoods();
            return form;
        }

        /// <summary>
        /// 请求AH股、AB股列表与汇率(一次)
        /// </summary>
        private static void RequestGoods()
        {
            // The flag is tested and set inside the lock so two first calls at once cannot both
            // subscribe; the subscription and requests run after the lock is left.
            lock (SyncRoot)
            {
                if (m_Requested)
                {
                    return;
                }
                m_Requested = true;
            }
            // Subscribed before the requests so no reply is missed; the handler stays attached for
            // the life of the process.
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            // The three replies may come in any order; GetGoods uses whatever rates have arrived
            // when it is called.
            LinkerManager.RequestCache((int)AppFunction.RmbRate, null, null, null);
            LinkerManager.RequestCache((int)AppFunction.AHGoods, null, null, null);
            LinkerManager.RequestCache((int)AppFunction.ABGoods, null, null, null);
        }

        private static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // Responses of another data shape are ignored here.
            CacheResponseData data = e.Data as CacheResponseData;
            if (data == null)
            {
                return;
            }
            switch ((AppFunction)e.FunCode)
            {
                case AppFunction.RmbRate:
                    lock (SyncRoot)
                    {
                        // Each row is parsed with the invariant culture: Rate "0.8765" gives
                        // 0.8765, and "1,000.5" gives 1000.5 since NumberStyles.Number allows
                        // group separators; rows lacking either field or with an unparsable rate
                        // are skipped.
                        foreach (Dictionary<string, string> row in data.DataCollection)
                        {
                            string currency;
                            string value;
                            decimal rate;
                            if (row.TryGetValue("Currency", out currency) && row.TryGetValue("Rate", out value)
                                && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out rate))
                            {
                                m_Rates[currency] = rate;
                            }
                        }
                    }
                    break;
                case AppFunction.AHGoods:
                    m_AHGoodsTable = CreateGoodsTable(data);
                    break;
                case AppFunction.ABGoods:
                    m_ABGoodsTable = CreateGoodsTable(data);
                    break;
                // Other function codes leave here, so GoodsTableChanged is raised only for these
                // three replies.
                default:
                    return;
            }
            // Raised with a null sender on the thread that delivered the response; UI subscribers
            // must marshal to their own thread.
            if (GoodsTableChanged != null)
            {
                GoodsTableChanged(null, EventArgs.Empty);
            }
        }

        private static DataTable CreateGoodsTable(CacheResponseData data)
        {
            // Fixed columns in this order; fields of the reply outside this set are dropped.
            string[] columns = new string[] { "AExchange", "ACode", "HExchange", "HCode", "Currency" };
            DataTable table = new DataTable();
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(string));
            }
            foreach (Dictionary<string, string> row in data.DataCollection)
            {
                DataRow dataRow = table.NewRow();
                foreach (string column in columns)
                {
                    string value;
                    // A missing field becomes an empty string rather than DBNull, so the ToString
                    // calls in GetGoods see "".
                    dataRow[column] = row.TryGetValue(column, out value) ? value : string.Empty;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
