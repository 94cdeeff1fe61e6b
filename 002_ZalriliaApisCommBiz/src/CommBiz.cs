using System;
using System.Collections.Generic;

using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Communication;

using Zalrilia.Diagnostics;

using GarviRel;
using ApiItems = GarviRel.Items;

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
            // AppLink must be assigned before this call. The function number 4039 is sent both as
            // the request id and as the FuncCode value, which comes first in the
            // RequestByExchangeSecCode layout, followed by Exchange and SecCode.
            AppLink.RequestData(4039, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestByExchangeSecCode,
                                4039.ToString(), goods.ExchangeCode, goods.GoodsCode));
            // This is logged only after RequestData returns, so a request that throws leaves no
            // log line.
            AddinConsole.FileLog.Write("请求" + goods + "价值数据");
        }

        /// <summary>
        /// 请求港股的经纪排队
        /// </summary>
        /// <param name="goods">货物</param>
        public static void RequestHKBroker(QuoteGoods goods)
        {
            // Only these Hong Kong stock and option categories are handled. Any other category
            // returns without sending anything.
            switch (goods.Category)
            {
                case QuoteCategory.HKStock:
                case QuoteCategory.HKGOption:
                case QuoteCategory.HSGOption:
                case QuoteCategory.HSIOption:
                case QuoteCategory.HS50FutureOption:
                    // The quote server is chosen from the exchange code and the numeric value of
                    // goods.Sort, passed as a decimal string.
                    int linkerIndex = GetServerIndex(goods.ExchangeCode, ((int)goods.Sort).ToString());
                    // When no quote linker is registered under that index, the request is dropped
                    // with no log line and no error.
                    if (netlinkerList.ContainsKey(linkerIndex))
                    {
                        AddinConsole.FileLog.Write("请求港股经纪人:" + goods);
                        // The three values fill ExchangeId, GoodsCode and Type of
                        // RequestHisQuoteTick in that order, with 't' going into the
                        // single-character Type field.
                        netlinkerList[linkerIndex].RequestQuoteData(ReqHisQuote.ReqHisQuoteTick, NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteTick,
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
            // Null, empty and multi-entry lists all return 0, the same value as when nothing is
            // sent. Only a list of exactly one entry is turned into requests.
            if (lstArgs == null || lstArgs.Count == 0)
                return 0;

            else if (lstArgs.Count > 1) return 0;
            else
            {
                // The single entry is expanded into one request per exchange and category pair.
                // The return value is the number of server batches sent, not the number of
                // requests.
                return RequestHistorySortGroup(GetRequestSortGroup(lstArgs[0], false));
            }
        }

        /// <summary>
        /// Sends sort requests grouped by quote server and returns the number of groups. An empty
        /// array sends nothing and returns 0.
        /// </summary>
        private static int RequestHistorySortGroup(ReqHisQuoteSort[] reqHisQuoteSort)
        {
            // This is keyed by server index, so requests that map to the same server share one
            // Rows value.
            Dictionary<int, Rows> requestRows = new Dictionary<int, Rows>();
            foreach (ReqHisQuoteSort reqHisQuoteSort1 in reqHisQuoteSort)
            {
                // requestRows is passed by ref, and whatever it holds after this loop is what the
                // next loop sends.
                AddAndSendRequest(GetServerIndex(reqHisQuoteSort1.ExchangeId, reqHisQuoteSort1.Sort), RequestHisQuoteSortToRow(reqHisQuoteSort1), ReqHisQuote.ReqHisQuoteSort, ref requestRows);
            }
            foreach (KeyValuePair<int, Rows> requestRow in requestRows)
            {
                // There is one RequestHisQuote call per server index, whatever the number of rows
                // under it.
                RequestHisQuote(ReqHisQuote.ReqHisQuoteSort, requestRow.Value, requestRow.Key);
            }
            // This counts servers, not requests: six requests spread over two servers return 2.
            return requestRows.Count;
        }


        private static Row RequestHisQuoteSortToRow(ReqHisQuoteSort data)
        {
            // Only ExchangeId, Sort, SortType and Column1 to Column3 go into the row, matching the
            // six fields of RequestHisQuoteSortGoodsGroup. GoodsCode and Column4 to Column10 are
            // not part of this row.
            return NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteSortGoodsGroup, data.ExchangeId, data.Sort, data.SortType, data.Column1, data.Column2, data.Column3);
        }

        /// <summary>
        /// Builds one multi-column request per entry. lstArgs must hold at least one entry, since
        /// the column list is read from lstArgs[0].
        /// </summary>
        private static ReqHisQuoteSort[] GetRequestSortCode(List<GoodsSortInfo> lstArgs)
        {
            List<ReqHisQuoteSort> lstReqHis = new List<ReqHisQuoteSort>();
            // Every entry gets the first entry's NeedDataColumn; column lists on later entries are
            // not read.
            string[] needs = lstArgs[0].NeedDataColumn.Split(',');
            // '8' is the multi-column sort type listed in the RequestHisQuoteSortGoodsCode
            // comment.
            char func = '8'; //请求多个列
            for (int i = 0; i < lstArgs.Count; i++)
            {
                lstReqHis.Add(ComboRequestSort(lstArgs[i].ExchangeCode, lstArgs[i].GoodsSort, lstArgs[i].GoodsCode, func, needs));
            }
            return lstReqHis.ToArray();
        }

        /// <summary>
        /// Builds the cross product of exchanges and categories. ExchangeCode "A,B" with GoodsSort
        /// "x,y,z" gives six requests, all with an empty goods code and the same column list.
        /// ExchangeCode, GoodsSort and NeedDataColumn must not be null, or Split throws.
        /// </summary>
        private static ReqHisQuoteSort[] GetRequestSortGroup(GoodsSortInfo goodsSortInfo, bool multi)
        {
            string[] exchanges = goodsSortInfo.ExchangeCode.Split(',');
            string[] goodsSorts = goodsSortInfo.GoodsSort.Split(',');
            string[] needs = goodsSortInfo.NeedDataColumn.Split(',');

            // '7' is the single-column sort type listed in the RequestHisQuoteSortGoodsCode
            // comment.
            char func = '7'; //请求一列

            List<ReqHisQuoteSort> lstReqHis = new List<ReqHisQuoteSort>();
            for (int i = 0; i < exchanges.Length; i++)
            {
                // Empty segments come from leading, trailing or doubled commas, as in "A,,B" or
                // "A,". They are skipped rather than sent as a blank exchange.
                if (string.IsNullOrEmpty(exchanges[i]))
                    continue;
                for (int j = 0; j < goodsSorts.Length; j++)
                {
                    // Split never yields null, so this skips the same empty segments as the
                    // exchange check above.
                    if (goodsSorts[j] == "")
                        continue;
                    lstReqHis.Add(ComboRequestSort(exchanges[i], goodsSorts[j], string.Empty, func, needs));
                }
            }
            return lstReqHis.ToArray();
        }

        /// <summary>
        /// Builds one sort request. Columns are positional: needs from "a,,c" set Column1 and
        /// Column3 and leave Column2 at its default, and entries past the tenth are ignored.
        /// </summary>
        private static ReqHisQuoteSort ComboRequestSort(string exchange, string sort, string goodsCode, char func, string[] needs)
        {
            ReqHisQuoteSort reqHis = new ReqHisQuoteSort();
            reqHis.ExchangeId = exchange;
            reqHis.Sort = sort;
            reqHis.SortType = func.ToString();
            reqHis.GoodsCode = goodsCode;
            // An empty NeedDataColumn splits into a single empty string, so no column is set at
            // all.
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
            // Values fill FuncCode, ModCode, MDate, DataLen and Mark of RequestNewsByRolling in
            // that order, and Mark is sent empty here. DateTime.MinValue means no earlier response
            // and becomes an empty MDate. Any other time is formatted to whole seconds, so
            // sub-second parts are dropped.
            AppLink.RequestData((int)func, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestNewsByRolling,
                ((int)func).ToString(), PremissionHelper.RollingNewsPremission,
                lastResponse == DateTime.MinValue ? "" : lastResponse.ToString("yyyy-MM-dd HH:mm:ss"), length.ToString(),
                string.Empty));
            AddinConsole.FileLog.Write("请求滚动新闻" + lastResponse + ":" + length + "条");
        }

        #region 新增加的代理服务器设置

        /// <summary>
        /// Each call replaces the stored proxy with a fresh object, so nothing from an earlier
        /// setting carries over. Protocol and Port are converted to int for the proxy object.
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
         
            // This has the same shape as the goods value request, but with function number 4046
            // and the RequestByExchangeWrtCodes layout, whose third field is WrtCodes.
            AppLink.RequestData(4046, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestByExchangeWrtCodes,
                           4046.ToString(), goods.ExchangeCode, goods.GoodsCode));
            AddinConsole.FileLog.Write("请求权证数据" + goods);
        }
        /// <summary>
        /// 请求权证数据
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="goodsCodes"></param>
        public static void RequestWarrantData(string  exchange,string goodsCodes )
        {
            // goodsCodes goes through unchanged as the single WrtCodes value; this overload
            // neither splits nor checks it.
            AppLink.RequestData(4046, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestByExchangeWrtCodes,
                           4046.ToString(), exchange, goodsCodes));
            AddinConsole.FileLog.Write("请求权证数据" + exchange+" "+goodsCodes);
        }
    }

    /// <summary>
    /// 请求连机方式
    /// <remarks>
    /// 一普通连接； 二 多条件请求； 三历史数据
    /// </remarks>
    /// </summary>
    public enum ReqHisQuote
    {
        /// <summary>普通连接</summary>
        ReqHisQuoteTick = 1,
        /// <summary>一条件请求请求（历史走势）</summary>
        ReqHisQuoteOne = 2,
        /// <summary>多个条件请求（历史走势）</summary>
        ReqHisQuoteMul = 3,
        /// <summary>
        /// RequestHistorySortGroup uses this mode for every sort batch.
        /// </summary>
        ReqHisQuoteSort = 4,
    }

    /// <summary>
    /// 请求参数：
    /// </summary>
    internal static class RequestItemsType
    {
        /// <summary>
        /// Each layout maps field names to item types and is built on first access, then reused.
        /// Positional values are paired with fields in the order the dictionary enumerates them, so
        /// reordering the Add calls shifts values into different fields. Names within a layout must
        /// stay distinct, since Dictionary.Add throws on a duplicate key.
        /// </summary>
        private static Dictionary<string, EnumDataItemType> dicRequestNewsByRolling;
        private static Dictionary<string, EnumDataItemType> dicRequestLoginItems;
        private static Dictionary<string, EnumDataItemType> dicRequestOnlyFunCode;
        private static Dictionary<string, EnumDataItemType> dicRequestCacheData;
        private static Dictionary<string, EnumDataItemType> dicRequestHisQuoteTick;
        private static Dictionary<string, EnumDataItemType> dicRequestHisQuoteMultiLine;
        private static Dictionary<string, EnumDataItemType> dicRequestHisQuoteSortGoodsCode;
        private static Dictionary<string, EnumDataItemType> dicRequestHisQuoteSortGoodsGroup;
        private static Dictionary<string, EnumDataItemType> dicRequestHisQuoteSortGoodsGroupMultiCol;
        private static Dictionary<string, EnumDataItemType> dicRequestXXDL;
        private static Dictionary<string, EnumDataItemType> dicRequestNews;
        private static Dictionary<string, EnumDataItemType> dicRequestModifyPassword;
        private static Dictionary<string, EnumDataItemType> dicRequestEconomyIndex;
        private static Dictionary<string, EnumDataItemType> dicRequestByExchangeSecCode;
        private static Dictionary<string, EnumDataItemType> dicRequestByExchangeWrtCode;
        private static Dictionary<string, EnumDataItemType> dicRequestFinanceData;

        /// <summary>
        /// 登录的传入参数
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestLoginItems
        {
            get
            {
                if (dicRequestLoginItems == null)
                {
                    dicRequestLoginItems = new Dictionary<string, EnumDataItemType>();
                    dicRequestLoginItems.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestLoginItems.Add("UID", EnumDataItemType.itString);
                    dicRequestLoginItems.Add("PWD", EnumDataItemType.itString);
                    dicRequestLoginItems.Add("Version", EnumDataItemType.itString);
                    dicRequestLoginItems.Add("RemoteIp", EnumDataItemType.itString);
                    dicRequestLoginItems.Add("RemotePort", EnumDataItemType.itString);
                }
                return dicRequestLoginItems;
            }
        }

        /// <summary>
        /// 仅仅只带功能号
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestOnlyFunCode
        {
            get
            {
                if (dicRequestOnlyFunCode == null)
                {
                    dicRequestOnlyFunCode = new Dictionary<string, EnumDataItemType>();
                    dicRequestOnlyFunCode.Add("FuncCode", EnumDataItemType.itStringA);
                }
                return dicRequestOnlyFunCode;
            }
        }

        /// <summary>
        /// 请求缓存数据，参数中包含日期
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestCacheData
        {
            get
            {
                if (dicRequestCacheData == null)
                {
                    dicRequestCacheData = new Dictionary<string, EnumDataItemType>();
                    dicRequestCacheData.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestCacheData.Add("MDATE", EnumDataItemType.itString);
                }
                return dicRequestCacheData;
            }
        }

        public static Dictionary<string, EnumDataItemType> RequestFinanceData
        {
            get
            {
                if (dicRequestFinanceData == null)
                {
                    dicRequestFinanceData = new Dictionary<string, EnumDataItemType>();
                    dicRequestFinanceData.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestFinanceData.Add("MDATE", EnumDataItemType.itString);
                    dicRequestFinanceData.Add("MDATE1", EnumDataItemType.itString);
                }
                return dicRequestFinanceData;
            }

        }

        /// <summary>
        /// 请求信息地雷图
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestXXDL
        {
            get
            {
                if (dicRequestXXDL == null)
                {
                    dicRequestXXDL = new Dictionary<string, EnumDataItemType>();
                    dicRequestXXDL.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestXXDL.Add("Exchange", EnumDataItemType.itString);
                    dicRequestXXDL.Add("SecCode", EnumDataItemType.itString);
                    dicRequestXXDL.Add("Start", EnumDataItemType.itString);
                    dicRequestXXDL.Add("End", EnumDataItemType.itString);
                }
                return dicRequestXXDL;
            }
        }

        /// <summary>
        /// 请求经济指标
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestEconomyIndex
        {
            get
            {
                if (dicRequestEconomyIndex == null)
                {
                    dicRequestEconomyIndex = new Dictionary<string, EnumDataItemType>();
                    dicRequestEconomyIndex.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestEconomyIndex.Add("LastTime", EnumDataItemType.itString);
                }
                return dicRequestEconomyIndex;
            }
        }

        /// <summary>
        /// 请求新闻
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestNews
        {
            get
            {
                if (dicRequestNews == null)
                {
                    dicRequestNews = new Dictionary<string, EnumDataItemType>();
                    dicRequestNews.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestNews.Add("Exchange", EnumDataItemType.itString);
                    dicRequestNews.Add("SecCode", EnumDataItemType.itString);
                    dicRequestNews.Add("DataLen", EnumDataItemType.itStringA);
                }
                return dicRequestNews;
            }
        }

        /// <summary>
        /// 请求滚动新闻
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestNewsByRolling
        {
            get
            {
                if (dicRequestNewsByRolling == null)
                {
                    dicRequestNewsByRolling = new Dictionary<string, EnumDataItemType>();
                    dicRequestNewsByRolling.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestNewsByRolling.Add("ModCode", EnumDataItemType.itString);
                    dicRequestNewsByRolling.Add("MDate", EnumDataItemType.itString);
                    dicRequestNewsByRolling.Add("DataLen", EnumDataItemType.itStringA);
                    dicRequestNewsByRolling.Add("Mark", EnumDataItemType.itString);
                }
                return dicRequestNewsByRolling;
            }
        }

        /// <summary>
        /// 请求指定交易所和证券代码的数据
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestByExchangeSecCode
        {
            get
            {
                if (dicRequestByExchangeSecCode == null)
                {
                    // RequestGoodsValueData fills this layout with "4039", the exchange code and
                    // the goods code.
                    dicRequestByExchangeSecCode = new Dictionary<string, EnumDataItemType>();
                    dicRequestByExchangeSecCode.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestByExchangeSecCode.Add("Exchange", EnumDataItemType.itString);
                    dicRequestByExchangeSecCode.Add("SecCode", EnumDataItemType.itString);
                }
                return dicRequestByExchangeSecCode;
            }
        }

        /// <summary>
        /// 请求指定交易所和证券代码的数据
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestByExchangeWrtCodes
        {
            get
            {
                if (dicRequestByExchangeWrtCode == null)
                {
                    // Both RequestWarrantData overloads fill this layout with "4046", an exchange
                    // and the warrant code string.
                    dicRequestByExchangeWrtCode = new Dictionary<string, EnumDataItemType>();
                    dicRequestByExchangeWrtCode.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestByExchangeWrtCode.Add("Exchange", EnumDataItemType.itString);
                    dicRequestByExchangeWrtCode.Add("WrtCodes", EnumDataItemType.itString);
                }
                return dicRequestByExchangeWrtCode;
            }
        }
        /// <summary>
        /// 请求修改密码的传入参数
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestModifyPassword
        {
            get
            {
                if (dicRequestModifyPassword == null)
                {
                    dicRequestModifyPassword = new Dictionary<string, EnumDataItemType>();
                    dicRequestModifyPassword.Add("FuncCode", EnumDataItemType.itStringA);
                    dicRequestModifyPassword.Add("UID", EnumDataItemType.itString);
                    dicRequestModifyPassword.Add("OLDPWD", EnumDataItemType.itString);
                    dicRequestModifyPassword.Add("NEWPWD", EnumDataItemType.itString);
                }
                return dicRequestModifyPassword;
            }
        }
        /// <summary>
        /// 请求逐笔历史行情的接口参数,单日返回数据条数不定，但各品种时间不定长，正常使用均可
        /// 对于港股而言行情的datelen参数无效，Min参数无效，Method参数用作决定返回数据逐笔行情还是买卖经纪排队的逐笔行情
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestHisQuoteTick
        {
            get
            {
                if (dicRequestHisQuoteTick == null)
                {
                    // RequestHKBroker fills this layout with the exchange code, the goods code and
                    // 't'.
                    dicRequestHisQuoteTick = new Dictionary<string, EnumDataItemType>();
                    dicRequestHisQuoteTick.Add("ExchangeId", EnumDataItemType.itString);
                    dicRequestHisQuoteTick.Add("GoodsCode", EnumDataItemType.itString);
                    dicRequestHisQuoteTick.Add("Type", EnumDataItemType.itChar);
                }
                return dicRequestHisQuoteTick;
            }
        }

        /// <summary>
        /// 请求直接多日数据的主接线，不包含走势，主要用于多日前收盘价的走势
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestHisQuoteMultiLine
        {
            get
            {
                if (dicRequestHisQuoteMultiLine == null)
                {
                    dicRequestHisQuoteMultiLine = new Dictionary<string, EnumDataItemType>();
                    dicRequestHisQuoteMultiLine.Add("ExchangeId", EnumDataItemType.itChar);
                    dicRequestHisQuoteMultiLine.Add("GoodsCode", EnumDataItemType.itString);
                    dicRequestHisQuoteMultiLine.Add("Type", EnumDataItemType.itChar);
                    dicRequestHisQuoteMultiLine.Add("DataLen", EnumDataItemType.itStringA);
                    dicRequestHisQuoteMultiLine.Add("StartTime", EnumDataItemType.itStringA);
                    dicRequestHisQuoteMultiLine.Add("EndTime", EnumDataItemType.itStringA);
                }
                return dicRequestHisQuoteMultiLine;
            }
        }

        /// <summary>
        /// 请求报价排序：指定证券代码排序
        /// <example>报价排序：指定证券代码排序 示例：
        /// [5]hqtick&amp;ExchangeId=&amp;GoodsCode=&amp;Type=t&amp;DataLen=0&amp;ExchangeId=&amp;GoodsGroupId=&amp;SortType=&amp;Column1=&amp;Column2=&amp;Column3=&amp;StartTime=0&amp;EndTime=0
        /// 非多列： [确认]  @计算通道不稳定@system.error!
        /// 请求多列：
        /// [5]hqtick&amp;ExchangeId=84&amp;GoodsGroupId=&amp;Type=t&amp;DataLen=0&amp;ExchangeId=84&amp;GoodsGroupId=&amp;SortType=9&amp;Column1=01.HK&amp;Column2=&amp;Column3=&amp;StartTime=0&amp;EndTime=0
        /// 排序类型： 1代表集合竞价排序，2代表总成交额排序，3代表当前价排序，4代表成交量排序，5代表笔数排序，6代表市值排序，7请求取一列，8请求取多列
        /// </example>
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestHisQuoteSortGoodsCode
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsCode == null)
                {
                    dicRequestHisQuoteSortGoodsCode = new Dictionary<string, EnumDataItemType>();
                    dicRequestHisQuoteSortGoodsCode.Add("ExchangeId", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsCode.Add("GoodsCode", EnumDataItemType.itString);
                    dicRequestHisQuoteSortGoodsCode.Add("Type", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsCode.Add("Column1", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsCode.Add("Column2", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsCode.Add("Column3", EnumDataItemType.itStringA);
                }
                return dicRequestHisQuoteSortGoodsCode;
            }
        }

        /// <summary>
        /// 请求报价排序：指定证券分类排序
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestHisQuoteSortGoodsGroup
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsGroup == null)
                {
                    // RequestHisQuoteSortToRow fills this layout. It has only three column slots,
                    // so no more than three requested columns reach the server through it.
                    dicRequestHisQuoteSortGoodsGroup = new Dictionary<string, EnumDataItemType>();
                    dicRequestHisQuoteSortGoodsGroup.Add("ExchangeId", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsGroup.Add("GoodsGroupId", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsGroup.Add("Type", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column1", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column2", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroup.Add("Column3", EnumDataItemType.itStringA);
                }
                return dicRequestHisQuoteSortGoodsGroup;
            }
        }

        /// <summary>
        /// 请求报价排序：指定证券分类请求多列
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestHisQuoteSortGoodsGroupMultiCol
        {
            get
            {
                if (dicRequestHisQuoteSortGoodsGroupMultiCol == null)
                {
                    // This has ten column slots, one for each of Column1 to Column10 that
                    // ComboRequestSort can set.
                    dicRequestHisQuoteSortGoodsGroupMultiCol = new Dictionary<string, EnumDataItemType>();
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("ExchangeId", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("GoodsGroupId", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Type", EnumDataItemType.itChar);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column1", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column2", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column3", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column4", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column5", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column6", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column7", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column8", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column9", EnumDataItemType.itStringA);
                    dicRequestHisQuoteSortGoodsGroupMultiCol.Add("Column10", EnumDataItemType.itStringA);
                }
                return dicRequestHisQuoteSortGoodsGroupMultiCol;
            }
        }

    }

    /// <summary>
    /// 链接器状态
    /// </summary>
    public class LinkerStatus
    {
        private string m_name;
        /// <summary>链接器的名称</summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private string m_ip;
        /// <summary>连接的服务器的IP地址</summary>
        public string Ip
        {
            get { return m_ip; }
            set { m_ip = value; }
        }

        private string m_port;
        /// <summary>连接的服务器的端口</summary>
        public string Port
        {
            get { return m_port; }
            set { m_port = value; }
        }

        private bool m_IsEnabled;
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set { m_IsEnabled = value; }
        }

        public LinkerStatus(string name, string ip, string port, bool IsEnabled)
        {
            m_name = name;
            m_ip = ip;
            m_port = port;
            m_IsEnabled = IsEnabled;
        }
    }

    /// <summary>
    /// 枚举到字符转化的器调
    /// </summary>
    public static class EnumTypeToString
    {
        /// <summary>
        /// 获取不同历史请求的请求类型
        /// </summary>
        public static string GetStringQuoteHistoryRequestType(
            QuoteHistoryRequestType type)
        {
            // The enum value is used as a character code, so a member valued 65 yields the
            // one-character string "A".
            return String.Empty + (char)type;
        }

        /// <summary>
        /// 获取应用功能按钮功能
        /// </summary>
        public static string GetStringAppFunctionCode(
            AppFunction type)
        {
            // This gives the decimal number, not the member name: a member valued 4039 yields
            // "4039".
            return String.Empty + (int)type;
        }
    }


    /// <summary>
    /// Response之后的处理事件参数
    /// </summary>
    public class ResponseTikQuoteEventArgs : EventArgs
    {
        /// <summary>tik块数</summary>
        private TikQuote m_TikPart;
        /// <summary>tik块数</summary>
        public TikQuote TikQuote
        {
            get { return m_TikPart; }
            set { m_TikPart = value; }
        }
        public ResponseTikQuoteEventArgs(TikQuote tikPart)
        {
            m_TikPart = tikPart;
        }
    }
}
