// Stand-in for the native trade API (GarviRel COM library): the trade API object, played
// in-process. It plays the native engine (host lists, one session, reconnect after a drop, events
// fired from its own background thread) and reaches the trade, password and quote servers of
// SimServer instead of opening sockets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml.Linq;

namespace GarviRel
{
    public class WELVAZATradeAPIClass
    {
        private const int Connected = 100;
        private const int Disconnect = -1;
        private const int UserNotLogOn = 102;
        private const int ValidateSuccess = 198;
        private const int ValidateFailed = 199;

        private static readonly List<WeakReference> sessions = new List<WeakReference>();

        private readonly object sync = new object();
        private readonly List<KeyValuePair<string, short>> hosts = new List<KeyValuePair<string, short>>();
        private readonly List<KeyValuePair<string, short>> bakHosts = new List<KeyValuePair<string, short>>();
        // Goods key "exchange code" -> ticks already sent for it.
        private readonly Dictionary<string, int> subscriptions = new Dictionary<string, int>();

        private BlockingCollection<Action> queue;
        private Thread engine;
        private Timer reconnectTimer;
        private Timer tickTimer;
        private int generation;
        private bool open;
        private XElement server;
        private string logonUser;
        private bool validated;
        private string remoteIP = string.Empty;
        private short remotePort;

        public event _IEPMTradeAPIEvents_ResponseEventHandler Response;
        public event _IEPMTradeAPIEvents_ErrorMsgEventHandler ErrorMsg;
        public event _IEPMTradeAPIEvents_HistoryQuote2EventHandler HistoryQuote2;
        public event _IEPMTradeAPIEvents_Quote2EventHandler Quote2;
        public event _IEPMTradeAPIEvents_HQControlMsgEventHandler HQControlMsg;
        public event _IEPMTradeAPIEvents_HQControlReckonMsgEventHandler HQControlReckonMsg;

        public WELVAZATradeAPIClass()
        {
            lock (sessions)
            {
                sessions.RemoveAll(w => !w.IsAlive);
                sessions.Add(new WeakReference(this));
            }
        }

        public bool EnableTestSpeed { get; set; }

        public MiProxyAttribute MiProxyAttribute { get; set; }

        /// <summary>
        /// The host of the current (or last tried) connection, exactly as given to AddHost.
        /// </summary>
        public string RemoteIP
        {
            get { lock (sync) return remoteIP; }
        }

        public short RemotePort
        {
            get { lock (sync) return remotePort; }
        }

        public bool AddHost(string bstrIp, short nPort)
        {
            lock (sync) hosts.Add(new KeyValuePair<string, short>(bstrIp, nPort));
            return true;
        }

        public bool AddBakHost(string bstrIp, short nPort)
        {
            lock (sync) bakHosts.Add(new KeyValuePair<string, short>(bstrIp, nPort));
            return true;
        }

        /// <summary>
        /// Clears the main and the backup hosts: a link adds both anew each time it connects.
        /// </summary>
        public bool ClearHost()
        {
            lock (sync)
            {
                hosts.Clear();
                bakHosts.Clear();
            }
            return true;
        }

        /// <summary>
        /// Opens the session: the engine tries the main hosts, then the backup hosts, and reports
        /// ErrorMsg Connected, or Disconnect with NET_MSGINFO -3 when none answers (then it tries
        /// again after the data file's reconnect delay).
        /// </summary>
        public bool CreateSession()
        {
            lock (sync)
            {
                if (hosts.Count + bakHosts.Count == 0)
                    return false;
                Stop();
                open = true;
                int gen = ++generation;
                queue = new BlockingCollection<Action>();
                BlockingCollection<Action> q = queue;
                engine = new Thread(() => Run(q));
                engine.IsBackground = true;
                engine.Name = "GarviRel engine";
                engine.Start();
                q.Add(() => Connect(gen));
            }
            return true;
        }

        public bool CloseSession()
        {
            Thread old;
            lock (sync)
            {
                old = engine;
                Stop();
            }
            if (old != null && old != Thread.CurrentThread)
                old.Join(2000);
            return true;
        }

        public bool Login(int lFunCode, RecordSet pRs)
        {
            Dictionary<string, string> request = Read(pRs);
            return Send(false, (gen, srv) =>
            {
                string user;
                RecordSet reply = SimServer.Current.Login(srv, lFunCode, request, out user);
                lock (sync) logonUser = user;
                Raise(gen, () => { if (Response != null) Response(lFunCode, reply); });
            });
        }

        public bool ProxyLogin(int nType, string bstrData)
        {
            return Send(false, (gen, srv) =>
            {
                SimServer data = SimServer.Current;
                bool ok = SimServer.Kind(srv) == "quote" && data.IsCheckCode(bstrData);
                lock (sync) validated = ok;
                Raise(gen, () => { if (ErrorMsg != null) ErrorMsg(ok ? ValidateSuccess : ValidateFailed, new RecordSetClass()); });
                if (ok)
                {
                    ArraryGoodsInfo controls = data.Controls();
                    if (controls.Count > 0)
                        Raise(gen, () => { if (HQControlMsg != null) HQControlMsg(controls); });
                    ArrayGoodsInfoReckon reckons = data.Reckons();
                    if (reckons.Count > 0)
                        Raise(gen, () => { if (HQControlReckonMsg != null) HQControlReckonMsg(reckons); });
                }
            });
        }

        public bool Request(int lFunCode, RecordSet pRs)
        {
            return Request2(lFunCode, pRs);
        }

        public bool Request2(int lFunCode, RecordSet pRs)
        {
            Dictionary<string, string> request = Read(pRs);
            List<Dictionary<string, string>> conditions = lFunCode == 4025 ? ReadFirstRecord(pRs) : null;
            return Send(false, (gen, srv) =>
            {
                string user;
                bool allowed;
                lock (sync)
                {
                    user = logonUser;
                    allowed = SimServer.Kind(srv) == "quote" ? validated : user != null;
                }
                if (!allowed)
                {
                    Raise(gen, () => { if (ErrorMsg != null) ErrorMsg(UserNotLogOn, new RecordSetClass()); });
                    return;
                }
                RecordSet reply = lFunCode == 38 && SimServer.Kind(srv) != "quote"
                    ? SimServer.Current.ModifyPassword(srv, lFunCode, request, user)
                    : lFunCode == 4025 ? SimServer.Current.Select(lFunCode, request, conditions)
                    : SimServer.Current.Table(lFunCode, request);
                if (reply == null)
                    Trace.WriteLine("GarviRel: no data for function " + lFunCode);
                else
                    Raise(gen, () => { if (Response != null) Response(lFunCode, reply); });
            });
        }

        public void RequestHisQuote(Rows pRows)
        {
            List<Dictionary<string, string>> rows = Read(pRows);
            Send(true, (gen, srv) =>
            {
                foreach (Dictionary<string, string> row in rows)
                {
                    byte[] data = SimServer.Current.History(row);
                    if (data != null)
                        Raise(gen, () => { if (HistoryQuote2 != null) HistoryQuote2(data, data.Length); });
                }
            });
        }

        /// <summary>
        /// lType 1 and 2 subscribe the goods of the rows (their quote now, then one tick per tick
        /// interval), 4 asks for the trade dates, 6 for opening and closing times.
        /// </summary>
        public void RequestQuote(short lType, Rows oRows)
        {
            List<Dictionary<string, string>> rows = Read(oRows);
            Send(true, (gen, srv) =>
            {
                SimServer data = SimServer.Current;
                switch (lType)
                {
                    case 1:
                    case 2:
                        foreach (Dictionary<string, string> row in rows)
                        {
                            string exchange, code;
                            row.TryGetValue("ExchangeId", out exchange);
                            row.TryGetValue("GoodsCode", out code);
                            XElement goods = data.FindGoods(exchange, code);
                            if (goods == null)
                                continue;
                            lock (sync)
                            {
                                if (!subscriptions.ContainsKey(exchange + " " + code))
                                    subscriptions.Add(exchange + " " + code, 0);
                                if (tickTimer == null)
                                    tickTimer = new Timer(s => Tick((int)s), gen, data.TickInterval, data.TickInterval);
                            }
                            QuoteTick tick = SimServer.Quote(goods, 0);
                            Raise(gen, () => { if (Quote2 != null) Quote2(tick); });
                        }
                        break;
                    case 4:
                        byte[] dates = data.TradeDates();
                        Raise(gen, () => { if (HistoryQuote2 != null) HistoryQuote2(dates, dates.Length); });
                        break;
                    case 6:
                        foreach (Dictionary<string, string> row in rows)
                        {
                            foreach (byte[] times in data.OpenClose(row))
                                Raise(gen, () => { if (HistoryQuote2 != null) HistoryQuote2(times, times.Length); });
                        }
                        break;
                    default:
                        Trace.WriteLine("GarviRel: no data for quote request " + lType);
                        break;
                }
            });
        }

        /// <summary>
        /// Cuts every open session connected to ip:port, as if the line dropped. Each engine reports
        /// ErrorMsg Disconnect (NET_MSGINFO -1) and reconnects after the reconnect delay. Returns
        /// the number of sessions cut.
        /// </summary>
        public static int DropLink(string ip, short port)
        {
            List<WELVAZATradeAPIClass> list = new List<WELVAZATradeAPIClass>();
            lock (sessions)
            {
                foreach (WeakReference w in sessions)
                {
                    WELVAZATradeAPIClass api = w.Target as WELVAZATradeAPIClass;
                    if (api != null)
                        list.Add(api);
                }
            }
            int count = 0;
            foreach (WELVAZATradeAPIClass api in list)
            {
                lock (api.sync)
                {
                    if (api.open && api.server != null && api.remoteIP == ip && api.remotePort == port)
                    {
                        int gen = api.generation;
                        api.queue.Add(() => api.Drop(gen));
                        count++;
                    }
                }
            }
            return count;
        }

        #region engine

        private void Run(BlockingCollection<Action> q)
        {
            foreach (Action action in q.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Trace.WriteLine("GarviRel: " + e);
                }
            }
        }

        // Stops the session; the caller holds sync.
        private void Stop()
        {
            open = false;
            generation++;
            server = null;
            logonUser = null;
            validated = false;
            subscriptions.Clear();
            if (reconnectTimer != null) reconnectTimer.Dispose();
            if (tickTimer != null) tickTimer.Dispose();
            reconnectTimer = null;
            tickTimer = null;
            if (queue != null) queue.CompleteAdding();
            queue = null;
            engine = null;
        }

        // Queues a call to the connected server; false when there is no connection.
        private bool Send(bool quoteOnly, Action<int, XElement> call)
        {
            lock (sync)
            {
                if (!open || server == null || (quoteOnly && !validated))
                    return false;
                int gen = generation;
                XElement srv = server;
                queue.Add(() => { if (IsCurrent(gen)) call(gen, srv); });
                return true;
            }
        }

        private bool IsCurrent(int gen)
        {
            lock (sync) return open && gen == generation;
        }

        // Fires an event unless the session closed or moved on since the call was queued.
        private void Raise(int gen, Action fire)
        {
            if (IsCurrent(gen))
                fire();
        }

        private void Connect(int gen)
        {
            List<KeyValuePair<string, short>> all;
            lock (sync)
            {
                if (!open || gen != generation)
                    return;
                all = new List<KeyValuePair<string, short>>(hosts);
                all.AddRange(bakHosts);
            }
            SimServer data = SimServer.Current;
            foreach (KeyValuePair<string, short> host in all)
            {
                XElement srv = data.FindServer(host.Key, host.Value);
                if (srv == null)
                    continue;
                lock (sync)
                {
                    server = srv;
                    remoteIP = host.Key;
                    remotePort = host.Value;
                }
                Raise(gen, () => { if (ErrorMsg != null) ErrorMsg(Connected, new RecordSetClass()); });
                return;
            }
            lock (sync)
            {
                if (all.Count > 0)
                {
                    remoteIP = all[0].Key;
                    remotePort = all[0].Value;
                }
            }
            Lost(gen, "-3");
        }

        private void Drop(int gen)
        {
            lock (sync)
            {
                if (!open || gen != generation)
                    return;
                server = null;
                logonUser = null;
                validated = false;
                subscriptions.Clear();
            }
            Lost(gen, "-1");
        }

        // Reports the lost connection and tries the hosts again after the reconnect delay.
        private void Lost(int gen, string reason)
        {
            RecordSet rs = new RecordSetClass();
            Items items = new ItemsClass();
            items.AddItem("NET_MSGINFO", reason, EnumDataItemType.String);
            rs.SetItems(items);
            rs.SetRecords(new RecordsClass());
            Raise(gen, () => { if (ErrorMsg != null) ErrorMsg(Disconnect, rs); });
            lock (sync)
            {
                if (!open || gen != generation)
                    return;
                if (reconnectTimer != null)
                    reconnectTimer.Dispose();
                BlockingCollection<Action> q = queue;
                reconnectTimer = new Timer(s => { try { q.Add(() => Connect(gen)); } catch (InvalidOperationException) { } },
                    null, SimServer.Current.ReconnectDelay, Timeout.Infinite);
            }
        }

        // Sends each subscribed goods its next tick.
        private void Tick(int gen)
        {
            lock (sync)
            {
                if (!open || gen != generation || server == null)
                    return;
                List<string> keys = new List<string>(subscriptions.Keys);
                foreach (string key in keys)
                {
                    int ticks = ++subscriptions[key];
                    queue.Add(() =>
                    {
                        string[] parts = key.Split(' ');
                        XElement goods = SimServer.Current.FindGoods(parts[0], parts[1]);
                        QuoteTick tick = SimServer.Quote(goods, ticks);
                        Raise(gen, () => { if (Quote2 != null) Quote2(tick); });
                    });
                }
            }
        }

        private static Dictionary<string, string> Read(RecordSet rs)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.Ordinal);
            if (rs != null)
                Read(rs.Items, result);
            return result;
        }

        /// <summary>The rows of the record set's first record; none when it has no record.</summary>
        private static List<Dictionary<string, string>> ReadFirstRecord(RecordSet rs)
        {
            Records records;
            Record record;
            Rows rows = null;
            rs.GetRecords(out records);
            if (records.GetRecord(0, out record))
                record.GetRows(out rows);
            return Read(rows);
        }

        private static List<Dictionary<string, string>> Read(Rows rows)
        {
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            Row row;
            for (int i = 0; rows != null && rows.GetRowByIndex(i, out row); i++)
            {
                Items items;
                row.GetItems(out items);
                Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
                Read(items, values);
                result.Add(values);
            }
            return result;
        }

        private static void Read(Items items, Dictionary<string, string> into)
        {
            Item item;
            for (int i = 0; items.GetItemByIndex(i, out item); i++)
                into[item.Key] = item.Value ?? "";
        }

        #endregion
    }
}
