/*
 * Drives the quote list window on the session the base class opens, with the demo user's config
 * loaded. Each test opens a list through QuoteListManager and shows it through Show, so the base
 * Dispose closes it. The tests then check the rows, the saved columns, sorting, the self-select
 * plate, tab headers, live prices and the multi-cycle view. Clicks are made with PerformClick or
 * by invoking the protected OnMouseClick through reflection. Self-select goods persist in
 * CustomPlate.xml in the user folder, and the live-tick test removes its handler from the static
 * TikQuoteUpdate event in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.Users;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The quote list's jobs on the GarviRel stand-in's own data (GarviRelServer.xml beside it):
    /// the goods table comes from its cache table 4057, the live quotes from its quote servers.
    /// </summary>
    public class QuoteListTests : StandInSession
    {
        /// <summary>
        /// The base session reads GarviRelServer.xml from beside the test assembly and logs the
        /// demo user in with this password.
        /// </summary>
        public QuoteListTests()
            : base(Path.Combine(Path.GetDirectoryName(typeof(QuoteListTests).Assembly.Location), "GarviRelServer.xml"), "demo123")
        {
            // The config is loaded once here; a test that saves columns reloads it itself.
            UserManager.LoadUserConfig();
        }

        /// <summary>
        /// Registers the form in forms so Dispose closes it, and fixes the client size so the
        /// layout the clicks aim at does not depend on a default size. DoEvents handles the pending
        /// messages of showing before the test reads the form. The cast throws if the form is not a
        /// QuoteListForm.
        /// </summary>
        private QuoteListForm Show(Form form, int height)
        {
            forms.Add(form);
            form.ClientSize = new System.Drawing.Size(600, height);
            form.Show();
            Application.DoEvents();
            return (QuoteListForm)form;
        }

        private static string[] Ids(GoodsKeyedCollection goods)
        {
            // Each Id has the form exchange, space, code, for example "81 00700", which is the
            // same key DataSource is indexed by.
            return goods.Select(g => g.Id).ToArray();
        }

        [Fact]
        public void CategoryListShowsTheGoodsOfItsFilter()
        {
            // The user's saved columns (设置列表抬头): 总量 hidden, 最新 wider and first.
            UserManager.SaveUseQuoteCategoryDetailColumn(QuoteCategory.Unknown, new Collection<QuoteCategoryDetail>
            {
                new QuoteCategoryDetail("Last", 80, true), new QuoteCategoryDetail("TotalVolume", 70, false)
            });
            // Reloaded so that the list opened next reads the columns just saved.
            UserManager.LoadUserConfig();
            // The filter is a row filter over the goods table's Exchange and Sort columns; three
            // goods match, and they are listed in code order.
            IQuoteListOperate list = Show(QuoteListManager.OpenQuoteList("港股", "Exchange='81' And Sort='3'"), 400);

            Assert.Equal("行情列表[港股]", ((Form)list).Text);
            Assert.Equal(new[] { "81 00005", "81 00700", "81 00939" }, Ids(list.DataSource));
            // MainGoods is the first row's goods, 00005.
            Assert.Equal("汇丰控股", list.MainGoods.Name);
            Assert.Equal(3, list.GoodsRow.Length);
            GridColumn[] columns = list.Columns.Cast<GridColumn>().ToArray();
            // Only visible columns are compared, because TotalVolume is still in Columns but
            // hidden.
            Assert.Equal(new[] { "Last", "GoodsCode" }, columns.Where(c => c.Visible).Take(2).Select(c => c.FieldName));
            Assert.Equal(80, columns[0].Width);
            Assert.DoesNotContain(columns, c => c.Visible && c.FieldName == "TotalVolume");

            // 设置列表抬头 opens on that layout, hidden column and all; 确定 keeps it.
            ToolStripItem customHead = (ToolStripItem)typeof(QuoteListForm).GetField("tsmCustomListHead", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            // AnswerDialog's timer polls every 50 ms for a window with this title and clicks its
            // accept button; the using block disposes the timer once the click returns.
            using (AnswerDialog("设置列表抬头", dialog => dialog.AcceptButton.PerformClick()))
                customHead.PerformClick();
            // Accepting the dialog unchanged keeps TotalVolume hidden rather than restoring it.
            Assert.DoesNotContain(list.Columns.Cast<GridColumn>(), c => c.Visible && c.FieldName == "TotalVolume");

            // The focused row is the program's current goods.
            list.MoveNext();
            // MoveNext moves the focus to row 1, 00700, and the program-wide MainGoods follows the
            // focus.
            Assert.Equal("腾讯控股", QuoteGoodsManager.MainGoods.Name);
        }
        [Fact]
        public void SelfSelectListKeepsItsGoodsInTheUsersFile()
        {
            QuoteGoods gold = QuoteCategoryManager.FindGoods("12", "AUTD");
            string file = Path.Combine(userDirectory, "CustomPlate.xml");

            // Adds the goods to the self-select plate ZXG; OpenQuoteList with no arguments opens
            // that plate's list.
            UserManager.AddCustomGoods(gold, null);
            IQuoteListOperate list = Show(QuoteListManager.OpenQuoteList(), 300);
            Assert.Equal(new[] { "12 AUTD" }, Ids(list.DataSource));
            // Reloading from the user folder shows that the add was written to the file, not only
            // kept in memory.
            UserManager.LoadUserCustomPlate(userDirectory);
            Assert.Equal(gold, QuoteCategoryManager.CustomPlate["ZXG"].Goods.Single());
            Assert.True(UserManager.IsExitGoodsPlate(gold));

            UserManager.RemoveCustomGoods(gold, null);
            // The open list drops the goods at once, without being reopened.
            Assert.Empty(list.DataSource);
            UserManager.LoadUserCustomPlate(userDirectory);
            Assert.Empty(QuoteCategoryManager.CustomPlate["ZXG"].Goods);
            Assert.False(UserManager.IsExitGoodsPlate(gold));
            // Removing the last goods rewrites the file instead of deleting it.
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void HeaderClickSortsTheRowsAscendingThenDescending()
        {
            QuoteListForm list = Show(QuoteListManager.OpenQuoteList("港股", "Exchange='81' And Sort='3'"), 400);
            // Single throws unless exactly one QuoteGrid sits among the form's grandchildren.
            QuoteGrid grid = list.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<QuoteGrid>().Single();
            // 最新 is the third column after the 40-pixel row numbers: 代码 70, 名称 90.
            MethodInfo click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Waits up to Wait for every row to have a nonzero Last, so the sort compares real
            // prices. On timeout the loop just ends, and the order asserts fail instead.
            DateTime end = DateTime.Now + Wait;
            while (list.DataSource.Any(goods => goods.Last == 0) && DateTime.Now < end)
                System.Threading.Thread.Sleep(20);

            // x = 40 + 70 + 90 + 5 = 205, five pixels into the Last header; y = 5 lies inside the
            // header row.
            click.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 40 + 70 + 90 + 5, 5, 0) });
            // The first click sorts ascending, with 00939 the lowest last price and 00700 the
            // highest; a second click on the same header reverses the order.
            Assert.Equal(new[] { "81 00939", "81 00005", "81 00700" }, Ids(list.DataSource));
            click.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 40 + 70 + 90 + 5, 5, 0) });
            Assert.Equal(new[] { "81 00700", "81 00005", "81 00939" }, Ids(list.DataSource));
            // GoodsRow, which a quote view opened from the list receives, follows the sorted order
            // too.
            Assert.Equal(new[] { "00700", "00005", "00939" }, ((IQuoteListOperate)list).GoodsRow.Select(r => r["SecCode"]));
        }

        [Fact]
        public void SelfSelectTabHeaderClickShowsTheSelfSelectGoods()
        {
            // Added before the list opens, so the self-select tab has one goods to show.
            UserManager.AddCustomGoods(QuoteCategoryManager.FindGoods("12", "AUTD"), null);
            QuoteListForm list = Show(QuoteListManager.OpenQuoteList("港股", "Exchange='81' And Sort='3'"), 400);
            XtraTabControl tabs = list.Controls.Find("tabMenu", true).OfType<XtraTabControl>().Single();
            // The bottom headers: 分类◥, 自选, 自定◥.
            BaseTabControlViewInfo view = (BaseTabControlViewInfo)typeof(XtraTabControl).GetProperty("ViewInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tabs, null);
            // Page 1 is the second header, 自选; the point is five pixels inside its top-left
            // corner, in the tab control's coordinates.
            System.Drawing.Point header = view.HeaderInfo.AllPages[1].Bounds.Location + new System.Drawing.Size(5, 5);

            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X, header.Y, 0) });
            Assert.Equal(new[] { "12 AUTD" }, Ids(list.DataSource));
        }

        [Fact]
        public void LiveTicksChangeThePriceShown()
        {
            QuoteListForm list = Show(QuoteListManager.OpenQuoteList("港股", "Exchange='81' And Sort='3'"), 300);
            QuoteGoodsManager.Init();
            QuoteGoods tencent = list.DataSource["81 00700"];
            List<decimal> shown = new List<decimal>();
            List<long> volumes = new List<long>();
            // The handler runs for every goods' tick but records only the 00700 ticks. It reads
            // Last and TotalVolume through the list's DataSource, so it checks what the list
            // holds.
            EventHandler<UpdateTikQuoteEventArgs> onTick = (sender, e) =>
            {
                if (e.Goods == tencent)
                {
                    shown.Add(list.DataSource["81 00700"].Last);
                    volumes.Add(list.DataSource["81 00700"].TotalVolume);
                }
            };
            // The event is static, so the finally block removes the handler; otherwise the handler
            // would outlive this test's forms.
            QuoteGoodsManager.TikQuoteUpdate += onTick;
            try
            {
                // Another list, shown and closed, leaves this list's subscription in place.
                Form other = QuoteListManager.OpenQuoteList("黄金", "Exchange='12'");
                other.Show();
                Application.DoEvents();
                other.Close();
                Assert.Contains(tencent, QuoteCategoryManager.VisibleGoods);
                // Subscribing happens as the list is shown and activated.
                list.Activate();
                // Waits up to two Waits, pumping messages between polls, until both expected
                // prices have been seen; the asserts after the loop report a timeout.
                DateTime end = DateTime.Now + Wait + Wait;
                while (!(shown.Contains(370.4m) && shown.Contains(370.0m)) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                QuoteGoodsManager.TikQuoteUpdate -= onTick;
            }
            Assert.Contains(370.4m, shown);
            Assert.Contains(370.0m, shown);
            // 总量 follows the ticks: the trade-date reply's stock group carries volume.
            Assert.Contains(8826500L, volumes);
        }

        [Fact]
        public void MultiCycleViewShowsTheGoodsInFourCycles()
        {
            DataRow[] rows = QuoteCategoryManager.SelectGoodsRow(string.Empty, true);
            QuoteGoods tencent = QuoteCategoryManager.FindGoods("81", "00700");

            // The view is added to forms so that Dispose closes it, since it is not opened through
            // Show.
            MultinoCycViewForm cycView = CycViewManager.OpenMultionCycView(new QuoteGoodsEventArgs(tencent, rows, 3));
            forms.Add(cycView);
            Assert.Equal("多周期图[腾讯控股]", cycView.Text);
            Assert.Equal(4, cycView.Charts.Count);
            Assert.All(cycView.Charts, chart => Assert.Same(tencent, chart.Goods));
            // Four charts, each with its own cycle type, all showing the same goods.
            Assert.Equal(4, cycView.Charts.Select(chart => chart.CycleType).Distinct().Count());
        }
    }
}
