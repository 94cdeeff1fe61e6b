/*
 * Drives quote views and trade detail windows opened for goods of the 港股 list that the constructor
 * shows. Open mode is a static option shared by all tests: the constructor sets ModifyCurrent so
 * Open reuses the current view, and one test switches to NewWindows. Dispose sets the mode back
 * after the base class closes the forms and links, and it also removes the "81 3" group config
 * that the detail test may add. Goods(row) maps list rows to goods, so views can be compared with
 * the list's order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Apis.Users;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The quote view's and the detail window's jobs on the GarviRel stand-in's data: the goods
    /// table from its cache table 4057, the list the goods are opened from a quote list of it.
    /// </summary>
    public class QuoteViewTests : StandInSession
    {
        /// <summary>
        /// The list shown by the constructor; its rows give the goods order that next and previous
        /// walk through.
        /// </summary>
        private readonly IQuoteListOperate list;

        public QuoteViewTests()
            : base(Path.Combine(Path.GetDirectoryName(typeof(QuoteViewTests).Assembly.Location), "GarviRelServer.xml"), "demo123")
        {
            UserManager.LoadUserConfig();
            // Set here and again in Dispose, so a test that switched to NewWindows does not leak
            // that mode into the next test.
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;
            list = Show<IQuoteListOperate>(QuoteListManager.OpenQuoteList("港股", "Exchange='81' And Sort='3'"));
        }

        public override void Dispose()
        {
            base.Dispose();
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;
            lock (GroupConfigManager.SyncRoot)
            {
                // Removes the config the detail test adds under the lock, so later tests start
                // without it.
                GroupConfigManager.Configs.Remove("81 3");
            }
        }

        private T Show<T>(Form form)
        {
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            // The double cast lets T be an interface such as IQuoteViewOperate as well as a form
            // type.
            return (T)(object)form;
        }

        private QuoteGoods Goods(int row)
        {
            // Maps a list row to its goods by the row's SecCode on exchange 81.
            return QuoteCategoryManager.FindGoods("81", list.GoodsRow[row]["SecCode"].ToString());
        }

        [Fact]
        public void MinuteAndDayViewsOfAListGoodsOpenInTheCurrentViewOrANewOne()
        {
            // The list's goods opened the way 分时图 and 技术分析 open it.
            QuoteGoods goods = list.MainGoods;
            var minute = Show<IQuoteViewOperate>(QuoteViewManager.Open(goods, CycleType.分时, null, -1));
            // The 分时 cycle opens the view in MinuteTick, and opening it also sets the program-wide
            // MainGoods.
            Assert.Equal(CycleType.MinuteTick, minute.CurrCycleType);
            Assert.Same(goods, minute.MainGoods);
            Assert.Same(goods, QuoteGoodsManager.MainGoods);

            var day = QuoteViewManager.Open(goods, CycleType.ArtSystem, null, -1);
            // In ModifyCurrent mode the second Open returns the view already shown and switches it
            // to KLine, so it is not shown again.
            Assert.Same(minute, day);
            Assert.Equal(CycleType.KLine, minute.CurrCycleType);

            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.NewWindows;
            // In NewWindows mode a new view opens, and the first view keeps its KLine cycle.
            var other = Show<IQuoteViewOperate>(QuoteViewManager.Open(Goods(1), CycleType.分时, null, -1));
            Assert.NotSame(minute, other);
            Assert.Equal(CycleType.KLine, minute.CurrCycleType);
            // Open returns null when it is given no goods.
            Assert.Null(QuoteViewManager.Open(null, CycleType.分时, null, -1));
        }

        [Fact]
        public void CycleButtonsSwitchTheViewAndNextGoodsWalksTheListRound()
        {
            // A goods the list opens comes with the list's rows and its place in them.
            var view = Show<IQuoteViewOperate>(QuoteViewManager.Open(list.MainGoods, list.GoodsRow, list.GoodsIndex));
            int menuChanges = 0;
            view.OnChangeMenuStatus += (s, e) => menuChanges++;

            view.ChangeCycView(MenuItemMessage.menuMainCycleKLine);
            Assert.Equal(CycleType.KLine, view.CurrCycleType);
            view.ChangeCycView(MenuItemMessage.menuMainCycleTick);
            Assert.Equal(CycleType.MinuteTick, view.CurrCycleType);
            view.ChangeCycView(MenuItemMessage.menuMainCycleMinute);
            Assert.Equal(CycleType.MinuteLine, view.CurrCycleType);
            // Each cycle change raises OnChangeMenuStatus once: three changes, three events.
            Assert.Equal(3, menuChanges);

            view.OpenNextGoods();
            Assert.Same(Goods(1), view.MainGoods);
            Assert.Same(Goods(1), QuoteGoodsManager.MainGoods);
            view.OpenNextGoods();
            Assert.Same(Goods(2), view.MainGoods);
            view.OpenNextGoods();
            // Moving next from the last row, 2, wraps to row 0, and moving back from row 0 wraps
            // to row 2; the cycle stays MinuteLine throughout.
            Assert.Same(Goods(0), view.MainGoods);
            view.OpenPrevGoods();
            Assert.Same(Goods(2), view.MainGoods);
            Assert.Equal(CycleType.MinuteLine, view.CurrCycleType);
        }

        [Fact]
        public void PriceAdjustmentTakesTheMenuItemsModeInTheDayKLine()
        {
            // Opened the way 分析/日K opens it.
            var view = Show<IQuoteViewOperate>(QuoteViewManager.Open(Goods(0), CycleType.日线, null, -1));
            // The 日线 entry opens the view in the M_1120 cycle.
            Assert.Equal(CycleType.M_1120, view.CurrCycleType);
            view.ViewRehabilitation(Rehanotation.menuToolBarRehanotationAfter);
            Assert.Equal(Rehanotation.前复权, view.CurrRehanotation);
            view.ViewRehabilitation(Rehanotation.menuToolBarRehanotationBefore);
            Assert.Equal(Rehanotation.未复权, view.CurrRehanotation);

            view.ChangeCycView(MenuItemMessage.menuMainCycleTick);
            view.ViewRehabilitation(Rehanotation.menuToolBarRehanotationAfter);
            // In the MinuteTick cycle the adjustment item leaves the mode at 未复权.
            Assert.Equal(Rehanotation.未复权, view.CurrRehanotation);
        }

        [Fact]
        public void DrawingIsSwitchedOffAndOnAndAToolIsPicked()
        {
            var view = Show<QuoteViewForm>(QuoteViewManager.Open(Goods(0), CycleType.KLine, null, -1));
            // Drawings are displayed by default, and SetChartDisplayState toggles that in both
            // directions.
            Assert.True(view.IsDisplayDraw);
            view.SetChartDisplayState(false);
            Assert.False(view.IsDisplayDraw);
            view.SetChartDisplayState(true);
            Assert.True(view.IsDisplayDraw);
            view.DrawLine(2);

            // The chart's right click menu asks the main form for the drawing toolbar.
            int asked = 0;
            view.OpenDrawTool += (s, e) => asked++;
            // The chart menu is a private field, fetched by reflection; its first item raises
            // OpenDrawTool.
            var menu = (ContextMenuStrip)typeof(QuoteViewForm).GetField("chartMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            menu.Items[0].PerformClick();
            Assert.Equal(1, asked);
        }

        [Fact]
        public void TickAndPriceDetailOpenOncePerGoodsAndPageThroughTheirLines()
        {
            // The goods' group config, which the trade date messages make, lets the window ask
            // the stand-in for the day's detail and price volume.
            lock (GroupConfigManager.SyncRoot)
            {
                // Adds the config only when it is missing, under SyncRoot; the key "81 3" pairs
                // exchange 81 with goods type 3.
                if (!GroupConfigManager.Configs.Contains("81 3"))
                {
                    GroupConfigManager.Configs.Add(new GoodsGroupConfig("81", (GoodsType)3));
                }
            }
            QuoteGoods goods = Goods(1);
            var tick = Show<TradeDetailForm>(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyTradeDetail));
            Assert.Equal(TradeDetailType.OnlyTradeDetail, tick.DetailType);
            // Opening the same goods and detail type again returns the window already open.
            Assert.Same(tick, TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyTradeDetail));
            ((TabControl)tick.Controls[0]).SelectedIndex = 1;
            // Selecting the second tab switches the window's DetailType to GoodsChangeDetail.
            Assert.Equal(TradeDetailType.GoodsChangeDetail, tick.DetailType);

            var price = Show<TradeDetailForm>(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyPriceDetail));
            // The price detail is a separate window from the tick detail of the same goods.
            Assert.NotSame(tick, price);
            Assert.Same(goods, price.MainGoods);
            Assert.Equal(TradeDetailType.PriceVolumeRate, price.DetailType);
            Assert.Same(price, TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyPriceDetail));
            // The goods' quote view asks for the same for its price panel's 明细 and 分价 pages.
            TabControl panel = (TabControl)Show<Form>(QuoteViewManager.Open(goods, null, -1)).Controls.OfType<PricePanel>().Single().Controls[0];
            ListBox detail = (ListBox)panel.TabPages[1].Controls[0], priceVolume = (ListBox)panel.TabPages[2].Controls[0];
            DateTime end = DateTime.Now + Wait;
            // Pumps messages without sleeping until both windows have data and both list boxes
            // have items, for at most Wait.
            while ((price.DataSource == null || tick.DataSource == null || detail.Items.Count == 0 || priceVolume.Items.Count == 0) && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.Equal(new[] { 370.0m, 370.2m, 370.4m }, ((PriceVolumeRate)price.DataSource).Volumes.Keys);
            // Three price levels and three trades, in the order the server's data gives them.
            Assert.Equal(new[] { 1000L, 400L, 1200L }, ((List<GoodsChangeDetail>)tick.DataSource).ConvertAll(d => d.Volume));
            Assert.Equal(3, detail.Items.Count);
            Assert.Equal(3, priceVolume.Items.Count);

            var lines = new List<string>();
            for (int i = 0; i < 200; i++)
            {
                // Line i is the price 10 + i / 100 and the volume i * 100; for example, i = 150
                // gives "11.50  15000".
                lines.Add((10m + i / 100m) + "  " + i * 100);
            }
            price.SetPriceVolume(new PriceVolumeRateEventArgs(goods, lines));
            // SetPriceVolume keeps the list itself as DataSource; it does not keep a copy.
            Assert.Same(lines, price.DataSource);

            ListBox list = (ListBox)((TabControl)price.Controls[0]).SelectedTab.Controls[0];
            price.MoveNextPage();
            // One page is as many lines as the list box shows, so the page size is read rather
            // than fixed.
            int page = list.TopIndex;
            Assert.True(page > 0);
            price.MoveNextPage();
            Assert.Equal(2 * page, list.TopIndex);
            price.MovePrevPage();
            price.MovePrevPage();
            // Two pages back from 2 * page returns to the top, index 0.
            Assert.Equal(0, list.TopIndex);
        }
    }
}
