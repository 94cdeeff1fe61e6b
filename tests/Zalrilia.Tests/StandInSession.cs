using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Users;

namespace Zalrilia.Tests
{
    /// <summary>
    /// A test class's session with the GarviRel stand-in: a user folder of its own, the link to
    /// the access server, demo logged in, and the goods table from cache table 4057. Dispose
    /// closes the forms shown, stops the quotes and closes the links.
    /// </summary>
    public abstract class StandInSession : IDisposable
    {
        protected static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        protected readonly string userDirectory = SelectDemo();
        protected readonly BlockingCollection<ResponseEventArgs> responses = new BlockingCollection<ResponseEventArgs>();
        protected readonly BlockingCollection<ClientNetEventArgs> netEvents = new BlockingCollection<ClientNetEventArgs>();
        protected readonly List<Form> forms = new List<Form>();

        protected StandInSession(string dataFile, string password)
        {
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", dataFile);
            LinkerManager.Response += OnResponse;
            LinkerManager.NetEvents += OnNetEvents;
            LinkerManager.CreateAppLink();
            Next(netEvents, e => e.ServerInfo.ServerType == ServerType.Transaction && e.ClientNetState == ClientNetState.Connected);
            LinkerManager.Login("demo", password, "1.0");
            Assert.Equal(LogOnState.Success, Next(responses, e => e.FunCode == 4).Data);
            LinkerManager.RequestCache(4057, string.Empty, string.Empty, null);
            Caches.MemoryData[MemoryCacheType.AdvQuote] = GoodsTable((CacheResponseData)Next(responses, e => e.FunCode == 4057).Data);
        }

        public virtual void Dispose()
        {
            foreach (Form form in forms)
            {
                form.Close();
                form.Dispose();
            }
            QuoteGoodsManager.StopQuote();
            LinkerManager.CloseAllLinker();
            LinkerManager.Response -= OnResponse;
            LinkerManager.NetEvents -= OnNetEvents;
            Caches.MemoryData.Remove(MemoryCacheType.AdvQuote);
            RemoveDemo();
            Environment.SetEnvironmentVariable("GARVIREL_SERVER", null);
        }

        /// <summary>
        /// Selects a user demo, as the program's log-in does, and returns the folder its files go
        /// to (Users\demo beside the program).
        /// </summary>
        internal static string SelectDemo()
        {
            UserInfo user = new UserInfo();
            user.UserName = "demo";
            UserManager.Users.Add(user);
            UserManager.Users.Selected = user;
            return UserManager.UserConfigDirectory;
        }

        /// <summary>Removes the users demo and deletes the selected user's folder.</summary>
        internal static void RemoveDemo()
        {
            string folder = UserManager.UserConfigDirectory;
            foreach (UserInfo user in UserManager.Users.Where(u => u.UserName == "demo").ToList())
            {
                UserManager.Users.Remove(user);
            }
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Answers each message box not yet answered with the answer, on whatever thread shows
        /// it, and keeps its text.
        /// </summary>
        internal static void AnswerMessageBoxes(HashSet<Form> answered, List<string> messages, DialogResult answer)
        {
            Form[] open;
            try
            {
                open = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                // A form opened or closed on another thread meanwhile: the next call looks again.
                return;
            }
            foreach (Form form in open)
            {
                if (form.GetType().Name != "MessageBoxForm" || answered.Contains(form))
                    continue;
                answered.Add(form);
                lock (messages)
                {
                    messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                }
                Form box = form;
                box.BeginInvoke(new MethodInvoker(delegate { box.DialogResult = answer; }));
            }
        }

        /// <summary>
        /// Once a window of that title is up, answers it. Returns the started timer that does it;
        /// the caller disposes of it.
        /// </summary>
        internal static Timer AnswerDialog(string title, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == title);
                if (dialog == null)
                    return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            return timer;
        }

        private void OnResponse(object sender, ResponseEventArgs e)
        {
            responses.Add(e);
        }

        private void OnNetEvents(object sender, ClientNetEventArgs e)
        {
            netEvents.Add(e);
        }

        /// <summary>
        /// The first item of the queue that matches, within the wait; the others are dropped. This
        /// thread's messages are pumped meanwhile: the links wait on the windows they invoke.
        /// </summary>
        internal static T Next<T>(BlockingCollection<T> queue, Func<T, bool> match)
        {
            DateTime end = DateTime.Now + Wait;
            while (DateTime.Now < end)
            {
                T item;
                if (queue.TryTake(out item, 20) && match(item))
                    return item;
                Application.DoEvents();
            }
            throw new TimeoutException("no matching event");
        }

        /// <summary>Pumps this thread's messages until done, within the wait.</summary>
        protected static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now + Wait;
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>The goods table the way the cache keeps it: keyed by exchange and code.</summary>
        private static DataTable GoodsTable(CacheResponseData data)
        {
            DataTable table = new DataTable("Goods");
            foreach (string column in new[] { "Exchange", "SecCode", "Name", "Sort", "Sort2", "IndexCode", "DecimalPlace", "MarketCode", "MiniFluct" })
                table.Columns.Add(column);
            table.PrimaryKey = new[] { table.Columns["Exchange"], table.Columns["SecCode"] };
            foreach (Dictionary<string, string> row in data.DataCollection)
            {
                table.Rows.Add(row["Exchange"], row["SecCode"], row["SName"], row["Sort"], null, null, row["DPlace"], row.ContainsKey("MarketCode") ? row["MarketCode"] : null, row["MinQPrice"]);
            }
            return table;
        }
    }
}
