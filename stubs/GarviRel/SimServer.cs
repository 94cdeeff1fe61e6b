// Stand-in for the servers behind the native trade API (the trade server that logs users on and
// answers data requests, the backup password server and the quote servers),
// played in-process from the data file GarviRelServer.xml that ships beside this library. Every
// reply is computed from the request and that data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace GarviRel
{
    internal class SimServer
    {
        private static readonly Dictionary<string, SimServer> loaded = new Dictionary<string, SimServer>(StringComparer.OrdinalIgnoreCase);

        private readonly XElement root;
        // Per server element, user name -> password, so a change on one server holds there only.
        private readonly Dictionary<XElement, Dictionary<string, string>> passwords = new Dictionary<XElement, Dictionary<string, string>>();

        /// <summary>
        /// The data file: GARVIREL_SERVER if set, else GarviRelServer.xml beside this library.
        /// Each file is loaded once per process and shared by every session, like one back end.
        /// </summary>
        public static SimServer Current
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GARVIREL_SERVER");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Path.GetDirectoryName(typeof(SimServer).Assembly.Location), "GarviRelServer.xml");
                lock (loaded)
                {
                    SimServer server;
                    if (!loaded.TryGetValue(path, out server))
                    {
                        server = new SimServer(XDocument.Load(path).Root);
                        loaded.Add(path, server);
                    }
                    return server;
                }
            }
        }

        private SimServer(XElement root)
        {
            this.root = root;
            foreach (XElement server in root.Elements("server"))
            {
                Dictionary<string, string> users = new Dictionary<string, string>(StringComparer.Ordinal);
                foreach (XElement user in root.Elements("user"))
                    users[(string)user.Attribute("name")] = (string)user.Attribute("password");
                passwords.Add(server, users);
            }
        }

        public int ReconnectDelay
        {
            get { return (int?)root.Attribute("reconnect") ?? 2000; }
        }

        public int TickInterval
        {
            get { return (int?)root.Attribute("tick") ?? 1000; }
        }

        /// <summary>
        /// The server element one of whose hosts is ip:port, or null: that host does not answer.
        /// </summary>
        public XElement FindServer(string ip, short port)
        {
            return root.Elements("server").FirstOrDefault(s => s.Elements("host").Any(
                h => (string)h.Attribute("ip") == ip && (int?)h.Attribute("port") == port));
        }

        public static string Kind(XElement server)
        {
            return (string)server.Attribute("kind");
        }

        #region trade and password servers

        /// <summary>
        /// Checks UID/PWD against this server's accounts. The reply carries RetCode; on success the
        /// trade server adds the quote check code, the quote server list and the user's items.
        /// </summary>
        public RecordSet Login(XElement server, int fun, Dictionary<string, string> request, out string userName)
        {
            XElement login = root.Element("login");
            string uid = Value(request, "UID");
            string pwd;
            lock (passwords)
            {
                if (!passwords[server].TryGetValue(uid ?? "", out pwd) || pwd != Value(request, "PWD"))
                    pwd = null;
            }
            XElement user = pwd == null ? null : root.Elements("user").First(u => (string)u.Attribute("name") == uid);
            userName = user == null ? null : uid;

            Items items = new ItemsClass();
            items.AddItem("FuncCode", fun.ToString(), EnumDataItemType.Integer);
            items.AddItem("UID", uid ?? "", EnumDataItemType.String);
            items.AddItem("RetCode", (string)login.Attribute(user == null ? "fail" : "ok"), EnumDataItemType.Integer);
            if (user != null && Kind(server) == "trade")
            {
                items.AddItem("HqCheck", (string)user.Attribute("hqcheck") ?? "", EnumDataItemType.String);
                items.AddItem("Server", QuoteServerList(), EnumDataItemType.String);
                foreach (XElement item in user.Elements("item"))
                    items.AddItem((string)item.Attribute("key"), (string)item.Attribute("value"), EnumDataItemType.String);
            }
            RecordSet rs = new RecordSetClass();
            rs.SetItems(items);
            return rs;
        }

        /// <summary>
        /// "type_ip:port_level_name,..." over every quote server; its first host is the main one.
        /// </summary>
        private string QuoteServerList()
        {
            StringBuilder sb = new StringBuilder();
            foreach (XElement server in root.Elements("server").Where(s => Kind(s) == "quote"))
            {
                int level = 1;
                foreach (XElement host in server.Elements("host"))
                {
                    sb.Append((string)server.Attribute("type")).Append('_').Append((string)host.Attribute("ip")).Append(':')
                        .Append((string)host.Attribute("port")).Append('_').Append(level).Append('_')
                        .Append((string)server.Attribute("name")).Append(',');
                    level = 2;
                }
            }
            return sb.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Function 38: the logged-on user changes the password of this server's account.
        /// </summary>
        public RecordSet ModifyPassword(XElement server, int fun, Dictionary<string, string> request, string logonUser)
        {
            XElement modify = root.Element("modifypassword");
            string uid = Value(request, "UID");
            XElement user = root.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == uid);
            string result = "fail";
            if (user != null && uid == logonUser)
            {
                if ((bool?)user.Attribute("multi") == true)
                {
                    result = "notallowed";
                }
                else
                {
                    lock (passwords)
                    {
                        if (passwords[server][uid] == Value(request, "OLDPWD"))
                        {
                            passwords[server][uid] = Value(request, "NEWPWD") ?? "";
                            result = "ok";
                        }
                    }
                }
            }
            Items items = new ItemsClass();
            items.AddItem("FuncCode", fun.ToString(), EnumDataItemType.Integer);
            items.AddItem("UID", uid ?? "", EnumDataItemType.String);
            items.AddItem("RetCode", (string)modify.Attribute(result), EnumDataItemType.Integer);
            RecordSet rs = new RecordSetClass();
            rs.SetItems(items);
            return rs;
        }

        /// <summary>
        /// Any other function: the first table of that function whose key attributes (all but fun
        /// and mdate) equal the request's items of the same names. Its rows are filtered by the
        /// request's MDATE/MDate (newer rows only), Start/End (date range) and DataLen (first N).
        /// Null when the data has no table for the function at all.
        /// </summary>
        public RecordSet Table(int fun, Dictionary<string, string> request)
        {
            List<XElement> tables = root.Elements("table").Where(t => (int)t.Attribute("fun") == fun).ToList();
            if (tables.Count == 0)
                return null;
            XElement table = tables.FirstOrDefault(t => t.Attributes().Where(a => !IsTableAttribute(a)).All(
                a => Value(request, a.Name.LocalName) == a.Value));

            DateTime since = ParseDate(Value(request, "MDATE") ?? Value(request, "MDate"));
            DateTime start = ParseDate(Value(request, "Start"));
            DateTime end = ParseDate(Value(request, "End"));
            int dataLen;
            if (!int.TryParse(Value(request, "DataLen"), out dataLen) || dataLen <= 0)
                dataLen = int.MaxValue;

            Records records = new RecordsClass();
            DateTime latest = DateTime.MinValue;
            int allCount = 0;
            IEnumerable<XElement> recordElements = table == null ? Enumerable.Empty<XElement>()
                : table.Elements("record").Any() ? table.Elements("record") : new[] { table };
            foreach (XElement recordElement in recordElements)
            {
                Record record = new RecordClass();
                record.Key = (string)recordElement.Attribute("key") ?? "CodeRecord";
                Rows rows = new RowsClass();
                foreach (XElement rowElement in recordElement.Elements("row"))
                {
                    DateTime date = ParseDate((string)rowElement.Attribute("MDATE") ?? (string)rowElement.Attribute("declaredate")
                        ?? (string)rowElement.Attribute("InfoDate"));
                    if (since != DateTime.MinValue && date != DateTime.MinValue && date <= since)
                        continue;
                    if (start != DateTime.MinValue && end != DateTime.MinValue && date != DateTime.MinValue && (date < start || date > end))
                        continue;
                    if (rows.Count >= dataLen)
                        break;
                    if (date > latest)
                        latest = date;
                    rows.Add(BuildRow(rowElement, rows.Count));
                }
                allCount += rows.Count;
                record.SetRows(rows);
                records.Add(record);
            }

            Items items = new ItemsClass();
            items.AddItem("FuncCode", fun.ToString(), EnumDataItemType.Integer);
            foreach (KeyValuePair<string, string> pair in request)
                items.AddItem(pair.Key, pair.Value, EnumDataItemType.String);
            if (table != null)
            {
                foreach (XAttribute a in table.Attributes().Where(a => a.Name.LocalName != "fun" && a.Name.LocalName != "mdate"))
                    items.AddItem(a.Name.LocalName, a.Value, EnumDataItemType.String);
                if (latest == DateTime.MinValue)
                    latest = ParseDate((string)table.Attribute("mdate"));
            }
            if (latest != DateTime.MinValue)
                items.AddItem("MDATE", latest.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), EnumDataItemType.String);
            return Reply(items, records, allCount);
        }

        /// <summary>
        /// Condition selection (4025): for each condition row (ID, Compare ">", "<" or "=",
        /// Value), a record keyed by the factor ID that holds the factor's date row and the rows of
        /// the goods whose value compares so, from the record of that key in the function's table.
        /// The reply's Exchange is the request's Range.
        /// </summary>
        public RecordSet Select(int fun, Dictionary<string, string> request, List<Dictionary<string, string>> conditions)
        {
            XElement table = root.Elements("table").FirstOrDefault(t => (int)t.Attribute("fun") == fun);
            Records records = new RecordsClass();
            int allCount = 0;
            foreach (Dictionary<string, string> condition in conditions)
            {
                XElement factor = table == null ? null : table.Elements("record").FirstOrDefault(r => (string)r.Attribute("key") == Value(condition, "ID"));
                decimal wanted;
                if (factor == null || !decimal.TryParse(Value(condition, "Value"), NumberStyles.Number, CultureInfo.InvariantCulture, out wanted))
                    continue;
                Rows rows = new RowsClass();
                foreach (XElement rowElement in factor.Elements("row"))
                {
                    // The date row (no StockCode) comes first and is always kept.
                    bool dateRow = rowElement.Attribute("StockCode") == null;
                    int sign = dateRow ? 0 : decimal.Parse((string)rowElement.Attribute("Value"), CultureInfo.InvariantCulture).CompareTo(wanted);
                    if (dateRow || Value(condition, "Compare") == (sign < 0 ? "<" : sign > 0 ? ">" : "="))
                        rows.Add(BuildRow(rowElement, rows.Count));
                }
                allCount += rows.Count - 1;
                Record record = new RecordClass();
                record.Key = Value(condition, "ID");
                record.SetRows(rows);
                records.Add(record);
            }
            Items items = new ItemsClass();
            items.AddItem("FuncCode", fun.ToString(), EnumDataItemType.Integer);
            items.AddItem("Exchange", Value(request, "Range") ?? "", EnumDataItemType.String);
            return Reply(items, records, allCount);
        }

        /// <summary>The reply: the items, then RsCount and AllCount, and the records.</summary>
        private static RecordSet Reply(Items items, Records records, int allCount)
        {
            items.AddItem("RsCount", records.Count.ToString(), EnumDataItemType.Integer);
            items.AddItem("AllCount", allCount.ToString(), EnumDataItemType.Integer);
            RecordSet rs = new RecordSetClass();
            rs.SetItems(items);
            rs.SetRecords(records);
            return rs;
        }

        private static bool IsTableAttribute(XAttribute a)
        {
            return a.Name.LocalName == "fun" || a.Name.LocalName == "mdate";
        }

        private static Row BuildRow(XElement rowElement, int index)
        {
            Row row = new RowClass();
            row.ID = (string)rowElement.Attribute("ID") ?? index.ToString();
            Items items = new ItemsClass();
            foreach (XAttribute a in rowElement.Attributes().Where(a => a.Name.LocalName != "ID"))
                items.AddItem(a.Name.LocalName, a.Value, EnumDataItemType.String);
            row.SetItems(items);
            return row;
        }

        #endregion

        #region quote servers

        /// <summary>
        /// True when code is a user's quote check code (the HqCheck of the login reply).
        /// </summary>
        public bool IsCheckCode(string code)
        {
            return !string.IsNullOrEmpty(code) && root.Elements("user").Any(u => (string)u.Attribute("hqcheck") == code);
        }

        public XElement FindGoods(string exchange, string code)
        {
            return root.Elements("goods").FirstOrDefault(g => (string)g.Attribute("exchange") == exchange && (string)g.Attribute("code") == code);
        }

        /// <summary>
        /// The goods' quote after its first ticks applied ticks (0 = the quote alone); the tick
        /// list is replayed in a loop.
        /// </summary>
        public static QuoteTick Quote(XElement goods, int ticks)
        {
            QuoteTick tick = new QuoteTick();
            tick.ExchangeID = (string)goods.Attribute("exchange");
            tick.Ware = (string)goods.Attribute("code");
            Apply(tick, goods.Element("quote"));
            List<XElement> list = goods.Elements("tick").ToList();
            for (int i = 0; i < ticks && list.Count > 0; i++)
                Apply(tick, list[i % list.Count]);
            return tick;
        }

        private static void Apply(QuoteTick tick, XElement values)
        {
            if (values == null)
                return;
            foreach (XAttribute a in values.Attributes())
            {
                PropertyInfo p = typeof(QuoteTick).GetProperty(a.Name.LocalName);
                if (p != null)
                    p.SetValue(tick, a.Value, null);
            }
        }

        /// <summary>
        /// Trade dates: [cmd][9 reserved bytes], then per exchange group [exchange][group][Int32 LE
        /// seconds since basedate].
        /// </summary>
        public byte[] TradeDates()
        {
            List<byte> data = new List<byte>();
            data.Add((byte)((string)root.Attribute("tradedatecmd"))[0]);
            data.AddRange(new byte[9]);
            DateTime basedate = ParseDate((string)root.Attribute("basedate"));
            foreach (XElement ex in root.Elements("exchange"))
            {
                data.Add((byte)(int)ex.Attribute("code"));
                data.Add((byte)(int)ex.Attribute("group"));
                data.AddRange(BitConverter.GetBytes((int)(ParseDate((string)ex.Attribute("tradedate")) - basedate).TotalSeconds));
            }
            return data.ToArray();
        }

        /// <summary>
        /// Opening and closing times of the exchange groups a row names (group 0: all groups), one
        /// payload each: [cmd][exchange][group], then open1..3 and close1..3 as 4 ASCII bytes.
        /// </summary>
        public IEnumerable<byte[]> OpenClose(Dictionary<string, string> row)
        {
            string type = Value(row, "Type");
            string group = Value(row, "GoodsGroupId");
            foreach (XElement ex in root.Elements("exchange").Where(e => (string)e.Attribute("code") == Value(row, "ExchangeId")
                && (group == "0" || (string)e.Attribute("group") == group)))
            {
                List<byte> data = new List<byte>();
                data.Add((byte)(string.IsNullOrEmpty(type) ? 'u' : type[0]));
                data.Add((byte)(int)ex.Attribute("code"));
                data.Add((byte)(int)ex.Attribute("group"));
                foreach (string name in new[] { "open1", "open2", "open3", "close1", "close2", "close3" })
                {
                    byte[] time = new byte[4];
                    Encoding.ASCII.GetBytes((string)ex.Attribute(name) ?? "", 0, Math.Min(4, ((string)ex.Attribute(name) ?? "").Length), time, 0);
                    data.AddRange(time);
                }
                yield return data.ToArray();
            }
        }

        /// <summary>
        /// History of one goods: [Type char], then UTF-8 text "exchange,code" and one line per
        /// record (its values joined by ','), the last DataLen records. Null if the goods has no
        /// history of that type.
        /// </summary>
        public byte[] History(Dictionary<string, string> row)
        {
            XElement goods = FindGoods(Value(row, "ExchangeId"), Value(row, "GoodsCode"));
            string type = Value(row, "Type") ?? "";
            XElement history = goods == null ? null : goods.Elements("history").FirstOrDefault(h => (string)h.Attribute("type") == type);
            if (history == null || type.Length == 0)
                return null;
            List<XElement> records = history.Elements("row").ToList();
            int dataLen;
            if (int.TryParse(Value(row, "DataLen"), out dataLen) && dataLen > 0 && dataLen < records.Count)
                records = records.Skip(records.Count - dataLen).ToList();
            StringBuilder text = new StringBuilder();
            text.Append((string)goods.Attribute("exchange")).Append(',').Append((string)goods.Attribute("code"));
            foreach (XElement record in records)
                text.Append('\n').Append(string.Join(",", record.Attributes().Select(a => a.Value)));
            List<byte> data = new List<byte>();
            data.Add((byte)type[0]);
            data.AddRange(Encoding.UTF8.GetBytes(text.ToString()));
            return data.ToArray();
        }

        /// <summary>
        /// Trading-status notices sent to a quote link once it is validated.
        /// </summary>
        public ArraryGoodsInfo Controls()
        {
            ArraryGoodsInfo list = new ArraryGoodsInfo();
            foreach (XElement c in root.Elements("control"))
            {
                GoodsInfo info = new GoodsInfoClass();
                info.ExchangeCode = (int?)c.Attribute("exchange") ?? 0;
                info.GoodsGroupCode = (int?)c.Attribute("group") ?? 0;
                info.HqCode = (string)c.Attribute("code") ?? "";
                info.HqTradeStatus = (int?)c.Attribute("status") ?? 0;
                info.HqTradeDate = (string)c.Attribute("tradedate") ?? "";
                list.List.Add(info);
            }
            return list;
        }

        /// <summary>
        /// Settlement prices sent to a quote link once it is validated.
        /// </summary>
        public ArrayGoodsInfoReckon Reckons()
        {
            ArrayGoodsInfoReckon list = new ArrayGoodsInfoReckon();
            foreach (XElement c in root.Elements("reckon"))
            {
                GoodsInfoReckon info = new GoodsInfoReckonClass();
                info.ExchangeCode = (int?)c.Attribute("exchange") ?? 0;
                info.GoodsGroupCode = (int?)c.Attribute("group") ?? 0;
                info.HqCode = (string)c.Attribute("code") ?? "";
                info.GoodsCode = (string)c.Attribute("code") ?? "";
                info.HqTradeStatus = (int?)c.Attribute("status") ?? 0;
                info.HqTradeDate = (string)c.Attribute("tradedate") ?? "";
                info.TradeTime = (string)c.Attribute("time") ?? "";
                info.ReckonData = (string)c.Attribute("price");
                list.List.Add(info);
            }
            return list;
        }

        #endregion

        private static string Value(Dictionary<string, string> items, string key)
        {
            string value;
            return items.TryGetValue(key, out value) ? value : null;
        }

        private static DateTime ParseDate(string text)
        {
            DateTime date;
            if (string.IsNullOrEmpty(text) || !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return DateTime.MinValue;
            return date;
        }
    }
}
