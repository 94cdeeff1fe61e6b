using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using GarviRel;
using Xunit;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;

namespace Zalrilia.Tests
{
    /// <summary>
    /// NetLinker against the GarviRel stand-in and its shipped data file (GarviRelServer.xml).
    /// </summary>
    public class NetLinkerTests
    {
        private const string CheckCode = "HQ-5C1A-0417";

        /// <summary>
        /// A link and the events it raised, in order.
        /// </summary>
        private sealed class Link : IDisposable
        {
            public readonly NetLinker Linker = new NetLinker();
            private readonly BlockingCollection<object> events = new BlockingCollection<object>();

            public Link(ServerType type, params short[] ports)
            {
                foreach (short port in ports)
                    Linker.ServerList.Add(new ServerInfo(type, "127.0.0.1", port, Linker.ServerList.Count == 0 ? ServerLevel.Main : ServerLevel.Backup));
                Linker.NetEvents += (s, e) => events.Add(e);
                Linker.Response += (s, e) => events.Add(e);
                Linker.Quote += (s, e) => events.Add(e);
            }

            public T Next<T>() where T : EventArgs
            {
                object e;
                while (events.TryTake(out e, 5000))
                {
                    if (e is T)
                        return (T)e;
                }
                throw new TimeoutException("no " + typeof(T).Name);
            }

            public int NextNetEvent()
            {
                return Next<NetEventsEventArgs>().Code;
            }

            public void Dispose()
            {
                Linker.Dispose();
            }
        }

        private static string Header(ResponseEventArgs e, string key)
        {
            Item item;
            return e.RecordSet.Items.GetItemByKey(key, out item) ? item.Value : null;
        }

        private static Link LoggedOn(string password)
        {
            Link link = new Link(ServerType.Transaction, 17001);
            link.Linker.Connect();
            Assert.Equal(1, link.NextNetEvent());
            link.Linker.Login("demo", password, "1.0");
            return link;
        }

        private static Link QuoteLink(string checkCode)
        {
            Link link = new Link(ServerType.Quote, 17101);
            link.Linker.Retry = true;
            link.Linker.CheckCode = checkCode;
            link.Linker.Connect();
            return link;
        }

        [Fact]
        public void ConnectFailsOverToTheFirstAnsweringHost()
        {
            using (Link link = new Link(ServerType.Transaction, 17999, 17002))
            {
                link.Linker.Connect();

                NetEventsEventArgs e = link.Next<NetEventsEventArgs>();
                Assert.Equal(1, e.Code);
                Assert.Equal(17002, e.ServerInfo.Port);
                Assert.Same(e.ServerInfo, link.Linker.ConnectedEndPoint);
            }
        }

        [Fact]
        public void NoAnsweringHostDisablesAndCountsTheTry()
        {
            using (Link link = new Link(ServerType.Transaction, 17999))
            {
                link.Linker.Connect();

                Assert.Equal(2, link.NextNetEvent());
                Assert.Equal(1, link.Linker.TakeLinkCount);
                Assert.Null(link.Linker.ConnectedEndPoint);
            }
        }

        [Fact]
        public void LoginEnablesTheLinkAndBringsTheQuoteServers()
        {
            using (Link link = LoggedOn("demo123"))
            {
                ResponseEventArgs e = link.Next<ResponseEventArgs>();

                Assert.Equal(4, e.FunctionCode);
                Assert.Equal("1", Header(e, "RetCode"));
                Assert.Equal(CheckCode, Header(e, "HqCheck"));
                Assert.StartsWith("1_127.0.0.1:17101_1_", Header(e, "Server"));
                Assert.True(link.Linker.Enabled);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (Link link = LoggedOn("wrong"))
            {
                ResponseEventArgs e = link.Next<ResponseEventArgs>();

                Assert.Equal("0", Header(e, "RetCode"));
                Assert.Null(Header(e, "HqCheck"));
            }
        }

        [Fact]
        public void RequestGetsItsReply()
        {
            using (Link link = LoggedOn("demo123"))
            {
                link.Next<ResponseEventArgs>();
                Dictionary<string, EnumDataItemType> layout = new Dictionary<string, EnumDataItemType>
                {
                    { "FuncCode", EnumDataItemType.Integer }, { "Exchange", EnumDataItemType.String },
                    { "SecCode", EnumDataItemType.String }, { "DataLen", EnumDataItemType.Integer },
                };

                Assert.True(link.Linker.RequestApp(3043, NetLinkerFunction.BuildRecordSet(layout, "3043", "81", "00700", "1")));

                ResponseEventArgs e = link.Next<ResponseEventArgs>();
                Assert.Equal(3043, e.FunctionCode);
                Assert.Equal("00700", Header(e, "SecCode"));
                Records records;
                e.RecordSet.GetRecords(out records);
                GarviRel.Record record;
                Assert.True(records.GetRecordByKey("CodeRecord", out record));
                Rows rows;
                record.GetRows(out rows);
                Assert.Equal(1, rows.Count);
            }
        }

        [Fact]
        public void PasswordChangeHoldsForTheNextLogin()
        {
            foreach (string[] change in new[] { new[] { "demo123", "s3cret" }, new[] { "s3cret", "demo123" } })
            {
                using (Link link = new Link(ServerType.AccessServer, 17011))
                {
                    link.Linker.Connect();
                    Assert.Equal(1, link.NextNetEvent());
                    link.Linker.Login("demo", change[0], "1.0");
                    Assert.Equal("1", Header(link.Next<ResponseEventArgs>(), "RetCode"));

                    link.Linker.ModifyPassword("demo", change[0], change[1]);

                    ResponseEventArgs e = link.Next<ResponseEventArgs>();
                    Assert.Equal(38, e.FunctionCode);
                    Assert.Equal("1", Header(e, "RetCode"));
                }
            }
        }

        [Fact]
        public void QuoteLinkValidatesAndReceivesTicks()
        {
            using (Link link = QuoteLink(CheckCode))
            {
                Assert.Equal(1, link.NextNetEvent());
                Assert.True(link.Linker.Enabled);
                Rows rows = new RowsClass();
                rows.Add(NetLinkerFunction.BuildRow(new Dictionary<string, EnumDataItemType>
                {
                    { "ExchangeId", EnumDataItemType.String }, { "GoodsCode", EnumDataItemType.String }, { "Type", EnumDataItemType.Char },
                }, "81", "00700", "t"));

                link.Linker.RequestQuoteData(1, rows);

                Assert.Equal("370.2", link.Next<QuoteTickEventArgs>().Quote.Last);
                QuoteTick tick = link.Next<QuoteTickEventArgs>().Quote;
                Assert.Equal("370.4", tick.Last);
                Assert.Equal("10:15:03", tick.Time);
                Assert.Equal("00700", tick.Ware);
            }
        }

        [Fact]
        public void WrongCheckCodeIsRefused()
        {
            using (Link link = QuoteLink("HQ-0000"))
            {
                Assert.Equal(2, link.NextNetEvent());
                Assert.False(link.Linker.Enabled);
            }
        }

        [Fact]
        public void DroppedLinkReconnects()
        {
            using (Link link = QuoteLink(CheckCode))
            {
                Assert.Equal(1, link.NextNetEvent());

                Assert.Equal(1, WELVAZATradeAPIClass.DropLink("127.0.0.1", 17101));

                Assert.Equal(2, link.NextNetEvent());
                Assert.False(link.Linker.Enabled);
                Assert.Equal(1, link.NextNetEvent());
                Assert.True(link.Linker.Enabled);
            }
        }
    }
}
