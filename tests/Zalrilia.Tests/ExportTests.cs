/*
 * Tests the export, print and data-query windows. Saving a quote list and a price-volume table
 * must give tab-separated text. The distill and condition forms are queried inside
 * InfoHelper.LoggedIn, and the bull/bear and derivative queries read the cached goods table. The
 * main window is printed to a preview and to bitmap files through MainFormTests with demo
 * credentials. Each instance gets its own temporary folder, and Dispose deletes it together with
 * the GoodsTbl cache entry that FillGoodsTable may have set. Wait pumps window messages until a
 * reply has filled the form being checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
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
        /// <summary>
        /// A GUID keeps each instance's folder separate. The print-to-file test also redirects the
        /// Desktop folder here.
        /// </summary>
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

        /// <summary>
        /// Builds an HK stock that carries only a name and no quote data.
        /// </summary>
        private static QuoteGoods Goods(string exchange, string code, string name)
        {
            QuoteGoods goods = new QuoteGoods(exchange, code, QuoteCategory.HKStock);
            goods.Name = name;
            return goods;
        }

        private static void FillGoodsTable()
        {
            // The rows differ in Sort and exchange, so each query below must pick exactly one row
            // out of the mix. The exchange-17 row tests that non-HK goods are left out.
            DataTable table = new DataTable("AdvQuote");
            table.Columns.Add("Exchange");
            table.Columns.Add("SecCode");
            table.Columns.Add("Name");
            table.Columns.Add("Sort");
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
            // The columns are added out of display order: GoodsCode has VisibleIndex 0 and Name
            // has 1, and the hidden ExchangeCode must be left out. The file therefore reads code,
            // then name.
            columns.Add(new GridColumn { FieldName = "GoodsCode", Caption = "代码", Visible = true, VisibleIndex = 0 });
            columns.Add(new GridColumn { FieldName = "ExchangeCode", Caption = "交易所", Visible = false, VisibleIndex = -1 });
            string path = Path.Combine(folder, "list.txt");

            using (ExportQuoteFrom form = ExportQuoteManager.OpenQuoteListExport(goods, columns, "港股"))
            {
                form.Save(path);
            }

            // The first line holds the captions, followed by one tab-separated line per goods in
            // the collection's order.
            Assert.Equal(new[] { "代码\t名称", "00700\t腾讯控股", "00005\t汇丰控股" }, File.ReadAllLines(path));
        }

        [Fact]
        public void PriceVolumeIsWrittenWithEachPricesRate()
        {
            QuoteGoods goods = Goods("81", "00700", "腾讯控股");
            goods.DecimalPlaces = 1;
            // The volumes are 300 at 370.2 and 100 at 370.0, for a total of 400, so the rates are
            // 75.00% and 25.00%. The file lists prices in ascending order even though 370.2 was
            // added first, with one decimal from DecimalPlaces.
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
            InfoHelper.LoggedIn(delegate
            {
                using (QuoteDataDistillFrom form = DataOperateManager.OpenHKStockDataDistill())
                {
                    // Shown, as in the program: the replies come to this thread.
                    form.Show();
                    CheckedListBox items = form.Controls.OfType<CheckedListBox>().Single();
                    // The checked list must have its two items before Query is sent.
                    Wait(() => items.Items.Count == 2);
                    form.Query();
                    DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                    // Waits until the grid's table has rows. This assumes DataSource is already
                    // set, since the cast and the Rows access run on every check.
                    Wait(() => ((DataTable)grid.DataSource).Rows.Count > 0);

                    // 600000 is answered too, but is not a HK goods.
                    DataTable result = (DataTable)grid.DataSource;
                    Assert.Equal(1, result.Rows.Count);
                    // The row comes back entirely as strings: code, name, then two values. Column
                    // 3 is captioned with the earnings-per-share label.
                    Assert.Equal(new object[] { "00700", "腾讯控股", "18.2", "12.5" }, result.Rows[0].ItemArray);
                    Assert.Equal("每股收益", result.Columns[3].ColumnName);
                }
            });
        }

        [Fact]
        public void ConditionSelectionListsTheGoodsWhoseFactorCompares()
        {
            InfoHelper.LoggedIn(delegate
            {
                using (ConditionSelecedStockFrom form = DataOperateManager.OpenConditSelecedStock())
                {
                    // Shown, as in the program: the replies come to this thread.
                    form.Show();
                    ComboBox factor = form.Controls.OfType<ComboBox>().First();
                    // The factor combo must be filled, with one item, before the query is sent.
                    Wait(() => factor.Items.Count == 1);
                    // Query is given "1", ">" and "10". The one goods returned has 18.2 in column
                    // 2, which is above the threshold.
                    form.Query("1", ">", "10");
                    // The table is taken before the reply arrives, and Wait watches this same
                    // object, so the rows must be added to it rather than to a new table.
                    DataTable result = (DataTable)form.Controls.OfType<DataGridView>().Single().DataSource;
                    Wait(() => result.Rows.Count > 0);

                    Assert.Equal("市盈率", factor.Text);
                    Assert.Equal(1, result.Rows.Count);
                    Assert.Equal(new object[] { "00700", "18.2" }, new[] { result.Rows[0][0], result.Rows[0][2] });
                }
            });
        }

        [Fact]
        public void CbbcAndDerivativeQueriesListTheirKindOfGoods()
        {
            FillGoodsTable();
            using (QueryCBBCFrom cbbc = DataOperateManager.OpenQueryCBBC())
            using (QueryDerivativesStockFrom derivatives = DataOperateManager.OpenQueryDerivativesStock())
            {
                // The CBBC query filters by the given text, which only 62345's name contains among
                // the bull/bear rows. The derivative query uses an empty text, and one row still
                // qualifies. No login is needed for either query.
                cbbc.Query("熊");
                derivatives.Query(string.Empty);
                DataTable cbbcResult = (DataTable)cbbc.Controls.OfType<DataGridView>().Single().DataSource;
                DataTable derivativesResult = (DataTable)derivatives.Controls.OfType<DataGridView>().Single().DataSource;

                Assert.Equal(new object[] { "62345", "腾讯瑞银熊" }, cbbcResult.Rows[0].ItemArray);
                Assert.Equal(1, cbbcResult.Rows.Count);
                Assert.Equal(new object[] { "12345", "腾讯法兴购" }, derivativesResult.Rows[0].ItemArray);
                Assert.Equal(1, derivativesResult.Rows.Count);
            }
        }

        [Fact]
        public void PrintPreviewOpensAndDrawsThePage()
        {
            // Set inside the timer handler and checked only after the program has closed.
            int pages = 0;
            Color middle = Color.Empty;
            using (MainFormTests program = new MainFormTests())
            {
                program.Start(delegate(MainForm main)
                {
                    // The window's image is copied from the screen.
                    main.Location = Point.Empty;
                    // The click below blocks while the preview is open. A WinForms timer on the
                    // same message loop polls for the dialog every 100 ms, samples it and closes
                    // it, which lets the click return.
                    Timer poll = new Timer();
                    poll.Interval = 100;
                    poll.Tick += delegate
                    {
                        PrintPreviewDialog preview = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
                        if (preview != null)
                        {
                            // The timer is disposed as soon as the dialog is found, so the
                            // sampling runs only once.
                            poll.Dispose();
                            // The preview's page, drawn again while the preview is open.
                            PreviewPrintController controller = new PreviewPrintController();
                            preview.Document.PrintController = controller;
                            preview.Document.Print();
                            // Only the first page image is sampled, at its centre.
                            PreviewPageInfo[] info = controller.GetPreviewPageInfo();
                            pages = info.Length;
                            using (Bitmap page = new Bitmap(info[0].Image))
                            {
                                middle = page.GetPixel(page.Width / 2, page.Height / 2);
                            }
                            preview.Close();
                        }
                    };
                    poll.Start();
                    // A printer must be installed (.ci/run adds one); without one Mono says so in a message box.
                    ((BarItem)typeof(MainForm).GetField("miPrintPreview", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).PerformClick();
                    // Disposed again in case the preview never opened, so the timer does not fire
                    // after the window closes.
                    poll.Dispose();
                    main.Close();
                }, "User=demo", "Password=demo123");
            }
            Assert.Equal(1, pages);
            // The quote list's image, not a blank page.
            Assert.NotEqual(Color.White.ToArgb(), middle.ToArgb());
        }

        [Fact]
        public void PrintToFileSavesTheActiveWindowInvertedWhenBlackAndWhite()
        {
            Color normal = Color.Empty, inverted = Color.Empty;
            // Mono finds the Desktop folder through XDG_DESKTOP_DIR.
            string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            // Pointing the Desktop folder at the test folder makes the saved bitmaps land where
            // SavedPixel looks. The old value is restored in finally.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", folder);
            try
            {
                using (MainFormTests program = new MainFormTests())
                {
                    program.Start(delegate(MainForm main)
                    {
                        // With no window manager Mono places each new window further down and
                        // right, and the screen's copy must lie on the screen.
                        main.Location = Point.Empty;
                        BarItem print = (BarItem)typeof(MainForm).GetField("miPrint2File", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                        // The first save is taken with Black2White off. SavedPixel deletes that
                        // file, so the second save is again the only bitmap in the folder.
                        print.PerformClick();
                        normal = SavedPixel();
                        ((BarCheckItem)typeof(MainForm).GetField("chkBlack2White", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Checked = true;
                        print.PerformClick();
                        inverted = SavedPixel();
                        main.Close();
                    }, "User=demo", "Password=demo123");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
                ControlParamater.Black2White = false;
            }
            // Each channel of the inverted pixel must be 255 minus the normal one (for example, R
            // 200 becomes 55). The three-argument FromArgb form expects full alpha.
            Assert.Equal(Color.FromArgb(255 - normal.R, 255 - normal.G, 255 - normal.B), inverted);
        }

        /// <summary>A pixel in the lower left of the one saved image, which is then deleted.</summary>
        private Color SavedPixel()
        {
            // Single throws unless exactly one bitmap exists, so a missing save or a leftover file
            // fails the test.
            string file = Directory.GetFiles(folder, "*.bmp").Single();
            try
            {
                using (Bitmap image = new Bitmap(file))
                {
                    return image.GetPixel(image.Width / 4, image.Height * 3 / 4);
                }
            }
            finally
            {
                // The file is deleted even if reading it fails, so the next call's Single check
                // still holds.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Pumps window messages for up to 10 seconds until done holds, so replies posted to this
        /// thread are delivered. If done is still false, the test fails with "timed out".
        /// </summary>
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
