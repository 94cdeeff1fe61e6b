/*
 * Runs three features end to end: a price alert set in its settings form that must fire when a
 * later tick crosses it, an investment-log entry that must still be there when the log form is
 * opened again, and a command written to the trading pipe that must come back as a typed event.
 * The constructor creates the folder whose path SelectDemo returns and puts a one-row goods table
 * in the shared memory cache, and Dispose removes both, so each test starts from the same goods
 * and an empty folder. Events are buffered in blocking collections and read back through
 * StandInSession.Next with a predicate. Handlers on static events are removed in finally blocks so
 * later tests do not receive them.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Handle;
using Zalrilia.Apis.InvestLog;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.Users;

namespace Zalrilia.Tests
{
    /// <summary>
    /// Condition alerts on the GarviRel stand-in's ticks (data file beside it: 81 00700 quotes
    /// 370.2, then ticks 370.4, 370.0, 370.6), the investment log of the user's folder, and the
    /// trading program's pipe. The goods table holds 81 00700.
    /// </summary>
    public class AlertsTests : IDisposable
    {
        /// <summary>
        /// Upper bound for each wait: the pipe connect timeout (15000 ms) and the loop that pumps
        /// window messages until the alert list fills.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);

        public AlertsTests()
        {
            // The folder must exist before any test runs, because the alert settings and the
            // investment log are written into it.
            Directory.CreateDirectory(StandInSession.SelectDemo());
            DataTable goods = new DataTable();
            goods.Columns.Add("Exchange");
            goods.Columns.Add("SecCode");
            goods.Columns.Add("Sort");
            goods.Columns.Add("Name");
            goods.Columns.Add("DecimalPlace");
            goods.Rows.Add("81", "00700", "3", "腾讯控股", "1");
            // The cache is static and outlives this test instance, so Dispose must remove this
            // entry.
            Caches.MemoryData[MemoryCacheType.AdvQuote] = goods;
        }

        public void Dispose()
        {
            // Removes the cached goods and the demo folder so that saved alerts and log entries do
            // not carry over into the next test.
            Caches.MemoryData.Remove(MemoryCacheType.AdvQuote);
            StandInSession.RemoveDemo();
        }

        /// <summary>
        /// Reads a private instance field by name so the test can reach a form's controls. If the
        /// name is wrong, GetField returns null and GetValue throws NullReferenceException. If T is
        /// wrong, the cast throws.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void AlertSetOnGoodsFiresWhenATickCrossesItsPrice()
        {
            // Events may arrive on other threads, so each kind is buffered in a thread-safe
            // collection that the test reads in arrival order.
            BlockingCollection<ResponseEventArgs> responses = new BlockingCollection<ResponseEventArgs>();
            BlockingCollection<ClientNetEventArgs> netEvents = new BlockingCollection<ClientNetEventArgs>();
            BlockingCollection<AlarmArg> alarms = new BlockingCollection<AlarmArg>();
            EventHandler<ResponseEventArgs> onResponse = (sender, e) => responses.Add(e);
            EventHandler<ClientNetEventArgs> onNet = (sender, e) => netEvents.Add(e);
            EventHandler<AlarmArg> onAlarm = (sender, e) => alarms.Add(e);
            LinkerManager.Response += onResponse;
            LinkerManager.NetEvents += onNet;
            QuoteScoutOption.AlarmEvent += onAlarm;
            try
            {
                LinkerManager.CreateAppLink();
                // Login is sent only after the transaction server's net event has been seen.
                StandInSession.Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Transaction);
                LinkerManager.Login("demo", "demo123", "1.0");
                // The logon result comes back as a Response with the LogOn function code, and its
                // Data must be Success before the test waits for the quote server.
                Assert.Equal(LogOnState.Success, StandInSession.Next(responses, e => e.FunCode == (int)AppFunction.LogOn).Data);
                StandInSession.Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Quote && e.ClientNetState == ClientNetState.Connected);
                QuoteScoutOption.Init();

                // Set in the alert settings, kept in the user's file and read back.
                using (Form set = QuoteScontManager.OpenVigilanceSet())
                {
                    set.Show();
                    // Only an up price of 370.5 is set. Of the ticks after the 370.2 quote (370.4,
                    // 370.0, 370.6), only 370.6 is above it, which is why the alarm later reports
                    // 370.6.
                    Field<TextBox>(set, "txtExchange").Text = "81";
                    Field<TextBox>(set, "txtCode").Text = "00700";
                    Field<TextBox>(set, "txtUpPrice").Text = "370.5";
                    // btnAdd adds the row and btnOK confirms. The form is then disposed, so the
                    // value checked below can only come back through the reload.
                    Field<Button>(set, "btnAdd").PerformClick();
                    Field<Button>(set, "btnOK").PerformClick();
                }
                // A second Init reloads the options, so the assertion reads what was stored rather
                // than what the form held.
                QuoteScoutOption.Init();
                Assert.Equal(370.5m, QuoteScoutOption.PredictVigilanceList[0].UpPrice);

                ConditionVigilanceForm form = QuoteScontManager.OpenConditionVigilance();
                // Any alarm matches the predicate, so the first alarm raised after the window
                // opens must be the one for 00700.
                AlarmArg alarm = StandInSession.Next(alarms, e => true);
                Assert.Equal("00700", alarm.Vigilance.GoodsCode);
                Assert.Equal(370.6m, alarm.Price);
                // The alert window lists it too (it hears the alarm after this test does).
                ListView list = Field<ListView>(form, "lvAlarm");
                // The list fills through the message loop, so events are pumped until an item
                // appears or the wait runs out. On timeout, Items[0] throws instead of an
                // assertion failing.
                DateTime end = DateTime.Now + Wait;
                while (list.Items.Count == 0 && DateTime.Now < end)
                    Application.DoEvents();
                // SubItems[2] holds the alarm price as text, and the item's own Text holds the
                // time.
                Assert.Equal("370.6", list.Items[0].SubItems[2].Text);
                // At the time of the tick that crossed it, not the PC's clock.
                Assert.Equal("10:15:12", list.Items[0].Text);
            }
            finally
            {
                // Runs even when an assertion fails. It clears the condition alerts, unhooks the
                // alarm handler and closes every link, since all of them are static and shared
                // with later tests.
                QuoteScontManager.ClearConditionVigilance();
                QuoteScoutOption.AlarmEvent -= onAlarm;
                LinkerManager.CloseAllLinker();
                LinkerManager.Response -= onResponse;
                LinkerManager.NetEvents -= onNet;
            }
        }

        [Fact]
        public void InvestLogEntryIsAddedAndKeptAfterAReload()
        {
            // Counts investChange raises. One Add click must raise it exactly once.
            int changes = 0;
            // The entry is typed into this form, which is disposed before the check, so the second
            // form must load the entry from storage.
            using (InvestLogFrom form = InvestManages.OpenInvestLogForm())
            {
                form.investChange += (sender, e) => changes++;
                form.Show();
                Field<TextBox>(form, "txtExchange").Text = "81";
                Field<TextBox>(form, "txtCode").Text = "00700";
                Field<TextBox>(form, "txtPrice").Text = "370.2";
                Field<TextBox>(form, "txtVolume").Text = "100";
                Field<TextBox>(form, "txtContent").Text = "建仓";
                Field<Button>(form, "btnAdd").PerformClick();
            }
            Assert.Equal(1, changes);

            using (InvestLogFrom form = InvestManages.OpenInvestLogForm())
            {
                ListView list = Field<ListView>(form, "lvLog");
                // The reopened form holds exactly one entry. Column 1 joins exchange and code with
                // a space, and columns 2, 3 and 5 hold the direction text, the price and the note.
                Assert.Equal(1, list.Items.Count);
                Assert.Equal("81 00700", list.Items[0].SubItems[1].Text);
                Assert.Equal("买入", list.Items[0].SubItems[2].Text);
                Assert.Equal("370.2", list.Items[0].SubItems[3].Text);
                Assert.Equal("建仓", list.Items[0].SubItems[5].Text);
            }
        }

        [Fact]
        public void OpenGoodsSentOnThePipeIsReceivedWithThatGoods()
        {
            BlockingCollection<PipeCommandEventArgs> received = new BlockingCollection<PipeCommandEventArgs>();
            EventHandler<PipeCommandEventArgs> onReceived = (sender, e) => received.Add(e);
            TradePipeManager.Received += onReceived;
            try
            {
                // The pipe is a socket in the temporary folder, which .ci/test gives each run.
                TradePipeManager.Start();
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", "ZalriliaApisTradePipe", PipeDirection.Out))
                {
                    client.Connect((int)Wait.TotalMilliseconds);
                    // A command is one UTF-8 text line: the command name, a space, exchange and
                    // code separated by a comma, then a newline.
                    byte[] line = Encoding.UTF8.GetBytes("OpenGoods 81,00700\n");
                    client.Write(line, 0, line.Length);
                }
                // The line is parsed into the OpenGoods command with a QuoteGoods tag whose Id
                // joins exchange and code with a space: 81 00700.
                PipeCommandEventArgs command = StandInSession.Next(received, e => true);
                Assert.Equal(TradeNamedPipeCommand.OpenGoods, command.Command);
                Assert.Equal("81 00700", ((QuoteGoods)command.Tag).Id);
            }
            finally
            {
                TradePipeManager.Received -= onReceived;
            }
        }
    }
}
