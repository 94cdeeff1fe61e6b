/*
 * Builds and sends market-data and business requests through static connectors. AppLink carries
 * business requests such as value data, rolling news and warrant data. Quote requests go to the
 * QuoteLinker in netlinkerList stored under the index that GetServerIndex returns for an exchange
 * and sort. Quote-sort requests flow from a GoodsSortInfo through GetRequestSortGroup and
 * ComboRequestSort into ReqHisQuoteSort objects, which become rows grouped per server index before
 * RequestHisQuote sends each group. AppLink starts as null and must be assigned before any
 * AppLink-based request, or the call throws NullReferenceException.
 */
using System;
using System.Collections.Generic;

using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Communication;

using Zalrilia.Diagnostics;

using GarviRel;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// Linker管理
    /// </summary>
    public static partial class LinkerManager
    {
        /// <summary>业务连接器</summary>
        private static AppLinker AppLink = null;

        /// <summary>行情连接器</summary>
        private static Dictionary<int, QuoteLinker> netlinkerList = new Dictionary<int, QuoteLinker>();

        /// <summary>连接器最后状态</summary>
        public static Dictionary<int, LinkerStatus> linkerStatus = new Dictionary<int, LinkerStatus>();

        /// <summary>临时通讯链接</summary>
        private static AppLinker TempAppLink = null;

        /// <summary>超时行情Linker</summary>
        public static Dictionary<int, string> OutTimeQuoteLinker = new Dictionary<int, string>();

        /// <summary>
        /// 请求价值数据
        /// </summary>
        /// <param name="goods">货物</param>
        public static void RequestGoodsValueData(QuoteGoods goods)
        {
            // The function code is passed both as the request id and, as a string, as the first
            // record value, followed by the exchange and goods codes.
            AppLink.RequestData((int)AppFunction.AdditionalQuoteData, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestByExchangeSecCode,
                                ((int)AppFunction.AdditionalQuoteData).ToString(), goods.ExchangeCode, goods.GoodsCode));
            AddinConsole.FileLog.Write("请求" + goods + "价值数据");
        }

        /// <summary>
        /// 请求港股的经纪排队
        /// </summary>
        /// <param name="goods">货物</param>
        public static void RequestHKBroker(QuoteGoods goods)
        {
            // Broker queues are requested only for the Hong Kong related categories listed; any
            // other category returns without sending or logging.
            switch (goods.Category)
            {
                case QuoteCategory.HKStock:
                case QuoteCategory.HKGOption:
                case QuoteCategory.HSGOption:
                case QuoteCategory.HSIOption:
                case QuoteCategory.HS50FutureOption:
                    // The goods Sort enum is converted to its numeric string so GetServerIndex can
                    // pick the quote server for this exchange and sort.
                    int linkerIndex = GetServerIndex(goods.ExchangeCode, ((int)goods.Sort).ToString());
                    // If no QuoteLinker is registered under that index, the request is dropped
                    // without a log entry.
                    if (netlinkerList.ContainsKey(linkerIndex))
                    {
                        AddinConsole.FileLog.Write("请求港股经纪人:" + goods);
                        // This goes to the quote linker as a historical tick request with the
                        // literal type "t", not through AppLink.
                        netlinkerList[linkerIndex].RequestQuoteData(ReqHisQuote.ReqHisQuoteTik, NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteTick,
                            goods.ExchangeCode, goods.GoodsCode, 't'.ToString()));
                        AddinConsole.FileLog.Write("请求" + goods + "经纪人");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 请求价格排序
        /// </summary>
        public static int RequestQuoteSort(List<GoodsSortInfo> lstArgs)
        {
            // Only a single GoodsSortInfo is handled: a null, empty or multi-item list returns 0
            // without sending anything.
            if (lstArgs == null || lstArgs.Count == 0)
                return 0;

            else if (lstArgs.Count > 1) return 0;
            else
            {
                // That one item can still fan out to several requests, one for each exchange and
                // sort pair.
                return RequestHistorySortGroup(GetRequestSortGroup(lstArgs[0], false));
            }
        }

        /// <summary>
        /// requestRows is keyed by server index, so the returned count is at most the number of
        /// distinct indices, not the number of requests; for example, two requests resolving to the
        /// same index give 1.
        /// </summary>
        private static int RequestHistorySortGroup(ReqHisQuoteSort[] reqHisQuoteSort)
        {
            Dictionary<int, Rows> requestRows = new Dictionary<int, Rows>();
            foreach (ReqHisQuoteSort sortRequest in reqHisQuoteSort)
            {
                // AddAndSendRequest receives the dictionary by ref and accumulates each row under
                // its server index.
                AddAndSendRequest(GetServerIndex(sortRequest.ExchangeId, sortRequest.Sort), RequestHisQuoteSortToRow(sortRequest), ReqHisQuote.ReqHisQuoteSort, ref requestRows);
            }
            // Sending starts only after every row has been collected, so each server index gets
            // one RequestHisQuote call.
            foreach (KeyValuePair<int, Rows> requestRow in requestRows)
            {
                RequestHisQuote(ReqHisQuote.ReqHisQuoteSort, requestRow.Value, requestRow.Key);
            }
            return requestRows.Count;
        }


        /// <summary>
        /// Only Column1 to Column3 go into the row; GoodsCode and Column4 to Column10 are not
        /// included.
        /// </summary>
        private static Row RequestHisQuoteSortToRow(ReqHisQuoteSort data)
        {
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteSortGoodsGroup, data.ExchangeId, data.Sort, data.SortType, data.Column1, data.Column2, data.Column3);
        }

        /// <summary>
        /// Builds one request per item with sort type '8', all using the columns of the first
        /// item's NeedDataColumn; an empty list throws on lstArgs[0].
        /// </summary>
        private static ReqHisQuoteSort[] GetRequestSortCode(List<GoodsSortInfo> lstArgs)
        {
            List<ReqHisQuoteSort> lstReqHis = new List<ReqHisQuoteSort>();
            string[] needs = lstArgs[0].NeedDataColumn.Split(',');
            char func = '8'; //请求多个列
            for (int i = 0; i < lstArgs.Count; i++)
            {
                lstReqHis.Add(ComboRequestSort(lstArgs[i].ExchangeCode, lstArgs[i].GoodsSort, lstArgs[i].GoodsCode, func, needs));
            }
            return lstReqHis.ToArray();
        }

        /// <summary>
        /// Returns every exchange and sort combination with sort type '7' and no goods code; for
        /// example, ExchangeCode "A,B" and GoodsSort "1,2," give four requests because the trailing
        /// empty sort is skipped.
        /// </summary>
        private static ReqHisQuoteSort[] GetRequestSortGroup(GoodsSortInfo goodsSortInfo, bool multi)
        {
            string[] exchanges = goodsSortInfo.ExchangeCode.Split(',');
            string[] goodsSorts = goodsSortInfo.GoodsSort.Split(',');
            string[] needs = goodsSortInfo.NeedDataColumn.Split(',');

            char func = '7'; //请求一列

            List<ReqHisQuoteSort> lstReqHis = new List<ReqHisQuoteSort>();
            for (int i = 0; i < exchanges.Length; i++)
            {
                if (string.IsNullOrEmpty(exchanges[i]))
                    continue;
                for (int j = 0; j < goodsSorts.Length; j++)
                {
                    if (goodsSorts[j] == "")
                        continue;
                    lstReqHis.Add(ComboRequestSort(exchanges[i], goodsSorts[j], string.Empty, func, needs));
                }
            }
            return lstReqHis.ToArray();
        }

        /// <summary>
        /// Copies up to ten needed columns into Column1 to Column10 by position; empty entries
        /// leave that column unset and entries past the tenth are ignored, so needs "a,,c" sets
        /// Column1 and Column3 only.
        /// </summary>
        private static ReqHisQuoteSort ComboRequestSort(string exchange, string sort, string goodsCode, char func, string[] needs)
        {
            ReqHisQuoteSort reqHis = new ReqHisQuoteSort();
            reqHis.ExchangeId = exchange;
            reqHis.Sort = sort;
            reqHis.SortType = func.ToString();
            reqHis.GoodsCode = goodsCode;
            if (needs.Length > 0 && !string.IsNullOrEmpty(needs[0]))
                reqHis.Column1 = needs[0];
            if (needs.Length > 1 && !string.IsNullOrEmpty(needs[1]))
                reqHis.Column2 = needs[1];
            if (needs.Length > 2 && !string.IsNullOrEmpty(needs[2]))
                reqHis.Column3 = needs[2];
            if (needs.Length > 3 && !string.IsNullOrEmpty(needs[3]))
                reqHis.Column4 = needs[3];
            if (needs.Length > 4 && !string.IsNullOrEmpty(needs[4]))
                reqHis.Column5 = needs[4];
            if (needs.Length > 5 && !string.IsNullOrEmpty(needs[5]))
                reqHis.Column6 = needs[5];
            if (needs.Length > 6 && !string.IsNullOrEmpty(needs[6]))
                reqHis.Column7 = needs[6];
            if (needs.Length > 7 && !string.IsNullOrEmpty(needs[7]))
                reqHis.Column8 = needs[7];
            if (needs.Length > 8 && !string.IsNullOrEmpty(needs[8]))
                reqHis.Column9 = needs[8];
            if (needs.Length > 9 && !string.IsNullOrEmpty(needs[9]))
                reqHis.Column10 = needs[9];
            return reqHis;
        }

        /// <summary>
        /// 请求滚动新闻
        /// </summary>
        /// <param name="lastResponse"></param>
        /// <param name="length"></param>
        public static void RequestRollingNews(DateTime lastResponse, int length)
        {
            AppFunction func = AppFunction.RollingNews;
            // A DateTime.MinValue lastResponse is sent as an empty string, otherwise as a
            // yyyy-MM-dd HH:mm:ss timestamp; the final value is always empty.
            AppLink.RequestData((int)func, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestNewsByRolling,
                ((int)func).ToString(), PremissionHelper.RollingNewsPremission,
                lastResponse == DateTime.MinValue ? "" : lastResponse.ToString("yyyy-MM-dd HH:mm:ss"), length.ToString(),
                string.Empty));
            AddinConsole.FileLog.Write("请求滚动新闻" + lastResponse + ":" + length + "条");
        }

        #region 新增加的代理服务器设置

        /// <summary>
        /// Replaces the shared _Proxy with a new object built from proxyServerInfo, storing the
        /// protocol enum and the port as ints.
        /// </summary>
        public static void AppProxy(ProxyServerInfo proxyServerInfo)
        {
            _Proxy = new MiProxyAttributeClass();
            _Proxy.ProxyMode = (int)proxyServerInfo.Protocol;
            _Proxy.ProxyIp = proxyServerInfo.Address;
            _Proxy.ProxyPort = (int)proxyServerInfo.Port;
            _Proxy.ProxyName = proxyServerInfo.UserName;
            _Proxy.ProxyPwd = proxyServerInfo.Password;
        }

        #endregion 新增加的代理服务器设置

        /// <summary>
        /// 请求权证数据
        /// </summary>
        /// <param name="goods"></param>
        public static void RequestWarrantData(QuoteGoods goods)
        {
         
            // Same request shape as RequestGoodsValueData, but with the warrant function code and
            // the exchange-warrant-codes item type.
            AppLink.RequestData((int)AppFunction.WarrantData, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestByExchangeWrtCodes,
                           ((int)AppFunction.WarrantData).ToString(), goods.ExchangeCode, goods.GoodsCode));
            AddinConsole.FileLog.Write("请求权证数据" + goods);
        }
        /// <summary>
        /// 请求权证数据
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="goodsCodes"></param>
        public static void RequestWarrantData(string  exchange,string goodsCodes )
        {
            // goodsCodes is sent as one value without being split.
            AppLink.RequestData((int)AppFunction.WarrantData, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestByExchangeWrtCodes,
                           ((int)AppFunction.WarrantData).ToString(), exchange, goodsCodes));
            AddinConsole.FileLog.Write("请求权证数据" + exchange+" "+goodsCodes);
        }
    }
}
