/*
 * Handles the third quote channel's control and settlement signals and loads its extra goods into
 * the shared quote and keyboard-wizard tables. It also builds the outgoing cache, notify,
 * trading-date and open/close requests. On Opening or RealtimeInit, the control handler updates
 * trading dates in GroupConfigManager under its SyncRoot, drops the goods from GoodsChangeManager,
 * and raises m_QuoteControl for each matching visible goods. The settlement handler writes the
 * settle price into matching visible goods and raises m_QuoteSettlement. QuoteLink_Response waits
 * until both memory caches exist, upserts rows under locks, and asks the AdditionalTrd linker for
 * open/close data per goods. Request builders pack GarviRel items into rows and route them by
 * server index.
 */
using Zalrilia.Apis.CommonControl;
using Zalrilia.Diagnostics;
using System;
using System.Linq;

namespace Zalrilia.Apis.CommBiz
{
    using Communication;
    using Data;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;
    using Environment = System.Environment;
    using Zalrilia.Apis.CommonControl.KDB;

    public static partial class LinkerManager
    {
        #region 第三路行情

        /// <summary>商品信息控制信号及交易日返回相关方法(原生行情)(收到控制信号必须置行情缓存为无行情)
        /// 控制信息:启动完成/交易日有效/结算完成/休市.
        /// 控制信息中包含交易所,商品品种,交易状态,交易日.
        /// 根据交易所和商品品种判断是否更新交易日.
        /// 根据交易所从GroupConfigManager更新相应品种的交易日.
        /// 根据交易所从QuoteCategoryManager取VisibleGoods控制.
        /// </summary>
        private static void netLinkers_QuoteCtrlMsg(object sender, QuoteControlEventArgs e)
        {
            // These three values carry over between loop passes, because each is overwritten only
            // when the current goods info holds a positive code or a non-empty string. A later
            // entry with no exchange code is therefore handled under the previous entry's
            // exchange.
            string strExchangeCode = string.Empty;
            int sort = 0;
            string strGoodsCode = string.Empty;
            for (int i = 0; i < e.Content.Count; i++)
            {
                // A fresh instance is made for every index and filled through ref. When
                // GetGoodsInfo returns false the entry is skipped and the carried-over values stay
                // unchanged.
                GarviRel.GoodsInfo goodsinfo = new GarviRel.GoodsInfoClass();
                if (e.Content.GetGoodsInfo(i, ref goodsinfo))
                {
                    if (goodsinfo.ExchangeCode > 0)
                    {
                        strExchangeCode = goodsinfo.ExchangeCode.ToString();
                    }
                    if (goodsinfo.GoodsGroupCode > 0)
                    {
                        sort = goodsinfo.GoodsGroupCode;
                    }
                    if (!string.IsNullOrEmpty(goodsinfo.HqCode))
                    {
                        strGoodsCode = goodsinfo.HqCode;
                    }
                    AddinConsole.FileLog.Write(strExchangeCode + " " + sort + " " + strGoodsCode
                    + "收到控制信号:" + (CommonControl.Quote.QuoteControlMessage)goodsinfo.HqTradeStatus + " Time:"
                    + goodsinfo.HqTradeDate);
                    //读取控制信息
                    CommonControl.Quote.QuoteControlMessage status =
                        (CommonControl.Quote.QuoteControlMessage)goodsinfo.HqTradeStatus;
                    // Only Opening and RealtimeInit lead to any action. Every other status is
                    // written to the log above and then ignored.
                    switch (status)
                    {
                        case CommonControl.Quote.QuoteControlMessage.Opening:
                        case CommonControl.Quote.QuoteControlMessage.RealtimeInit:

                            //更新交易日期
                            DateTime tradedate = DateTime.MinValue;
                            // A date string shorter than 8 characters leaves tradedate at
                            // MinValue, and the check below then skips the trading-date update.
                            if (goodsinfo.HqTradeDate != null && goodsinfo.HqTradeDate.Length >= 8)
                                tradedate = FormatHelper.DateTimeFromString(goodsinfo.HqTradeDate);

                            if (tradedate != DateTime.MinValue)
                            {
                                // With sort 0 this updates every group config of the exchange;
                                // otherwise it updates only the config whose Id is the exchange
                                // and sort joined by a space.
                                UpdateExchangeDate(strExchangeCode, sort, tradedate);
                            }

                            //更新旧行情
                            if (!string.IsNullOrEmpty(strExchangeCode))
                            {
                                // With a goods code only that one goods is removed from
                                // GoodsChangeManager; without one, every goods of the exchange is
                                // removed.
                                if (!string.IsNullOrEmpty(strGoodsCode))
                                {
                                    GoodsChangeManager.RemoveGoods(new Goods(strExchangeCode, strGoodsCode));
                                }
                                else
                                {
                                    GoodsChangeManager.RemoveGoodsByExchangeCode(strExchangeCode);
                                }
                            }
                            // A visible goods matches when its exchange equals strExchangeCode and
                            // one of these holds: its goods code is equal, its Sort equals sort,
                            // or the signal names neither goods nor group. For example, exchange
                            // "12" with sort 0 and no goods code matches every visible goods of
                            // exchange 12.
                            if (QuoteCategoryManager.VisibleGoods != null)
                            {
                                for (int j = 0; j < QuoteCategoryManager.VisibleGoods.Count; j++)
                                {
                                    Data.QuoteGoods goods = QuoteCategoryManager.VisibleGoods[j];
                                    if ((goods.ExchangeCode == strExchangeCode && goods.GoodsCode == strGoodsCode)
                                        || (goods.ExchangeCode == strExchangeCode && (int)goods.Sort == sort)
                                        || (goods.ExchangeCode == strExchangeCode && string.IsNullOrEmpty(strGoodsCode) && sort == 0))
                                    {
                                        //清空行情
                                        if (status == CommonControl.Quote.QuoteControlMessage.Opening)
                                            goods.QuoteClear();
                                        // Opening clears the cached quote before notifying, while
                                        // RealtimeInit only notifies. The event is raised once per
                                        // matching goods, with a null sender.
                                        if (m_QuoteControl != null)
                                            m_QuoteControl(null, new CommonControl.Quote.QuoteControlMessageEventArgs(goods, status));
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles settlement-price signals. It walks the reckon entries with the same carry-over
        /// of exchange, group and goods code as the control handler, and also carries settle and
        /// time across entries.
        /// </summary>
        private static void NetLinker_QuoteControl2(object sender, QuoteControlPriecEventArgs e)
        {
            string strExchangeCode = string.Empty;
            int sort = 0;
            string strGoodsCode = string.Empty;

            // settle keeps decimal.MinValue until some entry carries reckon data. When TryParse
            // fails, settle and time become 0 and DateTime.MinValue rather than keeping their
            // earlier values.
            decimal settle = decimal.MinValue;
            DateTime time = DateTime.MinValue;
            for (int i = 0; i < e.GoodsInfoReckon.Count; i++)
            {
                GarviRel.GoodsInfoReckon goodsinfo = new GarviRel.GoodsInfoReckonClass();
                if (e.GoodsInfoReckon.GetGoodsInfo(i, ref goodsinfo))
                {
                    if (goodsinfo.ExchangeCode > 0)
                    {
                        strExchangeCode = goodsinfo.ExchangeCode.ToString();
                    }
                    if (goodsinfo.GoodsGroupCode > 0)
                    {
                        sort = goodsinfo.GoodsGroupCode;
                    }
                    if (!string.IsNullOrEmpty(goodsinfo.HqCode))
                    {
                        strGoodsCode = goodsinfo.HqCode;
                    }
                    if (!string.IsNullOrEmpty(goodsinfo.TradeTime))
                    {
                        DateTime.TryParse(goodsinfo.TradeTime, out time);
                    }

                    if (!string.IsNullOrEmpty(goodsinfo.ReckonData.ToString()))
                    {
                        decimal.TryParse(goodsinfo.ReckonData.ToString(), out settle);
                    }
                    AddinConsole.FileLog.Write(strExchangeCode + " " + sort + " " + strGoodsCode + "结算价信息:" + (CommonControl.Quote.QuoteControlMessage)goodsinfo.HqTradeStatus + " Time:" + goodsinfo.HqTradeDate);
                    CommonControl.Quote.QuoteControlMessage status = (CommonControl.Quote.QuoteControlMessage)goodsinfo.HqTradeStatus;
                    // Only the Settlement status changes any goods. Any other status is logged and
                    // skipped.
                    if (status == CommonControl.Quote.QuoteControlMessage.Settlement)
                    {
                        if (QuoteCategoryManager.VisibleGoods == null)
                        {
                            // A missing visible-goods list skips only this entry, not the whole
                            // event.
                            continue;
                        }
                        for (int j = 0; j < QuoteCategoryManager.VisibleGoods.Count; j++)
                        {
                            Data.QuoteGoods goods = QuoteCategoryManager.VisibleGoods[j];
                            // The match uses goodsinfo.GoodsCode, not the carried HqCode, joined
                            // to the exchange by a space. For example, exchange "12" and goods
                            // "AB" give the Id "12 AB".
                            if (goods.Id.Equals(strExchangeCode + " " + goodsinfo.GoodsCode))
                            {
                                // Last is set to the settle price as well, so views that read Last
                                // show the settlement value.
                                goods.Settle = settle;
                                goods.Last = settle;
                                // The goods time is changed only when a trade time was parsed;
                                // otherwise the goods keeps its old time.
                                if (!time.Equals(DateTime.MinValue))
                                {
                                    goods.Time = time;
                                }
                                if (m_QuoteSettlement != null)
                                {
                                    m_QuoteSettlement(null, new CommonControl.Quote.QuoteControlMessageEventArgs(
                                        goods, (CommonControl.Quote.QuoteControlMessage)goodsinfo.HqTradeStatus));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新交易日
        /// </summary>
        private static void UpdateExchangeDate(string exchange, int sort, DateTime tradeDate)
        {
            // The null check happens before the lock is taken, and the loop then runs under
            // GroupConfigManager.SyncRoot.
            if (GroupConfigManager.Configs != null)
            {
                lock (GroupConfigManager.SyncRoot)
                {
                    for (int i = 0; i < GroupConfigManager.Configs.Count; i++)
                    {
                        GoodsGroupConfig config = GroupConfigManager.Configs[i];
                        // With sort 0 every config of the exchange gets the date. Otherwise only
                        // the config whose Id is exchange plus a space plus sort gets it, e.g. "12
                        // 3" for exchange "12" and sort 3.
                        if ((sort == 0 && config.ExchangeCode == exchange)
                            || config.Id == exchange + " " + sort)
                        {
                            config.TradeDate = tradeDate;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the nominal exchange's additional goods into the AdvQuote and KeysWizard memory
        /// tables. It then rebuilds the nominal tab and reloads the user's custom plates. Responses
        /// with any other function code are ignored.
        /// </summary>
        private static void QuoteLink_Response(object sender, Communication.ResponseEventArgs e)
        {
            GarviRel.RecordSet rs = e.RecordSet;

            AppFunction func = (AppFunction)e.FunctionCode;
            if (func == AppFunction.AdditionalGoods)
            {
                // Polls every 500 ms with no timeout and blocks the calling thread until both
                // cache tables are present, since they are written below.
                while (!CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.AdvQuote)
                    || !CommonControl.Caches.MemoryData.ContainsKey(MemoryCacheType.KeysWizard))
                {
                    System.Threading.Thread.Sleep(500);
                }

                GarviRel.Records records;
                rs.GetRecords(out records);
                GarviRel.Record record;
                records.GetRecordByKey("CodeRecord", out record);
                GarviRel.Rows rows;
                record.GetRows(out rows);

                // An empty row set is only logged with its raw XML. The tab init and plate load at
                // the end still run.
                if (rows.Count > 0)
                {
                    DataTable quoteGoodsTable = CommonControl.Caches.MemoryData[MemoryCacheType.AdvQuote];
                    DataTable keysWizardTable = CommonControl.Caches.MemoryData[MemoryCacheType.KeysWizard];

                    // The rows lock is held for the whole loop. The KeysWizard lock below is taken
                    // inside it, so this method always takes the rows lock first.
                    lock (quoteGoodsTable.Rows.SyncRoot)
                    {
                        for (int i = 0; i < rows.Count; i++)
                        {
                            GarviRel.Row row;
                            rows.GetRowByIndex(i, out row);
                            GarviRel.Items items;
                            row.GetItems(out items);

                            //h代号
                            string hcode = string.Empty;
                            GarviRel.Item item;
                            items.GetItemByKey("SecCode", out item);
                            // "N/A" is treated the same as a missing or empty value, here and for
                            // every item read below.
                            if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                            {
                                hcode = item.Value;
                            }

                            //交易所
                            string exchange = string.Empty;
                            items.GetItemByKey("Exchange", out item);
                            if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                            {
                                exchange = item.Value;
                            }

                            // Only goods of the nominal exchange are stored, and rows for any
                            // other exchange are skipped. Find with two values depends on the
                            // table's primary key being exchange and code, in that order.
                            if (exchange == CommonControl.QuoteCategoryManager.NominalExchangeCode)
                            {
                                DataRow dr = quoteGoodsTable.Rows.Find(new object[] { exchange, hcode });
                                if (dr == null)
                                {
                                    // A new row gets its key columns and is added at once, then
                                    // filled in place like an existing row.
                                    dr = quoteGoodsTable.NewRow();
                                    dr[CommonControl.Quote.QuoteItem.Exchange.ToString()] = exchange;
                                    dr["SecCode"] = hcode;
                                    quoteGoodsTable.Rows.Add(dr);
                                }

                                //名称
                                items.GetItemByKey("SName", out item);
                                if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                {
                                    dr[CommonControl.Quote.QuoteItem.Name.ToString()] = item.Value;
                                }

                                //品种
                                string code = "0";
                                // Exchange "250" always gets the fixed Sort 23 and ignores any
                                // Sort item. Because of the check above, this branch runs only
                                // when the nominal exchange code is "250".
                                if (exchange == "250")
                                {
                                    dr[CommonControl.Quote.QuoteItem.Sort.ToString()] = 23;
                                }
                                else
                                {
                                    items.GetItemByKey(CommonControl.Quote.QuoteItem.Sort.ToString(), out item);
                                    if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                    {
                                        dr[CommonControl.Quote.QuoteItem.Sort.ToString()] = item.Value;
                                    }
                                }
                                // code is read back from the row, so an existing row keeps its
                                // earlier Sort when the item is missing. A DBNull column gives an
                                // empty string, which stops the open/close request below.
                                code = dr[CommonControl.Quote.QuoteItem.Sort.ToString()].ToString();


                                //关联交易所
                                string refExchange = string.Empty;
                                //关联商品
                                string refgoods = string.Empty;
                                //cme
                                items.GetItemByKey(CommonControl.Quote.QuoteItem.HqExchange.ToString(), out item);
                                // The related exchange is stored in the SectorCode column and the
                                // related goods in RelateCode.
                                if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                {
                                    refExchange = item.Value;
                                    dr[CommonControl.Quote.QuoteItem.SectorCode.ToString()] = refExchange;
                                }
                                //PL0
                                items.GetItemByKey(CommonControl.Quote.QuoteItem.HqCode.ToString(), out item);
                                if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                {
                                    refgoods = item.Value;
                                    dr[CommonControl.Quote.QuoteItem.RelateCode.ToString()] = refgoods;
                                }
                                // DPlace is stored in "DecimalPlace" and MinQPrice in "MiniFluct",
                                // so these column names differ from the item keys.
                                items.GetItemByKey(CommonControl.Quote.QuoteItem.DPlace.ToString(), out item);
                                if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                {
                                    dr["DecimalPlace"] = item.Value;
                                }
                                items.GetItemByKey(CommonControl.Quote.QuoteItem.MarketCode.ToString(), out item);
                                if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                {
                                    dr[CommonControl.Quote.QuoteItem.MarketCode.ToString()] = item.Value;
                                }

                                items.GetItemByKey(CommonControl.Quote.QuoteItem.MinQPrice.ToString(), out item);
                                if (item != null && !string.IsNullOrEmpty(item.Value) && item.Value != "N/A")
                                {
                                    dr["MiniFluct"] = item.Value;
                                }

                                DataRow keyrow = null;

                                #region 同步更新键盘精灵
                                lock (CommonControl.KeysWizard.SyncObj)
                                {
                                    // Single quotes are doubled so the filter expression parses;
                                    // for example, O'K becomes O''K. Only the first matching
                                    // keyboard row is used.
                                    DataRow[] keys = keysWizardTable.Select("Value='" + exchange.Replace("'", "''") + "' And Value2='" + hcode.Replace("'", "''") + "'");
                                    if (keys.Length > 0)
                                    {
                                        keyrow = keys[0];
                                    }
                                    else
                                    {
                                        keyrow = keysWizardTable.NewRow();

                                        keysWizardTable.Rows.Add(keyrow);
                                    }

                                    // Found and new keyboard rows alike are overwritten with the
                                    // current values, under the lock the readers take. Spell is
                                    // derived from the name just stored in dr.
                                    keyrow["Value"] = exchange;
                                    keyrow["Value2"] = hcode;
                                    // ChooseCode and Name are copied from the quote row, so a
                                    // column that was never set passes DBNull on to the keyboard
                                    // row.
                                    keyrow["ChooseCode"] = dr[CommonControl.Quote.QuoteItem.MarketCode.ToString()];
                                    keyrow["Name"] = dr[CommonControl.Quote.QuoteItem.Name.ToString()];
                                    keyrow["Remark"] = CommonControl.QuoteCategoryManager.NominalExchangeAbbr;
                                    keyrow["Type"] = 1;
                                    keyrow["Spell"] = ConvertHelper.GetPinYinFromChsWord(dr[CommonControl.Quote.QuoteItem.Name.ToString()].ToString());
                                }
                                #endregion

                                // The open/close request uses the related exchange and goods taken
                                // from this response's items, not those stored earlier in the row.
                                // A row without both items therefore sends no request.
                                if (!string.IsNullOrEmpty(refExchange) && !string.IsNullOrEmpty(refgoods) && !string.IsNullOrEmpty(code))
                                {
                                    RequestOpenClose(refExchange, refgoods, code);
                                }
                            }

                        }
                    }

                    // Both tables commit their changes after the loop, so added and modified rows
                    // become Unchanged.
                    quoteGoodsTable.AcceptChanges();
                    keysWizardTable.AcceptChanges();
                }
                else
                {
                    AddinConsole.FileLog.Write("未能接收到第三路行情商品,原包为:" + Environment.NewLine + rs.GetXml());
                }

                // These run after every AdditionalGoods response, including one that had no rows.
                CommonControl.Quote.CategoryMenuManager.InitNominalTab();
                Users.UserManager.LoadUserCustomPlate(Users.UserManager.UserConfigDirectory);
            }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// Delegates the login straight to AppLink.
        /// </summary>
        public static void Login(string userName, string password, string version)
        {
            AppLink.Login(userName, password, version);
        }

        public static void LoginTempApplink(string userName, string password, string version)
        {
            // With no temporary link the login does nothing and reports no error.
            if (TempAppLink != null)
            {
                TempAppLink.Login(userName, password, version);
            }
        }

        /// <summary>
        /// 请求数据
        /// </summary>
        public static void RequestCache(int funCode, string mdate, string mdatelimits, string mdatelimitsSec)
        {
            // Builds a single RecordSet that sends funCode both as the request's function and as
            // the hex FuncCode item.
            GarviRel.RecordSet rs = new GarviRel.RecordSetClass();

            GarviRel.Items items = new GarviRel.ItemsClass();
            items.AddItem("FuncCode", funCode.ToString(), GarviRel.EnumDataItemType.Hex);
            // Null is turned into an empty string so MDATE and MDateLimits are always sent.
            // MDateLimits1 is added only when given; for example, (…, null, "x", null) sends MDATE
            // "", MDateLimits "x" and no MDateLimits1.
            if (string.IsNullOrEmpty(mdate))
            {
                mdate = string.Empty;
            }
            items.AddItem("MDATE", mdate, GarviRel.EnumDataItemType.String);
            if (string.IsNullOrEmpty(mdatelimits))
            {
                mdatelimits = string.Empty;
            }
            items.AddItem("MDateLimits", mdatelimits, GarviRel.EnumDataItemType.String);
            if (!string.IsNullOrEmpty(mdatelimitsSec))
                items.AddItem("MDateLimits1", mdatelimitsSec, GarviRel.EnumDataItemType.String);


            rs.SetItems(items);

            AppLink.RequestData(funCode, rs);
        }

        /// <summary>
        /// Groups notify requests by server index and sends one history request per index.
        /// </summary>
        public static void RequestNotifyQuote(ICollection<QuoteGoods> reqQuotes)
        {
            if (reqQuotes.Count == 0)
            {
                return;
            }
            // Each known linker gets an empty Rows up front, so the send loop below calls
            // RequestHisQuote for every linker, even one with no rows. Indexes that are not among
            // the linkers are added later by AddSendQuest.
            Dictionary<int, GarviRel.Rows> requestRows =
                new Dictionary<int, GarviRel.Rows>();
            foreach (KeyValuePair<int, QuoteLinker> nLinker in netlinkerList)
            {
                requestRows.Add(nLinker.Key, new GarviRel.RowsClass());
            }

            try
            {
                string notifyType = EnumTypeToString.GetStringQuoteHistoryRequestType(
                    Data.CommResponse.QuoteHistoryRequestType.Notifys);
                foreach (var quote in reqQuotes)
                {
                    ReqHisQuoteTik goodsEntity = new ReqHisQuoteTik();
                    goodsEntity.ExchangeId = quote.ExchangeCode;
                    goodsEntity.GoodsCode = quote.GoodsCode;
                    goodsEntity.Sort = string.Empty + (int)quote.Sort;
                    goodsEntity.Type = notifyType;
                    // A server index of 0 is dropped by AddSendQuest, so that goods is not
                    // requested.
                    int nIndex = GetServerIndex(goodsEntity.ExchangeId, goodsEntity.Sort);
                    //提取有效的请求信息
                    AddSendQuest(nIndex, DateConversion.ReqHisQuoteTikToRow(goodsEntity), ref requestRows);
                }

                // Batches are not capped here, unlike in AddAndSendRequest; each index's rows go
                // out in one request.
                foreach (KeyValuePair<int, GarviRel.Rows> pair in requestRows)
                {
                    RequestHisQuote(ReqHisQuote.ReqHisQuoteNotify, pair.Value, pair.Key);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown. Batches already sent before the exception
                // stay sent.
                AddinConsole.FileLog.Write(ex);
            }
        }

        private static void AddSendQuest(int index, GarviRel.Row row, ref Dictionary<int, GarviRel.Rows> RequestIndexPari)
        {
            // Index 0 and null rows are dropped. Otherwise the row joins the index's batch, which
            // is created if it does not exist yet.
            if (index == 0 || row == null)
            {
                return;
            }

            GarviRel.Rows rows = null;
            if (RequestIndexPari.ContainsKey(index))
            {
                rows = RequestIndexPari[index];
            }
            else
            {
                rows = new GarviRel.RowsClass();
                RequestIndexPari.Add(index, rows);
            }
            rows.Add(row);
        }

        private static void RequestExchangeDate(ServerType sertype)
        {
            // netlinkerList is keyed by the ServerType's int value. An unregistered type makes
            // this a no-op.
            if (!netlinkerList.ContainsKey((int)sertype))
            {
                return;
            }
            netlinkerList[(int)sertype].RequestQuoteData(ReqHisQuote.ReqQuoteExchangeDate, new GarviRel.RowsClass());

            // Only AdditionalTrd with a nominal quote also gets the open/close request. Unlike
            // RequestExchangeDateAndOpenClose, no history open/close request is sent here.
            if (sertype == ServerType.AdditionalTrd && QuoteCategoryManager.HasNominalQuote)
            {
                RequestOpenClose(netlinkerList[(int)sertype]);
            }
        }

        /// <summary>
        /// 发送请求交易日
        /// </summary>
        public static void RequestExchangeDate()
        {
            RequestExchangeDateAndOpenClose();
        }

        private static void RequestExchangeDateAndOpenClose()
        {
            // Every linker gets a trading-date request. The AdditionalTrd linker, when a nominal
            // quote exists, is then also sent the open/close request and the history open/close
            // request, in that order.
            foreach (var keyvalue in netlinkerList)
            {
                AddinConsole.FileLog.Write("请求交易日:链路:" + keyvalue.Key);
                keyvalue.Value.RequestQuoteData(ReqHisQuote.ReqQuoteExchangeDate, new GarviRel.RowsClass());
                if (keyvalue.Value.ServerType == ServerType.AdditionalTrd && QuoteCategoryManager.HasNominalQuote)
                {
                    AddinConsole.FileLog.Write("请求开收盘时间:链路:" + keyvalue.Key);
                    RequestOpenClose(keyvalue.Value);
                    AddinConsole.FileLog.Write("请求历史开收盘时间:链路:" + keyvalue.Key);
                    RequestHisOpenClose(keyvalue.Value);
                }
            }
        }

        /// <summary>
        /// 请求历史开收盘
        /// </summary>
        internal static void RequestHisOpenClose(QuoteLinker linker)
        {
            // Sends a single row for the whole nominal exchange, with group "0", goods "0" and
            // type 'z'. DataLen carries the exchange code as hex and the start and end times are
            // empty. It differs from RequestOpenClose(QuoteLinker) only in the type character and
            // the request code.
            GarviRel.Rows rows = new GarviRel.RowsClass();
            GarviRel.Row row = new GarviRel.RowClass();
            GarviRel.Items items = new GarviRel.ItemsClass();
            items.AddItem(CommonControl.Quote.QuoteItem.ExchangeId.ToString(), CommonControl.QuoteCategoryManager.NominalExchangeCode, GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.GoodsGroupId.ToString(), "0", GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.GoodsCode.ToString(), "0", GarviRel.EnumDataItemType.String);
            items.AddItem(CommonControl.Quote.QuoteItem.Type.ToString(), string.Empty + 'z', GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.DataLen.ToString(), CommonControl.QuoteCategoryManager.NominalExchangeCode, GarviRel.EnumDataItemType.Hex);


            items.AddItem(CommonControl.Quote.QuoteItem.StartTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);
            items.AddItem(CommonControl.Quote.QuoteItem.EndTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);

            row.SetItems(items);

            rows.Add(row);
            linker.RequestQuoteData(ReqHisQuote.ReqHisQuoteMultiLine, rows);
        }

        /// <summary>
        /// Same row layout as RequestHisOpenClose but with type 'u', sent as ReqHisOpenClose.
        /// </summary>
        internal static void RequestOpenClose(QuoteLinker linker)
        {
            GarviRel.Rows rows = new GarviRel.RowsClass();
            GarviRel.Row row = new GarviRel.RowClass();
            GarviRel.Items items = new GarviRel.ItemsClass();
            items.AddItem(CommonControl.Quote.QuoteItem.ExchangeId.ToString(), CommonControl.QuoteCategoryManager.NominalExchangeCode, GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.GoodsGroupId.ToString(), "0", GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.GoodsCode.ToString(), "0", GarviRel.EnumDataItemType.String);
            items.AddItem(CommonControl.Quote.QuoteItem.Type.ToString(), string.Empty + 'u', GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.DataLen.ToString(), CommonControl.QuoteCategoryManager.NominalExchangeCode, GarviRel.EnumDataItemType.Hex);


            items.AddItem(CommonControl.Quote.QuoteItem.StartTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);
            items.AddItem(CommonControl.Quote.QuoteItem.EndTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);

            row.SetItems(items);

            rows.Add(row);
            linker.RequestQuoteData(ReqHisQuote.ReqHisOpenClose, rows);
        }

        /// <summary>
        /// Per-goods open/close request sent to the AdditionalTrd linker, using the related
        /// exchange and goods from QuoteLink_Response. It does nothing if that linker is absent or
        /// null.
        /// </summary>
        private static void RequestOpenClose(string exchangeref, string goodscoderef, string goodsgroup)
        {
            int index = (int)ServerType.AdditionalTrd;
            if (netlinkerList != null && netlinkerList.ContainsKey(index))
            {
                var link = netlinkerList[index];
                if (link != null)
                {
                    GarviRel.Rows rows = new GarviRel.RowsClass();
                    GarviRel.Row row = new GarviRel.RowClass();
                    GarviRel.Items items = new GarviRel.ItemsClass();
                    items.AddItem(CommonControl.Quote.QuoteItem.ExchangeId.ToString(), exchangeref, GarviRel.EnumDataItemType.Char);
                    items.AddItem(CommonControl.Quote.QuoteItem.GoodsGroupId.ToString(), goodsgroup, GarviRel.EnumDataItemType.Char);
                    items.AddItem(CommonControl.Quote.QuoteItem.GoodsCode.ToString(), goodscoderef, GarviRel.EnumDataItemType.String);
                    items.AddItem(CommonControl.Quote.QuoteItem.Type.ToString(), string.Empty + 'u', GarviRel.EnumDataItemType.Char);
                    // DataLen takes the related exchange code here, where the whole-exchange
                    // variants pass the nominal exchange code.
                    items.AddItem(CommonControl.Quote.QuoteItem.DataLen.ToString(), exchangeref, GarviRel.EnumDataItemType.Hex);


                    items.AddItem(CommonControl.Quote.QuoteItem.StartTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);
                    items.AddItem(CommonControl.Quote.QuoteItem.EndTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);

                    row.SetItems(items);

                    rows.Add(row);
                    link.RequestQuoteData(ReqHisQuote.ReqHisOpenClose, rows);
                }
            }
        }


        /// <summary>
        /// NetLinker variant of the nominal open/close request. Its RequestQuoteData takes the
        /// request code as an int.
        /// </summary>
        internal static void RequestOpenClose(Communication.NetLinker linker)
        {
            GarviRel.Rows rows = new GarviRel.RowsClass();
            GarviRel.Row row = new GarviRel.RowClass();
            GarviRel.Items items = new GarviRel.ItemsClass();
            items.AddItem(CommonControl.Quote.QuoteItem.ExchangeId.ToString(), CommonControl.QuoteCategoryManager.NominalExchangeCode, GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.GoodsGroupId.ToString(), "0", GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.GoodsCode.ToString(), "0", GarviRel.EnumDataItemType.String);
            items.AddItem(CommonControl.Quote.QuoteItem.Type.ToString(), string.Empty + 'u', GarviRel.EnumDataItemType.Char);
            items.AddItem(CommonControl.Quote.QuoteItem.DataLen.ToString(), CommonControl.QuoteCategoryManager.NominalExchangeCode, GarviRel.EnumDataItemType.Hex);


            items.AddItem(CommonControl.Quote.QuoteItem.StartTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);
            items.AddItem(CommonControl.Quote.QuoteItem.EndTime.ToString(), string.Empty, GarviRel.EnumDataItemType.Hex);

            row.SetItems(items);

            rows.Add(row);
            linker.RequestQuoteData((int)ReqHisQuote.ReqHisOpenClose, rows);
        }

        private static void AddAndSendRequest(int index, GarviRel.Row row, ReqHisQuote reqCode, ref Dictionary<int, GarviRel.Rows> requestRows)
        {
            // Index 0 drops the row without sending it.
            if (index == 0)
            {
                return;
            }

            GarviRel.Rows rows = null;
            if (requestRows.ContainsKey(index))
            {
                rows = requestRows[index];
                // A batch is sent as soon as it already holds 60 rows, and the new row then starts
                // a fresh batch, so no batch passes 60. For example, the 61st row sends rows 1 to
                // 60 and begins a new batch with row 61. A batch under 60 rows stays in requestRows for
                // the caller to send.
                if (rows.Count == 60)
                {
                    RequestHisQuote(reqCode, rows, index);
                    // The full batch is removed once sent, so the lookup below starts a new Rows
                    // for the incoming row.
                    requestRows.Remove(index);
                }
            }
            // The lookup is repeated because the key may just have been removed above.
            rows = null;
            if (requestRows.ContainsKey(index))
            {
                rows = requestRows[index];
            }
            else
            {
                rows = new GarviRel.RowsClass();
                requestRows.Add(index, rows);
            }
            rows.Add(row);
        }
        #endregion
    }
}
