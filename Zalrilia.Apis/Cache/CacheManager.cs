/*
 * Loads three dictionary tables from the access server in a fixed order and keeps them in Caches.
 * Load subscribes to LinkerManager.Response and sends one request per table. It then blocks the
 * calling thread until the response handler sees the awaited function code, stores the reply and
 * signals, and the reply is turned into a DataTable. Progress is reported before each table and
 * once more with End. Hang does work only after the goods table is stored, copying it into the
 * memory cache at most once per successful Load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data.CommResponse;

namespace Zalrilia.Apis.Cache
{
    /// <summary>
    /// 缓存管理: 从接入服务器载入字典表(行情分类, 分类明细, 商品表), 报告载入进度,
    /// 并把商品表挂入内存缓存.
    /// </summary>
    public static class CacheManager
    {
        /// <summary>
        /// 等待每张表应答的时间(毫秒)
        /// </summary>
        private const int ResponseTimeout = 30000;

        /// <summary>
        /// 载入顺序
        /// </summary>
        private static readonly CacheType[] LoadOrder = new CacheType[] { CacheType.CCategoryMode, CacheType.MarketDetail, CacheType.GoodsList };

        /// <summary>
        /// 各表必有的列; 应答中的其余字段也成为列
        /// </summary>
        private static readonly Dictionary<CacheType, string[]> Columns = new Dictionary<CacheType, string[]>
        {
            { CacheType.CCategoryMode, new string[] { "modecode", "modename", "vercode", "isvalid" } },
            { CacheType.MarketDetail, new string[] { "modecode", "modename", "exchange", "sort", "indexcode", "sort2", "isvalid", "vercode" } },
            { CacheType.GoodsList, new string[] { "Exchange", "SecCode", "SName", "Sort", "Sort2", "IndexCode", "HqExchange", "HqCode", "DPlace", "MarketCode", "MinQPrice" } },
        };

        private static readonly CacheCollection m_Caches = new CacheCollection();
        private static bool m_Cached = false;
        /// <summary>
        /// Set by the first Hang after a load and cleared by each successful Load, so one load's
        /// goods table is hung at most once.
        /// </summary>
        private static bool m_Hanged = false;
        private static CacheType m_LastCache = CacheType.CacheSave;
        /// <summary>
        /// These three fields hand one reply from the response handler to the waiting Load loop;
        /// the handler writes m_Response before setting the event.
        /// </summary>
        private static CacheResponseData m_Response;
        private static int m_WaitFunCode;
        private static readonly AutoResetEvent m_Replied = new AutoResetEvent(false);

        /// <summary>
        /// 载入进度
        /// </summary>
        public static event EventHandler<CacheProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 已载入的缓存表
        /// </summary>
        public static CacheCollection Caches
        {
            get { return m_Caches; }
        }

        /// <summary>
        /// 缓存已全部载入
        /// </summary>
        public static bool Cached
        {
            get { return m_Cached; }
        }

        /// <summary>
        /// 最近报告的缓存
        /// </summary>
        public static CacheType LastCache
        {
            get { return m_LastCache; }
        }

        /// <summary>
        /// 依次请求各缓存表并等待应答, 每张表开始时报告进度, 全部载入后报告 End.
        /// 返回 false 表示有表在时限内没有应答.
        /// </summary>
        public static bool Load(CacheLoadMode mode)
        {
            m_Cached = false;
            // Subscribed only while Load runs; the finally removes it on every exit path, and a
            // new delegate for the same static method equals the added one.
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            try
            {
                foreach (CacheType type in LoadOrder)
                {
                    OnProgressChanged(mode, type);
                    // The handler accepts only this function code, which is the enum value, e.g.
                    // 4057 for GoodsList.
                    m_WaitFunCode = (int)type;
                    // Cleared before sending, so a reply raised during RequestCache still releases
                    // the wait.
                    m_Replied.Reset();
                    LinkerManager.RequestCache((int)type, string.Empty, string.Empty, null);
                    // After 30 seconds without a reply: earlier tables stay in Caches, Cached
                    // stays false and End is not reported.
                    if (!m_Replied.WaitOne(ResponseTimeout))
                    {
                        return false;
                    }
                    lock (m_Caches)
                    {
                        m_Caches[type] = BuildTable(type, m_Response);
                    }
                }
            }
            finally
            {
                LinkerManager.Response -= new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            }
            m_Hanged = false;
            m_Cached = true;
            OnProgressChanged(mode, CacheType.End);
            return true;
        }

        /// <summary>
        /// 载入数据: 新载入的商品表挂入内存缓存(MemoryCacheType.AdvQuote), 以交易所和代码为主键;
        /// 自选品种表和静态指标栏随之重填.
        /// </summary>
        public static void Hang()
        {
            DataTable goods;
            lock (m_Caches)
            {
                goods = m_Caches[CacheType.GoodsList];
                if (goods == null || m_Hanged)
                {
                    return;
                }
                m_Hanged = true;
            }
            // Columns are renamed from the goods table (SName to Name, HqExchange to SectorCode,
            // HqCode to RelateCode, DPlace to DecimalPlace, MinQPrice to MiniFluct); the value
            // array below must keep this order.
            DataTable table = new DataTable("AdvQuote");
            foreach (string column in new string[] { "Exchange", "SecCode", "Name", "Sort", "Sort2", "IndexCode", "SectorCode", "RelateCode", "DecimalPlace", "MarketCode", "MiniFluct" })
            {
                table.Columns.Add(column);
            }
            // With this key LoadDataRow updates a row that already has the same exchange and code,
            // so duplicate pairs keep the last row's values.
            table.PrimaryKey = new DataColumn[] { table.Columns["Exchange"], table.Columns["SecCode"] };
            foreach (DataRow row in goods.Rows)
            {
                table.LoadDataRow(new object[] { row["Exchange"], row["SecCode"], row["SName"], row["Sort"], row["Sort2"], row["IndexCode"],
                    row["HqExchange"], row["HqCode"], row["DPlace"], row["MarketCode"], row["MinQPrice"] }, true);
            }
            CommonControl.Caches.MemoryData[MemoryCacheType.AdvQuote] = table;
            Users.UserManager.FillSelfSelectCache();
            StaticBar.StaticBarManager.Fill();
        }

        /// <summary>
        /// Columns are untyped, fixed ones first, then extra field names in the order first met.
        /// Example for CCategoryMode: rows {modecode:1, extra:x} and {modecode:2} give modecode,
        /// modename, vercode, isvalid, extra; unset cells stay DBNull.
        /// </summary>
        private static DataTable BuildTable(CacheType type, CacheResponseData data)
        {
            DataTable table = new DataTable(type.ToString());
            foreach (string column in Columns[type])
            {
                table.Columns.Add(column);
            }
            foreach (Dictionary<string, string> values in data.DataCollection)
            {
                DataRow row = table.NewRow();
                foreach (KeyValuePair<string, string> pair in values)
                {
                    if (!table.Columns.Contains(pair.Key))
                    {
                        table.Columns.Add(pair.Key);
                    }
                    row[pair.Key] = pair.Value;
                }
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        private static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // Replies with other codes or data types are ignored and cannot release the wait.
            if (e.FunCode == m_WaitFunCode && e.Data is CacheResponseData)
            {
                m_Response = (CacheResponseData)e.Data;
                m_Replied.Set();
            }
        }

        private static void OnProgressChanged(CacheLoadMode mode, CacheType type)
        {
            m_LastCache = type;
            // Copied to a local so a handler removed after the check causes no null call; sender
            // is null since the class is static.
            EventHandler<CacheProgressEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                handler(null, new CacheProgressEventArgs(mode, type));
            }
        }
    }
}
