/*
 * Builds quote-history, sorting, news, factor and data-extraction requests and sends them to
 * communication servers. Quote requests turn goods into request rows and pick a server index from
 * the quote permission string through GetServerIndex. They then pass the rows, grouped by that
 * index, to the QuoteLinker held in netlinkerList, and rows for an index with no entry are dropped
 * without notice. Several methods replace the exchange id with the goods' sector code after the
 * server is chosen, so routing still follows the original exchange. Information, factor and
 * extraction requests skip the server lookup and go through AppLink.RequestData as record sets
 * keyed by an AppFunction code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using GarviRel;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 控制连接控制
    /// </summary>
    public static partial class LinkerManager
    {
        /// <summary>
        /// 请求分时数据
        /// </summary>
        /// <param name="reqQuotes">要请求的行情商品</param>
        /// <param name="requestType">请求类型</param>
        public static void RequestTikQuote(ICollection<QuoteGoods> reqQuotes,
            QuoteHistoryRequestType requestType)
        {
            // An empty collection sends nothing and writes no log entry; a null collection throws
            // here when Count is read.
            if (reqQuotes.Count == 0)
            {
                return;
            }
            // Rows are gathered per server index, so each server gets one batched request instead
            // of one request per goods.
            Dictionary<int, GarviRel.Rows> dicRequestRows = new Dictionary<int, GarviRel.Rows>();
            string reqType = EnumTypeToString.GetStringQuoteHistoryRequestType(requestType);
            ReqHisQuoteTik reqTik = null;
            int nIndex = 0;
            foreach (QuoteGoods quote in reqQuotes)
            {
                reqTik = new ReqHisQuoteTik();
                reqTik.ExchangeId = quote.ExchangeCode;
                reqTik.GoodsCode = quote.GoodsCode;
                // Sort is sent as the numeric value of the enum: a Sort whose value is 2 becomes
                // "2", which GetServerIndex then matches against the sort field of the permission
                // triples.
                reqTik.Sort = string.Empty + (int)quote.Sort;
                reqTik.Type = reqType;
                // The server is resolved from the original exchange code before the sector-code
                // substitution below, so the substitution changes only the payload and not the
                // routing.
                nIndex = GetServerIndex(reqTik.ExchangeId, reqTik.Sort);
                // The substitution needs all of these: the goods belong to the nominal exchange,
                // they route to the AdditionalTrd server, the exchange code is not "250", and both
                // SectorCode and RelevanceCode are set. In every other case the goods' own
                // exchange code is sent.
                if (quote.ExchangeCode == QuoteCategoryManager.NominalExchangeCode && nIndex == (int)ServerType.AdditionalTrd &&
                    quote.ExchangeCode != "250" && !string.IsNullOrEmpty(quote.SectorCode) &&
                    !string.IsNullOrEmpty(quote.RelevanceCode))
                {
                    reqTik.ExchangeId = quote.SectorCode;
                }

                AddAndSendRequest(nIndex, DateConversion.ReqHisQuoteTikToRow(reqTik),
                    ReqHisQuote.ReqHisQuoteTik, ref dicRequestRows);
            }
            // Batches go out only after every goods has been converted; RequestHisQuote drops a
            // batch whose server index has no linker.
            foreach (KeyValuePair<int, GarviRel.Rows> pair in dicRequestRows)
            {
                RequestHisQuote(ReqHisQuote.ReqHisQuoteTik, pair.Value, pair.Key);
            }
            // The count logged is the number of goods passed in, not the number of rows that
            // reached a server.
            AddinConsole.FileLog.Write("请求商品[" + reqQuotes.Count + "]数据:" + requestType);
        }


        /// <summary>
        /// 获取本地商品分时数据
        /// </summary>
        /// <param name="goods">要获取分时数据的商品</param>
        /// <param name="length">请求的长度</param>
        public static void RequestGoodsChange(QuoteGoods goods, int length)
        {
            // Null goods throws, but goods without a Config return quietly with nothing sent or
            // logged; the history and price-volume variants throw in that case instead.
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (goods.Config == null)
            {
                return;
            }
            // Zero is accepted as a length; only negative values are rejected.
            if (length < 0)
            {
                throw new ArgumentException("length");
            }
            AddinConsole.FileLog.Write("请求分笔:" + length + "笔 Goods:" + goods);
            ReqHisQuoteMultiLine reqntik = new ReqHisQuoteMultiLine();
            reqntik.DataLen = length.ToString();
            reqntik.ExchangeId = goods.ExchangeCode;
            reqntik.GoodsCode = goods.GoodsCode;
            reqntik.Sort = string.Empty + (int)goods.Sort;
            // Type "n" is the tick (分笔) request named in the log line; RequestPriceVolume sends
            // the same structure with "a".
            reqntik.Type = string.Empty + 'n';
            // StartTime is the full date and time returned by GroupConfigManager.GetClearTime, and
            // EndTime is left unset, so the window is open-ended.
            reqntik.StartTime = GroupConfigManager.GetClearTime(goods).ToString("yyyy-MM-dd HH:mm:ss");
            int nIndex = GetServerIndex(reqntik.ExchangeId, reqntik.Sort);
            if (goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode && nIndex == (int)ServerType.AdditionalTrd &&
                goods.ExchangeCode != "250" && !string.IsNullOrEmpty(goods.SectorCode) &&
                !string.IsNullOrEmpty(goods.RelevanceCode))
            {
                reqntik.ExchangeId = goods.SectorCode;
            }
            // A single row goes straight to the resolved server without a per-server dictionary.
            GarviRel.Rows rows = new RowsClass();
            rows.Add(DateConversion.ReqHisQuoteMultiLineToRow(reqntik));
            RequestHisQuote(ReqHisQuote.ReqHisQuoteMultiLine, rows, nIndex);
        }

        /// <summary>
        /// Tick request for one past trading day. It works like RequestGoodsChange, except that
        /// goods without a Config throw ArgumentException instead of returning.
        /// </summary>
        public static void RequestGoodsChangeHistory(QuoteGoods goods, int length, DateTime exchangtime)
        {
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (goods.Config == null)
            {
                throw new ArgumentException("goods");
            }
            if (length < 0)
            {
                throw new ArgumentException("length");
            }
            AddinConsole.FileLog.Write("请求历史" + exchangtime + "分笔:" + length + "笔 Goods:" + goods);
            ReqHisQuoteMultiLine reqntik = new ReqHisQuoteMultiLine();
            reqntik.DataLen = length.ToString();
            reqntik.ExchangeId = goods.ExchangeCode;
            reqntik.GoodsCode = goods.GoodsCode;
            reqntik.Sort = string.Empty + (int)goods.Sort;
            reqntik.Type = string.Empty + 'n';
            // The date comes from exchangtime and the time of day from the clear time, and the
            // window ends at the same time on the next calendar day. For a clear time of 21:00 it
            // spans day D at 21:00 to day D+1 at 21:00.
            reqntik.StartTime = exchangtime.ToString("yyyy-MM-dd") + " " + GroupConfigManager.GetClearTime(goods).ToString("HH:mm:ss");
            reqntik.EndTime = exchangtime.AddDays(1).ToString("yyyy-MM-dd") + " " + GroupConfigManager.GetClearTime(goods).ToString("HH:mm:ss");
            int nIndex = GetServerIndex(reqntik.ExchangeId, reqntik.Sort);
            if (goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode && nIndex == (int)ServerType.AdditionalTrd &&
                goods.ExchangeCode != "250" && !string.IsNullOrEmpty(goods.SectorCode) &&
                !string.IsNullOrEmpty(goods.RelevanceCode))
            {
                reqntik.ExchangeId = goods.SectorCode;
            }
            GarviRel.Rows rows = new RowsClass();
            rows.Add(DateConversion.ReqHisQuoteMultiLineToRow(reqntik));
            RequestHisQuote(ReqHisQuote.ReqHisQuoteMultiLine, rows, nIndex);
        }

        /// <summary>
        /// 获取本地商品分价数据
        /// </summary>
        /// <param name="goods">要获取分价数据的商品</param>
        /// <param name="length">请求的长度</param>
        public static void RequestPriceVolume(QuoteGoods goods, int length)
        {

            // Unlike RequestGoodsChange, missing Config throws here, as do null goods and a
            // negative length.
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (goods.Config == null)
            {
                throw new ArgumentException("goods");
            }
            if (length < 0)
            {
                throw new ArgumentException("length");
            }
            AddinConsole.FileLog.Write("请求分价" + length + "笔 Goods:" + goods);
            ReqHisQuoteMultiLine reqntik = new ReqHisQuoteMultiLine();
            reqntik.DataLen = length.ToString();
            reqntik.ExchangeId = goods.ExchangeCode;
            reqntik.GoodsCode = goods.GoodsCode;
            reqntik.Sort = string.Empty + (int)goods.Sort;
            // Type "a" is the price-volume (分价) request; apart from that the request matches
            // RequestGoodsChange, including the open-ended StartTime.
            reqntik.Type = string.Empty + 'a';
            reqntik.StartTime = GroupConfigManager.GetClearTime(goods).ToString("yyyy-MM-dd HH:mm:ss");
            int nIndex = GetServerIndex(reqntik.ExchangeId, reqntik.Sort);
            if (goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode && nIndex == (int)ServerType.AdditionalTrd &&
                goods.ExchangeCode != "250" && !string.IsNullOrEmpty(goods.SectorCode) &&
                !string.IsNullOrEmpty(goods.RelevanceCode))
            {
                reqntik.ExchangeId = goods.SectorCode;
            }
            GarviRel.Rows rows = new RowsClass();
            rows.Add(DateConversion.ReqHisQuoteMultiLineToRow(reqntik));
            RequestHisQuote(ReqHisQuote.ReqHisQuoteMultiLine, rows, nIndex);
        }

        /// <summary>
        /// Batches an extended-info request of type "x" for many goods. Rows are grouped by server
        /// and sent through the linker's own RequestConditionVigilanceExtendInfom, not through
        /// RequestHisQuote.
        /// </summary>
        public static void RequestConditionVigilanceExtendInfom(System.Collections.ObjectModel.Collection<QuoteGoods> goodslist)
        {

            if (goodslist == null)
            {
                throw new ArgumentNullException("goodslist");
            }
            // An empty list sends nothing.
            if (goodslist.Count == 0)
            {
                return;
            }

            Dictionary<int, GarviRel.Rows> reqData = new Dictionary<int, GarviRel.Rows>();
            ReqHisQuoteMultiLine repuest = null;
            RowsClass rows = null;
            int ServerIndex = 0;

            foreach (QuoteGoods goods in goodslist)
            {
                repuest = new ReqHisQuoteMultiLine();
                // DataLen is fixed at "0", and unlike the single-goods methods no sector-code
                // substitution is applied.
                repuest.DataLen = "0";
                repuest.ExchangeId = goods.ExchangeCode;
                repuest.GoodsCode = goods.GoodsCode;
                repuest.Sort = string.Empty + (int)goods.Sort;
                repuest.Type = string.Empty + 'x';
                // Every goods must have a non-null Config, because TradeDate is read from it. In a
                // .NET custom date format the "/" is replaced by the current culture's date
                // separator.
                repuest.StartTime = goods.Config.TradeDate.ToString("yyyy/MM/dd") + " " + GroupConfigManager.GetClearTime(goods).ToString("HH:mm:ss");
                repuest.EndTime = goods.Config.TradeDate.AddDays(1).ToString("yyyy/MM/dd") + " " + GroupConfigManager.GetClearTime(goods).ToString("HH:mm:ss");
                ServerIndex = GetServerIndex(repuest.ExchangeId, repuest.Sort);

                // The first goods for a server creates its Rows and later goods for that server
                // are appended, so the list order is kept within each batch.
                if (reqData.ContainsKey(ServerIndex))
                {
                    reqData[ServerIndex].Add(DateConversion.ReqHisQuoteMultiLineToRow(repuest));
                }

                else
                {
                    rows = new RowsClass();
                    rows.Add(DateConversion.ReqHisQuoteMultiLineToRow(repuest));
                    reqData.Add(ServerIndex, rows);
                }
            }

            QuoteLinker linker = null;
            foreach (KeyValuePair<int, GarviRel.Rows> pair in reqData)
            {
                netlinkerList.TryGetValue(pair.Key, out linker);

                // Servers absent from netlinkerList or with a null entry there get nothing.
                if (linker != null)
                {
                    linker.RequestConditionVigilanceExtendInfom(ReqHisQuote.RequestConditionVigilanceExtendInfom, pair.Value);
                }
            }
        }

        /// <summary>
        /// Price-volume counterpart of RequestGoodsChangeHistory, using the same one-day window
        /// from the clear time and type "a", with the dates formatted using "/".
        /// </summary>
        public static void RequestPriceVolumeHistory(QuoteGoods goods, int length, DateTime exchangtime)
        {
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (goods.Config == null)
            {
                throw new ArgumentException("goods");
            }
            if (length < 0)
            {
                throw new ArgumentException("length");
            }
            AddinConsole.FileLog.Write("请求历史" + exchangtime + "分价:" + length + "笔 Goods:" + goods);
            ReqHisQuoteMultiLine reqntik = new ReqHisQuoteMultiLine();
            reqntik.DataLen = length.ToString();
            reqntik.ExchangeId = goods.ExchangeCode;
            reqntik.GoodsCode = goods.GoodsCode;
            reqntik.Sort = string.Empty + (int)goods.Sort;
            reqntik.Type = string.Empty + 'a';
            reqntik.StartTime = exchangtime.ToString("yyyy/MM/dd") + " " + GroupConfigManager.GetClearTime(goods).ToString("HH:mm:ss");
            reqntik.EndTime = exchangtime.AddDays(1).ToString("yyyy/MM/dd") + " " + GroupConfigManager.GetClearTime(goods).ToString("HH:mm:ss");
            int nIndex = GetServerIndex(reqntik.ExchangeId, reqntik.Sort);
            if (goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode && nIndex == (int)ServerType.AdditionalTrd &&
                goods.ExchangeCode != "250" && !string.IsNullOrEmpty(goods.SectorCode) &&
                !string.IsNullOrEmpty(goods.RelevanceCode))
            {
                reqntik.ExchangeId = goods.SectorCode;
            }
            GarviRel.Rows rows = new RowsClass();
            rows.Add(DateConversion.ReqHisQuoteMultiLineToRow(reqntik));
            RequestHisQuote(ReqHisQuote.ReqHisQuoteMultiLine, rows, nIndex);
        }

        /// <summary>
        /// With bCode every item becomes a sort-code row. Otherwise each item becomes a group row,
        /// multi-column or single-column as bIsMultiCol says, and items whose server has no linker
        /// are skipped here.
        /// </summary>
        public static void RequestHisQuoteSortCode(bool bCode, ICollection<ReqHisQuoteSort> data, bool bIsMultiCol)
        {
            Dictionary<int, GarviRel.Rows> dicRequestRows = new Dictionary<int, GarviRel.Rows>();

            // This branch does no linker check; rows for servers missing from netlinkerList are
            // dropped later in RequestHisQuote.
            if (bCode)
            {
                foreach (ReqHisQuoteSort quote in data)
                {
                    int index = GetServerIndex(quote.ExchangeId, quote.Sort);
                    AddSendQuest(index, DateConversion.ReqHisQuoteSortCodeToRow(quote), ref dicRequestRows);
                }
            }
            else
            {
                foreach (ReqHisQuoteSort quote in data)
                {
                    int index = GetServerIndex(quote.ExchangeId, quote.Sort);
                    if (netlinkerList.ContainsKey(index))
                    {
                        if (bIsMultiCol)
                        {
                            AddSendQuest(index, DateConversion.ReqHisQuoteSortGroupToRowMultiCol(quote), ref dicRequestRows);
                        }
                        else
                        {
                            AddSendQuest(index, DateConversion.ReqHisQuoteSortGroupToRow(quote), ref dicRequestRows);
                        }
                    }

                }
            }
            // bIsMultiCol picks the request code for every batch, including batches built in the
            // bCode branch.
            if (bIsMultiCol)
            {
                foreach (KeyValuePair<int, GarviRel.Rows> pair in dicRequestRows)
                {
                    RequestHisQuote(ReqHisQuote.ReqHisQuoteSortMultiCol, pair.Value, pair.Key);
                }
            }
            else
            {
                foreach (KeyValuePair<int, GarviRel.Rows> pair in dicRequestRows)
                {
                    RequestHisQuote(ReqHisQuote.ReqHisQuoteSort, pair.Value, pair.Key);
                }
            }
        }


        /// <summary>
        /// 请求历史行情数据
        /// </summary>
        /// <param name="reqCode">请求代码</param>
        /// <param name="rows">请求数据</param>
        /// <param name="serverId">服务器代码</param>
        private static void RequestHisQuote(ReqHisQuote reqCode, GarviRel.Rows rows, int serverId)
        {
            // Single dispatch point for the quote-history methods; a server id missing from
            // netlinkerList is ignored with no error and no log.
            if (netlinkerList.ContainsKey(serverId))
            {
                QuoteLinker linker = netlinkerList[serverId];
                linker.RequestQuoteData(reqCode, rows);
            }
        }



        /// <summary>
        /// 请求历史行情数据
        /// </summary>
        public static void RequestHisQuoteChart(ReqViewHisArgs hisArgs)
        {
            // 0 is what GetServerIndex returns when it finds no server, so nothing is requested.
            int serverIndex = GetServerIndex(hisArgs.ExchangeCode, hisArgs.WareSort);
            if (serverIndex == 0)
            {
                return;
            }
            if (!netlinkerList.ContainsKey(serverIndex))
            {
                return;
            }

            QuoteLinker linker = netlinkerList[serverIndex];

            // The goods are looked up by exchange and ware code, and SectorCode is written back
            // into hisArgs.ExchangeCode, so the caller's args object is changed by this call.
            if (hisArgs.ExchangeCode == QuoteCategoryManager.NominalExchangeCode &&
                serverIndex == (int)ServerType.AdditionalTrd && hisArgs.ExchangeCode != "250")
            {
                QuoteGoods goods = QuoteCategoryManager.FindGoods(hisArgs.ExchangeCode, hisArgs.WareCode);
                if (goods != null)
                {
                    if (!string.IsNullOrEmpty(goods.SectorCode) && !string.IsNullOrEmpty(goods.RelevanceCode))
                    {
                        hisArgs.ExchangeCode = goods.SectorCode;
                    }
                }
            }
            if (linker != null)
            {
                // ReqType is compared with the lowercase form of each enum string. On a match the
                // FB or FJ builder sends the enum string as returned, not lowercased, while any
                // other ReqType is passed on unchanged by GetReqHisQuoteChart.
                if (hisArgs.ReqType == EnumTypeToString.GetStringQuoteHistoryRequestType(QuoteHistoryRequestType.MarketSnapshot).ToLower())
                {
                    linker.ReQuestMuHisQuote(GetReqHisQuoteFB(hisArgs));
                    return;
                }
                else if (hisArgs.ReqType == EnumTypeToString.GetStringQuoteHistoryRequestType(QuoteHistoryRequestType.MarketCannonballSnapshot).ToLower())
                {
                    linker.ReQuestMuHisQuote(GetReqHisQuoteFJ(hisArgs));
                    return;
                }
                else
                {
                    linker.ReQuestMuHisQuote(GetReqHisQuoteChart(hisArgs));
                }

            }
        }

        /// <summary>
        /// 获取请求信息
        /// </summary>
        private static ReqHisQuoteMultiLine GetReqHisQuoteChart(ReqViewHisArgs args)
        {
            // DataLen is sent in its ToString form, and the start and end times are passed through
            // as given.
            return GetReqHisQuoteMultiLine(args.ExchangeCode, args.WareCode, args.WareSort,
                args.ReqType, args.DataLen.ToString(), args.StartTime, args.EndTime);
        }

        /// <summary>
        /// 获取请求分笔信息
        /// </summary>
        private static ReqHisQuoteMultiLine GetReqHisQuoteFB(ReqViewHisArgs args)
        {
            return GetReqHisQuoteMultiLine(args.ExchangeCode, args.WareCode, args.WareSort,
                EnumTypeToString.GetStringQuoteHistoryRequestType(QuoteHistoryRequestType.MarketSnapshot), args.DataLen.ToString(), args.StartTime, args.EndTime);
        }


        /// <summary>
        /// 获取请求分价信息
        /// </summary>
        private static ReqHisQuoteMultiLine GetReqHisQuoteFJ(ReqViewHisArgs args)
        {
            return GetReqHisQuoteMultiLine(args.ExchangeCode, args.WareCode, args.WareSort,
                EnumTypeToString.GetStringQuoteHistoryRequestType(QuoteHistoryRequestType.MarketCannonballSnapshot), args.DataLen.ToString(), args.StartTime, args.EndTime);
        }

        /// <summary>
        /// Copies the fields with no checks, so null or empty values reach the server unchanged.
        /// </summary>
        private static ReqHisQuoteMultiLine GetReqHisQuoteMultiLine(
            string ExchangeId,
            string GoodsCode,
            string Sort,
            string Type,
            string DataLen,
            string StartTime,
            string EndTime)
        {
            ReqHisQuoteMultiLine reqntik = new ReqHisQuoteMultiLine();
            reqntik.ExchangeId = ExchangeId;
            reqntik.GoodsCode = GoodsCode;
            reqntik.Sort = Sort;
            reqntik.Type = Type;
            reqntik.DataLen = DataLen;
            reqntik.StartTime = StartTime;
            reqntik.EndTime = EndTime;
            return reqntik;
        }

        /// <summary>
        /// 获取对应交易所的通讯服务器
        /// </summary>
        /// <param name="exchange">交易所</param>
        /// <param name="sort">类型</param>
        /// <returns>服务器ID</returns>
        private static int GetServerIndex(string exchange, string sort)
        {
            // 0 is the "no server" result. It is returned when the exchange is absent from the
            // permission or the server field does not parse.
            int index = 0;
            // A null or empty sort is treated as "0", which selects the lookup by exchange only.
            if (string.IsNullOrEmpty(sort))
            {
                sort = "0";
            }//首先在所有的权限集合中找到该权限对应的服务器ID
            // ";" marks where each exchange_sort_server_ triple starts.
            string premission = Regex.Replace(PremissionHelper.QuotePremission, "([^_]*_){3}", ";$0");
            // For example, a QuotePremission of "10_1_3_20_0_5_" becomes ";10_1_3_;20_0_5_". A
            // search for ";20_" then cannot match the tail of another field such as "120_".
            string tempPerm = "";
            bool defaultFlag = false;
            // Sort "0" searches for ";exchange_" and takes the first triple for that exchange,
            // whatever its sort. Any other sort first searches for the exact ";exchange_sort_"
            // prefix.
            if (string.IsNullOrEmpty(sort) || sort == "0")
            {
                tempPerm = ";" + exchange + "_";
                defaultFlag = true;
            }
            else
            {
                tempPerm = ";" + exchange + "_" + sort + "_";
            }
            int tempPerIndex = premission.IndexOf(tempPerm);
            //如果没找到 则去掉类型尝试查找
            if (tempPerIndex < 0 && sort != "0")
            {
                tempPerm = ";" + exchange + "_";
                defaultFlag = true;
                tempPerIndex = premission.IndexOf(tempPerm);
            }
            // An exchange absent from the permission has no server.
            if (tempPerIndex < 0)
            {
                return index;
            }

            //获取对应服务器ID
            int serverEnd = premission.IndexOf("_", tempPerIndex + 1);
            // Default path, traced on ";10_1_3_;20_0_5_" with exchange "20": ";20_" is found at 8,
            // and the next "_" at or after 12 is at 13, the end of the sort field. serverEnd is
            // then 15, and the substring from 14 of length 1 gives "5".
            if (defaultFlag)
            {
                tempPerIndex = premission.IndexOf("_", tempPerIndex + tempPerm.Length);
                serverEnd = premission.IndexOf("_", tempPerIndex + 1);
            }
            else
            {
                // Exact path with exchange "10" and sort "1": ";10_1_" is at 0, serverEnd is the
                // "_" at 7, and the substring from 6 of length 1 gives "3". Sort "2" finds no
                // exact triple and falls back to the default path, which also gives "3".
                tempPerIndex = premission.IndexOf(tempPerm);
                serverEnd = premission.IndexOf("_", tempPerIndex + tempPerm.Length);
            }
            string tempServer = null;
            if (defaultFlag == true)
            {
                tempServer = premission.Substring(tempPerIndex + 1, serverEnd - tempPerIndex - 1);
            }
            else
            {
                tempServer = premission.Substring(tempPerIndex + tempPerm.Length, serverEnd - tempPerIndex - tempPerm.Length);
            }
            // TryParse leaves index at 0 when the server field is not an integer.
            int.TryParse(tempServer, out index);
            return index;
        }

        /// <summary>
        /// 搜索历史新闻
        /// </summary>
        /// <param name="hisArgs"></param>
        public static void RequestMine(ReqViewHisArgs hisArgs)
        {
            // The InformationMine request is always sent with the exchange, ware code and time
            // range. For exchange codes "81", "17" and "18" the Simply and Reright variants are
            // also sent with the same arguments.
            AppLink.RequestData((int)AppFunction.InformationMine, LinkerFunction.BuildRecordSet(RequestItemsType.RequestXXDL, new string[] { ((int)AppFunction.InformationMine).ToString(), hisArgs.ExchangeCode, hisArgs.WareCode,hisArgs.StartTime,hisArgs.EndTime }));
            if (hisArgs.ExchangeCode == "81" || hisArgs.ExchangeCode == "17"||hisArgs.ExchangeCode=="18")
            {
                AppLink.RequestData((int)AppFunction.InformationMineSimply, LinkerFunction.BuildRecordSet(RequestItemsType.RequestXXDL, new string[] { ((int)AppFunction.InformationMineSimply).ToString(), hisArgs.ExchangeCode, hisArgs.WareCode,hisArgs.StartTime,hisArgs.EndTime }));
                AppLink.RequestData((int)AppFunction.InformationMineReright, LinkerFunction.BuildRecordSet(RequestItemsType.RequestXXDL, new string[] { ((int)AppFunction.InformationMineReright).ToString(), hisArgs.ExchangeCode, hisArgs.WareCode, hisArgs.StartTime, hisArgs.EndTime }));
            }
            
        }
        /// <summary>
        /// 请求因子选股目录
        /// </summary>
        /// <param name="time">以此时间为中心的３个月内的文件</param>
        public static void RequestConditionIndex(String time)
        {
            // Two independent requests are sent: the factor list carries the caller's time as
            // cache data, while the factor options request carries only its function code.
            AppLink.RequestData((int)AppFunction.FactorList, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestCacheData, new string[]{ EnumTypeToString.GetStringAppFunctionCode(AppFunction.FactorList), time}));
            AppLink.RequestData((int)AppFunction.FactorOption, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestOnlyFunCode, new string[]{ EnumTypeToString.GetStringAppFunctionCode(AppFunction.FactorOption)}));
        }

        /// <summary>
        /// 请求因子选股目录里面的内容
        /// </summary>
        /// <param name="table">由服务器传回的内容</param>
        public static void RequestIndexContent(DataTable table)
        {
            #region 设项目
            // A null or empty table sends nothing.
            if (table == null)
                return;
            if (table.Rows.Count == 0)
                return;

            // The request is a record set whose top-level items describe the query; its single
            // record, keyed "SCodeRecord", carries the data rows.
            RecordSetClass recordSet = new RecordSetClass();
            //设置SCodeRecord记录集的内容
            RecordsClass records = new RecordsClass();
            RecordClass record = new RecordClass();
            record.Key = "SCodeRecord";

            Items items = new ItemsClass();
            // FuncCode is typed Integer, while every other item here is a string.
            items.AddItem("FuncCode", ((int)AppFunction.FactorContent).ToString(), EnumDataItemType.Integer);
            // Row 0 is a header, not data: its ID and Compare columns become the IsSort and Range
            // items of the record set.
            DataRow dataRow = table.Rows[0];
            items.AddItem("IsSort", dataRow["ID"].ToString(), EnumDataItemType.String);
            items.AddItem("Range", dataRow["Compare"].ToString(), EnumDataItemType.String);
            recordSet.SetItems(items);
            //设置记录集里面的rows
            Rows rows = new RowsClass();
            // Each later row becomes a Row with one string Item per column, and IDs restart from
            // zero. A three-row table sends rows 1 and 2 with IDs "0" and "1"; a one-row table
            // sends the header with an empty row list.
            for (int i = 1; i < table.Rows.Count; i++)
            {
                dataRow = table.Rows[i];
                Row row = new RowClass();//对应了一条位置
                //设置row里面各个Item值
                Items rowItems = new ItemsClass();
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    Item item = new ItemClass();
                    item.Key = table.Columns[j].ColumnName;
                    item.Type = EnumDataItemType.String;
                    item.Value = dataRow[j].ToString();
                    rowItems.Add(item);
                }
                //将items设置进row中
                row.ID = Convert.ToString(i - 1);
                row.SetItems(rowItems);
                //将row加进rows之中
                rows.Add(row);
            }
            //将rows设置进记录集中
            record.SetRows(rows);
            #endregion
            records.Add(record);
            recordSet.SetRecords(records);
            //把recordset送到队列里面向服务器发送请求
            AppLink.RequestData((int)AppFunction.FactorContent, recordSet);
        }
        /// <summary>
        /// 请求数据抽取方案目录
        /// </summary>
        /// <param name="time"></param>
        public static void RequestDataDistillCatalog(String time)
        {
            // Same shape as the factor list request: the extractor list function code plus the
            // caller's time as cache data.
            AppLink.RequestData((int)AppFunction.DataExtractorList, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestCacheData, new string[] { EnumTypeToString.GetStringAppFunctionCode(AppFunction.DataExtractorList), time }));
        }
        /// <summary>
        /// 请求数据抽取方案文件
        /// </summary>
        public static void RequestDistllContent(DataRow[] dtRows, string goodsList)
        {
            // Nothing is sent for a null or empty row array or a null or empty goods list.
            if (dtRows == null)
                return;
            if (string.IsNullOrEmpty(goodsList))
                return;
            if (dtRows.Length < 1)
                return;

            RecordSetClass recordSet = new RecordSetClass();
            //设置SCodeRecord记录集的内容
            RecordsClass records = new RecordsClass();
            RecordClass record = new RecordClass();
            record.Key = "SCodeRecord";

            Items items = new ItemsClass();
            items.AddItem("FuncCode", Convert.ToString((int)AppFunction.ReqDataDistllContent), EnumDataItemType.Integer);
            // goodsList is sent unchanged as the Range item. Unlike RequestIndexContent, every row
            // is data and row IDs start at 0.
            items.AddItem("Range", goodsList, EnumDataItemType.String);
            recordSet.SetItems(items);
            //设置记录集里面的rows
            Rows rows = new RowsClass();
            for (int i = 0; i < dtRows.Length; i++)
            {
                DataRow dtRow = dtRows[i];
                Row row = new RowClass();//对应了一条位置
                //设置row里面各个Item值
                Items rowItems = new ItemsClass();
                // Columns are read from each row's own Table, so rows taken from different tables
                // produce differently keyed items.
                for (int j = 0; j < dtRow.Table.Columns.Count; j++)
                {
                    Item item = new ItemClass();
                    item.Key = dtRow.Table.Columns[j].ColumnName;
                    item.Type = EnumDataItemType.String;
                    item.Value = dtRow[j].ToString();
                    rowItems.Add(item);
                }
                //将items设置进row中
                row.ID = i.ToString();
                row.SetItems(rowItems);
                //将row加进rows之中
                rows.Add(row);
            }
            //将rows设置进记录集中
            record.SetRows(rows);
            records.Add(record);
            recordSet.SetRecords(records);
            //把recordset送到队列里面向服务器发送请求
            AppLink.RequestData((int)AppFunction.ReqDataDistllContent, recordSet);
        }

        /// <summary>
        /// 获取商品新闻
        /// </summary>
        /// <param name="goodsNews"></param>
        public static void RequestGoodsNews(GoodsBase goodsNews, int length, NewsKind newKind)
        {
            // Rolling news sends the nominal news permission, an empty field, the length and
            // goodsNews.Id, and does not send the exchange or goods code. All other kinds send
            // exchange code, goods code and length.
            if (newKind == NewsKind.Rolling)
            {
                AppFunction appFunction = AppFunction.RollingNews;
                AppLink.RequestData((int)appFunction, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestNewsByRolling, new string[]{((int)appFunction).ToString(), PremissionHelper.NominalNewsPremission, string.Empty,length.ToString(),goodsNews.Id}));
                AddinConsole.FileLog.Write("请求会员金评"+goodsNews+":"+length+"条");
            }
            else
            {
                // NewsList is the fallback for any NewsKind other than Rolling, Company and
                // Finance.
                AppFunction appFunction = AppFunction.NewsList;
                if (newKind == NewsKind.Company)
                    appFunction = AppFunction.CompanyNews;
                else if (newKind == NewsKind.Finance)
                    appFunction = AppFunction.FinanceNews;
                AppLink.RequestData((int)appFunction, NetLinkerFunction.BuildRecordSet(RequestItemsType.RequestNews, new string[] { ((int)appFunction).ToString(), goodsNews.ExchangeCode, goodsNews.GoodsCode, length.ToString() }));
                AddinConsole.FileLog.Write("请求" + appFunction + "新闻" + goodsNews + ":" + length + "条");
            }
        }


    }
}
