using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.Windows;

namespace Zalrilia.Tests
{
    /// <summary>
    /// The export, print and data-tool jobs.
    /// </summary>
    public class ExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ExportTests" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
            Caches.MemoryData.Remove(MemoryCacheType.GoodsTbl);
        }

        private static QuoteGoods Goods(string exchange, string code, string name)
        {
            QuoteGoods goods = new QuoteGoods(exchange, code, QuoteCategory.HKStock);
            goods.Name = name;
            return goods;
        }

        private static void FillGoodsTable()
        {
            DataTable table = new DataTable("GoodsTbl");
            table.Columns.Add("Exchange");
            table.Columns.Add("SecCode");
            table.Columns.Add("SName");
            table.Columns.Add("Sort", typeof(int));
            table.Rows.Add("81", "00700", "腾讯控股", 3);
            table.Rows.Add("81", "00005", "汇丰控股", 3);
            table.Rows.Add("81", "61234", "腾讯摩通牛", 18);
            table.Rows.Add("81", "62345", "腾讯瑞银熊", 19);
            table.Rows.Add("81", "12345", "腾讯法兴购", 7);
            table.Rows.Add("17", "600000", "浦发银行", 1);
            Caches.MemoryData[MemoryCacheType.GoodsTbl] = table;
        }

        [Fact]
        public void QuoteListIsWrittenInItsColumnOrderAndReadBack()
        {
            GoodsKeyedCollection goods = new GoodsKeyedCollection();
            goods.Add(Goods("81", "00700", "腾讯控股"));
            goods.Add(Goods("81", "00005", "汇丰控股"));
            GridColumnCollection columns = new GridColumnCollection();
            columns.Add(new GridColumn { FieldName = "Name", Caption = "名称", Visible = true, VisibleIndex = 1 });
            columns.Add(new GridColumn { FieldName = "GoodsCode", Caption = "代码", Visible = true, VisibleIndex = 0 });
            columns.Add(new GridColumn { FieldName = "ExchangeCode", Caption = "交易所", Visible = false, VisibleIndex = -1 });
            string path = Path.Combine(folder, "list.txt");

            using (ExportQuoteFrom form = ExportQuoteManager.OpenQuoteListExport(goods, columns, "港股"))
            {
                form.Save(path);
            }

            Assert.Equal(new[] { "代码\t名称", "00700\t腾讯控股", "00005\t汇丰控股" }, File.ReadAllLines(path));
        }

        [Fact]
        public void PriceVolumeIsWrittenWithEachPricesRate()
        {
            QuoteGoods goods = Goods("81", "00700", "腾讯控股");
            goods.DecimalPlaces = 1;
            PriceVolumeRate priceVolume = new PriceVolumeRate();
            priceVolume.Volumes[370.2m] = 300;
            priceVolume.Volumes[370.0m] = 100;
            string path = Path.Combine(folder, "pv.txt");

            using (ExportQuoteFrom form = ExportQuoteManager.OpenPriceVolum(priceVolume, goods))
            {
                form.Save(path);
            }

            Assert.Equal(new[] { "价格\t成交量\t比例(%)", "370.0\t100\t25.00", "370.2\t300\t75.00" }, File.ReadAllLines(path));
        }

        [Fact]
        public void DataDistillReturnsTheMarketsGoodsTheServerAnswers()
        {
            FillGoodsTable();
            Environment.SetEnvironmentVariable("GARVIREL_SERVER",
                Path.Combine(Path.GetDirectoryName(typeof(ExportTests).Assembly.Location), "..", "..", "..", "Data", "Info", "GarviRelServer.xml"));
            BlockingCollection<ResponseEventArgs> responses = new BlockingCollection<ResponseEventArgs>();
            EventHandler<ResponseEventArgs> onResponse = delegate(object sender, ResponseEventArgs e) { responses.Add(e); };
            LinkerManager.Response += onResponse;
            try
            {
                InfoHelper.LogIn(responses);
                using (QuoteDataDistillFrom form = DataOperateManager.OpenHKStockDataDistill())
                {
                    form.CreateControl();
                    Wait(() => form.Catalog.Rows.Count == 2);
                    form.Query();
                    Wait(() => form.Result.Rows.Count > 0);

                    // 600000 is answered too, but is not a HK goods.
                    Assert.Equal(1, form.Result.Rows.Count);
                    Assert.Equal(new object[] { "00700", "腾讯控股", "18.2", "12.5" }, form.Result.Rows[0].ItemArray);
                    Assert.Equal("每股收益", form.Result.Columns[3].ColumnName);
                }
            }
            finally
            {
                LinkerManager.Response -= onResponse;
                LinkerManager.CloseAllLinker();
                Environment.SetEnvironmentVariable("GARVIREL_SERVER", null);
            }
        }

        [Fact]
        public void CbbcAndDerivativeQueriesListTheirKindOfGoods()
        {
            FillGoodsTable();
            using (QueryCBBCFrom cbbc = DataOperateManager.OpenQueryCBBC())
            using (QueryDerivativesStockFrom derivatives = DataOperateManager.OpenQueryDerivativesStock())
            {
                cbbc.Query("熊");
                derivatives.Query(string.Empty);

                Assert.Equal(new object[] { "62345", "腾讯瑞银熊" }, cbbc.Result.Rows[0].ItemArray);
                Assert.Equal(1, cbbc.Result.Rows.Count);
                Assert.Equal(new object[] { "12345", "腾讯法兴购" }, derivatives.Result.Rows[0].ItemArray);
                Assert.Equal(1, derivatives.Result.Rows.Count);
            }
        }

        [Fact]
        public void PrintPreviewOpensOnTheActiveWindowsImage()
        {
            string document = null;
            bool drawn = false;
            int pages = 0, ticks = 0;
            using (MainFormTests program = new MainFormTests())
            {
                program.Start(delegate(MainForm main)
                {
                    Timer poll = new Timer();
                    poll.Interval = 100;
                    poll.Tick += delegate
                    {
                        PrintPreviewDialog preview = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
                        if (preview != null && ticks++ == 0)
                        {
                            document = preview.Document.DocumentName;
                            drawn = File.Exists(document);
                            // The page is drawn again, counted, on the preview's next paint.
                            preview.Document.PrintPage += delegate { pages++; };
                            preview.PrintPreviewControl.InvalidatePreview();
                        }
                        else if (preview != null && ticks > 20)
                        {
                            poll.Dispose();
                            preview.Close();
                        }
                    };
                    poll.Start();
                    ((BarItem)typeof(MainForm).GetField("miPrintPreview", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).PerformClick();
                    main.Close();
                }, "User=demo", "Password=demo123");
            }

            // A printer must be installed (.ci/run adds one): without it Mono opens no preview.
            Assert.NotNull(document);
            Assert.StartsWith(Path.Combine(Path.GetTempPath(), "~行情列表"), document);
            Assert.True(drawn);
            Assert.Equal(1, pages);
            Assert.False(File.Exists(document));
        }

        private static void Wait(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.True(done(), "timed out");
        }
    }
}
