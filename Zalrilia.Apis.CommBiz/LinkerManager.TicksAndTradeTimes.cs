/*
 * Turns raw market data from the quote servers into client objects. ComboTikQuote maps one
 * text-valued tick onto a TikQuote through three parse helpers, and netLinkers_HisQuoteMsg decodes
 * binary history replies by their first byte. Trade-date and open/close replies change the shared
 * GoodsGroupConfig collection under GroupConfigManager.SyncRoot: trade dates go through the
 * UpdateGroupConfigByExchangeDate overloads, and open/close times go through
 * UpdateGoodsGroupConfigOpenClose, which builds each config's sessions from its current TradeDate.
 * Exchange-change replies refresh ExchangeManager.ChangeList. Trade-date and open/close replies
 * are not passed on to m_HisQuoteResponse; the other handled replies are.
 */
using System;
using System.Collections.Generic;



using Zalrilia.Apis.Communication;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Diagnostics;



namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 行情管理类
    /// </summary>
    public static partial class LinkerManager
    {
        #region 私有方法
        #region 组合报价
        /// <summary>
        /// Builds a TikQuote for one tick whose fields all arrive as text; each field is added only
        /// when present, so a missing field leaves its QuotePartical absent, though unparsable text
        /// still adds zero through the helpers below.
        /// </summary>
        private static TikQuote ComboTikQuote(GarviRel.QuoteTick quote)
        {
            // The exchange ID becomes the exchange code as text, and the ware code loses every
            // space, so "AB 12" becomes "AB12"; together they form the Goods the quote belongs to.
            string exchangeCode = (quote.ExchangeID).ToString();
            string wareCode = quote.Ware.Replace(" ", "");
            Goods good = new Goods(exchangeCode, wareCode);

            TikQuote tikQuote = new TikQuote(good);
            // Date and time are joined with no separator before parsing; when FormatHelper gives
            // back DateTime.MinValue the quote takes the current server time instead, so an
            // unreadable stamp still yields a usable time.
            string dateTimeStr = quote.Date + quote.Time;
            tikQuote.Time = FormatHelper.DateTimeFromString(dateTimeStr);
            if (tikQuote.Time == DateTime.MinValue)
            {
                tikQuote.Time = ApplicationParamater.ServerTimeNow;
            }
            // LocalTime is set to the server time at conversion even when the tick's own stamp
            // parsed.
            tikQuote.LocalTime = ApplicationParamater.ServerTimeNow;

            // Ask prices keep the tick's level names, Ask5 to Ask5 and so on, the same levels
            // QuoteGoods reads and the bid side below uses.
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.Ask5, quote.Ask5);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.Ask4, quote.Ask4);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.Ask3, quote.Ask3);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.Ask2, quote.Ask2);
            // The tick's unnumbered Ask is the first level and maps to BestAsk.
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.BestAsk, quote.Ask);

            // Ask sizes follow the same level order as the ask prices, with the unnumbered
            // AskVolume as the first-level size.
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskQuantity5, quote.AskVolume5);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskQuantity4, quote.AskVolume4);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskQuantity3, quote.AskVolume3);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskQuantity2, quote.AskVolume2);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskQuantity, quote.AskVolume);



            // Bid prices and sizes are added from the best level outward, with the unnumbered Bid
            // and BidVolume as level one.
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.BestBid, quote.Bid);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.BidPrice2, quote.Bid2);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.BidPrice3, quote.Bid3);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.BidPrice4, quote.Bid4);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.BidPrice5, quote.Bid5);

            AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidQuantity, quote.BidVolume);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidQuantity2, quote.BidVolume2);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidQuantity3, quote.BidVolume3);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidQuantity4, quote.BidVolume4);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidQuantity5, quote.BidVolume5);


            AddQuoteTikToDataDecType(tikQuote, QuotePartical.LatestPrice, quote.Last);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.LatestQuantity, quote.LastVolume);


            AddQuoteTikToDataDecType(tikQuote, QuotePartical.OpenPrice, quote.Open);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.Ceiling, quote.High);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.Floor, quote.Low);

            // Total volume and open interest go through the long helper, which, unlike the int and
            // decimal ones, does not skip the text "N/A", so that text stores 0.
            AddQuoteTikToDataLongType(tikQuote, QuotePartical.TotalQuantity, quote.TotalVolume);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.TotalTurnover, quote.TotalTurnover);

            // These text fields are copied unparsed and only when non-empty.
            if (!string.IsNullOrEmpty((quote.PriceEarningsRatio1)))
            {
                tikQuote.Add(QuotePartical.PriceEarningsRatio1, quote.PriceEarningsRatio1);
            }
            if (!string.IsNullOrEmpty(quote.AskQueueInfo))
            {
                tikQuote.Add(QuotePartical.AskSequence, quote.AskQueueInfo);
            }
            if (!string.IsNullOrEmpty(quote.BidQueueInfo))
            {
                tikQuote.Add(QuotePartical.BidSequence, quote.BidQueueInfo);
            }
            if (!string.IsNullOrEmpty(quote.PublicTradeType))
            {
                tikQuote.Add(QuotePartical.PublicTradeType, quote.PublicTradeType);
            }
            AddQuoteTikToDataLongType(tikQuote, QuotePartical.TotalPosition, quote.TotalOpenInterest);
            AddQuoteTikToDataDecType(tikQuote, QuotePartical.IEP, quote.IEP);
            AddQuoteTikToDataIntType(tikQuote, QuotePartical.IEV, quote.IEV);
            // Per-level order counts are read only when the exchange code, the tick's ExchangeID
            // as text, is "81"; for any other exchange they are ignored even if the tick carries
            // them.
            if (good.ExchangeCode == "81")
            {
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidOrder, quote.BidOrder);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidOrder2, quote.BidOrder2);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidOrder3, quote.BidOrder3);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidOrder4, quote.BidOrder4);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.BidOrder5, quote.BidOrder5);

                AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskOrder, quote.AskOrder);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskOrder2, quote.AskOrder2);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskOrder3, quote.AskOrder3);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskOrder4, quote.AskOrder4);
                AddQuoteTikToDataIntType(tikQuote, QuotePartical.AskOrder5, quote.AskOrder5);
            }

            return tikQuote;
        }

        /// <summary>
        /// Adds nothing for null or empty text; any other text that fails to parse, "N/A" included,
        /// adds 0, because TryParse sets the out value to 0 on failure.
        /// </summary>
        private static void AddQuoteTikToDataLongType(TikQuote tik, QuotePartical enumQP, string strTik)
        {
            if (!string.IsNullOrEmpty(strTik))
            {
                long val = 0;
                long.TryParse(strTik, out val);
                tik.Add(enumQP, val);
            }
        }
        /// <summary>
        /// Works like the long helper but also skips the literal "N/A"; other unparsable text, such
        /// as "12.5" for an integer field, still adds 0.
        /// </summary>
        private static void AddQuoteTikToDataIntType(TikQuote tik, QuotePartical enumQP, string strTik)
        {
            if (!string.IsNullOrEmpty(strTik) && strTik != "N/A")
            {
                int val = 0;
                int.TryParse(strTik, out val);
                tik.Add(enumQP, val);
            }
        }
        /// <summary>
        /// Decimal variant with the same "N/A" skip; decimal.TryParse reads the text with the
        /// current culture's number format, and a failed parse adds 0.
        /// </summary>
        private static void AddQuoteTikToDataDecType(TikQuote tik, QuotePartical enumQP, string strTik)
        {
            if (!string.IsNullOrEmpty(strTik) && strTik != "N/A")
            {
                decimal val = 0;
                decimal.TryParse(strTik, out val);
                tik.Add(enumQP, val);
            }
        }
        #endregion
        /// <summary>
        /// Handles one binary history reply from a NetLinker, which must be the sender; byte 0
        /// names the request type, and replies of ten bytes or fewer are dropped before any
        /// decoding or forwarding.
        /// </summary>
        private static void netLinkers_HisQuoteMsg(object sender, HistoryQuoteEventArgs e)
        {
            NetLinker netLink = (NetLinker)sender;

            char cmdType = '\0';
            if (e.Data.Length > 10)
            {
                cmdType = (char)e.Data[0];
            }
            else
            {
                return;
            }
            // The byte is widened to char and cast to the enum, so the enum's values are compared
            // as character codes.
            QuoteHistoryRequestType reqType = (QuoteHistoryRequestType)cmdType;

            switch (reqType)
            {
                #region 交易日
                // Trade-date reply: after a 10-byte header come 6-byte records of exchange byte,
                // group byte and a 4-byte signed count of seconds; with 22 bytes, records start at
                // 10 and 16, and a tail shorter than 6 bytes is ignored.
                case QuoteHistoryRequestType.TradeDate:
                    // The whole reply is applied under the config lock, so other code taking the
                    // same lock never sees it half applied.
                    lock (GroupConfigManager.SyncRoot)
                    {
                        GroupConfigCollection config = GroupConfigManager.Configs;
                        int count = e.Data.Length;

                        string exchange = string.Empty;
                        string group = string.Empty;

                        for (int i = 10; i + 6 <= count; )
                        {
                            // A byte becomes its decimal text, so byte 81 gives "81".
                            exchange = e.Data[i].ToString();
                            // For the AdditionalTrd linker the nominal exchange code replaces the
                            // byte from the reply unless that code is "250"; the other two cases
                            // use the same override.
                            if (netLink.Id == (int)ServerType.AdditionalTrd && QuoteCategoryManager.NominalExchangeCode != "250")
                            {
                                exchange = QuoteCategoryManager.NominalExchangeCode;
                            }
                            group = e.Data[i + 1].ToString();

                            // The lookup key is exchange, a space and group, so bytes 81 and 3
                            // give "81 3".
                            string config_id = exchange + ' ' + group;
                            // BitConverter reads the four bytes after the group in the machine's
                            // byte order; a count of zero or less leaves the date at
                            // DateTime.MinValue, and that value is still applied to the config
                            // below.
                            int day = BitConverter.ToInt32(e.Data, i + 2);

                            DateTime date = DateTime.MinValue;
                            if (day > 0)
                            {
                                // A positive count is seconds after
                                // ApplicationParamater.BasicDateTime, so 86400 gives the day after
                                // it.
                                date = ApplicationParamater.BasicDateTime.AddSeconds(day);
                            }

                            AddinConsole.FileLog.Write("接收来自" + netLink.Id + "号行情服务的交易日数据:" + exchange + " " + group + " Mark:" + date.ToShortDateString());

                            // The group text comes from a byte and always parses, so the group
                            // number is taken directly as a GoodsType.
                            int GroupConfigStyle = 0;
                            if (!int.TryParse(group, out GroupConfigStyle))
                            {
                                GroupConfigStyle = 0;
                            }
                            GoodsType goodsType = (GoodsType)GroupConfigStyle;

                            GoodsGroupConfig groupConfig;
                            // A Period group sets the date on every config of that exchange,
                            // whatever its group; only when none exists is a new Period config
                            // created and then dated below.
                            if (goodsType == GoodsType.Period)
                            {
                                int record = UpdateGroupConfigByExchangeDate(exchange, date);
                                if (record == 0)
                                {
                                    groupConfig = new GoodsGroupConfig(exchange, goodsType);
                                    config.Add(groupConfig);
                                }
                                else
                                {
                                    // Every matching config already has the date, so the cursor
                                    // moves to the next record here and the single-config update
                                    // below is skipped.
                                    i = i + 4 + 2;
                                    continue;
                                }
                            }
                            else
                            {
                                // Other groups update exactly one config, found by key or created
                                // and added first.
                                if (config.Contains(config_id))
                                {
                                    groupConfig = config[config_id];
                                }
                                else
                                {
                                    groupConfig = new GoodsGroupConfig(exchange, goodsType);
                                    config.Add(groupConfig);
                                }
                            }
                            UpdateGroupConfigByExchangeDate(groupConfig, date);
                            // Steps over the two code bytes and the four-byte seconds count.
                            i = i + 4 + 2;
                        }
                    }
                    // Trade-date replies return here and never reach m_HisQuoteResponse.
                    return;
                #endregion
                #region 接受服务端发来的开收盘时间 采用压缩格式
                // Open/close reply: byte 1 is the exchange, byte 2 the group, then six 4-character
                // fields from byte 3, three opens followed by three closes; fewer than 27 bytes
                // drops the reply.
                case QuoteHistoryRequestType.CloseComp:
                    if (e.Data.Length < 3 + 6 * 4)
                    {
                        return;
                    }
                    string exchange1 = e.Data[1].ToString();
                    if (netLink.Id == (int)ServerType.AdditionalTrd && QuoteCategoryManager.NominalExchangeCode != "250")
                    {
                        exchange1 = QuoteCategoryManager.NominalExchangeCode;
                    }
                    string group1 = e.Data[2].ToString();

                    string config_id1 = exchange1 + " " + group1;
                    // iHour is the read cursor; it advances one byte per character and ends at 27.
                    int iHour = 3;
                    char c11 = (char)e.Data[iHour++], c12 = (char)e.Data[iHour++],
                         c13 = (char)e.Data[iHour++], c14 = (char)e.Data[iHour++];
                    // Each byte is taken as one character and NUL padding is stripped, so an
                    // unused session slot becomes an empty string and is skipped later.
                    string openTime1 = string.Empty + c11 + c12 + c13 + c14;
                    openTime1 = openTime1.Replace("\0", "");
                    char c21 = (char)e.Data[iHour++], c22 = (char)e.Data[iHour++],
                         c23 = (char)e.Data[iHour++], c24 = (char)e.Data[iHour++];
                    string openTime2 = string.Empty + c21 + c22 + c23 + c24;
                    openTime2 = openTime2.Replace("\0", "");

                    char c31 = (char)e.Data[iHour++], c32 = (char)e.Data[iHour++],
                         c33 = (char)e.Data[iHour++], c34 = (char)e.Data[iHour++];
                    string openTime3 = string.Empty + c31 + c32 + c33 + c34;
                    openTime3 = openTime3.Replace("\0", "");
                    // Closes start at byte 15, after the three opens.
                    char c41 = (char)e.Data[iHour++], c42 = (char)e.Data[iHour++],
                            c43 = (char)e.Data[iHour++], c44 = (char)e.Data[iHour++];
                    string closeTime1 = string.Empty + c41 + c42 + c43 + c44;
                    closeTime1 = closeTime1.Replace("\0", "");


                    char c51 = (char)e.Data[iHour++], c52 = (char)e.Data[iHour++],
                            c53 = (char)e.Data[iHour++], c54 = (char)e.Data[iHour++];
                    string closeTime2 = string.Empty + c51 + c52 + c53 + c54;
                    closeTime2 = closeTime2.Replace("\0", "");

                    char c61 = (char)e.Data[iHour++], c62 = (char)e.Data[iHour++],
                    c63 = (char)e.Data[iHour++], c64 = (char)e.Data[iHour++];
                    string closeTime3 = string.Empty + c61 + c62 + c63 + c64;
                    closeTime3 = closeTime3.Replace("\0", "");



                    // Parsing is done outside the lock; only the config changes are made under it.
                    lock (GroupConfigManager.SyncRoot)
                    {
                        AddinConsole.FileLog.Write("接收来自" + netLink.Id + "号行情服务的开收盘数据");

                        GroupConfigCollection config = GroupConfigManager.Configs;

                        int GroupConfigStyle = 0;
                        if (!int.TryParse(group1, out GroupConfigStyle))
                        {
                            GroupConfigStyle = 0;
                        }
                        GoodsType goodsType = (GoodsType)GroupConfigStyle;

                        // For Period groups the times go to every existing config of that
                        // exchange; unlike the trade-date case, nothing is created when none
                        // exists.
                        if (goodsType == GoodsType.Period)
                        {
                            foreach (GoodsGroupConfig item in config)
                            {
                                if (item.ExchangeCode == exchange1)
                                {
                                    // Arguments are paired as open and close per session, although
                                    // the reply sends all opens first.
                                    UpdateGoodsGroupConfigOpenClose(openTime1, closeTime1, openTime2, closeTime2, openTime3, closeTime3, item);

                                }
                            }
                        }
                        else
                        {
                            // Other groups get or create the single config keyed by exchange and
                            // group.
                            GoodsGroupConfig groupConfig = null;

                            if (config.Contains(config_id1))
                            {
                                groupConfig = config[config_id1];
                            }
                            else
                            {
                                groupConfig = new GoodsGroupConfig(exchange1, goodsType);
                                config.Add(groupConfig);
                            }
                            UpdateGoodsGroupConfigOpenClose(openTime1, closeTime1, openTime2, closeTime2, openTime3, closeTime3, groupConfig);
                        }
                    }
                    // Returns like the trade-date case, so open/close replies are not forwarded.
                    return;
                #endregion
                // Exchange-change reply: 30-byte records from byte 1 hold exchange, group, six
                // 4-character fields (three types, then three states) and a 4-byte seconds count;
                // a remainder under 30 bytes ends the loop.
                case QuoteHistoryRequestType.ExchangeChange:
                    for (int n = 1; n < e.Data.Length; n++)
                    {
                        if (e.Data.Length - n < 30) { break; }


                        string exchange = e.Data[n].ToString();
                        if (netLink.Id == (int)ServerType.AdditionalTrd && QuoteCategoryManager.NominalExchangeCode != "250")
                        {
                            exchange = QuoteCategoryManager.NominalExchangeCode;
                        }
                        // n is advanced by hand through the record: starting at 1, the record
                        // covers bytes 1 to 30 and leaves n at 31, and the loop's own increment
                        // then moves it to 32 for the next record.
                        n++;
                        // The group stays a number here rather than becoming text as in the other
                        // cases.
                        int EchangeGroup = e.Data[n];
                        n++;

                        char c1 = (char)e.Data[n];
                        n++;
                        char c2 = (char)e.Data[n];
                        n++;
                        char c3 = (char)e.Data[n];
                        n++;
                        char c4 = (char)e.Data[n];
                        n++;
                        string type1 = string.Empty + c1 + c2 + c3 + c4;
                        type1 = type1.Replace("\0", "");
                        c1 = (char)e.Data[n];
                        n++;
                        c2 = (char)e.Data[n];
                        n++;
                        c3 = (char)e.Data[n];
                        n++;
                        c4 = (char)e.Data[n];
                        n++;
                        string type2 = string.Empty + c1 + c2 + c3 + c4;
                        type2 = type2.Replace("\0", "");
                        c1 = (char)e.Data[n];
                        n++;
                        c2 = (char)e.Data[n];
                        n++;
                        c3 = (char)e.Data[n];
                        n++;
                        c4 = (char)e.Data[n];
                        n++;
                        string type3 = string.Empty + c1 + c2 + c3 + c4;
                        type3 = type3.Replace("\0", "");
                        c1 = (char)e.Data[n];
                        n++;
                        c2 = (char)e.Data[n];
                        n++;
                        c3 = (char)e.Data[n];
                        n++;
                        c4 = (char)e.Data[n];
                        n++;
                        string state1 = string.Empty + c1 + c2 + c3 + c4;
                        state1 = state1.Replace("\0", "");
                        c1 = (char)e.Data[n];
                        n++;
                        c2 = (char)e.Data[n];
                        n++;
                        c3 = (char)e.Data[n];
                        n++;
                        c4 = (char)e.Data[n];
                        n++;
                        string state2 = string.Empty + c1 + c2 + c3 + c4;
                        state2 = state2.Replace("\0", "");
                        c1 = (char)e.Data[n];
                        n++;
                        c2 = (char)e.Data[n];
                        n++;
                        c3 = (char)e.Data[n];
                        n++;
                        c4 = (char)e.Data[n];
                        n++;
                        string state3 = string.Empty + c1 + c2 + c3 + c4;
                        state3 = state3.Replace("\0", "");
                        DateTime date = DateTime.MinValue;
                        // The same kind of seconds count as in the trade-date reply, read from the
                        // record's last four bytes.
                        int day = BitConverter.ToInt32(e.Data, n);
                        n = n + 4;
                        if (day > 0)
                        {
                            date = ApplicationParamater.BasicDateTime.AddSeconds(day);
                        }
                        ExchangeChange ech = new ExchangeChange(exchange, EchangeGroup, date);
                        // Mark pairs each type with its state, for example "T1,S1,T2,S2,," when
                        // the third pair is padding.
                        ech.Mark = type1 + "," + state1 + "," + type2 + "," + state2 + "," + type3 + "," + state3;
                        lock (GroupConfigManager.SyncRoot)
                        {
                            // Only dated changes are stored; an entry equal to this one by
                            // ExchangeChange's equality is removed first, so the list holds the
                            // newest date and Mark instead of a duplicate.
                            if (date > DateTime.MinValue)
                            {
                                if (ExchangeManager.ChangeList.Contains(ech))
                                {
                                    ExchangeManager.ChangeList.Remove(ech);
                                }
                                ExchangeManager.ChangeList.Add(ech);
                            }
                        }
                    }
                    break;
            }

            // Reached by exchange-change replies and by any request type the switch does not
            // handle; the raw bytes go on unchanged with a null sender, tagged with the linker's
            // Id as a ServerType and with the request type.
            if (m_HisQuoteResponse != null)
            {
                m_HisQuoteResponse(null, new ResponseEventArgs((ServerType)netLink.Id, (int)reqType, e.Data));
            }
        }

        /// <summary>
        /// Rebuilds a config's session list from scratch: old times are cleared, then a Prepare
        /// time, opens and closes are added in session order, each placed on config.TradeDate as it
        /// stands now.
        /// </summary>
        private static void UpdateGoodsGroupConfigOpenClose(string Open1, string Close1,
            string Open2, string Close2, string Open3, string Close3,
            GoodsGroupConfig config)
        {
            config.Time.Clear();

            //为了堵住ToShortDateString 年月添加为1 日为2 月加一操作
            if (Open1.Length >= 4)
            {
                // int.Parse throws unless the first four characters are digits, as in "0930". That
                // field gives a prepare time of "0929", one minute before the first open; "0000"
                // gives "2359", on the same trade date.
                string h = Open1.Substring(0, 2);
                string m = Open1.Substring(2, 2);

                DateTime time = new DateTime(1, 1, 2, int.Parse(h), int.Parse(m), 0);
                time = time.AddMinutes(-1);
                // HHmm gives a 24-hour time with leading zeros, matching the four-digit input
                // format.
                string preOpenTime = time.ToString("HHmm");

                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(preOpenTime, config.TradeDate), TradeTimeType.Prepare));
            }

            // Empty strings come from NUL-only fields, so a session with no second or third part
            // adds no entries for it.
            if (!string.IsNullOrEmpty(Open1))
            {
                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(Open1, config.TradeDate), TradeTimeType.Open));
            }
            if (!string.IsNullOrEmpty(Close1))
            {
                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(Close1, config.TradeDate), TradeTimeType.Close));
            }
            if (!string.IsNullOrEmpty(Open2))
            {
                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(Open2, config.TradeDate), TradeTimeType.Open));
            }
            if (!string.IsNullOrEmpty(Close2))
            {
                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(Close2, config.TradeDate), TradeTimeType.Close));
            }
            if (!string.IsNullOrEmpty(Open3))
            {
                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(Open3, config.TradeDate), TradeTimeType.Open));
            }
            if (!string.IsNullOrEmpty(Close3))
            {
                config.Time.Add(new TradeTime(FormatHelper.DateTimeFromTimeString(Close3, config.TradeDate), TradeTimeType.Close));
            }

            // Mark keeps all six fields, empties included, for example "0930,1130,1300,1500,,",
            // and is logged with the config id.
            config.Mark = Open1 + "," + Close1 + "," + Open2 + "," + Close2 + "," + Open3 + "," + Close3;

            AddinConsole.FileLog.Write("开收盘数据更新为:" + config.Id + " Mark:" + config.Mark);

        }

        /// <summary>
        /// Sets the date on every config of the exchange, whatever its group, and returns how many
        /// were set; zero tells the caller that no config exists yet and it must create one.
        /// </summary>
        private static int UpdateGroupConfigByExchangeDate(string exchange, DateTime date)
        {
            int record = 0;
            foreach (GoodsGroupConfig item in GroupConfigManager.Configs)
            {
                if (item.ExchangeCode == exchange)
                {
                    UpdateGroupConfigByExchangeDate(item, date);
                    record++;
                }
            }

            return record;
        }
        /// <summary>
        /// Only sets TradeDate; session times already built from an earlier date are not rebuilt.
        /// </summary>
        private static void UpdateGroupConfigByExchangeDate(GoodsGroupConfig config, DateTime date)
        {
            config.TradeDate = date;
        }

        #endregion
    }

}
