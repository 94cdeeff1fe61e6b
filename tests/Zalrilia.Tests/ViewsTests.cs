using System;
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
using Zalrilia.Apis.Management;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.QuoteRelevance;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.Users;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The multi-view, linked goods, premium and added-goods jobs, logged in to the GarviRel
    /// stand-in playing Data/Views/GarviRelServer.xml: thirteen A shares, two of them with H shares.
    /// </summary>
    public class ViewsTests : StandInSession
    {
        public ViewsTests()
            : base(Path.Combine(Path.GetDirectoryName(typeof(ViewsTests).Assembly.Location), "..", "..", "..", "Data", "Views", "GarviRelServer.xml"), "demo")
        {
            // Blocks until a netEvents event reports server type 1 as Connected.
            Next(netEvents, e => (int)e.ServerInfo.ServerType == 1 && e.ClientNetState == ClientNetState.Connected);
            QuoteGoodsManager.Init();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Four is what the multi-view test expects at its start, since it first shows four
            // goods per page.
            ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Four;
            AddGoodsToViewManager.Goods.Clear();
        }

        private T Show<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            // Pumps the message queue so Load and layout have run before a test inspects the form.
            Application.DoEvents();
            return form;
        }

        private static string[] Shown(MultinoViewForm view)
        {
            // Codes of the visible charts in order, e.g. the first page at Four gives codes[0..3].
            return view.Charts.Where(chart => chart.Visible).Select(chart => chart.Goods.GoodsCode).ToArray();
        }

        [Fact]
        public void MultiStockViewShowsFourSixAndNineGoodsAndPages()
        {
            // Selects the thirteen A-share rows of exchange 17.
            DataRow[] rows = QuoteCategoryManager.SelectGoodsRow("Exchange='17'", true);
            string[] codes = rows.Select(r => r["SecCode"].ToString()).ToArray();
            Assert.Equal(13, codes.Length);

            MultinoStockViewForm view = Show(CycViewManager.OpenMultionStockView(new QuoteGoodsEventArgs(null, rows, 0), CycleType.M_1120));
            // Four per page: page one shows codes 0 to 3, and the next page shows 4 to 7.
            Assert.Equal(codes.Take(4), Shown(view));
            view.MoveNextPage();
            Assert.Equal(codes.Skip(4).Take(4), Shown(view));

            ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Nine;
            // Switching to Nine keeps the first shown goods, index 4, and fills nine charts with
            // codes 4 to 12, the last nine.
            view.UpdateViewCount();
            Assert.Equal(9, view.Charts.Count);
            Assert.Equal(codes.Skip(4).Take(9), Shown(view));
            // The last page is shown: no next page.
            view.MoveNextPage();
            Assert.Equal(codes.Skip(4).Take(9), Shown(view));
            view.MovePrevPage();
            // From the last page, the previous page starts at 0 and shows codes 0 to 8.
            Assert.Equal(codes.Take(9), Shown(view));

            ApplicationOptions.Default.QuoteView.ViewCount = ViewCount.Six;
            view.UpdateViewCount();
            // At Six the view restarts at codes 0 to 5.
            Assert.Equal(codes.Take(6), Shown(view));
            view.ChangeCyc(CycleType.M_Min);
            Assert.All(view.Charts, chart => Assert.Equal(CycleType.M_Min, chart.CycleType));
        }

        [Fact]
        public void LinkedGoodsOfAGoodsAreItsKindAndItsNews()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("17", "601939");

            RelevanceForm form = Show(RelevanceManager.Open(goods));
            form.ClientSize = new System.Drawing.Size(600, 500);
            QuoteNewsRelevance linked = form.Controls.OfType<QuoteNewsRelevance>().Single();
            // The linked goods arrive asynchronously, so messages are pumped until some are
            // visible.
            PumpUntil(() => linked.VisibleGoods != null && linked.VisibleGoods.Count > 0);

            Assert.Equal("联动[建设银行]", form.Text);
            Assert.Contains("17 600000", linked.VisibleGoods.Select(g => g.Id));
            Assert.All(linked.VisibleGoods, g => Assert.Equal("17", g.ExchangeCode));
            Assert.Same(goods, QuoteGoodsManager.MainGoods);
            // The news arrives as the response with FunCode 3050.
            QuoteNews news = (QuoteNews)Next(responses, e => e.FunCode == 3050).Data;
            Assert.Equal("建设银行季度业绩", news.List.Single().Title);
            // The window is reused for the next goods.
            Assert.Same(form, RelevanceManager.Open(QuoteCategoryManager.FindGoods("17", "600001")));
            Assert.Equal("联动[邯郸钢铁]", form.Text);
        }

        [Fact]
        public void AHPremiumListIsComputedFromTheQuotesOfBothShares()
        {
            ListView pairs = Show(PlusManager.OpenAHStockFrom()).Controls.OfType<ListView>().Single();
            // Waits for both pairs and for the first pair's premium column to be filled in,
            // replacing "--".
            PumpUntil(() => pairs.Items.Count == 2 && pairs.Items[0].SubItems[7].Text != "--");

            string[] first = pairs.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
            // Worked example: 6.00 × 0.9200 = 5.52, and (7.36 − 5.52) / 5.52 = 0.3333, shown as
            // 33.33.
            Assert.Equal(new[] { "建设银行", "601939", "7.36", "00939", "6.00", "0.9200", "5.52", "33.33" }, first);
            // A pair without quotes has no premium.
            Assert.Equal("--", pairs.Items[1].SubItems[7].Text);

            // Opening a pair from the list opens its A/H view.
            AHQuoteViewFrom view = null;
            // Stands in for the app's own handler; it is removed in finally so later tests do not
            // see it.
            EventHandler<AHQuoteGoodsEventArgs> onOpen = (sender, e) => view = PlusManager.OpenQuoteView(e.Goods, e.GoodsList, e.GoodsIndex);
            QuoteGoodsManager.AHGoodsOpen += onOpen;
            try
            {
                pairs.Items[0].Selected = true;
                // OnDoubleClick is protected, so it is invoked through reflection to double-click
                // the selected pair.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pairs, new object[] { EventArgs.Empty });
            }
            finally
            {
                QuoteGoodsManager.AHGoodsOpen -= onOpen;
            }
            Show(view);
            Assert.Equal("AH分时[建设银行]", view.Text);
            Assert.Same(QuoteCategoryManager.FindGoods("17", "601939"), view.MainGoods);
        }

        [Fact]
        public void GoodsAddedToTheViewsAreKeptAfterAReloadAndDrawnOnTheFirstQuoteView()
        {
            // Loading from the fresh user directory gives an empty list.
            AddGoodsToViewManager.InitAddGoodsToViewManager();
            Assert.Empty(AddGoodsToViewManager.Goods);
            int changes = 0;
            using (AddGoodsManageForm form = AddGoodsToViewManager.OpenAddGoodsManage())
            {
                form.AddGoodsChange += (sender, e) => changes++;
                form.Show();
                form.Controls.OfType<TextBox>().Single().Text = "00939";
                // Adding "00939" must raise AddGoodsChange exactly once.
                form.Controls.OfType<Button>().Single(b => b.Text == "添加").PerformClick();
                form.Close();
            }
            Assert.Equal(1, changes);

            // Saving, clearing the memory copy and reloading proves the goods come back from the
            // file on disk.
            AddGoodsToViewManager.SaveAddGoodsListToDisk();
            AddGoodsToViewManager.Goods.Clear();
            AddGoodsToViewManager.InitAddGoodsToViewManager();

            Assert.Equal(new[] { "81 00939" }, AddGoodsToViewManager.Goods.Select(g => g.Id));
            Assert.True(File.Exists(Path.Combine(userDirectory, "AddGoodsView.xml")));

            // The first quote view opened draws them.
            Form view = Show(QuoteViewManager.Open(QuoteCategoryManager.FindGoods("17", "600000"), null, -1));
            // The chart lists each added goods as "exchange,code;".
            Assert.Equal("81,00939;", view.Controls.OfType<QuoteChart>().Single().GetAddWars());
        }
    }
}
