using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.TradeDetail;

namespace Zalrilia.Tests
{
    public class QuoteViewTests : IDisposable
    {
        private readonly List<Form> forms = new List<Form>();
        private readonly DataRow[] listRows;

        public QuoteViewTests()
        {
            var table = new DataTable("AdvQuote");
            table.Columns.Add("Exchange");
            table.Columns.Add("SecCode");
            table.Columns.Add("Name");
            table.Columns.Add("Sort");
            table.Columns.Add("DecimalPlace");
            table.PrimaryKey = new[] { table.Columns["Exchange"], table.Columns["SecCode"] };
            table.Rows.Add("17", "600000", "浦发银行", "1", "2");
            table.Rows.Add("17", "600001", "邯郸钢铁", "1", "2");
            table.Rows.Add("17", "600004", "白云机场", "1", "2");
            Caches.MemoryData[MemoryCacheType.AdvQuote] = table;
            listRows = QuoteCategoryManager.SelectGoodsRow("Exchange='17'", true);
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;
        }

        public void Dispose()
        {
            foreach (Form form in forms)
            {
                form.Close();
                form.Dispose();
            }
            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.ModifyCurrent;
        }

        private T Show<T>(Form form)
        {
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            return (T)(object)form;
        }

        private QuoteGoods Goods(int row)
        {
            return QuoteCategoryManager.FindGoods("17", listRows[row]["SecCode"].ToString());
        }

        [Fact]
        public void MinuteAndDayViewsOfAListGoodsOpenInTheCurrentViewOrANewOne()
        {
            // The list's 分时 and 技术分析 commands open its focused goods in those cycles.
            QuoteGoods goods = Goods(1);
            var minute = Show<IQuoteViewOperate>(QuoteViewManager.Open(goods, CycleType.分时, listRows, 1));
            Assert.Equal(CycleType.MinuteTick, minute.CurrCycleType);
            Assert.Same(goods, minute.MainGoods);
            Assert.Same(goods, QuoteGoodsManager.MainGoods);

            var day = QuoteViewManager.Open(goods, CycleType.ArtSystem, null, -1);
            Assert.Same(minute, day);
            Assert.Equal(CycleType.KLine, minute.CurrCycleType);

            ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.NewWindows;
            var other = Show<IQuoteViewOperate>(QuoteViewManager.Open(Goods(2), CycleType.分时, null, -1));
            Assert.NotSame(minute, other);
            Assert.Equal(CycleType.KLine, minute.CurrCycleType);
            Assert.Null(QuoteViewManager.Open(null, CycleType.分时, null, -1));
        }

        [Fact]
        public void CycleButtonsSwitchTheViewAndNextGoodsWalksTheListRound()
        {
            var view = Show<IQuoteViewOperate>(QuoteViewManager.Open(Goods(0), listRows, 0));
            int menuChanges = 0;
            view.OnChangeMenuStatus += (s, e) => menuChanges++;

            view.ChangeCycView(MenuItemMessage.menuMainCycleKLine);
            Assert.Equal(CycleType.KLine, view.CurrCycleType);
            view.ChangeCycView(MenuItemMessage.menuMainCycleTick);
            Assert.Equal(CycleType.MinuteTick, view.CurrCycleType);
            view.ChangeCycView(MenuItemMessage.menuMainCycleMinute);
            Assert.Equal(CycleType.MinuteLine, view.CurrCycleType);
            Assert.Equal(3, menuChanges);

            view.OpenNextGoods();
            Assert.Same(Goods(1), view.MainGoods);
            Assert.Same(Goods(1), QuoteGoodsManager.MainGoods);
            view.OpenPrevGoods();
            view.OpenPrevGoods();
            Assert.Same(Goods(2), view.MainGoods);
            Assert.Equal(CycleType.MinuteLine, view.CurrCycleType);
        }

        [Fact]
        public void PriceAdjustmentTakesTheMenuItemsModeInTheDayKLine()
        {
            var view = Show<IQuoteViewOperate>(QuoteViewManager.Open(Goods(0), CycleType.日线, null, -1));
            view.ViewRehabilitation(Rehanotation.menuToolBarRehanotationAfter);
            Assert.Equal(Rehanotation.None, view.CurrRehanotation);

            view.ChangeCycView(MenuItemMessage.menuMainCycleKLine);
            view.ViewRehabilitation(Rehanotation.menuToolBarRehanotationAfter);
            Assert.Equal(Rehanotation.前复权, view.CurrRehanotation);
            view.ViewRehabilitation(Rehanotation.menuToolBarRehanotationBefore);
            Assert.Equal(Rehanotation.未复权, view.CurrRehanotation);
        }

        [Fact]
        public void DrawingIsSwitchedOffAndOnAndAToolIsPicked()
        {
            var view = Show<QuoteViewForm>(QuoteViewManager.Open(Goods(0), CycleType.KLine, null, -1));
            Assert.True(view.IsDisplayDraw);
            view.SetChartDisplayState(false);
            Assert.False(view.IsDisplayDraw);
            view.SetChartDisplayState(true);
            Assert.True(view.IsDisplayDraw);
            view.DrawLine(2);

            // The chart's right click menu asks the main form for the drawing toolbar.
            int asked = 0;
            view.OpenDrawTool += (s, e) => asked++;
            var menu = (ContextMenuStrip)typeof(QuoteViewForm).GetField("chartMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            menu.Items[0].PerformClick();
            Assert.Equal(1, asked);
        }

        [Fact]
        public void TickAndPriceDetailOpenOncePerGoodsAndPageThroughTheirLines()
        {
            QuoteGoods goods = Goods(0);
            var tick = Show<IQuoteDetailOperate>(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyTradeDetail));
            Assert.Equal(TradeDetailType.OnlyTradeDetail, tick.DetailType);
            Assert.Same(tick, TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyTradeDetail));

            var price = Show<TradeDetailForm>(TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.OnlyPriceDetail));
            Assert.NotSame(tick, price);
            Assert.Same(goods, price.MainGoods);
            Assert.Equal(TradeDetailType.PriceVolumeRate, price.DetailType);

            var lines = new List<string>();
            for (int i = 0; i < 200; i++)
            {
                lines.Add((10m + i / 100m) + "  " + i * 100);
            }
            price.SetPriceVolume(new PriceVolumeRateEventArgs(goods, lines));
            Assert.Same(lines, price.DataSource);

            ListBox list = (ListBox)((TabControl)price.Controls[0]).SelectedTab.Controls[0];
            price.MoveNextPage();
            int page = list.TopIndex;
            Assert.True(page > 0);
            price.MoveNextPage();
            Assert.Equal(2 * page, list.TopIndex);
            price.MovePrevPage();
            price.MovePrevPage();
            Assert.Equal(0, list.TopIndex);
        }
    }
}
