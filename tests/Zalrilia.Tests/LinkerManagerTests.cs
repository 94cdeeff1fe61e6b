/*
 * Tests drive LinkerManager against the GarviRel server whose data file is named in the
 * GARVIREL_SERVER variable, covering the login, the quote links, the replies and the reconnect of
 * a dropped link. xUnit builds a new instance for each test. Its constructor subscribes two
 * handlers that copy every Response and NetEvents event into blocking queues, opens the app link
 * and waits until the Transaction server reports Connected. Tests then call LinkerManager and take
 * the event they expect out of a queue with StandInSession.Next. LinkerManager and
 * GroupConfigManager are reached only through their classes, so each test undoes what it set, and
 * Dispose closes all links before the next test starts.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Xunit;
using System.Text;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Management;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The jobs of LinkerManager, each through the GarviRel stand-in playing the servers from
    /// Data/LinkerManager/GarviRelServer.xml: the app link to the access server of the settings
    /// (127.0.0.1), the login, the quote links from the login reply, and the replies.
    /// </summary>
    public class LinkerManagerTests : IDisposable
    {
        /// <summary>
        /// Ten seconds. Only TradeDateOfEachGroupIsItsOwn uses it, as the limit on its poll of
        /// GroupConfigManager.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Every ResponseEventArgs that LinkerManager.Response raises during the test, in arrival
        /// order. A BlockingCollection lets the event's thread add items while the test thread
        /// takes them.
        /// </summary>
        private readonly BlockingCollection<ResponseEventArgs> responses = new BlockingCollection<ResponseEventArgs>();
        /// <summary>
        /// Every ClientNetEventArgs from LinkerManager.NetEvents. The Transaction link and each
        /// quote link report here, so every wait on this queue picks events out by server type.
        /// </summary>
        private readonly BlockingCollection<ClientNetEventArgs> netEvents = new BlockingCollection<ClientNetEventArgs>();

        public LinkerManagerTests()
        {
            // The path climbs three folders from the test assembly's folder to the project's Data
            // folder. It is set before CreateAppLink so that the link reads this file.
            Environment.SetEnvironmentVariable("GARVIREL_SERVER",
                Path.Combine(Path.GetDirectoryName(typeof(LinkerManagerTests).Assembly.Location), "..", "..", "..", "Data", "LinkerManager", "GarviRelServer.xml"));
            // Both handlers are subscribed before CreateAppLink, so the first connect event is
            // already queued when the wait below starts.
            LinkerManager.Response += OnResponse;
            LinkerManager.NetEvents += OnNetEvents;
            LinkerManager.CreateAppLink();
            // Only the Transaction server is linked at this point, because the quote links come
            // from a login reply. A state other than Connected fails the test in its constructor.
            ClientNetEventArgs connected = StandInSession.Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Transaction);
            Assert.Equal(ClientNetState.Connected, connected.ClientNetState);
        }

        public void Dispose()
        {
            // The links are closed while the handlers are still subscribed. Any events this raises
            // go into queues that end with this instance.
            LinkerManager.CloseAllLinker();
            LinkerManager.Response -= OnResponse;
            LinkerManager.NetEvents -= OnNetEvents;
            // Clearing the variable lets the next test class name its own data file.
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", null);
        }

        private void OnResponse(object sender, ResponseEventArgs e)
        {
            responses.Add(e);
        }

        private void OnNetEvents(object sender, ClientNetEventArgs e)
        {
            netEvents.Add(e);
        }

        /// <summary>Logs in and waits until both quote links of the reply are connected.</summary>
        private void LogIn(string user = "demo", string password = "demo")
        {
            // The login answer arrives as a Response event, and the one with FunCode 4 carries the
            // LogOnState.
            LinkerManager.Login(user, password, "1.0");
            Assert.Equal(LogOnState.Success, StandInSession.Next(responses, e => e.FunCode == 4).Data);
            // Each quote link connects on its own engine thread, so either may come first.
            int first = (int)StandInSession.Next(netEvents, e => ((int)e.ServerInfo.ServerType == 1 || (int)e.ServerInfo.ServerType == 999) && e.ClientNetState == ClientNetState.Connected).ServerInfo.ServerType;
            StandInSession.Next(netEvents, e => (int)e.ServerInfo.ServerType == (first == 1 ? 999 : 1) && e.ClientNetState == ClientNetState.Connected);
        }

        [Fact]
        public void LogInTakesPermissionsAndQuoteServersFromTheReply()
        {
            // The default user demo/demo gets the reply whose permission string and quote servers
            // are checked below.
            LogIn();

            // The permission string of the login reply is kept as sent.
            Assert.Equal("81_3_1_1_2_999_", PremissionHelper.QuotePremission);
            // linkerStatus is read under a lock on itself, because the quote links change it from
            // their own threads.
            lock (LinkerManager.linkerStatus)
            {
                // linkerStatus is keyed by server type, and both types from the reply have an
                // enabled entry.
                Assert.True(LinkerManager.linkerStatus[1].IsEnabled);
                Assert.True(LinkerManager.linkerStatus[999].IsEnabled);
                Assert.Equal("127.0.0.1", LinkerManager.linkerStatus[1].Ip);
            }
            Assert.True(LinkerManager.IsEnabled());
            // IsPassWord is true for the password the login used.
            Assert.True(LinkerManager.IsPassWord("demo"));
        }

        [Fact]
        public void WrongPasswordIsReportedAndNoQuoteLinkIsMade()
        {
            // The LogIn helper is not used here, because a refused login leaves no quote links to
            // wait for.
            LinkerManager.Login("demo", "wrong", "1.0");

            Assert.Equal(LogOnState.Error, StandInSession.Next(responses, e => e.FunCode == 4).Data);
            lock (LinkerManager.linkerStatus)
            {
                // After an Error reply, quote type 1 gets no entry at all, not even a disabled
                // one.
                Assert.False(LinkerManager.linkerStatus.ContainsKey(1));
            }
        }
        [Fact]
        public void TickUpdatesTheGoodsOfTheQuoteList()
        {
            LogIn();
            // The snapshot starts the goods at ask 350 and 350.2 and bid 349.8 with two decimals,
            // so any change below can only come from the file's tick.
            QuoteGoods goods = new QuoteGoods("81", "00700", QuoteCategory.HKStock);
            goods.DecimalPlaces = 2;
            LastTikQuote snapshot = new LastTikQuote(new Goods("81", "00700"));
            snapshot.AskList.Add(new Commissioned(350m, 100, 1));
            snapshot.AskList.Add(new Commissioned(350.2m, 100, 1));
            snapshot.BidList.Add(new Commissioned(349.8m, 100, 1));
            goods.UpdateLastTik(snapshot);
            GoodsKeyedCollection visible = new GoodsKeyedCollection();
            visible.Add(goods);
            // The quote list here is QuoteCategoryManager.VisibleGoods. It is cleared in finally
            // so later tests do not start with this goods in the list.
            QuoteCategoryManager.VisibleGoods = visible;
            BlockingCollection<ResponseTikQuoteEventArgs> ticks = new BlockingCollection<ResponseTikQuoteEventArgs>();
            EventHandler<ResponseTikQuoteEventArgs> onTick = (sender, e) => ticks.Add(e);
            LinkerManager.TikQuoteResponse += onTick;
            try
            {
                // Exchange 120 has no quote server in the permission: its goods is asked of none.
                LinkerManager.RequestTikQuote(new QuoteGoods[] { new QuoteGoods("120", "X1", QuoteCategory.HKStock), goods }, QuoteHistoryRequestType.MarketSnapshot);

                // Goods.Id joins the exchange and the code with a space, so "81 00700" is the
                // goods set up above.
                Assert.Equal("81 00700", StandInSession.Next(ticks, e => true).TikQuote.Goods.Id);
                // The tick replaced the snapshot's values. The ask went from 350 to 350.4, and the
                // second ask level went from 350.2 to 350.6.
                Assert.Equal(351m, goods.High);
                Assert.Equal(350.4m, goods.Ask);
                // The tick's second ask level is the quote's second level.
                Assert.Equal(350.6m, goods.AskList[1].Price);
            }
            finally
            {
                LinkerManager.TikQuoteResponse -= onTick;
                QuoteCategoryManager.VisibleGoods = null;
            }
        }

        [Fact]
        public void ConditionAlertAskSkipsGoodsWithoutQuoteServer()
        {
            LogIn();
            // Exchange 120 has no quote server in "81_3_1_1_2_999_". SetGoodsGroupInfo gives the
            // goods a Stock group config.
            QuoteGoods goods = new QuoteGoods("120", "X1", QuoteCategory.HKStock);
            goods.SetGoodsGroupInfo(new GoodsGroupConfig("120", GoodsType.Stock));

            // There is no assert, so the test passes as long as this call returns without throwing
            // for goods that have no quote server.
            LinkerManager.RequestConditionVigilanceExtendInfom(new System.Collections.ObjectModel.Collection<QuoteGoods> { goods });
        }

        [Fact]
        public void CacheTableComesBackRowByRowWithoutEmptyValues()
        {
            LogIn();
            // Table 4057 is asked with two empty strings and a null. Its reply comes back as a
            // Response with FunCode 4057.
            LinkerManager.RequestCache(4057, string.Empty, string.Empty, null);

            CacheResponseData data = (CacheResponseData)StandInSession.Next(responses, e => e.FunCode == 4057).Data;
            // Each row is a dictionary keyed by column name. The second row has no MarketCode key
            // because its value was empty, rather than holding an empty string.
            Assert.Equal(2, data.DataCollection.Count);
            Assert.Equal("腾讯控股", data.DataCollection[0]["SName"]);
            Assert.False(data.DataCollection[1].ContainsKey("MarketCode"));
        }

        [Fact]
        public void HistoryGoesToTheQuoteServerOfItsExchangeAndComesBack()
        {
            LogIn();
            BlockingCollection<ResponseEventArgs> history = new BlockingCollection<ResponseEventArgs>();
            EventHandler<ResponseEventArgs> onHistory = (sender, e) => history.Add(e);
            LinkerManager.HisQuoteResponse += onHistory;
            try
            {
                // Exchange "1" is also the tail of "81" in the permission "81_3_1_1_2_999_".
                ReqViewHisArgs args = new ReqViewHisArgs();
                // Exchange code "1" must reach the link of server type 999, not the one tied to
                // exchange "81".
                args.ExchangeCode = "1";
                args.WareCode = "AG";
                args.WareSort = "0";
                args.ReqType = "n";
                args.DataLen = 2;
                LinkerManager.RequestHisQuoteChart(args);

                ResponseEventArgs reply = StandInSession.Next(history, e => true);
                // The reply arrives on HisQuoteResponse, not Response, and its ServerType shows
                // which quote link answered.
                Assert.Equal(999, (int)reply.ServerType);
                // Data is raw bytes. The first byte is skipped and the rest decodes as UTF-8 text:
                // a header "1,AG" and then two records, one per line, matching DataLen 2.
                Assert.Equal("1,AG\n09:00:05,5795,12\n09:00:10,5800,8", Encoding.UTF8.GetString((byte[])reply.Data, 1, ((byte[])reply.Data).Length - 1));
            }
            finally
            {
                LinkerManager.HisQuoteResponse -= onHistory;
            }
        }

        [Fact]
        public void TradeDateOfEachGroupIsItsOwn()
        {
            LogIn();
            LinkerManager.RequestExchangeDate();

            // No event signals the dates, so the test polls for group "1 2" every 50 ms up to
            // Wait. If the poll times out, the index below throws.
            DateTime end = DateTime.Now + Wait;
            while (!GroupConfigManager.Configs.Contains("1 2") && DateTime.Now < end)
                System.Threading.Thread.Sleep(50);
            lock (GroupConfigManager.SyncRoot)
            {
                // Configs is read under GroupConfigManager.SyncRoot, the lock its writers are
                // given.
                Assert.Equal(new DateTime(2024, 5, 6), GroupConfigManager.Configs["81 3"].TradeDate);
                // Day 0 in the reply: no date, not the record before it.
                Assert.Equal(DateTime.MinValue, GroupConfigManager.Configs["1 2"].TradeDate);
                // Both groups are removed because Configs lives on the class and would otherwise
                // carry these dates into later tests.
                GroupConfigManager.Configs.Remove("81 3");
                GroupConfigManager.Configs.Remove("1 2");
            }
        }

        [Fact]
        public void GoodsNewsRequestGetsTheGoodsNews()
        {
            LogIn();
            LinkerManager.RequestGoodsNews(new Goods("81", "00700"), 10, NewsKind.Company);

            // The FunCode 3050 reply carries a QuoteNews whose List holds the goods' news rows in
            // reply order.
            QuoteNews news = (QuoteNews)StandInSession.Next(responses, e => e.FunCode == 3050).Data;
            Assert.Equal(2, news.List.Count);
            Assert.Equal("业绩公告", news.List[0].Title);
            Assert.Equal(new DateTime(2024, 5, 3, 9, 0, 0), news.List[1].Time);

            // A row without an id is left out; one without a type is kept.
            LinkerManager.RequestGoodsNews(new Goods("81", "00005"), 10, NewsKind.Company);
            // The second reply is taken the same way. The queue holds it in order after the first
            // one, which was already taken.
            news = (QuoteNews)StandInSession.Next(responses, e => e.FunCode == 3050).Data;
            // Single also checks that exactly one row was kept, the one with id 21.
            Assert.Equal(21, news.List.Single().Id);
        }

        [Fact]
        public void RollingNewsRowsWithoutIdOrTypeKeepTheReply()
        {
            LogIn();
            // A start time of DateTime.MinValue asks for the latest 10 rolling news items.
            LinkerManager.RequestRollingNews(DateTime.MinValue, 10);

            NewsResponseData news = (NewsResponseData)StandInSession.Next(responses, e => e.FunCode == 3069).Data;
            // Ids keep the reply's order, 9002 before 9001, after the rows without id or type are
            // handled.
            Assert.Equal(new[] { 9002, 9001 }, news.List.Select(l => l.Id));
            Assert.Equal("金价早盘窄幅震荡", news.List[0].Title);
        }

        [Fact]
        public void DroppedQuoteLinkIsReportedAndReconnectedAndQuotesItsGoodsAgain()
        {
            LogIn();
            GoodsKeyedCollection visible = new GoodsKeyedCollection();
            visible.Add(new QuoteGoods("81", "00700", QuoteCategory.HKStock));
            BlockingCollection<ResponseTikQuoteEventArgs> ticks = new BlockingCollection<ResponseTikQuoteEventArgs>();
            EventHandler<ResponseTikQuoteEventArgs> onTick = (sender, e) => ticks.Add(e);
            LinkerManager.TikQuoteResponse += onTick;
            try
            {
                // QuoteGoodsManager.AddGoods registers the list under this test object, and
                // Remove(this) in finally takes it back off.
                QuoteGoodsManager.AddGoods(this, visible, null);
                // The first tick shows the goods is quoted on the link before that link is
                // dropped.
                StandInSession.Next(ticks, e => e.TikQuote.Goods.Id == "81 00700");
                GarviRel.WELVAZATradeAPIClass.DropLink("127.0.0.1", 7101);

                // The drop reports ReConnecting and then ReConnected, in that order, on the type 1
                // events.
                Assert.Equal(ClientNetState.ReConnecting, StandInSession.Next(netEvents, e => (int)e.ServerInfo.ServerType == 1).ClientNetState);
                Assert.Equal(ClientNetState.ReConnected, StandInSession.Next(netEvents, e => (int)e.ServerInfo.ServerType == 1).ClientNetState);
                lock (LinkerManager.linkerStatus)
                {
                    Assert.True(LinkerManager.linkerStatus[1].IsEnabled);
                }
                // The ticks of the old connection came before the reconnect; the goods must tick again.
                ResponseTikQuoteEventArgs old;
                // TryTake without a timeout returns false as soon as the queue is empty, so this
                // loop never blocks.
                while (ticks.TryTake(out old))
                {
                }
                StandInSession.Next(ticks, e => e.TikQuote.Goods.Id == "81 00700");
            }
            finally
            {
                LinkerManager.TikQuoteResponse -= onTick;
                QuoteGoodsManager.Remove(this);
            }
        }

        [Fact]
        public void PasswordChangeIsReportedAndUsedForTheNextCheck()
        {
            // Logs in as pwd/old so the password change has its own user.
            LogIn("pwd", "old");
            LinkerManager.ModifyPassword("pwd", "old", "new");

            // The change is answered with FunCode 38 by the Transaction server, not by a quote
            // link.
            ResponseEventArgs reply = StandInSession.Next(responses, e => e.FunCode == 38);
            Assert.Equal(ServerType.Transaction, reply.ServerType);
            Assert.Equal(ModifyPasswordState.ModifySuccedd, reply.Data);
            // IsPassWord now accepts the new password.
            Assert.True(LinkerManager.IsPassWord("new"));
        }
    }
}
