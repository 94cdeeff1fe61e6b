/*
 * Turns GarviRel record sets from server replies into application results, one handler per kind of
 * reply. Most handlers follow the same path. They read header items from the record set, take one
 * record (by index, or the one keyed "CodeRecord"), and walk its rows, reading each field by key.
 * The result is passed to m_Response with the incoming FunctionCode and a null sender. The two
 * corporate-action handlers instead push each row into QuoteChartManager and call ChartRefresh
 * once at the end. The login-style reply handler parses a server list, updates the shared
 * netlinkerList, resets the resend flag and clears OutTimeQuoteLinker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using System.Xml;
using Zalrilia.Diagnostics;
using Zalrilia.Apis.CommonControl.Quote;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using GarviRel;


namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 接口数据处理及连接管理器
    /// </summary>
    public static partial class LinkerManager
    {
        /// <summary>
        /// 发送除权除息内容
        /// </summary>
        /// <param name="e"></param>
        static void ResponseFactorContent(Communication.ResponseEventArgs e)
        {
            GarviRel.Records pRecs = null;
            GarviRel.Items pCommItems = null;
            GarviRel.Record pRec = null;
            GarviRel.Rows pRows = null;
            GarviRel.Item pCommItem = null;
            GarviRel.Row pRow = null;
            // Every lookup below reads into the same out variables, so pCommItem and pCommItems
            // always hold the most recent lookup, not an earlier one.
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetRecords(out pRecs);
            pRs.GetItems(out pCommItems);
            pCommItems.GetItemByKey("RsCount", out pCommItem);
            // RsCount sets how many records the loop walks; int.Parse throws if the value is not
            // an integer.
            int rscount = int.Parse(pCommItem.Value);


            pCommItems.GetItemByKey("AllCount", out pCommItem);
            string allcount = pCommItem.Value;
            
            pCommItems.GetItemByKey("Exchange", out pCommItem);
            string exchange = pCommItem.Value;


            DataTable contentList = new DataTable("ContentList");
            contentList.Columns.AddRange(new DataColumn[4] { new DataColumn("ID"), new DataColumn("StockCode"), new DataColumn("Value"), new DataColumn("Date") });

            // Adds a header row before the data: ID gets AllCount, StockCode gets the exchange,
            // Value gets "", and Date is left at its default because only three values are given.
            contentList.Rows.Add(allcount,exchange,"");

            // Inside each record, row 0 carries only the Date shared by the record, and rows 1
            // onward each carry one StockCode/Value pair. For example, a record keyed "A" with
            // three rows yields two table rows, both with ID "A" and row 0's date.
            for (int m = 0; m < rscount; m++)
            {
                pRecs.GetRecord(m, out pRec);
                pRec.GetRows(out pRows);
                pRows.GetRowByIndex(0, out pRow);
                // pCommItems is replaced here by the row's items, so the record-set items read
                // above are no longer reachable after this point.
                pRow.GetItems(out pCommItems);
                pCommItems.GetItemByKey("Date", out pCommItem);
                string date = pCommItem.Value;//除权日期
                //时间格式yyyy-MM-dd
                string key = pRec.Key;
                // Starts at 1 because row 0 was already consumed for the date.
                for (int k = 1; k < pRows.Count; k++)
                {
                    pRows.GetRowByIndex(k, out pRow);
                    pRow.GetItems(out pCommItems);
                    pCommItems.GetItemByKey("StockCode", out pCommItem);
                    string stockCode = pCommItem.Value;//股票代码
                    pCommItems.GetItemByKey("Value", out pCommItem);
                    string value = pCommItem.Value;//除权系数
                    contentList.Rows.Add(key, stockCode, value, date);
                }
            }
            // Consumers receive the header row first, then the data rows in record order, then row
            // order.
            m_Response(null, new ResponseEventArgs(ServerType.QuoteHistory, e.FunctionCode, contentList));

        }

        /// <summary>
        /// 除权除息内容
        /// </summary>
        static void ResponseFactorOption(Communication.ResponseEventArgs e)
        {
            GarviRel.Records pRecs = null;
            GarviRel.Items pCommItems = null;
            GarviRel.Record pRec = null;
            GarviRel.Rows pRows = null;
            GarviRel.Item pCommItem = null;
            GarviRel.Row pRow = null;
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetRecords(out pRecs);
            // Without a CodeRecord the method returns without raising any response, so the caller
            // gets no reply for this request.
            pRecs.GetRecordByKey("CodeRecord", out pRec);
            if (pRec == null)
            {
                return;
            }
            pRec.GetRows(out pRows);

            // The resulting document has the shape configuration/Translation/Row[@ID]/Code, with
            // one Row element per row in order.
            XmlDocument xmldoc = new XmlDocument();
            XmlNode xmlnode;
            xmlnode = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmldoc.AppendChild(xmlnode);
            XmlNode root = xmldoc.CreateElement("configuration");
            xmldoc.AppendChild(root);


            XmlNode translationNode = xmldoc.CreateElement("Translation");
            root.AppendChild(translationNode);

            for (int i = 0; i < pRows.Count; i++)
            {
                pRows.GetRowByIndex(i, out pRow);
                pRow.GetItems(out pCommItems);

                XmlNode rowNode = xmldoc.CreateElement("Row");
                translationNode.AppendChild(rowNode);

                XmlAttribute xmlatt = xmldoc.CreateAttribute("ID");
                xmlatt.Value = pRow.ID;

                rowNode.Attributes.Append(xmlatt);

                // Each item of the row becomes one Code element whose text is the item key, a
                // space, then the value passed through GetUnicodeString.
                for (int col = 0; col < pCommItems.Count; col++)
                {
                    pCommItems.GetItemByIndex(col, out pCommItem);
                    XmlNode codeNode = xmldoc.CreateElement("Code");
                    codeNode.InnerText = pCommItem.Key + " " + GetUnicodeString(pCommItem.Value);
                    rowNode.AppendChild(codeNode);
                }
            }
            m_Response(null, new ResponseEventArgs(ServerType.QuoteHistory, e.FunctionCode, xmldoc));
        }

        /// <summary>
        /// 中文Gb2312转Unicode
        /// </summary>
        /// <param name="strGB2312"></param>
        /// <returns></returns>
        static string GetUnicodeString(string strGB2312)
        {
            // Code page 936 is the GBK superset of GB2312; the name "Unicode" selects UTF-16
            // little-endian, the same encoding as Encoding.Unicode used for decoding below.
            Encoding gb2312 = Encoding.GetEncoding(936);//GB2312
            Encoding unicode = Encoding.GetEncoding("Unicode");

            // Because the input is already a .NET string, the round trip gives back the same text
            // for every character code page 936 can encode. Characters it cannot encode come back
            // as the encoder's replacement character.
            byte[] bytGB2312 = gb2312.GetBytes(strGB2312);

            byte[] bytUnicode = Encoding.Convert(gb2312, unicode, bytGB2312);
            return Encoding.Unicode.GetString(bytUnicode);
        }

        /// <summary>
        /// 返回分笔数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseDistllContent(Communication.ResponseEventArgs e)
        {
            GarviRel.Records pRecs = null;
            GarviRel.Items pCommItems = null;
            GarviRel.Record pRec = null;
            GarviRel.Rows pRows = null;
            GarviRel.Item pCommItem = null;
            GarviRel.Row pRow = null;
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetRecords(out pRecs);
            pRs.GetItems(out pCommItems);

            DataTable contentList = new DataTable("ContentList");
            // The composite key (PID, StockCode) lets Rows.Find detect repeats; adding a duplicate
            // key directly would throw a ConstraintException.
            contentList.Columns.AddRange(new DataColumn[3] { new DataColumn("PID"), new DataColumn("StockCode"), new DataColumn("Value") });
            contentList.PrimaryKey= new DataColumn[2] { contentList.Columns["PID"], contentList.Columns["StockCode"] };

            // Only the first record is read; any further records in the reply are not looked at.
            pRecs.GetRecord(0, out pRec);
            pRec.GetRows(out pRows);

            string pid = "";
            string code = "";
            string okValue = "";
            for (int k = 0; k < pRows.Count; k++)
            {
                pRows.GetRowByIndex(k, out pRow);
                pRow.GetItems(out pCommItems);
                pCommItems.GetItemByKey("PID", out pCommItem);
                pid = pCommItem.Value;
                pCommItems.GetItemByKey("StockCode", out pCommItem);
                code = pCommItem.Value;//股票代码
                pCommItems.GetItemByKey("Value", out pCommItem);
                okValue = pCommItem.Value;
                // Keeps the first row seen for each (PID, StockCode). For rows (1,X,a), (1,X,b),
                // (2,X,c), the table ends up with (1,X,a) and (2,X,c).
                DataRow drFind = contentList.Rows.Find(new object[2] { pid,code});

                if (drFind == null)
                {
                    contentList.Rows.Add(pid, code, okValue);
                }
            }

            m_Response(null, new ResponseEventArgs(ServerType.QuoteHistory, e.FunctionCode, contentList));
        }

        /// <summary>
        /// 法人股东动态数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseMineReright(Communication.ResponseEventArgs e)
        {
            GarviRel.Records pRecs = null;
            GarviRel.Items pCommItems = null;
            GarviRel.Record pRec = null;
            GarviRel.Rows pRows = null;
            GarviRel.Item pCommItem = null;
            GarviRel.Row pRow = null;
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetRecords(out pRecs);
            pRs.GetItems(out pCommItems);
            pCommItems.GetItemByKey("Exchange", out pCommItem);
            string exchange = pCommItem.Value;
            pCommItems.GetItemByKey("SecCode", out pCommItem);
            string sec = pCommItem.Value;
            // Exchange and SecCode come from the record-set header and are attached to every entry
            // passed to AddFQInfo below.
            pRecs.GetRecordByKey("CodeRecord", out pRec);
            // Both identifiers and the CodeRecord are required; if either is missing, nothing is
            // added and the chart is not refreshed.
            if (string.IsNullOrEmpty(exchange) || string.IsNullOrEmpty(sec))
            {
                return;
            }
            if (pRec == null)
            {
                return;
            }
            pRec.GetRows(out pRows);
            if (pRows.Count > 0)
            {
                string infodate = "";
                double bonusPShare;
                double allotPShare;
                double subdiPShare;
                double consoPShare;
                double cashPShare1;
                double scashPShare1;
                double allotPrice;
                double trunPShare;
                // Each TryParse below writes its out value even on failure: a non-numeric field
                // gives 0, and an unparsable date gives DateTime's default.
                DateTime iDate=new DateTime();

                for (int i = 0; i < pRows.Count; i++)
                {
                    pRows.GetRowByIndex(i, out pRow);
                    pRow.GetItems(out pCommItems);
                    pCommItems.GetItemByKey("InfoDate", out pCommItem);//信息生成日
                    // A failed date parse yields 0001-01-01, which formats as "00010101000000"
                    // rather than stopping the loop.
                    DateTime.TryParse(pCommItem.Value, out iDate);
                    // The date is handed on as a 14-digit yyyyMMddHHmmss string, for example
                    // 2020-06-15 becomes "20200615000000".
                    infodate = iDate.ToString("yyyyMMddHHmmss");
                    pCommItems.GetItemByKey("BonusPShare", out pCommItem);//每10股送股
                    double.TryParse(pCommItem.Value, out bonusPShare);
                    pCommItems.GetItemByKey("AllotPShare", out pCommItem);//每10派息
                    double.TryParse(pCommItem.Value, out allotPShare);
                    pCommItems.GetItemByKey("SubdiPShare", out pCommItem);//每10股配股
                    double.TryParse(pCommItem.Value, out subdiPShare);
                    pCommItems.GetItemByKey("ConsoPShare", out pCommItem);//每10股转赠
                    double.TryParse(pCommItem.Value, out consoPShare);
                    pCommItems.GetItemByKey("CashPShare1", out pCommItem);//每10股红利
                    double.TryParse(pCommItem.Value, out cashPShare1);
                    pCommItems.GetItemByKey("ScashPShare1", out pCommItem);//每10送转总数
                    double.TryParse(pCommItem.Value, out scashPShare1);
                    pCommItems.GetItemByKey("AllotPrice", out pCommItem);//配股价
                    double.TryParse(pCommItem.Value, out allotPrice);
                    pCommItems.GetItemByKey("TrunPShare", out pCommItem);//每10送转总数
                    double.TryParse(pCommItem.Value, out trunPShare);
                    // One call per row, in row order, with all eight per-share figures and the
                    // security identifiers.
                    QuoteChartManager.AddFQInfo(infodate, bonusPShare, allotPShare, subdiPShare, consoPShare, cashPShare1, scashPShare1, allotPrice, trunPShare, exchange, sec);


                }

                //发送百算法K线实时刷新请求
                QuoteChartManager.ChartRefresh();
            }

        }

        /// <summary>
        /// 法人股东数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseMine(Communication.ResponseEventArgs e)
        {
            GarviRel.Records pRecs = null;
            GarviRel.Items pCommItems = null;
            GarviRel.Record pRec = null;
            GarviRel.Rows pRows = null;
            GarviRel.Item pCommItem = null;
            GarviRel.Row pRow = null;
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetRecords(out pRecs);
            pRs.GetItems(out pCommItems);
            pCommItems.GetItemByKey("Exchange", out pCommItem);
            // Unlike ResponseMineReright, this handler checks for a missing Exchange or SecCode
            // item and returns quietly instead of dereferencing it.
            if (pCommItem == null)
            {
                return;
            }
            string exchange = pCommItem.Value;
            pCommItems.GetItemByKey("SecCode", out pCommItem);
            if (pCommItem == null)
            {
                return;
            }
            string sec = pCommItem.Value;
            pRecs.GetRecordByKey("CodeRecord", out pRec);
            if (string.IsNullOrEmpty(exchange) || string.IsNullOrEmpty(sec))
            {
                return;
            }
            if (pRec == null)
            {
                return;
            }
            pRec.GetRows(out pRows);
            if (pRows.Count > 0)
            {
                string id = "";
                string edittit = "";
                int type;
                string retime = "";
                // Rows are walked from last to first, so AddMineInfo receives them in reverse of
                // the reply's order.
                for (int i = pRows.Count - 1; i >= 0; i--)
                {
                    pRows.GetRowByIndex(i, out pRow);
                    pRow.GetItems(out pCommItems);
                    pCommItems.GetItemByKey("id", out pCommItem);
                    id = pCommItem.Value;
                    pCommItems.GetItemByKey("edittit", out pCommItem);
                    edittit = pCommItem.Value;
                    pCommItems.GetItemByKey("type", out pCommItem);
                    // A missing or non-integer type leaves type at 0.
                    int.TryParse(pCommItem.Value, out type);
                    pCommItems.GetItemByKey("declaredate", out pCommItem);//发布日期
                    // DateTime.Parse throws if declaredate cannot be parsed, which ends the loop
                    // before later rows and before ChartRefresh.
                    retime = DateTime.Parse(pCommItem.Value).ToString("yyyyMMddHHmmss");
                    QuoteChartManager.AddMineInfo(exchange, sec, id, edittit, type, retime);
                }

                //发送百算法K线实时刷新请求
                QuoteChartManager.ChartRefresh();
            }

        }

        /// <summary>
        /// 发送市场滚动咨询数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseRollingNews(Communication.ResponseEventArgs e)
        {
            // A null result means no CodeRecord or no rows, and in that case no response event is
            // raised.
            NewsResponseData result = UnpackRollingNews(e.RecordSet);
            if (result != null)
                m_Response(null, new ResponseEventArgs(ServerType.QuoteHistory, e.FunctionCode, result));
        }
        /// <summary>
        /// 解析市场滚动咨询数据
        /// </summary>
        /// <param name="pRs"></param>
        /// <returns></returns>
        static NewsResponseData UnpackRollingNews(GarviRel.RecordSet pRs)
        {
            NewsResponseData result = null;
            Collection<QuoteNewsLine> lst = null;

            GarviRel.Records pRecs;
            GarviRel.Record pRec;
            GarviRel.Rows pRows;
            GarviRel.Row pRow;



            DateTime sendDate = DateTime.MinValue;

            GarviRel.Items pCommItems;
            pRs.GetItems(out pCommItems);

            GarviRel.Item pCommItem;

            pCommItems.GetItemByKey("MDATE", out pCommItem);
            // A missing MDATE item and an unparsable MDATE both leave sendDate at
            // DateTime.MinValue.
            if (pCommItem != null && !DateTime.TryParse(pCommItem.Value, out sendDate))
                sendDate = DateTime.MinValue;
            string mark = string.Empty;
            pCommItems.GetItemByKey("Mark", out pCommItem);
            if (pCommItem != null)
                mark = pCommItem.Value == "N/A" ? string.Empty : pCommItem.Value;

            pRs.GetRecords(out pRecs);
            pRecs.GetRecordByKey("CodeRecord", out pRec);
            if (pRec == null)
                return null;
            pRec.GetRows(out pRows);
            // The result object is created only when there is at least one row, so a record with
            // zero rows makes the method return null. A record whose rows all lack a valid id
            // still returns a non-null result with an empty list.
            if (pRows != null && pRows.Count > 0)
            {
                lst = new Collection<QuoteNewsLine>();
                result = new NewsResponseData(sendDate, lst);
                result.Mark = mark;
                // kind is shared across rows, but TryParse overwrites it on every call and Kind is
                // assigned only on a successful parse. A line whose type fails to parse therefore
                // keeps QuoteNewsLine's own default.
                int kind = 0;
                for (int i = 0, j = pRows.Count; i < j; i++)
                {
                    QuoteNewsLine line = null;
                    pRows.GetRowByIndex(i, out pRow);
                    pRow.GetItems(out pCommItems);

                    pCommItems.GetItemByKey("id", out pCommItem);
                    int id = 0;
                    // A row without an id, or whose id is not an integer, is skipped entirely.
                    if (pCommItem == null || !int.TryParse(pCommItem.Value, out id))
                        continue;
                    line = new QuoteNewsLine(id);

                    pCommItems.GetItemByKey("edittit", out pCommItem);
                    if (pCommItem != null)
                        line.Title = pCommItem.Value;


                    // Every field after id is optional: a missing item or a failed parse leaves
                    // that property as QuoteNewsLine set it.
                    pCommItems.GetItemByKey("type", out pCommItem);
                    if (pCommItem != null && int.TryParse(pCommItem.Value, out kind))
                        line.Kind = kind;


                    pCommItems.GetItemByKey("declaredate", out pCommItem);
                    if (pCommItem != null)
                    {
                        DateTime mTime = DateTime.MinValue;
                        if (DateTime.TryParse(pCommItem.Value, out mTime))
                            line.Time = mTime;
                    }

                    pCommItems.GetItemByKey("classcode", out pCommItem);
                    if (pCommItem != null)
                        line.Code = pCommItem.Value;

                    pCommItems.GetItemByKey("classname", out pCommItem);
                    if (pCommItem != null)
                        line.KindName = pCommItem.Value;


                    // databasetype fills Category; UnpackNews does not read this field.
                    pCommItems.GetItemByKey("databasetype", out pCommItem);
                    if (pCommItem != null)
                    {
                        int mtype = 0;
                        if (int.TryParse(pCommItem.Value, out mtype))
                            line.Category = mtype;
                    }
                    // Lines keep the order of the reply's rows, minus the skipped ones.
                    lst.Add(line);
                }
            }


            return result;

        }





        /// <summary>
        /// 发送市场咨询数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseNews(Communication.ResponseEventArgs e)
        {
            QuoteNews result = UnpackNews(e.RecordSet);
            if (result != null)
                m_Response(null, new ResponseEventArgs(ServerType.QuoteHistory, e.FunctionCode, result));
        }
        /// <summary>
        /// 解析市场咨询数据
        /// </summary>
        /// <param name="pRs"></param>
        /// <returns></returns>
        static QuoteNews UnpackNews(GarviRel.RecordSet pRs)
        {
            // Same row-to-line mapping as UnpackRollingNews, except that this result is tied to
            // one security (exchange plus code) and carries no send date, mark or Category.
            QuoteNews result = null;

            GarviRel.Records pRecs;
            pRs.GetRecords(out pRecs);

            GarviRel.Record pRec;
            GarviRel.Rows pRows;
            GarviRel.Row pRow;



            GarviRel.Items pCommItems;
            pRs.GetItems(out pCommItems);

            GarviRel.Item pCommItem;
            pCommItems.GetItemByKey("Exchange", out pCommItem);
            string exchange = pCommItem.Value;//交易所

            pCommItems.GetItemByKey("SecCode", out pCommItem);
            string sec = pCommItem.Value;//商品代码

            // Returns null when either identifier is empty, so ResponseNews raises no event for
            // such replies.
            if (string.IsNullOrEmpty(exchange) || string.IsNullOrEmpty(sec))
                return null;

            pRecs.GetRecordByKey("CodeRecord", out pRec);
            if (pRec == null)
                return null;
            pRec.GetRows(out pRows);
            if (pRows != null && pRows.Count > 0)
            {
                // As in UnpackRollingNews, a record with zero rows leaves result null, while rows
                // that are all skipped give an empty List.
                result = new QuoteNews(new Goods(exchange, sec));
                int kind = 0;
                for (int i = 0, j = pRows.Count; i < j; i++)
                {
                    QuoteNewsLine line = null;
                    pRows.GetRowByIndex(i, out pRow);
                    pRow.GetItems(out pCommItems);

                    pCommItems.GetItemByKey("id", out pCommItem);
                    int id = 0;
                    // Rows without an integer id are dropped, the same rule as in the rolling-news
                    // parser.
                    if (pCommItem == null || !int.TryParse(pCommItem.Value, out id))
                        continue;
                    line = new QuoteNewsLine(id);

                    pCommItems.GetItemByKey("edittit", out pCommItem);
                    if (pCommItem != null)
                        line.Title = pCommItem.Value;

                    pCommItems.GetItemByKey("type", out pCommItem);
                    if (pCommItem != null && int.TryParse(pCommItem.Value, out kind))
                        line.Kind = kind;

                    pCommItems.GetItemByKey("declaredate", out pCommItem);
                    if (pCommItem != null)
                    {
                        DateTime mTime = DateTime.MinValue;
                        if (DateTime.TryParse(pCommItem.Value, out mTime))
                            line.Time = mTime;
                    }

                    pCommItems.GetItemByKey("classcode", out pCommItem);
                    if (pCommItem != null)
                        line.Code = pCommItem.Value;

                    pCommItems.GetItemByKey("classname", out pCommItem);
                    if (pCommItem != null)
                        line.KindName = pCommItem.Value;

                    result.List.Add(line);
                }
            }


            return result;

        }

        /// <summary>
        /// 发送财务数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseCache(Communication.ResponseEventArgs e)
        {
            GarviRel.Records pRecs;
            GarviRel.Record pRec;
            GarviRel.Rows pRows;

            GarviRel.Items pCommItems;
            GarviRel.Item pCommItem;
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetItems(out pCommItems);
            // The send date is read from "MDATE" and, only when that item is absent, from "MDate".
            pCommItems.GetItemByKey("MDATE",out pCommItem);
            if (pCommItem == null)
            {
                pCommItems.GetItemByKey("MDate",out pCommItem);
            }
            DateTime sendDate = DateTime.MinValue;
            // If neither item exists or the value does not parse, sendDate stays at
            // DateTime.MinValue.
            if (pCommItem != null)
                DateTime.TryParse(pCommItem.Value, out sendDate);

            CacheResponseData result = new CacheResponseData(sendDate);


            pRs.GetRecords(out pRecs);
            // Here the bool returned by GetRecordByKey decides whether the record is used. When it
            // returns false, the result still goes out below with an empty DataCollection.
            if (pRecs.GetRecordByKey("CodeRecord", out pRec))
            {
                pRec.GetRows(out pRows);
                int rowCount = pRows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    GarviRel.Row pRow;
                    pRows.GetRowByIndex(i, out pRow);
                    pRow.GetItems(out pCommItems);
                    pRow = null;

                    // Each row becomes one dictionary of its usable fields, appended in row order,
                    // so DataCollection[i] matches row i.
                    Dictionary<string, string> lst = BuildCacheData(pCommItems);
                    pCommItems = null;
                    result.DataCollection.Add(lst);
                }
                pRows = null;
                pRec = null;
            }
            pRecs = null;
            pRs = null;

            // Unlike the news handlers, this always raises a response, even when there is no
            // CodeRecord.
            m_Response(null, new ResponseEventArgs(ServerType.QuoteHistory, e.FunctionCode, result));

        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        static Dictionary<string, string> BuildCacheData(GarviRel.Items items)
        {
            // Keys are compared with FormatHelper.StringEqualityComparer. Two items whose keys
            // that comparer treats as equal, both with usable values, make Add throw.
            Dictionary<string, string> lst = new Dictionary<string, string>(FormatHelper.StringEqualityComparer);
            for (int i = 0, j = items.Count; i < j; i++)
            {
                GarviRel.Item pCommItem;
                items.GetItemByIndex(i, out pCommItem);
                string v = pCommItem.Value;
                // Empty values and "N/A" in any letter case are left out of the dictionary
                // altogether instead of being stored as blanks.
                if (!string.IsNullOrEmpty(v) && !v.Equals("N/A", StringComparison.OrdinalIgnoreCase))
                {
                    lst.Add(pCommItem.Key, v);
                    pCommItem = null;
                }
            }
            return lst;
        }

        /// <summary>
        /// 发送紧急播报数据
        /// </summary>
        /// <param name="e"></param>
        static void ResponseRepeat(Communication.ResponseEventArgs e)
        {
            GarviRel.Items pCommItems;
            GarviRel.Item pCommItem;
            
            GarviRel.RecordSet pRs = e.RecordSet;
            pRs.GetItems(out pCommItems);

            int retipsCode = 0;
            // If the reply has no RetCode item, the state stays Error, so no new linkers are
            // created below.
            LogOnState state = LogOnState.Error;
            Collection<ServerInfo> serverlist = new Collection<ServerInfo>();

            if(pCommItems.GetItemByKey("RetCode",out pCommItem))
            {
               int.TryParse(pCommItem.Value, out  retipsCode);
                // The numeric RetCode is cast straight to LogOnState; a code that does not parse
                // becomes 0 before the cast.
                state =(LogOnState) retipsCode;
            }
            if (pCommItems.GetItemByKey("Server",out pCommItem))
            {
                string server = pCommItem.Value;

                if (server != "")
                {
                    // The Server value is a comma-separated list of entries. Each entry is
                    // underscore-separated as type_host:port_level_name, and empty entries between
                    // commas are dropped.
                    foreach (string s in server.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] info = s.Split(new char[] { '_' });
                        if (info.Length > 0)
                        {
                            int serverType = 0;
                            string ip = string.Empty;
                            // Defaults apply when an entry has fewer fields: port 80, level 1,
                            // type 0 and an empty name. For example, "3_host:9000" gives type 3,
                            // port 9000, level 1 and no name.
                            short port = 80;
                            int level = 1;
                            string name = string.Empty;

                            for (int i = 0; i < info.Length; i++)
                            {
                                switch (i)
                                {
                                    case 0:

                                        int.TryParse(info[i], out serverType);
                                        break;
                                    case 1:
                                        // Splits on the last colon, so everything before it
                                        // becomes the host and everything after it the port.
                                        int index = info[i].LastIndexOf(':');
                                        ip = info[i].Substring(0, index);
                                        string portText = info[i].Substring(index + 1);
                                        // short.TryParse sets port to 0 on failure, including
                                        // ports above 32767, so a bad port does not keep the
                                        // default of 80.
                                        short.TryParse(portText, out port);
                                        break;
                                    case 2:
                                        int.TryParse(info[i], out level);
                                        break;
                                    case 3:
                                        name = info[i];
                                        break;
                                }
                            }
                            // Level and type are cast without range checks; type values outside
                            // the accepted set are dropped by the grouping below.
                            ServerInfo si = new ServerInfo((ServerType)serverType, ip, port, (ServerLevel)level);
                            si.Name = name;
                            serverlist.Add(si);
                        }
                    }
                }
            
            }
            

            // The HqCheck value replaces m_HQCheckCode only on a successful login; otherwise the
            // previous value is kept.
            if (state == LogOnState.Success && pCommItems.GetItemByKey("HqCheck",out pCommItem))
            {
                m_HQCheckCode = pCommItem.Value;

            }
            if (state == LogOnState.Success)
            {
                // Permissions are read from the same header items, and only on success.
                ReadPremission(pCommItems);
            }
            Dictionary<int, List<ServerInfo>> infoList = new Dictionary<int, List<ServerInfo>>();
            foreach (ServerInfo si in serverlist)
            {
                // && binds tighter than ||, so the test reads (type 1 to 8) or AdditionalTrd.
                // Entries of type 0, including those whose type did not parse, are discarded.
                if ((int)si.ServerType > 0 && (int)si.ServerType < 9 || si.ServerType == ServerType.AdditionalTrd)
                {
                    // Servers of the same type are grouped in reply order, and each group is
                    // handed to CreateQuoteLinker as one list.
                    if (!infoList.ContainsKey((int)si.ServerType))
                    {
                        List<ServerInfo> li = new List<ServerInfo>();
                        li.Add(si);
                        infoList.Add((int)si.ServerType, li);
                    }
                    else
                    {
                        infoList[(int)si.ServerType].Add(si);
                    }
                }
            }

            // A type new to this reply gets a linker once the login succeeded, and a linker
            // flagged IsNeedReCreate is rebuilt. A linker whose type is absent from the reply stays
            // as it is.
            foreach (var pair in infoList)
            {
                if (netlinkerList.ContainsKey(pair.Key))
                {
                    if (netlinkerList[pair.Key].IsNeedReCreate)
                    {
                        // The old linker is closed before its key is removed and re-added, so
                        // netlinkerList never holds two linkers for one type.
                        CloseQuoteLinker(netlinkerList[pair.Key]);
                        netlinkerList.Remove(pair.Key);
                        netlinkerList.Add(pair.Key, CreateQuoteLinker(pair.Value));
                    }
                }
                else if (state == LogOnState.Success)
                {
                    netlinkerList.Add(pair.Key, CreateQuoteLinker(pair.Value));
                }
            }
            // Resetting the resend flag and clearing the timed-out linkers happens for every
            // reply, successful or not.
            IsReSendedLogin = false;
            // OutTimeQuoteLinker is locked on itself, so other code touching that list under the
            // same lock cannot see it half-cleared.
            lock (OutTimeQuoteLinker)
            {
                OutTimeQuoteLinker.Clear();
            }
            // Raised with ServerType.Transaction and the parsed state whatever the outcome, so
            // listeners get failures as well as successes.
            m_Response(null, new ResponseEventArgs(ServerType.Transaction, e.FunctionCode, state));
        }      
    }
}
